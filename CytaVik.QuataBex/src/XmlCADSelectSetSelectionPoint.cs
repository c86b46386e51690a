using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Serialized step that sets the current selection point from the point named by SourceID.
    /// </summary>
    public class XmlCADSelectSetSelectionPoint : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string SourceID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectSetSelectionPoint() { }
        public XmlCADSelectSetSelectionPoint(string SourceID,string ErrorMessage)
        {
            this.SourceID = SourceID;
            this.ErrorMessage = ErrorMessage;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The third argument is always false for steps built from XML; no attribute controls
            // it.
            return new CADSelectSetSelectionPoint(Command.GetBaseDatatypeFromID(SourceID) as BasicPointInfo, ErrorMessage,false);
        }
        #endregion
    }
}
