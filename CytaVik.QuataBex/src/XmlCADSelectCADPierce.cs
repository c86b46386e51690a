/*
 * Turns a stored pierce step into a CADSelectCADPierce. GetCommand looks up PointID on the running
 * IQuataBex and passes the point, the error message and the stored FeatureVector to the command.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectCADPierce : XmlAddCadSelectionCommandToList {



        [System.Xml.Serialization.XmlAttribute]
        public string PointID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string FeatureVector { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }



        public XmlCADSelectCADPierce() {
            ;
        }
        public XmlCADSelectCADPierce(string PointID, string ErrorMessage, string FeatureVector) {
            this.PointID = PointID;
            this.FeatureVector = FeatureVector;
            this.ErrorMessage = ErrorMessage;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {

            // If the resolved object is not a BasicPointInfo, the as cast leaves Point null, and
            // nothing here checks it.
            BasicPointInfo Point = Command.GetBaseDatatypeFromID(this.PointID) as BasicPointInfo;
            // FeatureVector goes through exactly as stored, so an empty string reaches the command
            // as empty and is not turned into null.
            return new CADSelectCADPierce(ErrorMessage, Point, this.FeatureVector);
        }
    }
}
