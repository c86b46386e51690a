/*
 * Wrappers for commands that cast one feature onto a reference, build corner points, intersect a
 * plane with a line, and offset planes or points. Each class stores attribute strings. Its Add
 * method resolves the ID-valued ones through GetBaseDatatypeFromID, casts each with as to the type
 * the matching Exec constructor takes, and adds a single command to ExecutionCommands. Values that
 * are not IDs, such as temporary names, offsets and distances, pass through as raw strings with no
 * parsing here. The cast type differs per class, so the same ID can resolve in one class and
 * become null in another.
 */
using CytaVik.Scripting;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Both IDs must name circles. The OriginalID circle goes first to ExecConstCastCircle and the
    /// ReferencedID circle second.
    /// </summary>
    public class XmlExecConstCastCircle : XmlAddToList
    {
        [XmlAttribute]
        public string OriginalID { get; set; }

        [XmlAttribute]
        public string ReferencedID { get; set; }

        public XmlExecConstCastCircle() { }
        public XmlExecConstCastCircle(string OriginalID, string ReferencedID)
        {
            this.OriginalID = OriginalID;
            this.ReferencedID = ReferencedID;
        }

        public override void Add(IQuataBex Command)
        {
            CircleInfo ci1 = Command.GetBaseDatatypeFromID(OriginalID) as CircleInfo;
            CircleInfo ci2 = Command.GetBaseDatatypeFromID(ReferencedID) as CircleInfo;
            Command.ExecutionCommands.Add(new ExecConstCastCircle(ci1, ci2));
        }
    }

    /// <summary>
    /// Casts a line with respect to a point. TempPointName is not an ID and is handed to
    /// ExecConstCastLine unresolved.
    /// </summary>
    public class XmlExecConstCastLine : XmlAddToList
    {
        [XmlAttribute]
        public string OriginalLineID { get; set; }

        [XmlAttribute]
        public string ReferencedPointID { get; set; }

        [XmlAttribute]
        public string TempPointName { get; set; }

        public XmlExecConstCastLine() { }
        public XmlExecConstCastLine(string OriginalLineID, string ReferencedPointID, string TempPointName)
        {
            this.OriginalLineID = OriginalLineID;
            this.ReferencedPointID = ReferencedPointID;
            this.TempPointName = TempPointName;
        }

        /// <summary>
        /// Only OriginalLineID and ReferencedPointID are looked up. TempPointName reaches the
        /// command as is, even when null or empty.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            LineInfo line1 = Command.GetBaseDatatypeFromID(OriginalLineID) as LineInfo;
            BasicPointInfo p2 = Command.GetBaseDatatypeFromID(ReferencedPointID) as BasicPointInfo;
            Command.ExecutionCommands.Add(new ExecConstCastLine(line1, p2, TempPointName));
        }
    }

    /// <summary>
    /// The target is cast to MeasurePointInfo and the reference only to BasicPointInfo, so the two
    /// IDs face different type requirements.
    /// </summary>
    public class XmlExecConstCastPoint : XmlAddToList
    {
        [XmlAttribute]
        public string OriginalPointID { get; set; }

        [XmlAttribute]
        public string ReferenceFeatureID { get; set; }

        public XmlExecConstCastPoint() { }
        public XmlExecConstCastPoint(string OriginalPointID, string ReferenceFeatureID)
        {
            this.OriginalPointID = OriginalPointID;
            this.ReferenceFeatureID = ReferenceFeatureID;
        }

        public override void Add(IQuataBex Command)
        {
            // If OriginalPointID names a point that is not a MeasurePointInfo, TargetPoint is
            // null, while the reference may still resolve.
            MeasurePointInfo TargetPoint = Command.GetBaseDatatypeFromID(OriginalPointID) as MeasurePointInfo;
            BasicPointInfo ReferencePoint = Command.GetBaseDatatypeFromID(ReferenceFeatureID) as BasicPointInfo;
            Command.ExecutionCommands.Add(new ExecConstCastPoint(TargetPoint, ReferencePoint));
        }
    }

    /// <summary>
    /// Holds four temporary names and three point IDs. The names go straight to
    /// ExecConstCornerPoint, and the three resolved points follow them in First, Second, Corner
    /// order.
    /// </summary>
    public class XmlExecConstCornerPoint : XmlAddToList
    {
        [XmlAttribute]
        public string TempName1 { get; set; }

        [XmlAttribute]
        public string TempName2 { get; set; }

        [XmlAttribute]
        public string TempName3 { get; set; }

        [XmlAttribute]
        public string TempName4 { get; set; }

        [XmlAttribute]
        public string FirstPointID { get; set; }

        [XmlAttribute]
        public string SecondPointID { get; set; }

        [XmlAttribute]
        public string CornerPointID { get; set; }

        public XmlExecConstCornerPoint() { }
        public XmlExecConstCornerPoint(string TempName1, string TempName2, string TempName3, string TempName4, string
            FirstPointID, string SecondPointID, string CornerPointID)
        {
            this.TempName1 = TempName1;
            this.TempName2 = TempName2;
            this.TempName3 = TempName3;
            this.TempName4 = TempName4;
            this.FirstPointID = FirstPointID;
            this.SecondPointID = SecondPointID;
            this.CornerPointID = CornerPointID;
        }

        public override void Add(IQuataBex Command)
        {
            // All three references are cast to MeasurePointInfo; an ID that names any other kind
            // of object yields null.
            MeasurePointInfo RefPoint1 = Command.GetBaseDatatypeFromID(FirstPointID) as MeasurePointInfo;
            MeasurePointInfo RefPoint2 = Command.GetBaseDatatypeFromID(SecondPointID) as MeasurePointInfo;
            MeasurePointInfo RefPoint3 = Command.GetBaseDatatypeFromID(CornerPointID) as MeasurePointInfo;

            Command.ExecutionCommands.Add(new ExecConstCornerPoint(TempName1, TempName2, TempName3, TempName4,
                RefPoint1, RefPoint2, RefPoint3));
        }
    }

    /// <summary>
    /// PointID is resolved as a BasicPointInfo and passed first, followed by the plane and then the
    /// line.
    /// </summary>
    public class XmlExecConstIntersectionPlaneLine : XmlAddToList
    {
        [XmlAttribute]
        public string PointID { get; set; }

        [XmlAttribute]
        public string PlaneID { get; set; }

        [XmlAttribute]
        public string LineID { get; set; }

        public XmlExecConstIntersectionPlaneLine() { }
        public XmlExecConstIntersectionPlaneLine(string PointID, string PlaneID, string LineID)
        {
            this.PointID = PointID;
            this.PlaneID = PlaneID;
            this.LineID = LineID;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo Point = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;
            PlaneInfo Plane = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            LineInfo Line = Command.GetBaseDatatypeFromID(LineID) as LineInfo;

            Command.ExecutionCommands.Add(new ExecConstIntersectionPlaneLine(Point, Plane, Line));
        }
    }

    /// <summary>
    /// Holds a target plane, four point IDs and four offsets. The offsets stay strings and are
    /// passed after the points in order 1 to 4, with no parsing or checking here.
    /// </summary>
    public class XmlExecConstOffsetPlane : XmlAddToList
    {
        [XmlAttribute]
        public string PlaneID { get; set; }

        [XmlAttribute]
        public string Point1ID { get; set; }

        [XmlAttribute]
        public string Point2ID { get; set; }

        [XmlAttribute]
        public string Point3ID { get; set; }

        [XmlAttribute]
        public string Point4ID { get; set; }

        [XmlAttribute]
        public string Offset1 { get; set; }

        [XmlAttribute]
        public string Offset2 { get; set; }

        [XmlAttribute]
        public string Offset3 { get; set; }

        [XmlAttribute]
        public string Offset4 { get; set; }

        public XmlExecConstOffsetPlane() { }
        /// <summary>
        /// As in XmlExecConstBfPlane, the third point parameter is named Point3I and is stored in
        /// Point3ID.
        /// </summary>
        public XmlExecConstOffsetPlane(string PlaneID, string Point1ID, string Point2ID, string Point3I, string Point4ID, string Offset1, string Offset2, string Offset3, string Offset4)
        {
            this.PlaneID = PlaneID;
            this.Point1ID = Point1ID;
            this.Point2ID = Point2ID;
            this.Point3ID = Point3I;
            this.Point4ID = Point4ID;
            this.Offset1 = Offset1;
            this.Offset2 = Offset2;
            this.Offset3 = Offset3;
            this.Offset4 = Offset4;
        }

        public override void Add(IQuataBex Command)
        {
            PlaneInfo Plane = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            BasicPointInfo mp1 = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo mp2 = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;
            BasicPointInfo mp3 = Command.GetBaseDatatypeFromID(Point3ID) as BasicPointInfo;
            BasicPointInfo mp4 = Command.GetBaseDatatypeFromID(Point4ID) as BasicPointInfo;

            Command.ExecutionCommands.Add(new ExecConstOffsetPlane(Plane, mp1, mp2, mp3, mp4, Offset1, Offset2, Offset3, Offset4));
        }
    }

    /// <summary>
    /// Distance is a string, while DistanceMultiplier is a double that XmlSerializer parses from
    /// its attribute. Both are passed unchanged to ExecConstOffsetPoint after the two resolved
    /// points.
    /// </summary>
    public class XmlExecConstOffsetPoint : XmlAddToList
    {
        [XmlAttribute]
        public string OriginalPointID { get; set; }

        [XmlAttribute]
        public string ReferencedPointID { get; set; }

        [XmlAttribute]
        public string Distance { get; set; }

        /// <summary>
        /// If the attribute is absent, the value keeps the default 0. For example, an element
        /// without DistanceMultiplier yields 0, not 1.
        /// </summary>
        [XmlAttribute]
        public double DistanceMultiplier { get; set; }

        public XmlExecConstOffsetPoint() { }
        public XmlExecConstOffsetPoint(string OriginalPointID, string ReferencedPointID, string Distance, double DistanceMultiplier)
        {
            this.OriginalPointID = OriginalPointID;
            this.ReferencedPointID = ReferencedPointID;
            this.Distance = Distance;
            this.DistanceMultiplier = DistanceMultiplier;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo OriginalPoint = Command.GetBaseDatatypeFromID(OriginalPointID) as BasicPointInfo;
            BasicPointInfo ReferencedPoint = Command.GetBaseDatatypeFromID(ReferencedPointID) as BasicPointInfo;

            Command.ExecutionCommands.Add(new ExecConstOffsetPoint(OriginalPoint, ReferencedPoint, Distance, DistanceMultiplier));
        }
    }

    /// <summary>
    /// Pairs a MeasurePointInfo target with a ShankMeasurePointInfo reference.
    /// </summary>
    public class XmlExecConstOffsetPointShank : XmlAddToList
    {
        [XmlAttribute]
        public string OriginalPointID { get; set; }

        [XmlAttribute]
        public string ReferencedPointID { get; set; }

        public XmlExecConstOffsetPointShank() { }
        public XmlExecConstOffsetPointShank(string OriginalPointID, string ReferencedPointID)
        {
            this.OriginalPointID = OriginalPointID;
            this.ReferencedPointID = ReferencedPointID;
        }

        public override void Add(IQuataBex Command)
        {
            MeasurePointInfo TargetPointInfo = Command.GetBaseDatatypeFromID(OriginalPointID) as MeasurePointInfo;
            // The referenced ID must resolve to a ShankMeasurePointInfo; a plain measure point or
            // basic point becomes null here.
            ShankMeasurePointInfo ConstructedPointInfo = Command.GetBaseDatatypeFromID(ReferencedPointID) as ShankMeasurePointInfo;
            Command.ExecutionCommands.Add(new ExecConstOffsetPointShank(TargetPointInfo, ConstructedPointInfo));
        }
    }
}
