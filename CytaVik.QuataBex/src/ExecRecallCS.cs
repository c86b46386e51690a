/*
 * Makes a saved coordinate system current again. CommonPart recalls it on both the theoretical and
 * target alignments and records the recall in InternalAligns. AddCommandToInternalList also emits
 * a recall-alignment command naming it.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
	class ExecRecallCS : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }

		private string m_CSName;

		public ExecRecallCS(string CSName)
		{
			m_CSName = CSName;
		}
		public bool DoExecute()
		{
			CommonPart();
			return true;
		}

		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			CommonPart();
			if (CreatePCDCommand)
			{
				var data = Command;
				InternalCommandCreator.AddRecallAlign(false, data.Get<string>(m_CSName));
			}
		}
		//=====================================
		private void CommonPart()
		{
			// Both sides are recalled under the same key so they stay paired, and the internal
			// alignment list records the same recall afterwards.
			Command.TheoAlign.Recall(m_CSName);
			Command.TargetAlign.Recall(m_CSName);
			Command.InternalAligns.AddRecallCS(m_CSName);
		}
		public XmlAddToList ToSerializable()
		{
			return new XmlExecRecallCS(m_CSName);
		}
	}
}
