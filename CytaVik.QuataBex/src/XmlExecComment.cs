/*
 * Two serializable wrappers, each turning one XML element's string attributes into a comment
 * command. Add builds an ExecComment or ExecOperatorComment from the stored strings and adds it to
 * Command.ExecutionCommands, with no ID lookup.
 */
using CytaVik.Scripting;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace CytaVik.QuataBex
{
    public class XmlExecComment : XmlAddToList
    {
        [XmlAttribute]
        public string CommentId { get; set; }

        [XmlAttribute]
        public string Text { get; set; }

        /// <summary>
        /// XmlSerializer needs this empty constructor to create the object before it fills the
        /// attribute properties.
        /// </summary>
        public XmlExecComment() { }
        public XmlExecComment(string CommentId, string Text)
        {
            this.CommentId = CommentId;
            this.Text = Text;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecComment(CommentId, Text));
        }
    }

    public class XmlExecOperatorComment : XmlAddToList
    {
        [XmlAttribute]
        public string Text { get; set; }

        public XmlExecOperatorComment() { }
        public XmlExecOperatorComment(string Text)
        {
            this.Text = Text;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecOperatorComment(Text));
        }
    }
}
