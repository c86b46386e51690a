/*
 * Serializes a run-out ID, an error message and two colours, and GetCommand resolves the run-out
 * to an EdgePoint for a CADSelectRunOutNormalVectorParallelToVCS command. Color and SecondColor
 * are stored as HTML strings through their paired properties.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectRunOutNormalVectorParallelToVCS : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string RunoutID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        [XmlAttribute]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }
        [XmlIgnore]
        public XmlColor SecondColor { get; set; }
        /// <summary>
        /// Setting this attribute replaces SecondColor with a new XmlColor built from the text.
        /// </summary>
        [XmlAttribute]
        public string SecondColorHtml { get { return SecondColor.ColorHtml; } set { SecondColor = new XmlColor(value); } }
        #endregion
        #region Construction
        public XmlCADSelectRunOutNormalVectorParallelToVCS() { }
        public XmlCADSelectRunOutNormalVectorParallelToVCS(string RunoutID, string ErrorMessage ,System.Drawing.Color Color, System.Drawing.Color SecondColor)
        {
            this.RunoutID = RunoutID;
            this.ErrorMessage = ErrorMessage;
            this.Color = Color;
            this.SecondColor = SecondColor;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // A run-out ID that does not name an EdgePoint yields null through the as cast; the
            // two colours follow in Color, SecondColor order.
            return new CADSelectRunOutNormalVectorParallelToVCS(Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint, ErrorMessage, Color, SecondColor);
        }
        #endregion
    }
}
