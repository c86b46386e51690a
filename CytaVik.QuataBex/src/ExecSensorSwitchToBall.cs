/*
 * Makes the ball tip that belongs to the current tip the active tip. This is done directly through
 * the execution manager when run, or as an internal set-active-tip command. Both paths share
 * CommonPart, which throws ExceptionTipNotFound if that ball tip does not exist.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
	internal class ExecSensorSwitchToBall: IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
	{
		public ExecSensorSwitchToBall()
		{}

		public bool DoExecute()
		{
			string TipId=CommonPart();
			(ExecutionManager as ISetActiveTip).SetActiveTip(TipId);
			return true;
		}

		public void AddCommandToInternalList(bool CreatePCDCommand=true)
		{
			string TipId=CommonPart();
			// The lookup above runs even when no command is created, so a missing ball tip still
			// throws here.
			if (CreatePCDCommand)
			{
				InternalCommandCreator.AddSetActiveTip(false,TipId);
			}
		}

		private string CommonPart()
		{
			string BallId=ProbeUtilities.GetBallTipForCurrentTip(Command);
			if (!ProbeUtilities.TipExists(Command,BallId))
			{
				throw new ExceptionTipNotFound(BallId);
			}
			return BallId;
		}

		public XmlAddToList ToSerializable()
		{
			return new XmlExecSensorSwitchToBall();
		}

		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
	}
}
