/*
 * Reads an alignment name and three coordinate and vector string pairs from XML attributes. Add
 * appends an ExecAlignToCorrespondingAxis to Command.ExecutionCommands. No ID is resolved, so the
 * strings reach the command exactly as read.
 */
namespace CytaVik.QuataBex
{
   using System.Xml.Serialization;

    public class XmlExecAlignToCorrespondingAxis : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName { get; set; }
        [XmlAttribute]
        public string TheoCoord1 { get; set; }
        [XmlAttribute]
        public string TheoVector1 { get; set; }
        [XmlAttribute]
        public string TheoCoord2 { get; set; }
        [XmlAttribute]
        public string TheoVector2 { get; set; }
        [XmlAttribute]
        public string TheoCoord3 { get; set; }
        [XmlAttribute]
        public string TheoVector3 { get; set; }

        /// <summary>
        /// XmlSerializer requires this parameterless constructor to deserialize the type.
        /// </summary>
        public XmlExecAlignToCorrespondingAxis()
        { }

        public XmlExecAlignToCorrespondingAxis(string AlignmentName, string TheoCoord1, string TheoVector1, string TheoCoord2, string TheoVector2, string TheoCoord3, string TheoVector3)
        {
            this.AlignmentName = AlignmentName;
            this.TheoCoord1 = TheoCoord1;
            this.TheoVector1 = TheoVector1;
            this.TheoCoord2 = TheoCoord2;
            this.TheoVector2 = TheoVector2;
            this.TheoCoord3 = TheoCoord3;
            this.TheoVector3 = TheoVector3;
        }


        public override void Add(IQuataBex Command)
        {
            // The pairs are passed interleaved as coordinate then vector, pair 1 to pair 3.
            // Swapping any of them changes which coordinate goes with which vector.
            Command.ExecutionCommands.Add(new ExecAlignToCorrespondingAxis(AlignmentName, TheoCoord1, TheoVector1, TheoCoord2, TheoVector2, TheoCoord3, TheoVector3));
        }
    }
}
