namespace CytaVik.QuataBex {
    /// <summary>
    /// Script step that builds a drop-boundary selection from a referenced point and an optional
    /// feature vector; the attributes round-trip through XML.
    /// </summary>
    public class XmlCADSelectCADDropBoundary : XmlAddCadSelectionCommandToList {



        [System.Xml.Serialization.XmlAttribute]
        public string PointID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string FeatureVector { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// A file without these attributes reads them as KeepVector false, D1 0.5, D2 6 and Iterate
        /// false, the values such a file always gave.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool KeepVector { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double D1 { get; set; } = .5;
        [System.Xml.Serialization.XmlAttribute]
        public double D2 { get; set; } = 6;
        [System.Xml.Serialization.XmlAttribute]
        public bool Iterate { get; set; }



        public XmlCADSelectCADDropBoundary() {
            ;
        }
        public XmlCADSelectCADDropBoundary(string PointID, string ErrorMessage, string FeatureVector, bool KeepVector, double D1, double D2, bool Iterate) {
            this.PointID = PointID;
            this.FeatureVector = FeatureVector;
            this.ErrorMessage = ErrorMessage;
            this.KeepVector = KeepVector;
            this.D1 = D1;
            this.D2 = D2;
            this.Iterate = Iterate;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            BasicPointInfo Point = Command.GetBaseDatatypeFromID(this.PointID) as BasicPointInfo;
            // An empty or missing FeatureVector is passed on as null, so XML that omits the
            // attribute and XML that sets it to "" give the same command.
            if (string.IsNullOrEmpty(this.FeatureVector))
                return new CADSelectCADDropBoundary(ErrorMessage, Point, null, KeepVector, D1, D2, Iterate);
            else
                return new CADSelectCADDropBoundary(ErrorMessage, Point, FeatureVector, KeepVector, D1, D2, Iterate);
        }
    }
}
