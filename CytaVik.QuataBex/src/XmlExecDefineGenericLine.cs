/*
 * Reads one line ID from an XML attribute and, in Add, resolves it to a LineInfo and wraps it in
 * an ExecDefineGenericLine command.
 */
namespace CytaVik.QuataBex
{
    public class XmlExecDefineGenericLine : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string LineID { get; set; }

        public XmlExecDefineGenericLine() { }

        public XmlExecDefineGenericLine(string LineID)
        {
            this.LineID = LineID;
        }

        public override void Add(IQuataBex Command)
        {
            // If the ID resolves to something that is not a LineInfo, the as-cast yields null and
            // the command gets null.
            LineInfo GetLineInfo = Command.GetBaseDatatypeFromID(LineID) as LineInfo;

            Command.ExecutionCommands.Add(new ExecDefineGenericLine(GetLineInfo));
        }
    }
}
