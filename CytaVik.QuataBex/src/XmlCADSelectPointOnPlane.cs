/*
 * Stores only an error message and creates a CADSelectPointOnPlane command from it in GetCommand.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectPointOnPlane : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectPointOnPlane() { }
        public XmlCADSelectPointOnPlane(string ErrorMessage)
        {
            this.ErrorMessage = ErrorMessage;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // No lookup happens, and the message goes to the command unchanged.
            return new CADSelectPointOnPlane(ErrorMessage);
        }
        #endregion
    }
}
