/*
 * Stores the point size, plus and minus tolerances and colour of a measured-points drawing command
 * as XML attributes. GetCommand builds a CADSelectDrawMeasuredPointsCop from them, converting the
 * XmlColor back to a System.Drawing.Color, and does not use its IQuataBex argument.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    public class XmlCADSelectDrawMeasuredPointsCop : XmlAddCadSelectionCommandToList {
        [XmlAttribute]
        public string PointSize { set; get; }
        [XmlAttribute]
        public string PlusTol { set; get; }
        [XmlAttribute]
        public string MinusTol { set; get; }
        [XmlIgnore]
        public XmlColor Color { set; get; }
        [XmlAttribute]
        public string ColorHtml {
            get => Color.ColorHtml;
            // Color is marked XmlIgnore, so the serializer restores the colour only through this
            // setter, by building a new XmlColor from the string.
            set => Color = new XmlColor (value);
        }

        public XmlCADSelectDrawMeasuredPointsCop () { }
        public XmlCADSelectDrawMeasuredPointsCop (string PointSize, string PlusTol, string MinusTol, Color Color) {
            this.PointSize = PointSize;
            this.PlusTol = PlusTol;
            this.MinusTol = MinusTol;
            this.Color = Color;
        }
        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            return new CADSelectDrawMeasuredPointsCop(PointSize, PlusTol, MinusTol, (Color)this.Color);
        }
    }
}
