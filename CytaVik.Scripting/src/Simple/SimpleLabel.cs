/*
 * A jump target that saves a copy of the interpreter's if stack each time it runs. The copy is in
 * reverse order, and ExecuteStep reverses it back on a goto. Until the label runs, ExecStack is
 * null.
 */
using System.Collections.Generic;

namespace CytaVik.Scripting.Simple
{
    public class SimpleLabel : SimpleCommand, IInterpreterLabel
    {
        public string Label { get; private set; }

        public Stack<IfState> ExecStack { get; private set; }

        public IInterpreter Interpreter { get; set; }

        public SimpleLabel(string label)
        {
            Label = label;
        }

        public override bool DoExecute()
        {
            ExecStack = new Stack<IfState>(Interpreter.ExecStack);
            return true;
        }
    }
}
