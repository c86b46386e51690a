/*
 * Stores a square-slot ID and a symmetry-distance text, and turns them into a
 * CADSelectGPointsSquareSlot.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGPointsSquareSlot : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string SlotID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string SymmetryPointDistanceFromCenter { get; set; }

        public XmlCADSelectGPointsSquareSlot() {
            ;
        }
        public XmlCADSelectGPointsSquareSlot(string SlotID, string SymmetryPointDistanceFromCenter) {
            this.SlotID = SlotID;
            this.SymmetryPointDistanceFromCenter = SymmetryPointDistanceFromCenter;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The ID must name a SquareSlotInfo; any other type gives null.
            SquareSlotInfo Slot = Command.GetBaseDatatypeFromID(this.SlotID) as SquareSlotInfo;

            // The distance reaches the command as raw text.
            return new CADSelectGPointsSquareSlot(Slot, this.SymmetryPointDistanceFromCenter);
        }
    }
}
