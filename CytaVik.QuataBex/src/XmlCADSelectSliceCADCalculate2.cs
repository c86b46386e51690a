/*
 * Serializes two measure-point IDs and a point ID, and resolves them when GetCommand builds a
 * CADSelectSliceCADCalculate2 command. Unlike the first calculate step, it carries no error
 * message.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectSliceCADCalculate2 : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string Point1ID { get; set; }
        [XmlAttribute]
        public string Point2ID { get; set; }
        [XmlAttribute]
        public string PointID { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectSliceCADCalculate2() { }
        public XmlCADSelectSliceCADCalculate2(string Point1ID, string Point2ID, string PointID)
        {
            this.Point1ID = Point1ID;
            this.Point2ID = Point2ID; 
            this.PointID = PointID;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Point1ID and Point2ID become MeasurePointInfo and PointID becomes a BasicPoint; each
            // failed cast passes null on its own.
            MeasurePointInfo _Point1ID = Command.GetBaseDatatypeFromID(Point1ID) as MeasurePointInfo; 
            MeasurePointInfo _Point2ID = Command.GetBaseDatatypeFromID(Point2ID) as MeasurePointInfo;
            BasicPoint _PointID = Command.GetBaseDatatypeFromID(PointID) as BasicPoint;
            // The order is the first measure point, the second measure point, then the point.
            return new CADSelectSliceCADCalculate2(_Point1ID, _Point2ID, _PointID);
        }
        #endregion
    }
}
