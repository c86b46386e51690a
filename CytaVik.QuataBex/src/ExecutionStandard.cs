using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Class that handles normal execution of commands grouped together
    /// </summary>
    public class ExecutionStandard :IExecution
    {
        private IQuataBex Command;

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="Command">Pointer to QuataBex class</param>
        public ExecutionStandard(IQuataBex Command)
        {
            this.Command = Command;           
        }

        /// <summary>
        /// Execute the commands
        /// </summary>
        /// <param name="iExecutionManager"></param>
        public void Execute(IExecutionManager iExecutionManager)
        {
            ExecutionCommands execCmds = Command.ExecutionCommands;
            //Are we executing a Create Path Lines & Create CAD Feature command?
            if (CreatePathLines.IsExecutingCreatePathLines(iExecutionManager))
            {
                // Work on a copy so the extra dictionary command is never added to the command's
                // own list.
                execCmds = Command.ExecutionCommands.Duplicate();
                // To be able to use all toeleranes in the above msrCommands, the Actual thickness value must always exists.
                double actualThickness = Command.SaveActualThickness();

                // Appended last, so it runs after all the measurement commands in the copy.
                execCmds.Add(new ExecSetDictionaryValue("ActlThickness", actualThickness));
                // after the duplication, the commands must be reinitialized:
                execCmds.InitializeManagers();
            }

            ExecInterpreter interpreter = new ExecInterpreter((IScriptingHost)Command, execCmds, StdExecuteExecutionCommand);
            // Standard mode runs every command in one pass, so the step flag used by the dual-arm
            // callback is cleared.
            Command.LocalStepExecute = false;
            interpreter.Execute();
        }

        /// <summary>
        /// Execution of the commands
        /// </summary>
        /// <param name="iInterpreter">Pointer to the interpreter</param>
        /// <param name="iPtr">Index into execution commands in the interpreter manager</param>
        /// <param name="parameter">Not Used</param>
        /// <returns>Bool to mark whether execution has been completed or not</returns>
        private bool StdExecuteExecutionCommand(IInterpreter iInterpreter, int iPtr, object parameter)
        {
            IExecutionToolkitCommand toolkitCmd = iInterpreter.ExecutionCommands[iPtr] as IExecutionToolkitCommand;
            toolkitCmd.DoExecute();

            // With a breakpoint set, waiting here would block, so the after-execute step runs
            // without waiting for objects.
            if (!(Command.CommandManager.PartProgramManager.ExecutionManager as IExecuteDialog).HaveBreakPoint())
                Command.CommandManager.PartProgramManager.ExecutionManager.WaitForAllObjectsToExecute();

            // The after-execute step must follow the wait so it sees the executed results.
            if (toolkitCmd is IAfterExecutableToolkitCommand)
                (toolkitCmd as IAfterExecutableToolkitCommand).DoAfterExecute(null);

            return true;
        }

    }
}
