/*
 * Holds a C# boolean expression, which Code wraps as return <expr>;. DoExecute has the host
 * compile and run it and returns the value, so Interpreter must be set first.
 */
namespace CytaVik.Scripting.Simple
{
    public class SimpleCondition : SimpleCommand, ICSharpScriptCode
    {
        private string Condition { get; set; }

        public IInterpreter Interpreter { get; set; }

        public SimpleCondition(string Condition)
        {
            this.Condition = Condition;
        }

        public int Ordinal { get; set; }

        public string Code
        {
            get
            {
                return "return " + Condition + ";";
            }
        }

        public override bool DoExecute()
        {
            return Interpreter.ScriptingHost.RunScript(this);
        }
    }
}
