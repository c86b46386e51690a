/*
 * Emits a variable definition into the internal command list from whatever value the data
 * dictionary already holds under the stored name, while execution itself changes nothing. Int32
 * values are passed through unchanged, bool values become 1 or 0, and a value of any other type
 * produces no command.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;

using System;

namespace CytaVik.QuataBex
{
    public class ExecDefineVariable : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {
        private string m_Name;                   // variable name

        #region IExecutionToolkitCommand Members
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public ExecDefineVariable(string Name)
        {
            m_Name = Name;
        }

        /// <summary>
        /// Nothing to run at execution time; the value is only read later, when the internal list
        /// is built.
        /// </summary>
        public bool DoExecute()
        {
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommands)
        {
            if (CreatePCDCommands)
            {
                // The name is looked up at list-building time, so the value emitted is whatever
                // the dictionary holds at that moment.
                Object val = Command.Get(m_Name);
                if (val.GetType() == typeof(Int32))
                {
                    int iVariables = (int)val;
                    InternalCommandCreator.AddVariable(false, m_Name, iVariables);
                }
                else if (val.GetType() == typeof(bool))
                {
                    // true is emitted as 1 and false as 0, so a bool is always recorded as an
                    // integer variable.
                    int iQuadrant;
                    if ((bool)val)
                    {
                        iQuadrant = 1;
                    }
                    else
                    {
                        iQuadrant = 0;
                    }
                    InternalCommandCreator.AddVariable(false, m_Name, iQuadrant);
                }
            }
        }

        /// <summary>
        /// Only the name is serialized, because the value is read back from the dictionary each
        /// time.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return new XmlExecDefineVariable(m_Name);
        }
        #endregion
    }
}
