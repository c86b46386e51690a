/*
 * Serializes an error message and a vector string and hands both, unchanged, to a
 * CADSelectParameterPlaneVector command; no ID is resolved here.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization; using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectParameterPlaneVector : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        [XmlAttribute]
        public string Vector { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectParameterPlaneVector() { }
        public XmlCADSelectParameterPlaneVector(string ErrorMessage, string Vector)
        {
            this.ErrorMessage = ErrorMessage;
            this.Vector = Vector;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Vector is passed as the raw attribute text; this class neither parses it nor looks
            // it up.
            return new CADSelectParameterPlaneVector(ErrorMessage, Vector);
        }
        #endregion
    }
}
