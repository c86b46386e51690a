/*
 * An if command: DoExecute evaluates it and runs its block up to endif, and ExecuteRenew resumes
 * that block from the top IfState.
 */
namespace CytaVik.Scripting
{
    public interface IInterpreterIf
    {
        bool Evaluate();
        
        bool DoExecute(ref int iPtr, ExecuteContextBase context);
        
        void ExecuteRenew(ref int iPtr, ExecutionDelegate executeCommand);
        
        IInterpreter Interpreter { set; }
    }
}
