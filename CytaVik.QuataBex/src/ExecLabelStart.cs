/*
 * Marks the start of a conditional block. Executing it does nothing, and emitting it writes two
 * labels built from the feature name with the suffixes _S and _SK, in that order.
 */
using System.Windows;
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;

namespace CytaVik.QuataBex
{
	//for If/Else/End Commands
	public class ExecLabelStart : IExecutionToolkitCommand, IScriptingCommand
	{
		//For IfCommand
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public BasicPointInfo FeatureId { get; private set; }
		public ExecLabelStart( BasicPointInfo FeatureId)
		{
			this.FeatureId = FeatureId;
		}

		public bool DoExecute()
		{
			// No runtime state is needed at the start, unlike the end marker, which copies the
			// interpreter's stack.
			return true;
		}

		public void AddCommandToInternalList(bool CreatePCDCommands)
		{
			if (CreatePCDCommands)
			{
				string Feature = Command.Get<string>(FeatureId.Id);
				InternalCommandCreator.AddLabel(false, Feature + "_S");
				InternalCommandCreator.AddLabel(false, Feature + "_SK");
			}
		}

		public XmlAddToList ToSerializable()
		{
			return new XmlExecLabelStart(FeatureId.Id); 
		}
		
	}
}
