/*
 * Runs the command's execution list one step at a time, pausing after any command that has an
 * after-execute step until the execution manager reports that all objects have executed. Execute
 * builds an interpreter with StepExecuteExecutionCommand as its command handler and starts
 * StepExecution at index 0. When that handler meets an after-executable command, it registers
 * StepExecuteExecutionCommandCallback and throws ExceptionInterpreterStep, which ends the
 * StepExecution loop. The callback later runs the after-execute step and resumes StepExecution at
 * the next index. The LocalStepExecute flag on the command is shared by all three and must stay
 * true while a pause is pending.
 */
using System;
using System.Diagnostics;
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;


namespace CytaVik.QuataBex
{
    /// <summary>
    /// Class that handles executes of the 'VWAlignment' command in DualArm Environment
    /// </summary>
    public class ExecutionDualArm : IExecution
    {
        /// <summary>
        /// Command that owns the execution list and the step flag, and receives the error state.
        /// </summary>
        private IQuataBex _cmd;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="cmd">Pointer to the QuataBex class</param>
        public ExecutionDualArm(IQuataBex cmd)
        {
            _cmd = cmd;
        }

        /// <summary>
        /// Execute the 'VWALIGNMENT' command
        /// </summary>
        /// <param name="iExecutionManager">Highlevel manager pointer</param>
        public void Execute(IExecutionManager iExecutionManager)
        {
            ExecInterpreter interpreter = new ExecInterpreter((IScriptingHost)_cmd, _cmd.ExecutionCommands, StepExecuteExecutionCommand);
            // Must be set before stepping starts, because the callback only resumes while this
            // flag is true.
            _cmd.LocalStepExecute = true;
            StepExecution(interpreter, 0);
        }

        /// <summary>
        /// Step Execution callback for Async commands
        /// </summary>
        private void StepExecuteExecutionCommandCallback(IExecutionManager mgr, object iExecutionData)
        {
            // Once stepping has finished or failed, the flag is false and a late callback does not
            // resume the list.
            if (_cmd.LocalStepExecute == false)
                return;
            try
            {
                CallbackExecutionContext context = iExecutionData as CallbackExecutionContext;
                IInterpreter iInterpreter = context.Interpreter;
                int iPtr = context.Ptr;

                IExecutionToolkitCommand toolkitCmd = iInterpreter.ExecutionCommands[iPtr] as IExecutionToolkitCommand;

                if (toolkitCmd is IAfterExecutableToolkitCommand)
                    (toolkitCmd as IAfterExecutableToolkitCommand).DoAfterExecute(null);
                // Go to the next step:
                iPtr++;
                // Resumes after the paused command: a pause at index 3 continues at index 4.
                StepExecution(context.Interpreter as InterpreterBase, iPtr);
            }
            catch (Exception ex)
            {
                // Ends stepping, so no later callback resumes, and stores the manager and error
                // message on the command.
                _cmd.LocalStepExecute = false;
                _cmd.executionMgr = mgr;
                _cmd.executedWithError = true;
                _cmd.errorMessage = ex.Message;
            }

        }
        /// <summary>
        /// Carries the interpreter and the paused index across the wait for the execution manager.
        /// </summary>
        private class CallbackExecutionContext
        {
            public CallbackExecutionContext(IInterpreter iInterpreter, int iPtr)
            {
                Ptr = iPtr;
                Interpreter = iInterpreter;
            }

            public int Ptr { get; private set; }
            public IInterpreter Interpreter { get; private set; }
        }
        /// <summary>
        /// Capture exec commands to support synchronous execution
        /// </summary>
        private bool StepExecuteExecutionCommand(IInterpreter iInterpreter, int iPtr, object parameter)
        {
            IExecutionToolkitCommand toolkitCmd = iInterpreter.ExecutionCommands[iPtr] as IExecutionToolkitCommand;
            toolkitCmd.DoExecute();
            Trace.WriteLine("iPtr:" + iPtr.ToString());

            if (toolkitCmd is IAfterExecutableToolkitCommand)
            {
                // Registers the resume callback before throwing, so the wait is in place when
                // StepExecution returns.
                _cmd.CommandManager.PartProgramManager.ExecutionManager.CallbackWhenAllObjectsExecuted(StepExecuteExecutionCommandCallback, new CallbackExecutionContext(iInterpreter, iPtr));
                // Unwinds out of the interpreter step so that StepExecution stops its loop.
                throw new ExceptionInterpreterStep();
            }
            return true;
        }

        /// <summary>
        /// Execute commands in step mode
        /// </summary>
        public void StepExecution(InterpreterBase interpreterBase, int iPtr0)
        {
            for (int i = iPtr0; i < interpreterBase.ExecutionCommands.Count; i++)
            {
                try
                {
                    // The index is passed by reference, so the step can move the loop position.
                    interpreterBase.ExecuteStep(ref i, (IScriptingHost)_cmd);
                }
                catch (ExceptionInterpreterStep)
                { return; }

            }
            // Reached only when the loop runs to the end without a pause, so post-execution runs
            // once per full pass.
            _cmd.LocalStepExecute = false;

            _cmd.InternalCommandsAfterExecution();
        }

    }
}
