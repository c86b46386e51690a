/*
 * Stores a hole ID, a hit index and a source point ID, and turns them into a CADSelectGPointToHit.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGCopyPointToHit : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string HoleID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string FromID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int Hit { get; set; }


        public XmlCADSelectGCopyPointToHit() {
            ;
        }

        public XmlCADSelectGCopyPointToHit(string HoleID, int Hit, string FromID) {
            this.HoleID = HoleID;
            this.Hit = Hit;
            this.FromID = FromID;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The hole is looked up as a BasicPointInfo, not as a circle type; an object of
            // another type gives null.
            BasicPointInfo Hole = Command.GetBaseDatatypeFromID(this.HoleID) as BasicPointInfo;
            BasicPointInfo From = Command.GetBaseDatatypeFromID(this.FromID) as BasicPointInfo;

            // The hit index goes through unchanged and sits between the hole and the source point.
            return new CADSelectGCopyPointToHit(Hole, this.Hit, From);
        }
    }
}
