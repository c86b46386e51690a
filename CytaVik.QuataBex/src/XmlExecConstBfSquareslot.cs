/*
 * Builds commands that construct a square slot, round slot, circle, line or plane from points.
 * Each class holds only string IDs read from XML attributes. Its Add method resolves every ID
 * through Command.GetBaseDatatypeFromID, casts each result with as, and adds one new Exec command
 * holding the resolved objects to Command.ExecutionCommands. IDs are resolved when Add runs, not
 * during deserialization, so referenced points and the constructed feature must already resolve
 * through Command by then. A result of the wrong type becomes null through the as cast instead of
 * throwing, and that null goes on to the Exec constructor.
 */
using CytaVik.Scripting;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Holds eight point IDs and the ID of the square slot being built. Points are passed in order
    /// 1 to 8, so swapping two attributes changes which point fills which position in the
    /// ExecConstBfSquareslot call.
    /// </summary>
    public class XmlExecConstBfSquareslot : XmlAddToList
    {
        [XmlAttribute]
        public string Point1ID { get; set; }

        [XmlAttribute]
        public string Point2ID { get; set; }

        [XmlAttribute]
        public string Point3ID { get; set; }

        [XmlAttribute]
        public string Point4ID { get; set; }

        [XmlAttribute]
        public string Point5ID { get; set; }

        [XmlAttribute]
        public string Point6ID { get; set; }

        [XmlAttribute]
        public string Point7ID { get; set; }

        [XmlAttribute]
        public string Point8ID { get; set; }

        [XmlAttribute]
        public string ConstructedSquareslotID { get; set; }

        /// <summary>
        /// Used by XmlSerializer; every property stays null until its attribute is read.
        /// </summary>
        public XmlExecConstBfSquareslot() { }
        public XmlExecConstBfSquareslot(string Point1ID, string Point2ID, string Point3ID, string Point4ID, string
            Point5ID, string Point6ID, string Point7ID, string Point8ID, string ConstructedSquareslotID)
        {
            this.Point1ID = Point1ID;
            this.Point2ID = Point2ID;
            this.Point3ID = Point3ID;
            this.Point4ID = Point4ID;
            this.Point5ID = Point5ID;
            this.Point6ID = Point6ID;
            this.Point7ID = Point7ID;
            this.Point8ID = Point8ID;
            this.ConstructedSquareslotID = ConstructedSquareslotID;
        }

        /// <summary>
        /// Runs nine lookups, one per ID, and then creates one ExecConstBfSquareslot. The target
        /// must resolve to a SquareSlotInfo, otherwise it arrives as null.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            BasicPointInfo mp1 = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo mp2 = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;
            BasicPointInfo mp3 = Command.GetBaseDatatypeFromID(Point3ID) as BasicPointInfo;
            BasicPointInfo mp4 = Command.GetBaseDatatypeFromID(Point4ID) as BasicPointInfo;
            BasicPointInfo mp5 = Command.GetBaseDatatypeFromID(Point5ID) as BasicPointInfo;
            BasicPointInfo mp6 = Command.GetBaseDatatypeFromID(Point6ID) as BasicPointInfo;
            BasicPointInfo mp7 = Command.GetBaseDatatypeFromID(Point7ID) as BasicPointInfo;
            BasicPointInfo mp8 = Command.GetBaseDatatypeFromID(Point8ID) as BasicPointInfo;
            SquareSlotInfo SquareSlot = Command.GetBaseDatatypeFromID(ConstructedSquareslotID) as SquareSlotInfo;

            Command.ExecutionCommands.Add(new ExecConstBfSquareslot(mp1, mp2, mp3, mp4,
                mp5, mp6, mp7, mp8, SquareSlot));
        }
    }

    /// <summary>
    /// Same pattern as the square slot, with six points and a RoundSlotInfo target. Unlike the
    /// circle below, every point ID here is always looked up.
    /// </summary>
    public class XmlExecConstBfRoundslot : XmlAddToList
    {
        [XmlAttribute]
        public string Point1ID { get; set; }

        [XmlAttribute]
        public string Point2ID { get; set; }

        [XmlAttribute]
        public string Point3ID { get; set; }

        [XmlAttribute]
        public string Point4ID { get; set; }

        [XmlAttribute]
        public string Point5ID { get; set; }

        [XmlAttribute]
        public string Point6ID { get; set; }

        [XmlAttribute]
        public string ConstructedRoundslotID { get; set; }

        public XmlExecConstBfRoundslot() { }
        public XmlExecConstBfRoundslot(string Point1ID, string Point2ID, string Point3ID, string Point4ID, string 
            Point5ID, string Point6ID, string ConstructedRoundslotID)
        {
            this.Point1ID = Point1ID;
            this.Point2ID = Point2ID;
            this.Point3ID = Point3ID;
            this.Point4ID = Point4ID;
            this.Point5ID = Point5ID;
            this.Point6ID = Point6ID;
            this.ConstructedRoundslotID = ConstructedRoundslotID;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo mp1 = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo mp2 = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;
            BasicPointInfo mp3 = Command.GetBaseDatatypeFromID(Point3ID) as BasicPointInfo;
            BasicPointInfo mp4 = Command.GetBaseDatatypeFromID(Point4ID) as BasicPointInfo;
            BasicPointInfo mp5 = Command.GetBaseDatatypeFromID(Point5ID) as BasicPointInfo;
            BasicPointInfo mp6 = Command.GetBaseDatatypeFromID(Point6ID) as BasicPointInfo;
            RoundSlotInfo RoundSlot = Command.GetBaseDatatypeFromID(ConstructedRoundslotID) as RoundSlotInfo;

            // Arguments keep attribute order: points 1 to 6 first, then the constructed round
            // slot.
            Command.ExecutionCommands.Add(new ExecConstBfRoundslot(mp1, mp2, mp3, mp4, mp5, mp6, RoundSlot));
        }
    }

    /// <summary>
    /// Circle construction from four points that are always looked up and two that are optional.
    /// </summary>
    public class XmlExecConstBfCircle : XmlAddToList
    {

        [XmlAttribute]
        public string Point1ID { get; set; }

        [XmlAttribute]
        public string Point2ID { get; set; }

        [XmlAttribute]
        public string Point3ID { get; set; }

        [XmlAttribute]
        public string Point4ID { get; set; }

        [XmlAttribute]
        public string Point5ID { get; set; }

        [XmlAttribute]
        public string Point6ID { get; set; }

        [XmlAttribute]
        public string ConstructedCircleID { get; set; }

        /// <summary>
        /// Used by XmlSerializer; Point5ID and Point6ID stay null if their attributes are absent,
        /// which Add treats as no point.
        /// </summary>
        public XmlExecConstBfCircle() { }
        public XmlExecConstBfCircle(string Point1ID, string Point2ID, string Point3ID, string Point4ID, string Point5ID,
            string Point6ID, string ConstructedCircleID)
        {
            this.Point1ID = Point1ID;
            this.Point2ID = Point2ID;
            this.Point3ID = Point3ID;
            this.Point4ID = Point4ID;
            this.Point5ID = Point5ID;
            this.Point6ID = Point6ID;
            this.ConstructedCircleID = ConstructedCircleID;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo mp1 = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo mp2 = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;
            BasicPointInfo mp3 = Command.GetBaseDatatypeFromID(Point3ID) as BasicPointInfo;
            BasicPointInfo mp4 = Command.GetBaseDatatypeFromID(Point4ID) as BasicPointInfo;
            // Point5ID and Point6ID are optional. A null or empty ID yields a null point with no
            // lookup. For example, Point5ID = "" gives mp5 = null, while mp1 to mp4 are still
            // resolved. Points 1 to 4 have no such guard.
            BasicPointInfo mp5 = string.IsNullOrEmpty(Point5ID) ? null : Command.GetBaseDatatypeFromID(Point5ID) as BasicPointInfo;
            BasicPointInfo mp6 = string.IsNullOrEmpty(Point6ID) ? null : Command.GetBaseDatatypeFromID(Point6ID) as BasicPointInfo;
            // The target must be a CircleInfo; any other resolved type reaches ExecConstBfCircle
            // as null.
            CircleInfo circleObj = Command.GetBaseDatatypeFromID(ConstructedCircleID) as CircleInfo;

            Command.ExecutionCommands.Add(new ExecConstBfCircle(mp1, mp2, mp3, mp4, mp5, mp6, circleObj));
        }
    }

    /// <summary>
    /// Line construction from exactly two points.
    /// </summary>
    public class XmlExecConstBfLine : XmlAddToList
    {
        [XmlAttribute]
        public string Point1ID { get; set; }

        [XmlAttribute]
        public string Point2ID { get; set; }

        [XmlAttribute]
        public string ConstructedLineID { get; set; }

        public XmlExecConstBfLine() { }
        public XmlExecConstBfLine(string Point1ID, string Point2ID, string ConstructedLineID)
        {
            this.Point1ID = Point1ID;
            this.Point2ID = Point2ID;
            this.ConstructedLineID = ConstructedLineID;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo mp1 = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo mp2 = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;
            LineInfo Line = Command.GetBaseDatatypeFromID(ConstructedLineID) as LineInfo;

            // ExecConstBfLine gets the two points first and the target line last, the same order
            // as the constructor.
            Command.ExecutionCommands.Add(new ExecConstBfLine(mp1, mp2, Line));
        }
    }

    /// <summary>
    /// Here the target plane comes first, unlike the other classes in this group, where the
    /// constructed feature is last. Both the constructor and ExecConstBfPlane take PlaneID before
    /// the four points.
    /// </summary>
    public class XmlExecConstBfPlane : XmlAddToList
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

        public XmlExecConstBfPlane() { }
        /// <summary>
        /// The third point parameter is named Point3I and is stored in Point3ID.
        /// </summary>
        public XmlExecConstBfPlane(string PlaneID, string Point1ID, string Point2ID, string Point3I, string Point4ID)
        {
            this.PlaneID = PlaneID;
            this.Point1ID = Point1ID;
            this.Point2ID = Point2ID;
            this.Point3ID = Point3I;
            this.Point4ID = Point4ID;
        }

        public override void Add(IQuataBex Command)
        {
            // Resolves the target plane and then the four points. They are passed in the same
            // order to ExecConstBfPlane.
            PlaneInfo Plane = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            BasicPointInfo mp1 = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo mp2 = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;
            BasicPointInfo mp3 = Command.GetBaseDatatypeFromID(Point3ID) as BasicPointInfo;
            BasicPointInfo mp4 = Command.GetBaseDatatypeFromID(Point4ID) as BasicPointInfo;

            Command.ExecutionCommands.Add(new ExecConstBfPlane(Plane, mp1, mp2, mp3, mp4));
        }
    }
}
