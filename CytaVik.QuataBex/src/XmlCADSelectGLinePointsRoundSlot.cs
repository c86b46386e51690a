/*
 * Stores a round-slot ID, two point IDs and a distance text, and turns them into a
 * CADSelectGLinePointsRoundSlot.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGLinePointsRoundSlot : XmlAddCadSelectionCommandToList {
        /// <summary>
        /// These properties have no XmlAttribute, so XmlSerializer writes them as child elements
        /// rather than attributes.
        /// </summary>
        public string SlotID { get; set; }
        public string Point1ID { get; set; }
        public string Point2ID { get; set; }
        /// <summary>
        /// The distance is kept as a string and passed on unparsed.
        /// </summary>
        public string DistanceFromRadialRunout { get; set; }

        public XmlCADSelectGLinePointsRoundSlot() {
            ;
        }
        public XmlCADSelectGLinePointsRoundSlot(string SlotID, string Point1ID, string Point2ID, string DistanceFromRadialRunout) {
            this.SlotID = SlotID;
            this.Point1ID = Point1ID;
            this.Point2ID = Point2ID;
            this.DistanceFromRadialRunout = DistanceFromRadialRunout;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The slot is resolved as RoundSlotInfo and the two points as BasicPointInfo; any
            // object of another type comes through as null.
            RoundSlotInfo Slot = Command.GetBaseDatatypeFromID(this.SlotID) as RoundSlotInfo;
            BasicPointInfo Point1 = Command.GetBaseDatatypeFromID(this.Point1ID) as BasicPointInfo;
            BasicPointInfo Point2  = Command.GetBaseDatatypeFromID(this.Point2ID) as BasicPointInfo;

            return new CADSelectGLinePointsRoundSlot(Slot, Point1, Point2, this.DistanceFromRadialRunout);
        }
    }
}
