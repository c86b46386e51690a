/*
 * Stores a design-line selection as XML: two point IDs, an error message and a color. GetCommand
 * turns these back into a CADSelectDesignLine, resolving the IDs through Command to
 * MeasurePointInfo objects.
 */
using CytaVik.Toolkit;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectDesignLine : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string point1ID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string point2ID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// This property is kept out of the XML. ColorHtml carries the color as an HTML string and
        /// rebuilds the XmlColor when the XML is read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmlColor Color { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        // Converts incoming Color to Html Color for serialization
        public string ColorHtml
        {
            get { return Color.ColorHtml; }
            set { Color = new XmlColor(value); }
        }


        public XmlCADSelectDesignLine() { }

        public XmlCADSelectDesignLine(string point1ID, string point2ID, System.Drawing.Color Color, string ErrorMessage)
        {
            this.point1ID      = point1ID;
            this.point2ID      = point2ID;
            this.ErrorMessage  = ErrorMessage;
            // Explicit conversion from System.Drawing.Color; GetCommand converts back the other
            // way.
            this.Color         = (XmlColor)Color;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Either point becomes null when its ID resolves to something other than a
            // MeasurePointInfo.
            MeasurePointInfo point1 = Command.GetBaseDatatypeFromID(point1ID) as MeasurePointInfo;
            MeasurePointInfo point2 = Command.GetBaseDatatypeFromID(point2ID) as MeasurePointInfo;

            return new CADSelectDesignLine(point1, point2, (System.Drawing.Color)Color, ErrorMessage);
        }
    }
}
