/*
 * Reads point, line and projected-point IDs from XML attributes and, in Add, turns them into an
 * ExecConstProjectPointOnLine command. The three IDs are looked up on the IQuataBex object when
 * Add runs, not during deserialization, and the results are cast to their expected types.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecConstProjectPointOnLine : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string PointID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string LineID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ProjectedPointID { get; set; }

        public XmlExecConstProjectPointOnLine() { }

        public XmlExecConstProjectPointOnLine(String PointID, String LineID, String ProjectedPointID)
        {
            this.PointID = PointID;
            this.LineID = LineID;
            this.ProjectedPointID = ProjectedPointID;
        }

        public override void Add(IQuataBex Command)
        {
            // An as-cast yields null instead of throwing when the looked-up object is not a
            // BasicPointInfo; the same holds for the LineInfo and projected-point casts below.
            BasicPointInfo PointToProject = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;
            LineInfo ReferenceLine = Command.GetBaseDatatypeFromID(LineID) as LineInfo;
            BasicPointInfo ProjectedPoint = Command.GetBaseDatatypeFromID(ProjectedPointID) as BasicPointInfo;

            // Arguments go in attribute order: the point to project, the reference line, then the
            // projected point.
            Command.ExecutionCommands.Add(new ExecConstProjectPointOnLine(PointToProject, ReferenceLine, ProjectedPoint));
        }
    }
}
