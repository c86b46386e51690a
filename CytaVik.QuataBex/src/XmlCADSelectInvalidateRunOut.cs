/*
 * Serializes one run-out ID and, in GetCommand, resolves it to an EdgePoint for a
 * CADSelectInvalidateRunOut command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectInvalidateRunOut : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string RunoutID { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectInvalidateRunOut() { }
        public XmlCADSelectInvalidateRunOut(string RunoutID)
        {
            this.RunoutID = RunoutID;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The cast here is to EdgePoint, so an ID naming any object that is not an EdgePoint
            // yields null.
            return new CADSelectInvalidateRunOut(Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint);
        }
        #endregion
    }
}
