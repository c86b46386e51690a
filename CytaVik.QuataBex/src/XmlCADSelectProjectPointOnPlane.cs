/*
 * Serializes the IDs of a source, a projection plane and a target, and resolves each through
 * IQuataBex when GetCommand builds a CADSelectProjectPointOnPlane command. The projection plane is
 * looked up like the points, as a BasicPointInfo.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectProjectPointOnPlane : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string SourceID { get; set; }
        [XmlAttribute]
        public string ProjectionPlaneID { get; set; }
        [XmlAttribute]
        public string TargetID { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectProjectPointOnPlane() { }
        public XmlCADSelectProjectPointOnPlane(string SourceID, string ProjectionPlaneID, string TargetID)
        {
            this.SourceID = SourceID;
            this.ProjectionPlaneID = ProjectionPlaneID;
            this.TargetID = TargetID;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // All three lookups use the as cast, so each argument is either a BasicPointInfo or
            // null; nothing here checks for null.
            BasicPointInfo Source = Command.GetBaseDatatypeFromID(SourceID) as BasicPointInfo;
            BasicPointInfo ProjectionPlane = Command.GetBaseDatatypeFromID(ProjectionPlaneID) as BasicPointInfo;
            BasicPointInfo Target = Command.GetBaseDatatypeFromID(TargetID) as BasicPointInfo;
            // Argument order is source, plane, target, so swapping SourceID and TargetID in the
            // XML would swap their roles.
            return new CADSelectProjectPointOnPlane(Source, ProjectionPlane, Target);
        }
        #endregion
    }
}
