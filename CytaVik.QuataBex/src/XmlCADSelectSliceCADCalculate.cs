/*
 * Serializes a point ID, an error message and a measure-point ID, and resolves the two IDs when
 * GetCommand builds a CADSelectSliceCADCalculate command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectSliceCADCalculate : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string PointID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        [XmlAttribute]
        public string MpiID { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectSliceCADCalculate() { }
        public XmlCADSelectSliceCADCalculate(string PointID, string ErrorMessage, string MpiID)
        {
            this.PointID = PointID;
            this.ErrorMessage = ErrorMessage;
            this.MpiID = MpiID;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // PointID is cast to BasicPoint, not BasicPointInfo as in most steps, and MpiID is
            // cast to MeasurePointInfo; a mismatch yields null.
            BasicPoint _PointID =  Command.GetBaseDatatypeFromID(PointID) as BasicPoint;
            MeasurePointInfo _MpiID = Command.GetBaseDatatypeFromID(MpiID) as MeasurePointInfo;
            // The argument order matches the attribute order: point, message, measure point.
            return new CADSelectSliceCADCalculate(_PointID,ErrorMessage,_MpiID);
        }
        #endregion
    }
}
