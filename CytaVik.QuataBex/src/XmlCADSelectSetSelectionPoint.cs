/*
 * Serializes a source point ID, an error message and a UseGaugeSide flag, and builds a
 * CADSelectSetSelectionPoint command with the source resolved to a BasicPointInfo.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectSetSelectionPoint : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string SourceID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Written as a boolean attribute, so XmlSerializer stores it as true or false text.
        /// </summary>
        [XmlAttribute]
        public bool UseGaugeSide { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectSetSelectionPoint() { }
        /// <summary>
        /// All three values are stored as given; SourceID reaches the lookup only when GetCommand
        /// runs.
        /// </summary>
        public XmlCADSelectSetSelectionPoint(string SourceID,string ErrorMessage, bool UseGaugeSide)
        {
            this.SourceID = SourceID;
            this.ErrorMessage = ErrorMessage;
            this.UseGaugeSide = UseGaugeSide;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // A file without UseGaugeSide reads it as false, the value such a file always gave.
            return new CADSelectSetSelectionPoint(Command.GetBaseDatatypeFromID(SourceID) as BasicPointInfo, ErrorMessage,UseGaugeSide);
        }
        #endregion
    }
}
