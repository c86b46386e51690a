/*
 * Stores source and target IDs and turns them into a CADSelectCopyEdgePoint. Both IDs are looked
 * up on the IQuataBex only when GetCommand is called.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectCopyEdgePoint : XmlAddCadSelectionCommandToList {



        [System.Xml.Serialization.XmlAttribute]
        public string SourceID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string TargetID { get; set; }



        public XmlCADSelectCopyEdgePoint() {
            ;
        }
        public XmlCADSelectCopyEdgePoint(string SourceID, string TargetID) {
            this.SourceID = SourceID;
            this.TargetID = TargetID;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // Both IDs must resolve to EdgePoint objects; an object of another type becomes null
            // through the as cast.
            EdgePoint Source = Command.GetBaseDatatypeFromID(this.SourceID) as EdgePoint;
            EdgePoint Target = Command.GetBaseDatatypeFromID(this.TargetID) as EdgePoint;

            return new CADSelectCopyEdgePoint(Source, Target);
        }
    }
}
