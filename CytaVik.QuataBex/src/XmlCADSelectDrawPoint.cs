/*
 * Turns a coordinate string and a colour into a CADSelectDrawPoint. GetCommand uses neither
 * lookups nor the IQuataBex.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectDrawPoint : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string Coordinates { get; set; }


        [System.Xml.Serialization.XmlIgnore]
        public XmlColor Color { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ColorHtml {
            get { return Color.ColorHtml; }
            // The colour is stored as HTML text and rebuilt into an XmlColor when the XML is read.
            set { this.Color = new XmlColor(value); }
        }


        public XmlCADSelectDrawPoint() { ;}

        public XmlCADSelectDrawPoint(string Coordinates, System.Drawing.Color Color) {
            this.Coordinates = Coordinates;
            this.Color = Color;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // Coordinates are passed as raw text; the command receives them unparsed.
            return new CADSelectDrawPoint(this.Coordinates, this.Color);
        }

    }
}
