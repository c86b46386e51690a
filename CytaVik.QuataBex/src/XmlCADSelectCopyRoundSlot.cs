/*
 * Stores source and target round-slot IDs and turns them into a CADSelectCopyRoundSlot. Both IDs
 * are resolved as RoundSlotInfo when GetCommand runs.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectCopyRoundSlot : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string SourceID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string TargetID { get; set; }

        public XmlCADSelectCopyRoundSlot() {
            ;
        }
        public XmlCADSelectCopyRoundSlot(string SourceID, string TargetID) {
            this.SourceID = SourceID;
            this.TargetID = TargetID;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            RoundSlotInfo Source = Command.GetBaseDatatypeFromID(this.SourceID) as RoundSlotInfo;
            // An object that is not a RoundSlotInfo comes through as null rather than throwing.
            RoundSlotInfo Target = Command.GetBaseDatatypeFromID(this.TargetID) as RoundSlotInfo;

            return new CADSelectCopyRoundSlot(Source, Target);
        }
    }
}
