namespace CytaVik.QuataBex {
    /// <summary>
    /// Script step that generates points on a cylinder.
    /// </summary>
    public class XmlCADSelectGPointsOnCylinder : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string CylinderID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ZeroAngleID { get; set; }

        public XmlCADSelectGPointsOnCylinder() {
            ;
        }
        public XmlCADSelectGPointsOnCylinder(string cylinderID, string zeroAngleID) {
            this.CylinderID = cylinderID; 
            this.ZeroAngleID = zeroAngleID;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            CylinderInfo Cylinder = Command.GetBaseDatatypeFromID(this.CylinderID) as CylinderInfo;

            // ZeroAngleID stays an unresolved string.
            return new CADSelectGPointsOnCylinder(Cylinder, this.ZeroAngleID);
        }
    }
}
