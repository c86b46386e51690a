/*
 * Serializes a square-slot step: an info ID, an error message, a slot colour and an axis colour.
 * GetCommand resolves the ID to a SquareSlotInfo and passes it, with the other values, to a
 * CADSelectSquareSlot command. Apart from that type, it has the same shape as the round-slot step.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectSquareSlot : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string InfoID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        [XmlAttribute]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }
        [XmlIgnore]
        public XmlColor AxisColor { get; set; }
        /// <summary>
        /// Paired with AxisColor as ColorHtml is with Color; each string attribute restores only
        /// its own colour.
        /// </summary>
        [XmlAttribute]
        public string AxisColorHtml { get { return AxisColor.ColorHtml; } set { AxisColor = new XmlColor(value); } }
        #endregion
        #region Construction
        public XmlCADSelectSquareSlot() { }
        public XmlCADSelectSquareSlot(string InfoID, string ErrorMessage, System.Drawing.Color Color, System.Drawing.Color AxisColor)
        {
            this.InfoID = InfoID;
            this.ErrorMessage = ErrorMessage;
            this.Color = Color;
            this.AxisColor = AxisColor;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // An ID naming anything other than a SquareSlotInfo yields null.
            return new CADSelectSquareSlot(Command.GetBaseDatatypeFromID(InfoID) as SquareSlotInfo, ErrorMessage, Color, AxisColor);
        }
        #endregion
    }
}
