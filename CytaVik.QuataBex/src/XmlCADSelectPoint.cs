/*
 * Serializes only an error message and builds a CADSelectPoint command from it; GetCommand ignores
 * its IQuataBex argument.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectPoint : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectPoint() { }
        public XmlCADSelectPoint(string ErrorMessage)
        {
            this.ErrorMessage = ErrorMessage;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Nothing is looked up, so this step has no ID that must exist before GetCommand runs.
            return new CADSelectPoint(ErrorMessage);
        }
        #endregion
    }
}
