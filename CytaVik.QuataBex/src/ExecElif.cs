/*
 * Represents an else-if branch whose formula is run as a C# script to decide the branch.
 * ExecIf.AddInternalCommands calls Evaluate while walking a conditional block; DoExecute itself
 * does nothing.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    public class ExecElif : IExecutionToolkitCommand, ICSharpScriptCode, IInterpreterElIf

    {
        public IQuataBex Command { protected get; set; }
        public IExecutionManager ExecutionManager { protected get; set; }
        public IInternalCommandListCreator InternalCommandCreator { protected get; set; }
        public IInterpreter Interpreter { get; set; }
        protected string m_Formula;

        
        public ExecElif(string Formula)
        {
            m_Formula = Formula;
        }

        public bool Evaluate()
        {
            // Runs Code through the interpreter's scripting host; the boolean result is the branch
            // condition.
            return Interpreter.ScriptingHost.RunScript(this);
        }

        public bool DoExecute()
        {
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommands)
        {
            // Emitted with the raw formula text and a false first flag, whatever CreatePCDCommands
            // is.
            InternalCommandCreator.AddElseIf(false, m_Formula);
        }

        public int Ordinal { get; set; }

        public string Code
        {
            // Wraps the formula as one return statement, so "x > 3" becomes "return x > 3;".
            get { return "return " + m_Formula + ";"; }
        }

        public XmlAddToList ToSerializable()
        {
            return new XmlExecElif(m_Formula);
        }
    }
}
