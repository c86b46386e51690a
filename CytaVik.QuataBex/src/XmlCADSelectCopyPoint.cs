/*
 * Stores source and target point IDs plus a CopyOnlyToZero flag and turns them into a
 * CADSelectCopyPoint. GetCommand resolves both IDs as BasicPointInfo.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectCopyPoint : XmlAddCadSelectionCommandToList {



        [System.Xml.Serialization.XmlAttribute]
        public string SourceID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string TargetID { get; set; }
        /// <summary>
        /// The property is a bool with no initializer, so XML without this attribute reads it as
        /// false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool CopyOnlyToZero { get; set; }



        public XmlCADSelectCopyPoint() {
            ;
        }
        public XmlCADSelectCopyPoint(string SourceID, string TargetID, bool CopyOnlyToZero) {
            this.SourceID = SourceID;
            this.TargetID = TargetID;
            this.CopyOnlyToZero = CopyOnlyToZero;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            BasicPointInfo Source = Command.GetBaseDatatypeFromID(this.SourceID) as BasicPointInfo;
            BasicPointInfo Target = Command.GetBaseDatatypeFromID(this.TargetID) as BasicPointInfo;

            // The flag is passed on unchanged, and the order of the arguments matches the
            // constructor: source, target, flag.
            return new CADSelectCopyPoint(Source, Target, this.CopyOnlyToZero);
        }
    }
}
