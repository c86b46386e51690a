/*
 * A jump target; ExecStack holds the if stack as it stood when the label last ran, or null.
 */
using System.Collections.Generic;

namespace CytaVik.Scripting
{
    public interface IInterpreterLabel
    {
        string Label { get; }
        
        Stack<IfState> ExecStack { get; }
        
        IInterpreter Interpreter { set; }
    }
}
