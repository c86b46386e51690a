/*
 * Serializes a round-slot step: an info ID, an error message and two colours, one for the slot and
 * one for its axis. GetCommand resolves the ID to a RoundSlotInfo and passes it, with the message
 * and both colours, to a CADSelectRoundSlot command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectRoundSlot : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string InfoID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Both colours are XmlIgnore and reach the XML only through their Html string properties.
        /// </summary>
        [XmlIgnore]
        public XmlColor Color { get; set; }
        [XmlAttribute]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }
        [XmlIgnore]
        public XmlColor AxisColor { get; set; }
        /// <summary>
        /// Each string property writes and rebuilds only its own colour, so a missing AxisColorHtml
        /// attribute leaves AxisColor at its default even when Color is set.
        /// </summary>
        [XmlAttribute]
        public string AxisColorHtml { get { return AxisColor.ColorHtml; } set { AxisColor = new XmlColor(value); } }
        #endregion
        #region Construction
        public XmlCADSelectRoundSlot() { }
        public XmlCADSelectRoundSlot(string InfoID, string ErrorMessage, System.Drawing.Color Color, System.Drawing.Color AxisColor)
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
            // An ID naming anything other than a RoundSlotInfo reaches the command as null.
            return new CADSelectRoundSlot(Command.GetBaseDatatypeFromID(InfoID) as RoundSlotInfo, ErrorMessage, Color, AxisColor);
        }
        #endregion
    }
}
