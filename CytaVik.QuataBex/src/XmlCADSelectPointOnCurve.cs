/*
 * Carries an error message as an XML attribute and turns it into a CADSelectPointOnCurve command
 * without resolving any ID.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectPointOnCurve : XmlAddCadSelectionCommandToList 
    {
        #region Properties
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectPointOnCurve() { }
        public XmlCADSelectPointOnCurve(string ErrorMessage)
        {
            this.ErrorMessage = ErrorMessage;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The IQuataBex argument is unused, and a missing ErrorMessage attribute is passed
            // through as null.
            return new CADSelectPointOnCurve(ErrorMessage); 
        }
        #endregion
    }
}
