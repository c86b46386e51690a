/*
 * On-error steps share one static ErrorFunction delegate. Executing
 * ExecOnErrorProbeMissedSetVariable installs a handler that sets a named variable to 1, and
 * executing ExecOnErrorOff removes it. The abstract base routes DoExecute to Execute and
 * AddCommandToInternalList to InternalCommands, both empty by default, and its ToSerializable
 * returns null unless overridden. Because the delegate is static, the last on-error step executed
 * decides the handler for every instance.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using System.Windows;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public abstract class OnError : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {
        /// <summary>
        /// Static, so every OnError instance shares it; null means no handler is installed.
        /// </summary>
        public static ErrorFunctionDelegate ErrorFunction;

        public IQuataBex Command { protected get; set; }
        public IExecutionManager ExecutionManager { protected get; set; }
        public IInternalCommandListCreator InternalCommandCreator { protected get; set; }

        protected OnError() 
        { 
        }

        public bool DoExecute()
        {
            Execute(); 
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommands)
        {
            InternalCommands(CreatePCDCommands);
        }

        public virtual void InternalCommands(bool CreatePCDCommands)
        {
        }
        public virtual void Execute()
        {
        }
        public virtual XmlAddToList ToSerializable()
        {
            return null; 
        }
    }
    public class ExecOnErrorProbeMissedSetVariable : OnError
    {
            private string m_Name;

        public ExecOnErrorProbeMissedSetVariable(string Name)
        {
            m_Name = Name;
        }
        /// <summary>
        /// Replaces any handler already installed. The handler holds this instance, so Command must
        /// still be set when it is invoked.
        /// </summary>
        public override void Execute()
        {
            OnError.ErrorFunction =new ErrorFunctionDelegate(DoOnError);
        }

        /// <summary>
        /// Sets the variable named by m_Name in Command's data to 1.
        /// </summary>
        public void DoOnError()
        {
            Command.Set(m_Name, 1);
        }
        public override void InternalCommands(bool CreatePCDCommands)
        {
            if (CreatePCDCommands)
            {
                InternalCommandCreator.AddOnErrorSetVariable(false, m_Name);
            }
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlExecOnErrorProbeMissedSetVariable(m_Name);

        }


    }
    public class ExecOnErrorOff : OnError
    {
        public ExecOnErrorOff() 
        { 
        }
        /// <summary>
        /// Clears the shared handler no matter which instance installed it.
        /// </summary>
        public override void Execute()
        {
            OnError.ErrorFunction = null;
        }

        public override void InternalCommands(bool CreatePCDCommands)
        {
            if (CreatePCDCommands)
            {
                InternalCommandCreator.AddOnErrorOff(false);
            }
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlExecOnErrorOff();
        }

    }


}
