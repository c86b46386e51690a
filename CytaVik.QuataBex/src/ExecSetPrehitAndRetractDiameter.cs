using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Shortens prehit and retract to fit inside a round feature of the given diameter, storing the
	/// originals for ExecRestorePrehitAndRetract.
	/// </summary>
	public class ExecSetPrehitAndRetractDiameter: IExecutionToolkitCommand, IScriptingCommand
	{
		private string m_Prehit;
		private string m_Retract;

		public ExecSetPrehitAndRetractDiameter(string Diameter,string Prehit, string Retract)
		{
			this.Diameter= Diameter;
			m_Prehit= Prehit;
			m_Retract= Retract;
		}

		//  We need to make sure the retraction and prehit distances are not zero. 
		//  Zero would cause the probe to plow into the assembly, bam!  If these values were zero or
		//  set as akward values, we must adopt, and later restore their values after the command has completed.
		public bool DoExecute()
		{
			double Radius = Command.Get<double>(Diameter) / 2.0 - Command.ProbeRadius;
			// Radius is the probe centre's free travel; below eps the probe cannot fit, but the
			// check is skipped when not executing.
			if (ExecutionManager.IsExecuting() && Radius < eps)
			{
				throw new ExecutionException(Command.ID + ": the measured feature is too small for the probe");
			}
			double Prehit = -1.0;
			double Retract = -1.0;
			// Example: diameter 8, probe radius 1 gives Radius 3, so a prehit of 4 becomes 2.99
			// and 4 is stored.
			if (Command.Prehit > Radius - eps)
			{
				Prehit = Command.Prehit;
				Command.Prehit = Radius - eps;
			}
			if (Command.Retract > Radius - eps)
			{
				Retract = Command.Retract;
				Command.Retract = Radius - eps;
			}
			// Always written, with -1 when unchanged, so the restore command can tell the two
			// cases apart.
			Command.Set(m_Prehit, Prehit);
			Command.Set(m_Retract, Retract);
			return true;
		}

		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			if (CreatePCDCommand)
			{
				double Radius = Command.Get<double>(Diameter) / 2.0 - Command.ProbeRadius;
				double Prehit = -1.0;
				double Retract = -1.0;
				// Only the shortened values are emitted here, and only when a shortening is
				// needed; nothing is stored for restore.
				if (Command.Prehit > Radius - eps)
				{
					Prehit = Radius - eps;
				}
				if (Command.Retract > Radius - eps)
				{
					Retract = Radius - eps;
				}
				if (Prehit >= 0.0)
				{
					InternalCommandCreator.AddPrehit(false, Prehit);
				}
				if (Retract >= 0.0)
				{
					InternalCommandCreator.AddRetract(false, Retract);
				}
			}
		}

		public XmlAddToList ToSerializable()
		{
			return new XmlExecSetPrehitAndRetractDiameter(Diameter, m_Prehit, m_Retract);
		}

		private string Diameter { get; set; }
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		private static double eps = 0.01;
	}
}
