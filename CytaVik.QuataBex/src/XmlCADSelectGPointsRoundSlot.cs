/*
 * Stores a round-slot ID and a symmetry-distance text, and turns them into a
 * CADSelectGPointsRoundSlot.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGPointsRoundSlot : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string SlotID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string SymmetryPointDistanceFromCenter { get; set; }

        public XmlCADSelectGPointsRoundSlot() {
            ;
        }
        public XmlCADSelectGPointsRoundSlot(string SlotID, string SymmetryPointDistanceFromCenter) {
            this.SlotID = SlotID;
            this.SymmetryPointDistanceFromCenter = SymmetryPointDistanceFromCenter;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The slot is resolved as RoundSlotInfo; any other type gives null.
            RoundSlotInfo Slot = Command.GetBaseDatatypeFromID(this.SlotID) as RoundSlotInfo;

            // The distance reaches the command as unparsed text.
            return new CADSelectGPointsRoundSlot(Slot, this.SymmetryPointDistanceFromCenter);
        }
    }
}
