/*
 * Stores a source and a target ID and turns them into a CADSelectCopyCircle. Both IDs are resolved
 * each time GetCommand runs, not when the XML is read.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectCopyCircle : XmlAddCadSelectionCommandToList {

        [System.Xml.Serialization.XmlAttribute]
        public string SourceID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string TargetID { get; set; }

        public XmlCADSelectCopyCircle() {
            ;
        }
        public XmlCADSelectCopyCircle(string SourceID, string TargetID) {
            this.SourceID = SourceID;
            this.TargetID = TargetID;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // Both lookups use as CircleInfo, so an object of another type comes through as null.
            CircleInfo Source = Command.GetBaseDatatypeFromID(this.SourceID) as CircleInfo;
            CircleInfo Target = Command.GetBaseDatatypeFromID(this.TargetID) as CircleInfo;

            return new CADSelectCopyCircle(Source, Target);
        }
    }
}
