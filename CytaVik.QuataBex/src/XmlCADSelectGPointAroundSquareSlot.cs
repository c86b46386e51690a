/*
 * Stores a square-slot ID, a point ID and a spacer, and turns them into a
 * CADSelectGPointAroundSquareSlot. Both IDs are resolved when GetCommand runs.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGPointAroundSquareSlot : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string SlotID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string PointID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Spacer { get; set; }

        public XmlCADSelectGPointAroundSquareSlot() {
            ;
        }
        public XmlCADSelectGPointAroundSquareSlot(string SlotID, string PointID, string Spacer) {
            this.SlotID = SlotID;
            this.PointID = PointID;
            this.Spacer = Spacer;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The slot must be a SquareSlotInfo, not a RoundSlotInfo; any other type becomes null.
            SquareSlotInfo Slot = Command.GetBaseDatatypeFromID(this.SlotID) as SquareSlotInfo;
            BasicPointInfo Point = Command.GetBaseDatatypeFromID(this.PointID) as BasicPointInfo;

            // The spacer text is passed on unparsed, after the slot and the point.
            return new CADSelectGPointAroundSquareSlot(Slot, Point, this.Spacer);
        }
    }
}
