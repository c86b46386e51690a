/*
 * Stores a circle ID, a FromMinusX flag and an optional secondary vector, and turns them into a
 * CADSelectGPointsCircle. Which constructor overload is used depends on the vector text.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGPointsCircle : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string CircleID { get; set; }
        /// <summary>
        /// When the attribute is missing from the XML, this reads as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool FromMinusX { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string SecondaryVector { get; set; }

        public XmlCADSelectGPointsCircle() {
            ;
        }
        public XmlCADSelectGPointsCircle(string CircleID, bool FromMinusX, string SecondaryVector) {
            this.CircleID = CircleID;
            this.FromMinusX = FromMinusX;
            this.SecondaryVector = SecondaryVector;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            CircleInfo Circle = Command.GetBaseDatatypeFromID(this.CircleID) as CircleInfo;

            // For a null or empty SecondaryVector, the flag overload is called. Otherwise the
            // vector replaces the flag, and FromMinusX is ignored.
            if (string.IsNullOrEmpty(this.SecondaryVector))
                return new CADSelectGPointsCircle(Circle, this.FromMinusX); 
            else return new CADSelectGPointsCircle(Circle, this.SecondaryVector);
        }
    }
}
