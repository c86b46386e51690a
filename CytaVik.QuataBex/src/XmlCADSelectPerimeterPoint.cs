/*
 * Serializes a perimeter-point step: the perimeter-point and run-out IDs, an error message, a
 * DrawRT flag and a colour. GetCommand casts one resolved ID to PerimeterPointInfo and the other
 * to EdgePoint. It then builds a CADSelectPerimeterPoint command from them and the remaining
 * values.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectPerimeterPoint : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string PerimeterPointID { get; set; }
        [XmlAttribute]
        public string RunoutID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// A file without this attribute leaves DrawRT at false.
        /// </summary>
        [XmlAttribute]
        public bool DrawRT { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// The colour round-trips through this string because Color itself carries XmlIgnore.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }
        #endregion
        #region Construction
        public XmlCADSelectPerimeterPoint() { }
        public XmlCADSelectPerimeterPoint(string PerimeterPointID, string RunoutID, string ErrorMessage, System.Drawing.Color Color,bool DrawRT)
        {
            this.PerimeterPointID = PerimeterPointID;
            this.RunoutID = RunoutID;
            this.ErrorMessage = ErrorMessage;
            this.DrawRT = DrawRT;
            this.Color = Color;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The two casts are independent; a wrong-typed ID becomes null for its own argument
            // only.
            var _PP = Command.GetBaseDatatypeFromID(PerimeterPointID) as PerimeterPointInfo;
            var _RO =Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint;
            return new CADSelectPerimeterPoint(_PP, _RO, ErrorMessage, Color, DrawRT);
        }
        #endregion
    }
}
