/*
 * Lets a command expand its execution commands into the internal command list through an
 * ExecInterpreter. The command's IsShortInternalCommands flag chooses the mode. In short mode,
 * local step execution is switched off before the interpreter runs, and the short callback decides
 * what to add. Otherwise the interpreter's AddInternalCommands is used with the full callback,
 * which also handles the outcome of if-evaluation.
 */
using CytaVik.Toolkit.Execution;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public class ExecutionInternalCommands : IExecution
    {
        private IQuataBex _cmd;

        public ExecutionInternalCommands(IQuataBex cmd)
        {
            _cmd = cmd;
        }

        public void Execute(IExecutionManager iExecutionManager)
        {
            if (_cmd.IsShortInternalCommands)
            {
                // LocalStepExecute is set to false after the interpreter is built and before
                // Execute runs it.
                var interpreter = new ExecInterpreter((IScriptingHost)_cmd, _cmd.ExecutionCommands, AddExecutionCommandToInternalListShort);
                _cmd.LocalStepExecute = false;
                interpreter.Execute();
            }
            else
            {
                var interpreter = new ExecInterpreter((IScriptingHost)_cmd, _cmd.ExecutionCommands, AddExecutionCommandToInternalList);
                interpreter.AddInternalCommands();
            }
        }

        public bool AddExecutionCommandToInternalList(IInterpreter iInterpreter, int iPtr, object parameter)
        {
            // The interpreter passes the evaluation outcome as an object, so it is cast to
            // IfEvaluationMode. A True outcome adds the command at iPtr itself.
            var ifMode = (IfEvaluationMode)parameter;
            if (ifMode == IfEvaluationMode.True)
            {
                (iInterpreter.ExecutionCommands[iPtr] as IExecutionToolkitCommand).AddCommandToInternalList(true);
            }
            else
            {
                // For any other mode, an ExecInternalEndIfEvaluation carrying that mode is added
                // instead. It gets the part program's execution manager when a command manager
                // exists, and null otherwise.
                var executionManager = _cmd.CommandManager != null ? _cmd.CommandManager.PartProgramManager.ExecutionManager : null;
                new ExecInternalEndIfEvaluation(ifMode)
                {
                    Command = _cmd,
                    ExecutionManager = executionManager,
                    InternalCommandCreator = _cmd.InternalCmdCreator
                }.AddCommandToInternalList(true);
            }
            return true;
        }

        /// <summary>
        /// For short internal commands, only add those commands that are specified.
        /// </summary>
        public bool AddExecutionCommandToInternalListShort(IInterpreter iInterpreter, int iPtr, object parameter)
        {
            var cmd = iInterpreter.ExecutionCommands[iPtr] as IExecutionToolkitCommand;
            // Passes false for commands that implement IShortListInternalToolkitCommand and true
            // for all others. Like the other callback, it always returns true.
            cmd.AddCommandToInternalList(!(cmd as IShortListInternalToolkitCommand != null));
            return true;
        }
    }
}
