/*
 * An operator comment step: at run time it shows its text together with the command's ID in a
 * message box. In the internal list it adds an operator comment of the form "ID : text".
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;


namespace CytaVik.QuataBex
{
    public class ExecOperatorComment : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand

    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        private string m_Text;
        public ExecOperatorComment(string Text) 
        {
            m_Text = Text;
        }

        public bool DoExecute()
        {
            IDataDictionaryBase data = Command;
            // While the execution manager is only creating path lines, no box is shown and
            // execution continues. Otherwise the manager must implement IMessageBox for the call
            // below.
            if (ExecutionManager is ICreatePathLines && (ExecutionManager as ICreatePathLines).IsCreatePathLines())
            {
                return true;  
            }
            ((IMessageBox)ExecutionManager).PCDMessageBox(m_Text, data.Get<string>("ID"), 0);
            
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {   
            if (CreatePCDCommand)
            {
                IDataDictionaryBase data = Command;
                // For example, ID "Q1" and text "Check part" give "Q1 : Check part"; nothing is
                // added when CreatePCDCommand is false.
                InternalCommandCreator.AddOperatorComment(false, data.Get<string>("ID") + " : " + m_Text);
            }
        }
        public XmlAddToList ToSerializable()
        {
            return new XmlExecOperatorComment(m_Text);

        }

    }
}
