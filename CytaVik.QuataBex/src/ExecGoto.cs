/*
 * A jump step: at run time it signals a jump by throwing an exception that carries its label. In
 * the internal list it adds a goto line whose target name matches the one ExecLabel builds for the
 * same label value.
 */
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public class ExecGoto : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand, IInterpreterGoto
    {
        public IQuataBex Command { private get; set; }
        public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public string Label { get; private set; }

        public ExecGoto(string label)
        {
            Label = label;
        }

        /// <summary>
        /// Never returns normally. The thrown ExceptionInterpreterGoto carries the label key, not
        /// its resolved value.
        /// </summary>
        public bool DoExecute()
        {
            throw new ExceptionInterpreterGoto(Label);
        }



        /// <summary>
        /// Label is looked up in Command's data and prefixed with Command.ID and an underscore, so
        /// ID "Q1" and label value "L2" give "Q1_L2". Nothing is added when CreatePCDCommands is
        /// false.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommands)
        {
            if (CreatePCDCommands)
            {
                string label = Command.Get<string>(Label);
                InternalCommandCreator.AddGoto(false, Command.ID + "_" + label);
            }
        }
        public XmlAddToList ToSerializable()
        {
            return new XmlExecGoto(Label);
        }
    }
}
