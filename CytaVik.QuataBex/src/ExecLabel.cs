/*
 * A jump target: when executed it keeps a copy of the interpreter's execution stack. In the
 * internal list it adds a label line named the same way ExecGoto names its targets.
 */
using System.Collections.Generic;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public class ExecLabel : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand, IInterpreterLabel
    {
        public IQuataBex Command { private get; set; }
        public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public string Label { get; private set; }
        public Stack<IfState> ExecStack { get; private set; }
        public IInterpreter Interpreter { get; set; }

        public ExecLabel(string label)
        {
            Label = label;
        }

        /// <summary>
        /// Interpreter must be set before this runs. The stack is copied into a new instance, so
        /// later pushes and pops by the interpreter do not change the saved one. Each execution
        /// replaces the previous copy.
        /// </summary>
        public bool DoExecute()
        {
            ExecStack = new Stack<IfState>(Interpreter.ExecStack);
            return true;
        }

        /// <summary>
        /// The line is named Command.ID + "_" + the label value, matching ExecGoto's goto line.
        /// Nothing is added when CreatePCDCommands is false.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommands)
        {

            if (CreatePCDCommands)
            {
                string label = Command.Get<string>(Label);
                InternalCommandCreator.AddLabel(false, Command.ID + "_" + label);
            }
        }

        public XmlAddToList ToSerializable()
        {
            return new XmlExecLabel(Label);
        }
    }
}
