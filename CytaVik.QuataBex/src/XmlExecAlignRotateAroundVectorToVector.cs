/*
 * Reads an alignment name and two vector strings from XML attributes. Add appends an
 * ExecAlignRotateAroundVectorToVector to Command.ExecutionCommands, without looking anything up in
 * Command.
 */
namespace CytaVik.QuataBex
{
   using System.Xml.Serialization;

    public class XmlExecAlignRotateAroundVectorToVector : XmlAddToList
    {
        [XmlAttribute]
        public string AlignmentName { get; set; }
        [XmlAttribute]
        public string Vector1 { get; set; }
        [XmlAttribute]
        public string Vector2 { get; set; }

        /// <summary>
        /// XmlSerializer uses this parameterless constructor to create the object.
        /// </summary>
        public XmlExecAlignRotateAroundVectorToVector()
        { }

        public XmlExecAlignRotateAroundVectorToVector(string AlignmentName, string Vector1, string Vector2)
        {
            this.AlignmentName = AlignmentName;
            this.Vector1 = Vector1;
            this.Vector2 = Vector2;
        }


        public override void Add(IQuataBex Command)
        {
            // Vector1 and Vector2 are passed in this order and stay as strings.
            Command.ExecutionCommands.Add(new ExecAlignRotateAroundVectorToVector(AlignmentName, Vector1, Vector2));
        }

    }
}
