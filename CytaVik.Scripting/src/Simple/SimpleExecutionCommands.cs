/*
 * Indexed view over the list it was given, kept by reference, so later changes to the list are
 * seen; an index outside it throws.
 */
using System.Collections.Generic;

namespace CytaVik.Scripting.Simple
{
    public class SimpleExecutionCommands : IExecutionCommands
    {
        private readonly List<IScriptingCommand> _list;

        public SimpleExecutionCommands(List<IScriptingCommand> executionCommands)
        {
            _list = executionCommands;
        }

        public IScriptingCommand this[int index]
        {
            get { return _list[index]; }
        }

        public int Count
        {
            get { return _list.Count; }
        }
    }
}
