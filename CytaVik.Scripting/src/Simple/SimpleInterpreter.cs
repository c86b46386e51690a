/*
 * An interpreter over a plain list of commands wrapped in SimpleExecutionCommands; the base
 * constructor wires itself into those commands.
 */
using System.Collections.Generic;

namespace CytaVik.Scripting.Simple
{
    public class SimpleInterpreter : InterpreterBase
    {
        public SimpleInterpreter(IScriptingHost iScriptingHost, List<IScriptingCommand> executionCommands, InterpreterExecutionDelegate delegatedFunction)
            : base(iScriptingHost, new SimpleExecutionCommands(executionCommands), delegatedFunction)
        {
        }
    }
}
