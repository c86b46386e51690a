/*
 * Copies one dictionary entry to another id through the CAD selection manager, with no type
 * conversion, and serializes the pair of ids.
 */
namespace CytaVik.QuataBex
{
    internal class CADSelectCopy : CADSelectionCommand
    {
        private string SourceID { get; set; }
        private string TargetID { get; set; }

        public CADSelectCopy(string sourceId, string targetId) : base("")
        {
            this.SourceID = sourceId;
            this.TargetID = targetId;
        }

        public override bool DoExecute()
        {
            // The value passes through untyped, so entries of any type copy, and whatever the
            // target id held is overwritten.
            this.CADSelectionManager.SetDictionaryValue(this.TargetID, this.CADSelectionManager.GetDictionaryValue(this.SourceID, true));
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectCopy(this.SourceID, this.TargetID);
        }
    }
}
