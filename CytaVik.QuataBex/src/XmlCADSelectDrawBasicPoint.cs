/*
 * Stores a point ID, a colour and a DrawPointOnly flag, and turns them into a
 * CADSelectDrawBasicPoint. The colour is carried in XML by the ColorHtml attribute.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectDrawBasicPoint : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string PointID { get; set; }


        [System.Xml.Serialization.XmlIgnore]
        public XmlColor Color { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ColorHtml {
            get { return Color.ColorHtml; }
            // Reading the XML creates a fresh XmlColor from the stored text.
            set { this.Color = new XmlColor(value); }
        }

        /// <summary>
        /// When the attribute is missing from the XML, the flag reads as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool DrawPointOnly { get; set; }


        public XmlCADSelectDrawBasicPoint() { ;}
        public XmlCADSelectDrawBasicPoint(string PointID, System.Drawing.Color Color, bool DrawPointOnly) {
            this.PointID = PointID;
            this.Color = Color;
            this.DrawPointOnly = DrawPointOnly;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The ID is resolved as BasicPointInfo; an object of another type becomes null.
            BasicPointInfo Point = Command.GetBaseDatatypeFromID(this.PointID) as BasicPointInfo;

            return new CADSelectDrawBasicPoint(Point, Color, this.DrawPointOnly);
        }

    }
}
