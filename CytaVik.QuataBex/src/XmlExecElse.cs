/*
 * Wrappers for the conditional markers of an execution list: If, Elif, Else, Endif, and an
 * internal end-of-if evaluation. Each Add adds one marker command and nothing else. Nothing here
 * checks that the markers are balanced or ordered, so the order in which Add is called decides
 * their sequence in ExecutionCommands. Formula strings are passed through unparsed.
 */
using CytaVik.Scripting;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlExecElse : XmlAddToList
    {
        public XmlExecElse() { }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecElse());
        }
    }

    public class XmlExecEndif : XmlAddToList
    {
        public XmlExecEndif() { }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecEndif());
        }
    }

    public class XmlExecElif : XmlAddToList
    {
        [XmlAttribute]
        public string Formula { get; set; }

        public XmlExecElif() { }
        public XmlExecElif(string Formula)
        {
            this.Formula = Formula;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecElif(Formula));
        }
    }

    public class XmlExecIf : XmlAddToList
    {
        [XmlAttribute]
        public string Formula { get; set; }

        /// <summary>
        /// Generate is passed to ExecIf along with the formula; a missing attribute deserializes as
        /// false.
        /// </summary>
        [XmlAttribute]
        public bool Generate { get; set; }

        public XmlExecIf() { }
        public XmlExecIf(string Formula, bool Generate)
        {
            this.Formula = Formula;
            this.Generate = Generate;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecIf(Formula, Generate));
        }
    }

    public class XmlExecInternalEndIfEvaluation : XmlAddToList
    {
        /// <summary>
        /// Mode is an IfEvaluationMode enum that XmlSerializer writes and reads by member name. It
        /// goes to ExecInternalEndIfEvaluation unchanged.
        /// </summary>
        [XmlAttribute]
        public IfEvaluationMode Mode { get; set; }

        public XmlExecInternalEndIfEvaluation() { }
        public XmlExecInternalEndIfEvaluation(IfEvaluationMode Mode)
        {
            this.Mode = Mode;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecInternalEndIfEvaluation(Mode));
        }
    }
}
