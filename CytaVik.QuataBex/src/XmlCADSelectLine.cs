/*
 * XML form of a line selection, holding a line ID and two point IDs. GetCommand resolves all three
 * through Command into a LineInfo and two BasicPointInfo objects for CADSelectLine.
 */
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectLine : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string LineID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Point1ID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Point2ID { get; set; }

        public XmlCADSelectLine() { }

        public XmlCADSelectLine(string LineID, string Point1ID, string Point2ID)
        {
            this.LineID        = LineID;
            this.Point1ID      = Point1ID;
            this.Point2ID      = Point2ID;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Each lookup is cast separately, so an ID of the wrong type makes only that argument
            // null while the others still resolve.
            LineInfo       Info      = Command.GetBaseDatatypeFromID(LineID) as LineInfo;
            BasicPointInfo Point1    = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo Point2    = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;

            return new CADSelectLine(Info, Point1, Point2);
        }
    }


}
