/*
 * Exposes a list of toolkit execution commands to the scripting layer as an IExecutionCommands
 * collection, with access by index and a count.
 */
using System.Collections.Generic;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Summary description for ExecutionCommands.
    /// </summary>
    public class ToolkitExecutionCommands : IExecutionCommands
    {
        List<IExecutionToolkitCommand> m_list;

        public ToolkitExecutionCommands(List<IExecutionToolkitCommand> ExecutionCommands)
        {
            // Keeps the caller's list reference rather than copying it, so later changes to that
            // list show through Count and the indexer.
            m_list = ExecutionCommands;
        }

        public IScriptingCommand this[int index]
        {
            // An out-of-range index throws from List<T>; each element is returned as
            // IScriptingCommand.
            get { return m_list[index]; }
        }

        public int Count
        {
            get { return m_list.Count; }
        }
    } // endclass ExecutionCommands
} // end namespace CytaVik.QuataBex
