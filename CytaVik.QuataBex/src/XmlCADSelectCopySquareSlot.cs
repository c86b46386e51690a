/*
 * XML-serializable record of a square-slot copy. Unlike the plain copy, GetCommand resolves both
 * IDs through Command into SquareSlotInfo objects before building CADSelectCopySquareSlot.
 */
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectCopySquareSlot : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string SourceID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string TargetID { get; set; }

        public XmlCADSelectCopySquareSlot() { }

        public XmlCADSelectCopySquareSlot(string SourceID, string TargetID)
        {
            this.SourceID = SourceID;
            this.TargetID = TargetID;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // If an ID's object is not a SquareSlotInfo, the as cast yields null, and that null is
            // passed on to the command.
            SquareSlotInfo Source = Command.GetBaseDatatypeFromID(SourceID) as SquareSlotInfo;
            SquareSlotInfo Target = Command.GetBaseDatatypeFromID(TargetID) as SquareSlotInfo;

            return new CADSelectCopySquareSlot(Source, Target);
        }

    }
}
