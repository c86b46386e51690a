/*
 * Serializes a point ID and an error message and builds a CADSelectSliceCADValidate command with
 * the point resolved as a BasicPoint.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectSliceCADValidate : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string PointID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectSliceCADValidate() { }
        public XmlCADSelectSliceCADValidate(string PointID, string ErrorMessage)
        {
            this.PointID = PointID;
            this.ErrorMessage = ErrorMessage;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The cast is to BasicPoint, as in the calculate step, so a point ID that resolves
            // there also resolves here.
            return new CADSelectSliceCADValidate(Command.GetBaseDatatypeFromID(PointID) as BasicPoint, ErrorMessage);
        }
        #endregion
    }
}
