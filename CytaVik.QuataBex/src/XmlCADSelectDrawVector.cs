/*
 * Turns a coordinate string, a vector string and a colour into a CADSelectDrawVector. No ID is
 * resolved, so the IQuataBex argument goes unused.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectDrawVector : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string Coord { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Vector { get; set; }


        [System.Xml.Serialization.XmlIgnore]
        public XmlColor Color { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ColorHtml {
            get { return Color.ColorHtml; }
            // In XML the colour exists only as HTML text, and this setter rebuilds the XmlColor.
            set { this.Color = new XmlColor(value); }
        }


        public XmlCADSelectDrawVector() { ;}

        public XmlCADSelectDrawVector(string Coord, string Vector, System.Drawing.Color Color) {
            this.Coord = Coord;
            this.Vector = Vector;
            this.Color = Color;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // Coord and Vector reach the command as raw text, in this order.
            return new CADSelectDrawVector(this.Coord, this.Vector, this.Color);
        }

    }
}
