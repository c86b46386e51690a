/*
 * Stores a round-slot ID, a plane ID and a spacer text, and turns them into a
 * CADSelectGPlanePointsAroundRoundSlot. Both IDs are resolved when GetCommand runs.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGPlanePointsAroundRoundSlot : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string SlotID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Spacer { get; set; }

        public XmlCADSelectGPlanePointsAroundRoundSlot() {
            ;
        }
        public XmlCADSelectGPlanePointsAroundRoundSlot(string SlotID, string PlaneID, string Spacer) {
            this.SlotID = SlotID;
            this.PlaneID = PlaneID;
            this.Spacer = Spacer;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            RoundSlotInfo Slot = Command.GetBaseDatatypeFromID(this.SlotID) as RoundSlotInfo;
            // A plane ID that names an object other than a PlaneInfo yields null.
            PlaneInfo Plane = Command.GetBaseDatatypeFromID(this.PlaneID) as PlaneInfo;

            // The spacer goes through as text, unparsed.
            return new CADSelectGPlanePointsAroundRoundSlot(Slot, Plane, this.Spacer);
        }
    }
}
