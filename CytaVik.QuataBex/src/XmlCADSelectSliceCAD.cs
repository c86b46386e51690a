/*
 * Serializes a slice step that holds just an error message and a colour, and builds
 * CADSelectSliceCAD commands from it. A subclass with the same attributes builds
 * CADSelectSliceCADGaugeSide instead. Neither GetCommand looks anything up.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectSliceCAD : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// The colour is stored as this string because Color is XmlIgnore; setting the string
        /// rebuilds Color.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }
        #endregion
        #region Construction
        public XmlCADSelectSliceCAD() { }
        public XmlCADSelectSliceCAD(string ErrorMessage, System.Drawing.Color Color)
        {
            this.ErrorMessage = ErrorMessage;
            this.Color = Color;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectSliceCAD(ErrorMessage, Color);
        }
        #endregion
    }

    /// <summary>
    /// Serialized step that gets the gauge-side slice; it has the slice step's attributes.
    /// </summary>
    public class XmlCADSelectSliceCADGaugeSide : XmlCADSelectSliceCAD
    {
        /// <summary>
        /// Needed for deserialization; the inherited setters then fill in the attributes.
        /// </summary>
        public XmlCADSelectSliceCADGaugeSide() { }
        public XmlCADSelectSliceCADGaugeSide(string ErrorMessage, System.Drawing.Color Color) : base(ErrorMessage, Color) { }
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The override changes only the command type; the message and colour go through as in
            // the base step.
            return new CADSelectSliceCADGaugeSide(ErrorMessage, Color);
        }
    }
}
