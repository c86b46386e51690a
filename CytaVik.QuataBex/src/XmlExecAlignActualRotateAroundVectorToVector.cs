/*
 * Reads an alignment name, a vector string and a point ID from XML attributes. Add then appends an
 * ExecAlignActualRotateAroundVectorToVector to Command.ExecutionCommands. The point is looked up
 * through Command when Add runs, so the result depends on what Command holds at that moment.
 */
namespace CytaVik.QuataBex
{
   using System.Xml.Serialization;

    public class XmlExecAlignActualRotateAroundVectorToVector : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName { get; set; }
        [XmlAttribute]
        public string Vector { get; set; }
        [XmlAttribute]
        public string PointID { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor.
        /// </summary>
        public XmlExecAlignActualRotateAroundVectorToVector()
        { }

        public XmlExecAlignActualRotateAroundVectorToVector(string AlignmentName, string Vector, string PointID)
        {
            this.AlignmentName = AlignmentName;
            this.Vector = Vector;
            this.PointID = PointID;
        }


        public override void Add(IQuataBex Command)
        {
            // The as cast gives null whenever the looked-up object is not a BasicPointInfo, and
            // that null is passed on unchecked.
            BasicPointInfo PointToBeMarkedAsUnknowable = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;

            Command.ExecutionCommands.Add(new ExecAlignActualRotateAroundVectorToVector(AlignmentName, Vector, PointToBeMarkedAsUnknowable));
        }

    }
}
