/*
 * Coordinate-system commands keyed by an alignment name: move to a measured point, move by
 * theoretical and measured coordinate strings, move to a theoretical coordinate, or recall an
 * alignment. Only XmlExecMoveCSToPoint resolves an ID. The other three pass their strings straight
 * into their Exec commands, so no lookup or coordinate parsing happens here.
 */
using CytaVik.Scripting;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace CytaVik.QuataBex
{
    public class XmlExecMoveCSToPoint : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName { get; set; }

        [XmlAttribute]
        public string PointID { get; set; }

        public XmlExecMoveCSToPoint() { }
        public XmlExecMoveCSToPoint(string AlignmentName, string PointID)
        {
            this.AlignmentName = AlignmentName;
            this.PointID = PointID;
        }

        public override void Add(IQuataBex Command)
        {
            // The point must resolve to a MeasurePointInfo; any other resolved type becomes null
            // through as.
            MeasurePointInfo mp1 = Command.GetBaseDatatypeFromID(PointID) as MeasurePointInfo;
            Command.ExecutionCommands.Add(new ExecMoveCSToPoint(AlignmentName, mp1));
        }
    }

    public class XmlExecMoveCSToPoint2 : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName { get; set; }

        [XmlAttribute]
        public string TheoCoord { get; set; }

        /// <summary>
        /// TheoCoord and MeasCoord stay raw strings and are not parsed in this class.
        /// </summary>
        [XmlAttribute]
        public string MeasCoord { get; set; }

        public XmlExecMoveCSToPoint2() { }
        public XmlExecMoveCSToPoint2(string AlignmentName, string TheoCoord, string MeasCoord)
        {
            this.AlignmentName = AlignmentName;
            this.TheoCoord = TheoCoord;
            this.MeasCoord = MeasCoord;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecMoveCSToPoint2(AlignmentName, TheoCoord, MeasCoord));
        }
    }

    public class XmlExecMoveCSToTheoPoint : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName { get; set; }

        [XmlAttribute]
        public string TheoCoord { get; set; }

        /// <summary>
        /// ShowZeroIC is false when the attribute is missing and is passed unchanged to
        /// ExecMoveCSToTheoPoint.
        /// </summary>
        [XmlAttribute]
        public bool ShowZeroIC { get; set; }

        public XmlExecMoveCSToTheoPoint() { }
        public XmlExecMoveCSToTheoPoint(string AlignmentName, string TheoCoord, bool ShowZeroIC)
        {
            this.AlignmentName = AlignmentName;
            this.TheoCoord = TheoCoord;
            this.ShowZeroIC = ShowZeroIC;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecMoveCSToTheoPoint(AlignmentName, TheoCoord, ShowZeroIC));
        }
    }

    public class XmlExecRecallCS : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName { get; set; }

        public XmlExecRecallCS() { }
        public XmlExecRecallCS(string AlignmentName)
        {
            this.AlignmentName = AlignmentName;
        }

        /// <summary>
        /// Adds a recall command that carries only the alignment name; no ID is resolved.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecRecallCS(AlignmentName));
        }
    }
}
