/*
 * Sets a named integer in the command's data dictionary when executed and, when requested, emits
 * the same name and value as a variable command. Both the name and the value are serialized.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;


namespace CytaVik.QuataBex
{
    public class ExecVariable : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {

        private string m_Name;
        /// <summary>
        /// Fixed at construction, so execution, list building and serialization all use the same
        /// value.
        /// </summary>
        private int m_Value;

        #region IExecutionToolkitCommand Members
        public IQuataBex Command { private get; set; }

        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }


        public ExecVariable(string Name, int Value)
        {
            m_Name = Name;
            m_Value = Value;
        }

        public bool DoExecute()
        {
            // Writes to the dictionary, where an ExecDefineVariable of the same name would later
            // read it.
            Command.Set(m_Name, m_Value);
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommands)
        {
            // Emits the constructor value, not the value currently in the dictionary.
            if (CreatePCDCommands)
            {
                InternalCommandCreator.AddVariable(false, m_Name, m_Value);
            }
        }

        public XmlAddToList ToSerializable()
        {
            return new XmlExecVariable(m_Name, m_Value);
        }
        #endregion
    }
}
