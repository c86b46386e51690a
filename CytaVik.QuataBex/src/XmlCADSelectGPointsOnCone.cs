namespace CytaVik.QuataBex {
    /// <summary>
    /// Script step that generates points on a cone.
    /// </summary>
    public class XmlCADSelectGPointsOnCone : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string ConeID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ZeroAngleID { get; set; }

        public XmlCADSelectGPointsOnCone() {
            ;
        }
        public XmlCADSelectGPointsOnCone(string coneID, string zeroAngleID) {
            this.ConeID = coneID;
            this.ZeroAngleID = zeroAngleID; 
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            ConeInfo Cone = Command.GetBaseDatatypeFromID(this.ConeID) as ConeInfo;

            // ZeroAngleID is passed as a raw ID string, not resolved here.
            return new CADSelectGPointsOnCone(Cone, this.ZeroAngleID);
        }
    }
}
