using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Use this interface to create an execution command
    /// </summary>
    public interface IExecutionToolkitCommand : IScriptingCommand
    {
        /// <summary>
        /// Method for executing a command
        /// </summary>
        /// <returns></returns>
        bool DoExecute();

        /// <summary>
        /// IQuataBex
        /// </summary>
        IQuataBex Command { set; }

        /// <summary>
        /// IExecutionManager
        /// </summary>
        IExecutionManager ExecutionManager { set; }

        /// <summary>
        /// IInternalCommandListCreator
        /// </summary>
        IInternalCommandListCreator InternalCommandCreator { set; }

        /// <summary>
        /// Method for returning a new XmlAddToList for serializing this object
        /// </summary>
        /// <returns></returns>
        XmlAddToList ToSerializable();

        /// <summary>
        /// CreatePCDCommand defaults to true; pass false to add the command only to the internal
        /// list.
        /// </summary>
        void AddCommandToInternalList(bool CreatePCDCommand = true);

    }

}
