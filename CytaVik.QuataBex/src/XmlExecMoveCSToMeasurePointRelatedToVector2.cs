/*
 * Resolves two point IDs and an alignment name into one ExecMoveCSToMeasurePointRelatedToVector2
 * command. Both IDs are cast to BasicPointInfo, and an ID of another type arrives as null.
 * AlignmentName is passed as a plain string.
 */
using CytaVik.Scripting;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace CytaVik.QuataBex
{
    public class XmlExecMoveCSToMeasurePointRelatedToVector2 : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName { get; set; }

        [XmlAttribute]
        public string PointID { get; set; }

        [XmlAttribute]
        public string PointID2 { get; set; }

        public XmlExecMoveCSToMeasurePointRelatedToVector2() { }
        public XmlExecMoveCSToMeasurePointRelatedToVector2(string AlignmentName, string PointID, string PointID2)
        {
            this.AlignmentName = AlignmentName;
            this.PointID = PointID;
            this.PointID2 = PointID2;
        }

        public override void Add(IQuataBex Command)
        {
            // The lookups run when Add is called, so both IDs must already resolve through Command
            // at that point. PointID's point is passed before PointID2's.
            BasicPointInfo pisme1 = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;
            BasicPointInfo pisme2 = Command.GetBaseDatatypeFromID(PointID2) as BasicPointInfo;
            Command.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2(AlignmentName, pisme1, pisme2));
        }
    }
}
