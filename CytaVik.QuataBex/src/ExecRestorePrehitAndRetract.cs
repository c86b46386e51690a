/*
 * Puts back the prehit and retract distances saved under two data keys, either on the live command
 * during execution or as internal prehit/retract commands. Each key is read as a double, and a
 * negative value means there is nothing to restore. ExecSetPrehitAndRetractDiameter writes -1 to
 * these keys when it leaves a setting unchanged.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
	public class ExecRestorePrehitAndRetract: IExecutionToolkitCommand, IScriptingCommand
	{
		private string m_Prehit;
		private string m_Retract;

		public ExecRestorePrehitAndRetract(string Prehit, string Retract)
		{
			m_Prehit = Prehit;
			m_Retract = Retract;
		}

		public bool DoExecute()
		{
			IQuataBex command = Command;
			double RestoredPrehit = command.Get<double>(m_Prehit);
			double RestoredRetract = command.Get<double>(m_Retract);
			// Zero is still restored, so only the -1 marker skips a setting.
			if (RestoredPrehit >= 0.0)
			{
				Command.Prehit = RestoredPrehit;
			}

			if (RestoredRetract >= 0.0)
			{
				Command.Retract = RestoredRetract;
			}
			return true;
		}

		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			// With CreatePCDCommand false, nothing is emitted and the keys are not read.
			if (CreatePCDCommand)
			{
				IQuataBex command = Command;
				double RestoredPrehit = command.Get<double>(m_Prehit);
				double RestoredRetract = command.Get<double>(m_Retract);
				if (RestoredPrehit >= 0.0)
				{
					InternalCommandCreator.AddPrehit(false, RestoredPrehit);
				}

				if (RestoredRetract >= 0.0)
				{
					InternalCommandCreator.AddRetract(false, RestoredRetract);
				}
			}
		}

		public XmlAddToList ToSerializable()
		{
			return new XmlExecRestorePrehitAndRetract(m_Prehit, m_Retract);
		}

		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
	}
}
