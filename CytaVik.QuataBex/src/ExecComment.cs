/*
 * Carries a comment through execution without changing any data. It emits the text as output only
 * when internal commands are requested. The comment id and text given to the constructor are used
 * for both output and serialization.
 */
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    class ExecComment : IExecutionToolkitCommand

    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        string m_CommentId;
        string m_Text;

        public ExecComment(string CommentId, string Text)
        {
            m_CommentId = CommentId;
            m_Text = Text;
        }

        public bool DoExecute()
        {
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            if (CreatePCDCommand)
            {
                // Prefixes the text with the command's ID and a colon, so ID "P1" and text "check"
                // give "P1:check". The comment id is passed alongside.
                InternalCommandCreator.AddTextToOutput(true, Command.ID + ":" + m_Text, m_CommentId);
            }
        }


        public XmlAddToList ToSerializable()
        {
            return new XmlExecComment(m_CommentId, m_Text);
        }

    }
}
