namespace CytaVik.QuataBex {
    /// <summary>
    /// Script step that builds a drop-boundary selection from a referenced point and an optional
    /// feature vector; the three string attributes round-trip through XML.
    /// </summary>
    public class XmlCADSelectCADDropBoundary : XmlAddCadSelectionCommandToList {



        [System.Xml.Serialization.XmlAttribute]
        public string PointID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string FeatureVector { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }



        public XmlCADSelectCADDropBoundary() {
            ;
        }
        public XmlCADSelectCADDropBoundary(string PointID, string ErrorMessage, string FeatureVector) {
            this.PointID = PointID;
            this.FeatureVector = FeatureVector;
            this.ErrorMessage = ErrorMessage;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            BasicPointInfo Point = Command.GetBaseDatatypeFromID(this.PointID) as BasicPointInfo;
            // An empty or missing FeatureVector is passed on as null, so XML that omits the
            // attribute and XML that sets it to "" give the same command.
            if (string.IsNullOrEmpty(this.FeatureVector))
                return new CADSelectCADDropBoundary(ErrorMessage, Point, null, false, .5, 6, false);
            else
                return new CADSelectCADDropBoundary(ErrorMessage, Point, FeatureVector, false, .5, 6, false);
        }
    }
}
