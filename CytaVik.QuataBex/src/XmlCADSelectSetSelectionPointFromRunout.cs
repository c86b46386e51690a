/*
 * Serializes a run-out ID and an error message and turns them into a
 * CADSelectSetSelectionPointFromRunout command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectSetSelectionPointFromRunout : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string RunoutID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectSetSelectionPointFromRunout() { }
        public XmlCADSelectSetSelectionPointFromRunout(string RunoutID, string ErrorMessage)
        {
            this.RunoutID = RunoutID;
            this.ErrorMessage = ErrorMessage;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The run-out is resolved as an EdgePoint, not as the BasicPointInfo the plain
            // set-selection-point step uses; an ID of another type yields null.
            return new CADSelectSetSelectionPointFromRunout(Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint, ErrorMessage);
        }
        #endregion
    }
}
