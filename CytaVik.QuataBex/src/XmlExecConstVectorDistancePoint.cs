/*
 * Reads three point IDs, a distance and a multiplier from XML attributes and, in Add, builds an
 * ExecConstVectorDistancePoint command. All three IDs, the distance vector included, are resolved
 * to BasicPointInfo. The distance is kept as an unparsed string, while the multiplier is a double
 * that XmlSerializer parses on read.
 */
namespace CytaVik.QuataBex
{
    public class XmlExecConstVectorDistancePoint : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string OriginalPointID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ReferencedPointID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string DistanceVectorID { get; set; }

        /// <summary>
        /// Kept as text: nothing here parses or checks it, so any string, empty included, is passed
        /// to the command as it is.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Distance { get; set; }

        /// <summary>
        /// XmlSerializer reads this as xs:double, so text that is not a valid number makes
        /// deserialization fail. An absent attribute leaves it at 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double DistanceMultiplier { get; set; }

        public XmlExecConstVectorDistancePoint() { }

        public XmlExecConstVectorDistancePoint(string OriginalPointID, string ReferencedPointID, string DistanceVectorID, string Distance, double DistanceMultiplier)
        {
            this.OriginalPointID = OriginalPointID;
            this.ReferencedPointID = ReferencedPointID;
            this.DistanceVectorID = DistanceVectorID;
            this.Distance = Distance;
            this.DistanceMultiplier = DistanceMultiplier;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo GetOriginalPointInfo = Command.GetBaseDatatypeFromID(OriginalPointID) as BasicPointInfo;
            BasicPointInfo GetReferencedPointInfo = Command.GetBaseDatatypeFromID(ReferencedPointID) as BasicPointInfo;
            // The distance vector is looked up as a BasicPointInfo like the two points, so an
            // object of another type becomes null here.
            BasicPointInfo GetDistanceVectorInfo = Command.GetBaseDatatypeFromID(DistanceVectorID) as BasicPointInfo;

            // The distance string and the multiplier are passed on together without being combined
            // in this class.
            Command.ExecutionCommands.Add(new ExecConstVectorDistancePoint(GetOriginalPointInfo, GetReferencedPointInfo, GetDistanceVectorInfo, Distance, DistanceMultiplier));
        }
    }
}
