/*
 * Serializes a shank-point step: a point ID, a run-out ID, an error message and a colour kept as
 * an HTML string. GetCommand resolves the point as a ShankMeasurePointInfo and the run-out as an
 * EdgePoint. It then passes them, with the message and colour, to a CADSelectShankPoint command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectShankPoint : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string PointID { get; set; }
        [XmlAttribute]
        public string RunoutID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// The setter rebuilds Color from the attribute text, because Color itself is XmlIgnore.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }
        #endregion
        #region Construction
        public XmlCADSelectShankPoint() { }
        public XmlCADSelectShankPoint(string PointID, string RunoutID, string ErrorMessage, System.Drawing.Color Color)
        {
            this.PointID = PointID;
            this.RunoutID = RunoutID;
            this.ErrorMessage = ErrorMessage;
            this.Color = Color;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Each cast is independent; a failed one yields null for that argument only.
            var _PP = Command.GetBaseDatatypeFromID(PointID) as ShankMeasurePointInfo;
            var _RO = Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint;
            return new CADSelectShankPoint(_PP, _RO, ErrorMessage, Color);
        }
        #endregion
    }
}
