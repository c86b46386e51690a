/*
 * Stores a circle ID, a point ID, a spacer, a FromMinusX flag and an optional secondary vector,
 * and turns them into a CADSelectGPointAroundCircle. The circle and point are resolved first, and
 * then SecondaryVector decides which constructor overload is used.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGPointAroundCircle : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string CircleID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string PointID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Spacer { get; set; }
        /// <summary>
        /// A missing attribute reads as false. The flag matters only when no secondary vector is
        /// stored.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool FromMinusX { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string SecondaryVector { get; set; }

        public XmlCADSelectGPointAroundCircle() {
            ;
        }
        public XmlCADSelectGPointAroundCircle(string CircleID, string PointID, string Spacer, bool FromMinusX, string SecondaryVector) {
            this.CircleID = CircleID;
            this.PointID = PointID;
            this.Spacer = Spacer;
            this.FromMinusX = FromMinusX;
            this.SecondaryVector = SecondaryVector;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            CircleInfo Circle = Command.GetBaseDatatypeFromID(this.CircleID) as CircleInfo;
            BasicPointInfo Point = Command.GetBaseDatatypeFromID(this.PointID) as BasicPointInfo;

            // A null or empty SecondaryVector picks the FromMinusX overload. Any other text is
            // passed in place of the flag, so FromMinusX is then ignored; for example, FromMinusX
            // true with a vector set has no effect.
            if (string.IsNullOrEmpty(this.SecondaryVector))
                return new CADSelectGPointAroundCircle(Circle, Point, this.Spacer, this.FromMinusX);
            else
                return new CADSelectGPointAroundCircle(Circle, Point, this.Spacer, this.SecondaryVector);
        }
    }
}
