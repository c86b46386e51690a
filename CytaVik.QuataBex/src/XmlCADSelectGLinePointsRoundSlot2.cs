/*
 * Stores a round-slot ID, a line ID and a distance text, and turns them into a
 * CADSelectGLinePointsRoundSlot2. It uses one line reference where the first variant uses two
 * points.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGLinePointsRoundSlot2 : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string SlotID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string LineID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string DistanceFromRadialRunout { get; set; }


        public XmlCADSelectGLinePointsRoundSlot2() {
            ;
        }
        public XmlCADSelectGLinePointsRoundSlot2(string SlotID, string LineID, string DistanceFromRadialRunout) {
            this.SlotID = SlotID;
            this.LineID = LineID;
            this.DistanceFromRadialRunout = DistanceFromRadialRunout;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            RoundSlotInfo Slot = Command.GetBaseDatatypeFromID(this.SlotID) as RoundSlotInfo;
            // The ID must name a LineInfo; any other type yields null.
            LineInfo Line = Command.GetBaseDatatypeFromID(this.LineID) as LineInfo;

            // The distance text reaches the command unparsed.
            return new CADSelectGLinePointsRoundSlot2(Slot, Line, this.DistanceFromRadialRunout);
        }
    }
}
