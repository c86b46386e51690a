/*
 * A dual-arm sync step that executes successfully, does nothing after execution, adds no internal
 * commands, and serializes to an XmlExecDualArmSync that carries no data.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    public sealed class ExecDualArmSync : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand
    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public ExecDualArmSync()
        {
        }

        /// <summary>
        /// Returning true lets execution continue past this step.
        /// </summary>
        public bool DoExecute()
        {
            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
        }
        public XmlAddToList ToSerializable()
        {
            return new XmlExecDualArmSync();
        }

    }
}
