/*
 * Reads an alignment name and a point ID from XML attributes. Add resolves the ID to a
 * BasicPointInfo through Command and appends an ExecMoveCSToMeasurePointRelatedToVector to
 * Command.ExecutionCommands.
 */
namespace CytaVik.QuataBex
{
    using System.Xml.Serialization;

    public class XmlExecMoveCSToMeasurePointRelatedToVector : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName { get; set; }
        [XmlAttribute]
        public string PointID { get; set; }

        /// <summary>
        /// XmlSerializer requires a parameterless constructor.
        /// </summary>
        public XmlExecMoveCSToMeasurePointRelatedToVector()
        { }

        public XmlExecMoveCSToMeasurePointRelatedToVector(string AlignmentName, string PointID)
        {
            this.AlignmentName = AlignmentName;
            this.PointID = PointID;
        }


        public override void Add(IQuataBex Command)
        {
            // ConeApex is null whenever the looked-up object is not a BasicPointInfo, and it is
            // passed on unchecked.
            BasicPointInfo ConeApex = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;

            Command.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector(AlignmentName, ConeApex));
        }

    }
}
