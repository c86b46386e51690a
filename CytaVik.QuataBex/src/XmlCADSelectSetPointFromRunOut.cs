/*
 * Serializes a source run-out ID and a target point ID and resolves both for a
 * CADSelectSetPointFromRunOut command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectSetPointFromRunOut : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string SourceID { get; set; }
        [XmlAttribute]
        public string TargetID { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectSetPointFromRunOut() { }
        public XmlCADSelectSetPointFromRunOut(string SourceID, string TargetID)
        {
            this.SourceID = SourceID;
            this.TargetID = TargetID;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The source must be an EdgePoint and the target a BasicPointInfo; either cast can
            // give null, which is passed on unchecked.
            EdgePoint _Source = Command.GetBaseDatatypeFromID(SourceID) as EdgePoint;
            BasicPointInfo _Target = Command.GetBaseDatatypeFromID(TargetID) as BasicPointInfo;
            return new CADSelectSetPointFromRunOut(_Source, _Target);
        }
        #endregion
    }
}
