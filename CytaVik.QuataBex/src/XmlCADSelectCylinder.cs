/*
 * Stores a measure-point ID, an error message and a colour, and turns them into a
 * CADSelectCylinder.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectCylinder : XmlAddCadSelectionCommandToList {



        [System.Xml.Serialization.XmlAttribute]
        public string InfoID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }




        /// <summary>
        /// XmlSerializer skips the colour object; ColorHtml is the attribute that carries the
        /// colour.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmlColor Color { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ColorHtml {
            get { return Color.ColorHtml; }
            // When the XML is read, the setter builds a new XmlColor from the stored text.
            set { this.Color = new XmlColor(value); }
        }



        public XmlCADSelectCylinder() {
            ;
        }
        public XmlCADSelectCylinder(string InfoID, string ErrorMessage, System.Drawing.Color Color) {
            this.InfoID = InfoID;
            this.ErrorMessage = ErrorMessage;
            // The assignment converts the System.Drawing.Color argument to the XmlColor property
            // type.
            this.Color = Color;
        }




        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The ID must name a MeasurePointInfo; any other type becomes null.
            MeasurePointInfo Info = Command.GetBaseDatatypeFromID(this.InfoID) as MeasurePointInfo;

            return new CADSelectCylinder(Info, this.ErrorMessage, this.Color);
        }
    }
}
