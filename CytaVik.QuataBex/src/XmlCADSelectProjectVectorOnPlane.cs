/*
 * Serializes a vector ID and a projection-plane ID and resolves them into a BasicPointInfo and a
 * PlaneInfo for a CADSelectProjectVectorOnPlane command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectProjectVectorOnPlane : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string VectorID { get; set; }
        [XmlAttribute]
        public string ProjectionPlaneID { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectProjectVectorOnPlane() { }
        public XmlCADSelectProjectVectorOnPlane(string VectorID, string ProjectionPlaneID)
        {
            this.VectorID = VectorID;
            this.ProjectionPlaneID = ProjectionPlaneID;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            BasicPointInfo Source = Command.GetBaseDatatypeFromID(VectorID) as BasicPointInfo;
            // The plane is cast to PlaneInfo here, while the point-projection step casts its plane
            // to BasicPointInfo; an ID naming an object of another type yields null.
            PlaneInfo ProjectionPlane = Command.GetBaseDatatypeFromID(ProjectionPlaneID) as PlaneInfo;
            return new CADSelectProjectVectorOnPlane(Source, ProjectionPlane);
        }
        #endregion
    }
}
