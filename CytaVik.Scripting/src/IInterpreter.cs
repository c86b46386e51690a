using System.Collections.Generic;

namespace CytaVik.Scripting
{
    /// <summary>
    /// Return false to stop execution; iPtr is the index of the command to run.
    /// </summary>
    public delegate bool InterpreterExecutionDelegate(IInterpreter interpreter, int iPtr, object parameter);

    /// <summary>
    /// The branch an if block closes; the names without Mode are the ones the plug-in uses.
    /// None, Inactive, Always and True close no branch: the command adds itself.
    /// </summary>
    public enum IfEvaluationMode
    {
        ModeNone, ModeIf, ModeElif, ModeElse,
        None = ModeNone, Inactive = ModeNone, Always = ModeNone, True = ModeNone,
        If = ModeIf, IfSTART = ModeIf,
        ElseIf = ModeElif, ElsIfSTART = ModeElif,
        Else = ModeElse, ElseSTART = ModeElse
    }
    
    public interface IInterpreter
    {
        bool Execute();
        IScriptingHost ScriptingHost { get; }
        IExecutionCommands ExecutionCommands { get; set; }
        Stack<IfState> ExecStack { get; }
        /// <summary>
        /// When bNotRenew is false, the existing top of ExecStack is reused instead of a new entry
        /// being pushed.
        /// </summary>
        bool DoExecuteIf(ref int iPtr, bool bExecute, bool bCondition, ExecutionDelegate executeCommand, bool bNotRenew = true);
        void CheckLabels();
    }
}
