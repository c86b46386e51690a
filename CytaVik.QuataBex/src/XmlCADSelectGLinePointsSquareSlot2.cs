/*
 * Keeps the IDs of a square slot and a line plus a distance key as XML attributes, then resolves
 * the slot and the line through Command to build a CADSelectGLinePointsSquareSlot2.
 */
using CytaVik.Toolkit;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{

    /// <summary>
    /// Serializable form of slot points along an existing line; DistanceFromCorner stays a key
    /// string for the command to resolve.
    /// </summary>
    public class XmlCADSelectGLinePointsSquareSlot2 : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string SlotID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string LineID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string DistanceFromCorner { get; set; }

        /// <summary>
        /// Used by XmlSerializer, which fills the attribute properties after construction.
        /// </summary>
        public XmlCADSelectGLinePointsSquareSlot2() { }

        public XmlCADSelectGLinePointsSquareSlot2(string SlotID, string LineID, string DistanceFromCorner)
        {
            this.SlotID               = SlotID;
            this.LineID               = LineID;
            this.DistanceFromCorner   = DistanceFromCorner;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // A mismatched type for either ID yields null through as, not an exception.
            SquareSlotInfo Slot = Command.GetBaseDatatypeFromID(SlotID) as SquareSlotInfo;
            LineInfo       Line = Command.GetBaseDatatypeFromID(LineID) as LineInfo;
            return new CADSelectGLinePointsSquareSlot2(Slot, Line, DistanceFromCorner);
        }

    }
}
