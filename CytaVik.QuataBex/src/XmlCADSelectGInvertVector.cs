/*
 * Stores a single point ID and turns it into a CADSelectGInvertVector.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGInvertVector : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string PointID { get; set; }

        public XmlCADSelectGInvertVector() {
            ;
        }
        public XmlCADSelectGInvertVector(string PointID) {
            this.PointID = PointID;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // An object that is not a BasicPointInfo becomes null through the as cast.
            BasicPointInfo Point = Command.GetBaseDatatypeFromID(this.PointID) as BasicPointInfo;

            return new CADSelectGInvertVector(Point);
        }

    }
}
