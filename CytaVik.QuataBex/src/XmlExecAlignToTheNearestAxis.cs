/*
 * Reads two alignment names, a theoretical vector and a measured vector from XML attributes. Add
 * appends an ExecAlignToTheNearestAxis to Command.ExecutionCommands, passing every string
 * unchanged and resolving nothing through Command.
 */
namespace CytaVik.QuataBex
{
   using System.Xml.Serialization;

    public class XmlExecAlignToTheNearestAxis : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName1 { get; set; }
        [XmlAttribute]
        public string AlignmentName2 { get; set; }
        [XmlAttribute]
        public string TheoVector { get; set; }
        [XmlAttribute]
        public string MeasVector { get; set; }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor.
        /// </summary>
        public XmlExecAlignToTheNearestAxis()
        { }

        public XmlExecAlignToTheNearestAxis(string AlignmentName1, string AlignmentName2, string TheoVector, string MeasVector)
        {
            this.AlignmentName1 = AlignmentName1;
            this.AlignmentName2 = AlignmentName2;
            this.TheoVector = TheoVector;
            this.MeasVector = MeasVector;
        }


        public override void Add(IQuataBex Command)
        {
            // The order is AlignmentName1, AlignmentName2, TheoVector, MeasVector.
            Command.ExecutionCommands.Add(new ExecAlignToTheNearestAxis(AlignmentName1, AlignmentName2, TheoVector, MeasVector));
        }

    }
}
