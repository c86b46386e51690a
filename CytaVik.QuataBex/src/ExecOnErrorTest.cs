/*
 * During execution, calls the shared OnError.ErrorFunction when one is set and does nothing
 * otherwise. It adds nothing to the internal list, and ToSerializable returns null, so the command
 * produces no list entry and no serialized form.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;


namespace CytaVik.QuataBex
{
    public class ExecOnErrorTest : IExecutionToolkitCommand, IScriptingCommand
    {
        #region IExecutionToolkitCommand Members
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public ExecOnErrorTest()
        {

        }

        public bool DoExecute()
        {
            // The null check makes the command a no-op when no handler is registered.
            if (OnError.ErrorFunction != null)
            {
                OnError.ErrorFunction();
            }

            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommands)
        {

        }

        public XmlAddToList ToSerializable()
        {
            // Null means no serialized form for this command.
            return null;
        }
        #endregion
    }
}
