/*
 * A skip step: DoExecute does nothing, and after execution the step asks the execution manager, as
 * an IExecuteDialog, to skip. It adds no internal commands and serializes with no data.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    public class ExecSkipExecution : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand
    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public ExecSkipExecution()
        {
        }

        public bool DoExecute()
        {
            return true;
        }

        /// <summary>
        /// Runs after this step has executed; the execution manager must implement IExecuteDialog
        /// for ExecuteSkip to be called.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            (ExecutionManager as IExecuteDialog).ExecuteSkip();
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
        }

        public XmlAddToList ToSerializable()
        {
            return new XmlExecSkipExecution();
        }

    }


}
