/*
 * Stores a round-slot ID and turns it into a CADSelectGPointAroundRoundSlotMeasure6pt. The slot is
 * resolved as RoundSlotInfo.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGPointAroundRoundSlotMeasure6pt : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string SlotID { get; set; }

        public XmlCADSelectGPointAroundRoundSlotMeasure6pt() {
            ;
        }
        public XmlCADSelectGPointAroundRoundSlotMeasure6pt(string SlotID) {
            this.SlotID = SlotID;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // An object that is not a RoundSlotInfo yields null here.
            RoundSlotInfo Slot = Command.GetBaseDatatypeFromID(this.SlotID) as RoundSlotInfo;

            return new CADSelectGPointAroundRoundSlotMeasure6pt(Slot);
        }
    }
}
