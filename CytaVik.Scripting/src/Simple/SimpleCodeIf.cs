/*
 * An if command whose condition is a delegate given the interpreter, rather than compiled script.
 */
namespace CytaVik.Scripting.Simple
{
    public class SimpleCodeIf : SimpleCommand, IInterpreterIf
    {
        public IInterpreter Interpreter { get; set; }

        private SimpleCodeBlockIf CodeBlockIf { get; set; }

        public SimpleCodeIf(SimpleCodeBlockIf codeBlockIf)
        {
            CodeBlockIf = codeBlockIf;
        }

        public bool Evaluate()
        {
            return CodeBlockIf(Interpreter);
        }

        /// <summary>
        /// The plain overload just succeeds; the block runs through the ref overload.
        /// </summary>
        public override bool DoExecute()
        {
            return true;
        }

        /// <summary>
        /// In a block that is not running, the condition is forced true without calling the
        /// delegate; nothing runs anyway, and the delegate's side effects are avoided.
        /// </summary>
        public bool DoExecute(ref int iPtr, ExecuteContextBase context)
        {
            bool bCondition = !context.IsExecute || Evaluate();

            return Execute(ref iPtr, context.IsExecute, bCondition, context.ExecuteCommand);
        }

        /// <summary>
        /// Reads the top IfState, which ExecuteStep picked because it names this command, and
        /// continues without pushing a new state.
        /// </summary>
        public void ExecuteRenew(ref int iPtr, ExecutionDelegate executeCommand)
        {
            IfState state = Interpreter.ExecStack.Peek();
            DoExecute(ref iPtr, state.IsExecute, state.IsCondition, executeCommand, false);
        }

        private bool Execute(ref int iPtr, bool bExecute, bool bCondition, ExecutionDelegate executeCommand)
        {
            return DoExecute(ref iPtr, bExecute, bCondition, executeCommand);
        }
        
        /// <summary>
        /// Every path ends in Interpreter.DoExecuteIf, so Interpreter must already be set.
        /// </summary>
        private bool DoExecute(ref int iPtr, bool bExecute, bool bCondition, ExecutionDelegate executeCommand, bool bNotRenew = true)
        {
            return Interpreter.DoExecuteIf(ref iPtr, bExecute, bCondition, executeCommand, bNotRenew);
        }
    }
}
