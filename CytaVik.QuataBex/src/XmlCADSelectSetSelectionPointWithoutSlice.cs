/*
 * Holds a source ID and an error message as XML attributes and rebuilds
 * CADSelectSetSelectionPointWithoutSlice by looking up the source through Command.
 */
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Serializable form of a step that sets the selection point from SourceID without a slice.
    /// </summary>
    public class XmlCADSelectSetSelectionPointWithoutSlice : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string SourceID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Needed by XmlSerializer when reading.
        /// </summary>
        public XmlCADSelectSetSelectionPointWithoutSlice() { }

        public XmlCADSelectSetSelectionPointWithoutSlice(string SourceID, string ErrorMessage)
        {
            this.SourceID      = SourceID;
            this.ErrorMessage  = ErrorMessage;
        }
       

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // A SourceID that resolves to something other than a BasicPointInfo gives the command
            // null.
            return new CADSelectSetSelectionPointWithoutSlice(Command.GetBaseDatatypeFromID(SourceID) as BasicPointInfo, ErrorMessage);
        }

    }
}
