/*
 * Holds one selection step as XML attributes and, on request, builds a CADSelectGetSelectionPoint
 * command from it. DestinationID stays a plain string until GetCommand resolves it through
 * IQuataBex, so the object it names must be registered by then.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization; 

namespace CytaVik.QuataBex
{
    public class XmlCADSelectGetSelectionPoint : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string DestinationID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectGetSelectionPoint() { }
        public XmlCADSelectGetSelectionPoint(string DestinationID, string ErrorMessage)
        {
            this.DestinationID = DestinationID;
            this.ErrorMessage = ErrorMessage;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // An ID that names an object of another type becomes null through the as cast, and the
            // command receives that null.
            return new CADSelectGetSelectionPoint(Command.GetBaseDatatypeFromID(DestinationID) as MeasurePointInfo, ErrorMessage);
        }
        #endregion
    }
}
