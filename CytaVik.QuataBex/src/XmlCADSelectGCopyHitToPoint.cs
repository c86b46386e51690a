/*
 * Stores a source point ID, a hit index and a target point ID, and turns them into a
 * CADSelectGCopyHitToPoint.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGCopyHitToPoint : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string FromID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ToID { get; set; }
        /// <summary>
        /// The hit number is kept as an int; when the attribute is missing from the XML it reads as
        /// 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int Hit { get; set; }


        public XmlCADSelectGCopyHitToPoint() {
            ;
        }

        public XmlCADSelectGCopyHitToPoint(string FromID, int Hit, string ToID) {
            this.FromID = FromID;
            this.Hit = Hit;
            this.ToID = ToID;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            BasicPointInfo From = Command.GetBaseDatatypeFromID(this.FromID) as BasicPointInfo;
            BasicPointInfo To = Command.GetBaseDatatypeFromID(this.ToID) as BasicPointInfo;

            // The argument order follows the constructor: from point, hit, to point. Both IDs are
            // resolved as BasicPointInfo.
            return new CADSelectGCopyHitToPoint(From, this.Hit, To);
        }
    }
}
