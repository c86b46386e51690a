/*
 * Serializes a single point ID and turns it into a CADSelectInvalidatePoint command once IQuataBex
 * can resolve that ID.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectInvalidatePoint : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string PointID { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectInvalidatePoint() { }
        public XmlCADSelectInvalidatePoint(string PointID)
        {
            this.PointID = PointID;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The resolved object must be a BasicPointInfo; otherwise the as cast passes null.
            return new CADSelectInvalidatePoint(Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo);
        }
        #endregion
    }
}
