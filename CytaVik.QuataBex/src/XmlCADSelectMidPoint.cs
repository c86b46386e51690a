/*
 * Serializes a mid-point step: a run-out ID, a mid-point ID, an error message and a display
 * colour. GetCommand resolves both IDs through IQuataBex and passes them, with the message and
 * colour, to a CADSelectMidPoint command.
 */
using CytaVik.QuataBex;
using System.Drawing;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectMidPoint : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string RunoutID { get; set; }
        [XmlAttribute]
        public string MidPtID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Kept out of the XML; the colour is written and read only through ColorHtml.
        /// </summary>
        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// When this attribute is read back, the setter builds a fresh XmlColor from the stored
        /// string, so Color is set whenever the attribute is present.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }
        #endregion
        #region Construction
        public XmlCADSelectMidPoint() { }
        /// <summary>
        /// Assigning a System.Drawing.Color to the XmlColor property relies on a conversion between
        /// the two types.
        /// </summary>
        public XmlCADSelectMidPoint(string RunoutID, string MidPtID, string ErrorMessage, Color Color)
        {
            this.RunoutID = RunoutID;
            this.MidPtID = MidPtID;
            this.ErrorMessage = ErrorMessage;
            this.Color = Color;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            EdgePoint runout = Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint;
            MeasurePointInfo mpi = Command.GetBaseDatatypeFromID(MidPtID) as MeasurePointInfo;
            return new CADSelectMidPoint(runout,mpi, ErrorMessage,Color);
        }
        #endregion
    }
}
