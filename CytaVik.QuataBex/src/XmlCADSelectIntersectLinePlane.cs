/*
 * Stores the IDs of a line, a plane and a point as XML attributes. GetCommand resolves all three
 * when it builds a CADSelectIntersectLinePlane command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectIntersectLinePlane : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string LineID { get; set; }
        [XmlAttribute]
        public string PlaneID { get; set; }
        [XmlAttribute]
        public string PointID { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectIntersectLinePlane() { }
        public XmlCADSelectIntersectLinePlane(string LineID, string PlaneID, string PointID)
        {
            this.LineID = LineID;
            this.PlaneID = PlaneID;
            this.PointID = PointID;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Each ID is cast to BasicPointInfo, even the line and plane IDs, so an object of any
            // other type reaches the command as null.
            BasicPointInfo LineIDInfo = Command.GetBaseDatatypeFromID(LineID) as BasicPointInfo;
            BasicPointInfo PlaneIDInfo = Command.GetBaseDatatypeFromID(PlaneID) as BasicPointInfo;
            BasicPointInfo PointIDInfo = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;
            // Arguments go in line, plane, point order, the same order as the attributes.
            return new CADSelectIntersectLinePlane(LineIDInfo, PlaneIDInfo, PointIDInfo);
        }
        #endregion
    }
}
