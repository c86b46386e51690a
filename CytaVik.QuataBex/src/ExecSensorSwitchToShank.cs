/*
 * Makes the shank tip that belongs to the current tip the active tip. This is done through the
 * execution manager when executing, or as an internal set-active-tip command. Both paths go
 * through CommonPart, which throws ExceptionTipNotFound when that shank tip is missing.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
	internal class ExecSensorSwitchToShank: IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
	{
		public ExecSensorSwitchToShank()
		{}

		public bool DoExecute()
		{
			string TipId=CommonPart();
			(ExecutionManager as ISetActiveTip).SetActiveTip(TipId);
			return true;
		}

		public void AddCommandToInternalList(bool CreatePCDCommand=true)
		{
			// The tip is looked up and checked first, so a missing shank throws even if
			// CreatePCDCommand is false.
			string TipId=CommonPart();
			if (CreatePCDCommand)
			{
				InternalCommandCreator.AddSetActiveTip(false,TipId);
			}
		}

		private string CommonPart()
		{
			string ShankId=ProbeUtilities.GetShankTipForCurrentTip(Command);
			if (!ProbeUtilities.TipExists(Command,ShankId))
			{
				throw new ExceptionTipNotFound(ShankId);
			}
			return ShankId;
		}

		public XmlAddToList ToSerializable()
		{
			return new XmlExecSensorSwitchToShank();
		}

		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
	}


}
