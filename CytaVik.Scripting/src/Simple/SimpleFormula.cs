/*
 * Holds C# statements, and Code appends return true so the body returns a bool: X = 5 becomes X =
 * 5; return true;. DoExecute runs it through the host and returns false if it throws.
 */
namespace CytaVik.Scripting.Simple
{
    public class SimpleFormula : SimpleCommand, ICSharpScriptCode
    {
        private string Formula { get; set; }

        public IInterpreter Interpreter { get; set; }
        
        public SimpleFormula(string formula)
        {
            Formula = formula;
        }

        public int Ordinal { get; set; }

        public string Code
        {
            get
            {
                return (Formula + "; return true;");
            }
        }

        public override bool DoExecute()
        {
            return Interpreter.ScriptingHost.RunScript(this);
        }
    }
}
