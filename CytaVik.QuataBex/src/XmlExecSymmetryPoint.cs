/*
 * Reads two point IDs, a symmetry point ID and a flag from XML attributes and, in Add, builds an
 * ExecSymmetryPoint command. All three IDs resolve to BasicPointInfo through the IQuataBex object.
 * The flag is a real bool that XmlSerializer parses from the attribute.
 */
namespace CytaVik.QuataBex
{
    public class XmlExecSymmetryPoint : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Point1ID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Point2ID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PointSymmetryID { get; set; }
        /// <summary>
        /// Read as xs:boolean, so "true", "false", "1" and "0" are accepted and other text makes
        /// deserialization fail. An absent attribute leaves it false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool AverageVectors { get; set; }

        public XmlExecSymmetryPoint() { }

        public XmlExecSymmetryPoint(string Point1ID, string Point2ID, string PointSymmetryID, bool AverageVectors)
        {
            this.Point1ID = Point1ID;
            this.Point2ID = Point2ID;
            this.PointSymmetryID = PointSymmetryID;
            this.AverageVectors = AverageVectors;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo GetPoint1Info = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo GetPoint2Info = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;
            // The symmetry point is looked up like the two inputs, and an object of another type
            // becomes null.
            BasicPointInfo GetPointSymmetryInfo = Command.GetBaseDatatypeFromID(PointSymmetryID) as BasicPointInfo;

            // The three points go in attribute order, followed by the flag.
            Command.ExecutionCommands.Add(new ExecSymmetryPoint(GetPoint1Info, GetPoint2Info, GetPointSymmetryInfo, AverageVectors));
        }
    }
}
