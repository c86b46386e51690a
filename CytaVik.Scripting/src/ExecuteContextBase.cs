/*
 * Says whether the surrounding code is running and which delegate runs plain commands; DoExecuteIf
 * builds one per nested command, with IsExecute as the outer flag AND the branch condition.
 */
namespace CytaVik.Scripting
{
    public class ExecuteContextBase
    {
        public bool IsExecute { get; private set; }
        
        public ExecutionDelegate ExecuteCommand { get; private set; }

        protected ExecuteContextBase() { }
        
        public ExecuteContextBase(bool isExecute, ExecutionDelegate executeCommand)
        {
            IsExecute = isExecute;
            ExecuteCommand = executeCommand;
        }
    }
}
