/*
 * Stores a square slot ID, two point IDs and a distance key as plain strings and, in GetCommand,
 * resolves the three IDs through Command to build a CADSelectGLinePointsSquareSlot.
 */
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Variant that defines the line by two points; its properties carry no XmlAttribute, so they
    /// serialize as elements.
    /// </summary>
    public class XmlCADSelectGLinePointsSquareSlot : XmlAddCadSelectionCommandToList
    {
        public string SlotID { get; set; }

        public string Point1ID { get; set; }

        public string Point2ID { get; set; }

        public string DistanceFromCorner { get; set; }

        /// <summary>
        /// A parameterless constructor is needed for XmlSerializer to create the object when
        /// reading.
        /// </summary>
        public XmlCADSelectGLinePointsSquareSlot() { }

        public XmlCADSelectGLinePointsSquareSlot(string SlotID, string Point1ID, string Point2ID, string DistanceFromCorner)
        {
            this.SlotID               = SlotID;
            this.Point1ID             = Point1ID;
            this.Point2ID             = Point2ID;
            this.DistanceFromCorner   = DistanceFromCorner;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Each lookup uses as, so an ID of the wrong type gives null rather than an exception;
            // DistanceFromCorner is passed on unresolved.
            SquareSlotInfo Slot   = Command.GetBaseDatatypeFromID(SlotID) as SquareSlotInfo;
            BasicPointInfo P1     = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo P2     = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;
            return new CADSelectGLinePointsSquareSlot(Slot, P1, P2, DistanceFromCorner);
        }

    }
}
