/*
 * Holds two serializable selection steps around a square slot: an eight-point measurement keyed by
 * slot and distance, and plane points keyed by slot, plane and spacer. Each keeps only string IDs
 * and keys as XML attributes and, in GetCommand, looks the IDs up through Command to build the
 * matching selection command.
 */
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Serializable form of an eight-point measurement around a square slot.
    /// </summary>
    public class XmlCADSelectGPointAroundSquareSlotMeasure8pt : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string SlotID { get; set; }

        /// <summary>
        /// Kept as a key string; GetCommand passes it through without resolving it.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string DistanceFromCorner { get; set; }

        public XmlCADSelectGPointAroundSquareSlotMeasure8pt() { }

        public XmlCADSelectGPointAroundSquareSlotMeasure8pt(string SlotID, string DistanceFromCorner)
        {
            this.SlotID  = SlotID;
            this.DistanceFromCorner = DistanceFromCorner;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // A SlotID that names something other than a SquareSlotInfo gives null to the command.
            return new CADSelectGPointsAroundSquareSlotMeasure8pt(
                Command.GetBaseDatatypeFromID(SlotID) as SquareSlotInfo, DistanceFromCorner);
        }

    }


    /// <summary>
    /// Serializable form of plane points around a square slot, spaced by the Spacer key.
    /// </summary>
    public class XmlCADSelectGPlanePointsAroundSquareSlot : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string SlotID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        /// <summary>
        /// Passed to the command as a string, like DistanceFromCorner above.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Spacer { get; set; }

        public XmlCADSelectGPlanePointsAroundSquareSlot() { }

        public XmlCADSelectGPlanePointsAroundSquareSlot(string SlotID, string PlaneID, string Spacer)
        {
            this.SlotID           = SlotID;
            this.PlaneID          = PlaneID;
            this.Spacer           = Spacer;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Both lookups use as; a wrong type for either ID yields null.
            SquareSlotInfo Slot = Command.GetBaseDatatypeFromID(SlotID) as SquareSlotInfo;
            PlaneInfo      Plane = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            return new CADSelectGPlanePointsAroundSquareSlot(Slot, Plane, Spacer);
        }

    }

}
