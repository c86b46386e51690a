/*
 * Reads one alignment name from an XML attribute, and Add appends an ExecCopyCS built from it to
 * Command.ExecutionCommands.
 */
namespace CytaVik.QuataBex
{
   using System.Xml.Serialization;

    public class XmlExecCopyCS : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName { get; set; }

        /// <summary>
        /// XmlSerializer needs this constructor.
        /// </summary>
        public XmlExecCopyCS()
        { }

        public XmlExecCopyCS(string AlignmentName)
        {
            this.AlignmentName = AlignmentName;
        }


        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecCopyCS(AlignmentName));
        }
    }
}
