/*
 * XML form of a slice invalidation. GetCommand resolves SliceID through Command and gives
 * CADSelectInvalidateSlice a BasicPoint, or null when the object is of another type.
 */
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectInvalidateSlice : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string SliceID { get; set; }

        public XmlCADSelectInvalidateSlice() { }

        public XmlCADSelectInvalidateSlice(string SliceID)
        {
            this.SliceID = SliceID;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectInvalidateSlice(Command.GetBaseDatatypeFromID(SliceID) as BasicPoint);
        }
    }
}
