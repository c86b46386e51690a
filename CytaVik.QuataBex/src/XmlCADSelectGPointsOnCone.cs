/*
 * Turns an XML script element into a selection command that generates points on a cone.
 * XmlSerializer creates it through the parameterless constructor and fills the attribute
 * properties, and GetCommand then resolves only the cone ID, passing everything else through as
 * text.
 */
namespace CytaVik.QuataBex {
    /// <summary>
    /// Script step that generates points on a cone.
    /// </summary>
    public class XmlCADSelectGPointsOnCone : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string ConeID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ZeroAngleID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string LastRadiusID { get; set; }
        /// <summary>
        /// The angles and the direction stay strings; nothing here parses them, so their text
        /// reaches the command unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string StartAngle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string SpanAngle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string CounterClockwise { get; set; }

        /// <summary>
        /// XmlSerializer needs this constructor; an attribute absent from the XML leaves its
        /// property null.
        /// </summary>
        public XmlCADSelectGPointsOnCone() {
            ;
        }
        public XmlCADSelectGPointsOnCone(string coneID, string zeroAngleID, string lastRadiusID, string startAngle, string spanAngle, string counterClockwise) {
            this.ConeID = coneID;
            this.ZeroAngleID = zeroAngleID; 
            this.LastRadiusID = lastRadiusID;
            this.StartAngle = startAngle;
            this.SpanAngle = spanAngle;
            this.CounterClockwise = counterClockwise;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The as cast gives null for an object that isn't a ConeInfo, and that null goes on to
            // the command unchecked.
            ConeInfo Cone = Command.GetBaseDatatypeFromID(this.ConeID) as ConeInfo;

            // The IDs are passed as raw ID strings, not resolved here; a missing one stays null.
            return new CADSelectGPointsOnCone(Cone, this.ZeroAngleID, this.LastRadiusID, this.StartAngle, this.SpanAngle, this.CounterClockwise);
        }
    }
}
