/*
 * Reads two alignment names and a plane ID from XML attributes. Add resolves the ID to a PlaneInfo
 * through Command and appends an ExecAlignPlaneVector to Command.ExecutionCommands.
 */
namespace CytaVik.QuataBex
{
   using System.Xml.Serialization;

    public class XmlExecAlignPlaneVector : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName1 { get; set; }
        [XmlAttribute]
        public string AlignmentName2 { get; set; }
        [XmlAttribute]
        public string PlaneID { get; set; }

        /// <summary>
        /// XmlSerializer requires a parameterless constructor.
        /// </summary>
        public XmlExecAlignPlaneVector()
        { }

        public XmlExecAlignPlaneVector(string AlignmentName1, string AlignmentName2, string PlaneID)
        {
            this.AlignmentName1 = AlignmentName1;
            this.AlignmentName2 = AlignmentName2;
            this.PlaneID = PlaneID;
        }


        public override void Add(IQuataBex Command)
        {
            // The as cast yields null if the looked-up object is not a PlaneInfo. That null goes
            // into the command unchecked.
            PlaneInfo Plane = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;

            Command.ExecutionCommands.Add(new ExecAlignPlaneVector(AlignmentName1, AlignmentName2, Plane));
        }
    }
}
