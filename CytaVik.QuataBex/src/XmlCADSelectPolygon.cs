/*
 * XML form of a polygon selection, holding an info ID, an error message and two colors, the second
 * being the orientation color. Each color is written as its own HTML string attribute. GetCommand
 * resolves the ID to a PolygonInfo, converts both colors back and builds a CADSelectPolygon.
 */
using CytaVik.Toolkit;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectPolygon : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string InfoID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public XmlColor Color { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        // Converts incoming Color to Html Color for serialization
        public string ColorHtml
        {
            get { return Color.ColorHtml; }
            set { Color = new XmlColor(value); }
        }

        /// <summary>
        /// Handled the same way as Color: the serializer ignores it and OrientationColorHtml
        /// carries it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmlColor OrientationColor { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        // Converts incoming Color to Html Color for serialization
        public string OrientationColorHtml
        {
            get { return OrientationColor.ColorHtml; }
            set { OrientationColor = new XmlColor(value); }
        }


        public XmlCADSelectPolygon() { }

        /// <summary>
        /// Both colors go through XmlColor's explicit conversion. The arguments come in this order:
        /// ID, error message, Color, then OrientationColor.
        /// </summary>
        public XmlCADSelectPolygon(string InfoID, string ErrorMessage, System.Drawing.Color Color, System.Drawing.Color OrientationColor)
        {
            this.InfoID             = InfoID;
            this.ErrorMessage       = ErrorMessage;
            this.Color              = (XmlColor)Color;
            this.OrientationColor   = (XmlColor)OrientationColor;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The result is null when the ID resolves to something other than a PolygonInfo.
            PolygonInfo data = Command.GetBaseDatatypeFromID(InfoID) as PolygonInfo;
            return new CADSelectPolygon(data, ErrorMessage, (System.Drawing.Color)Color, (System.Drawing.Color)OrientationColor);
        }

    }
}
