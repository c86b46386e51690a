/*
 * Stores a circle ID, a plane ID, a spacer, a FromMinusX flag and an optional secondary vector,
 * and turns them into a CADSelectGPlanePointsAroundCircle. GetCommand resolves the circle and
 * plane, then picks between two constructor overloads depending on whether a secondary vector is
 * given.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGPlanePointsAroundCircle : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string CircleID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Spacer { get; set; }
        /// <summary>
        /// When the attribute is missing from the XML, this reads as false. It only takes effect
        /// when SecondaryVector is null or empty.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool FromMinusX { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string SecondaryVector { get; set; }


        public XmlCADSelectGPlanePointsAroundCircle() {
            ;
        }
        public XmlCADSelectGPlanePointsAroundCircle(string CircleID, string PlaneID, string Spacer, bool FromMinusX, string SecondaryVector) {
            this.CircleID = CircleID;
            this.PlaneID = PlaneID;
            this.Spacer = Spacer;
            this.FromMinusX = FromMinusX;
            this.SecondaryVector = SecondaryVector;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            CircleInfo Circle = Command.GetBaseDatatypeFromID(this.CircleID) as CircleInfo;
            PlaneInfo Plane = Command.GetBaseDatatypeFromID(this.PlaneID) as PlaneInfo;

            // With SecondaryVector "" and FromMinusX true, the flag overload receives true. With
            // SecondaryVector set, the flag is not passed at all.
            if (string.IsNullOrEmpty(this.SecondaryVector))
                return new CADSelectGPlanePointsAroundCircle(Circle, Plane, this.Spacer, this.FromMinusX);
            else
                return new CADSelectGPlanePointsAroundCircle(Circle, Plane, this.Spacer, this.SecondaryVector);
        }
    }
}
