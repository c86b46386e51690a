/*
 * Stores a perimeter-point ID, a runout ID, an error message, a colour, a distance multiplier and
 * a DrawRT flag, and turns them into a CADSelectDepthPointOnPlane. Both IDs are resolved on the
 * IQuataBex when GetCommand runs, and the other values go through as stored. The colour is written
 * to XML through ColorHtml.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectDepthPointOnPlane : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string PerimeterPointID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string RunoutID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// When the attribute is missing from the XML, this double stays at 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double DistanceMultiplier { get; set; }
        /// <summary>
        /// When the attribute is missing from the XML, this flag stays false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool DrawRT { get; set;}


        [System.Xml.Serialization.XmlIgnore]
        public XmlColor Color { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ColorHtml {
            get { return Color.ColorHtml; }
            // On read, the setter rebuilds the XmlColor from its HTML text.
            set { this.Color = new XmlColor(value); }
        }



        public XmlCADSelectDepthPointOnPlane() {
            ;
        }

        public XmlCADSelectDepthPointOnPlane(string PerimeterPointID, string RunoutID, string ErrorMessage, System.Drawing.Color Color, double DistanceMultiplier, bool DrawRT) {
            this.PerimeterPointID = PerimeterPointID;
            this.RunoutID = RunoutID;
            this.ErrorMessage = ErrorMessage;
            this.DistanceMultiplier = DistanceMultiplier;
            this.DrawRT = DrawRT;
            this.Color = Color;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The perimeter ID is cast to PerimeterPointInfo and the runout ID to EdgePoint; a
            // wrong type yields null.
            PerimeterPointInfo PP = Command.GetBaseDatatypeFromID(this.PerimeterPointID) as PerimeterPointInfo;
            EdgePoint RT = Command.GetBaseDatatypeFromID(this.RunoutID) as EdgePoint;

            // The arguments keep the same order as this class's constructor: perimeter point,
            // runout, message, colour, multiplier, flag.
            return new CADSelectDepthPointOnPlane(PP, RT, this.ErrorMessage, this.Color, this.DistanceMultiplier, this.DrawRT);
        }
    }
}
