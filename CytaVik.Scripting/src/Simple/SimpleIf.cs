/*
 * An if command whose condition is a C# expression compiled by the host; its block handling
 * matches SimpleCodeIf's.
 */
namespace CytaVik.Scripting.Simple
{
    public class SimpleIf : SimpleCommand, ICSharpScriptCode, IInterpreterIf
    {
        public IScriptingHost ScriptingHost { get; set; }

        public IInterpreter Interpreter { get; set; }

        private string Formula { get; set; }

        public SimpleIf(string formula)
        {
            Formula = formula;
        }

        /// <summary>
        /// Has the host compile all its script codes and run this one, whose body is Code, return
        /// &lt;formula&gt;;.
        /// </summary>
        public bool Evaluate()
        {
            return Interpreter.ScriptingHost.RunScript(this);
        }

        public override bool DoExecute()
        {
            return true;
        }

        /// <summary>
        /// In a block that is not running, the condition is forced true without compiling or
        /// running the script; bExecute false still keeps every command skipped.
        /// </summary>
        public bool DoExecute(ref int iPtr, ExecuteContextBase context)
        {
            bool bCondition = !context.IsExecute || Evaluate();

            return Execute(ref iPtr, context.IsExecute, bCondition, context.ExecuteCommand);
        }

        /// <summary>
        /// Reads the top IfState, which ExecuteStep chose because it names this command, and
        /// resumes without a new push.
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

        /// <summary>
        /// Set by Script.Preprocess and used as the suffix of the generated methods.
        /// </summary>
        public int Ordinal { get; set; }

        public string Code
        {
            get
            {
                return "return " + Formula + ";";
            }
        }
    }
}
