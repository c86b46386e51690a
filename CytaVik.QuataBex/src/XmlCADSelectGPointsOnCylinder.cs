/*
 * Stores a cylinder ID with angle, pitch and direction settings and turns them into a
 * CADSelectGPointsOnCylinder. Only CylinderID is looked up on the IQuataBex; everything else goes
 * to the command as stored.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectGPointsOnCylinder : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string CylinderID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ZeroAngleID { get; set; }
        /// <summary>
        /// Pitch, StartAngle, SpanAngle and CounterClockwise are all kept as strings, even
        /// CounterClockwise, so the command receives them as raw text.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Pitch { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string StartAngle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string SpanAngle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string CounterClockwise { get; set; }
        /// <summary>
        /// A file without this attribute reads it as true, the value such a file always gave.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool MeasureDown { get; set; } = true;

        /// <summary>
        /// XmlSerializer builds the object through this constructor. The initializer sets
        /// MeasureDown to true first, and a MeasureDown attribute in the XML then overwrites it.
        /// </summary>
        public XmlCADSelectGPointsOnCylinder() {
            ;
        }
        /// <summary>
        /// The parameters match the properties one to one, in the same order as the command
        /// constructor takes them.
        /// </summary>
        public XmlCADSelectGPointsOnCylinder(string cylinderID, string zeroAngleID, string pitch, string startAngle, string spanAngle, string counterClockwise, bool measureDown) {
            this.CylinderID = cylinderID; 
            this.ZeroAngleID = zeroAngleID;
            this.Pitch = pitch;
            this.StartAngle = startAngle;
            this.SpanAngle = spanAngle;
            this.CounterClockwise = counterClockwise;
            this.MeasureDown = measureDown;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // An object that is not a CylinderInfo yields null through the as cast.
            CylinderInfo Cylinder = Command.GetBaseDatatypeFromID(this.CylinderID) as CylinderInfo;

            // The IDs stay unresolved strings; a missing one stays null.
            return new CADSelectGPointsOnCylinder(Cylinder, this.ZeroAngleID, this.Pitch, this.StartAngle, this.SpanAngle, this.CounterClockwise, this.MeasureDown);
        }
    }
}
