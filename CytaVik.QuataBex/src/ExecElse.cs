/*
 * Defines the else and endif markers of a conditional block; neither does anything in DoExecute.
 * ExecIf.AddInternalCommands recognises them by type while walking the command list. Both derive
 * from ExecBracket, and any other ExecBracket met in that walk throws.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Empty base that marks block delimiters by type alone.
    /// </summary>
    public abstract class ExecBracket
    {
        protected ExecBracket()
        {
        }
    }


    public class ExecElse : ExecBracket, IExecutionToolkitCommand, IInterpreterElse

    {
        public IQuataBex Command { protected get; set; }
        public IExecutionManager ExecutionManager { protected get; set; }
        public IInternalCommandListCreator InternalCommandCreator { protected get; set; }

        public ExecElse() : base()
        {
        }


        public bool DoExecute()
        {
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Adds an else marker to the internal list regardless of CreatePCDCommand.
            InternalCommandCreator.AddElse(false);
        }

        public XmlAddToList ToSerializable()
        {
            return new XmlExecElse();
        }
    }

    public class ExecEndif : ExecBracket, IExecutionToolkitCommand, IInterpreterEndif

    {
        public IQuataBex Command { protected get; set; }
        public IExecutionManager ExecutionManager { protected get; set; }
        public IInternalCommandListCreator InternalCommandCreator { protected get; set; }

        public ExecEndif() : base()
        {
        }


        public bool DoExecute()
        {
            return true;
        }

        /// <summary>
        /// Adds nothing; ExecIf closes the last branch and ends its walk when it reaches an endif.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
        }

        public XmlAddToList ToSerializable()
        {
            return new XmlExecEndif();
        }
    }
}
