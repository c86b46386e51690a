/*
 * Marks the end of a conditional block. Executing it snapshots the interpreter's current if-state
 * stack, and emitting it writes two labels built from the feature name with the suffixes _EK and
 * _E, in that order.
 */
using System.Windows;
using System.Collections.Generic;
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
	public class ExecLabelEnd : IExecutionToolkitCommand,IScriptingCommand,IShortListInternalToolkitCommand,IInterpreterLabel
	{
		//For IfCommand
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public BasicPointInfo FeatureId { get; private set; }
		public string Label { get; private set; }
		public Stack<IfState> ExecStack { get; private set; }

		public IInterpreter Interpreter { get; set; }

		public ExecLabelEnd(BasicPointInfo FeatureId)
		{
			this.FeatureId = FeatureId;
			// The label is fixed to the same suffix that the first emitted label uses.
			Label = "EK";
		}

		public bool DoExecute()
		{
			// Interpreter must be set before this runs; the copy keeps the stack as it stands now,
			// so later pushes and pops on the interpreter's stack do not change it.
			ExecStack = new Stack<IfState>(Interpreter.ExecStack);
			return true;
		}

		public void AddCommandToInternalList(bool CreatePCDCommands)
		{
			if (CreatePCDCommands)
			{
				string Feature = Command.Get<string>(FeatureId.Id);
				InternalCommandCreator.AddLabel(false,Feature + "_EK");
				InternalCommandCreator.AddLabel(false, Feature + "_E");
			}
		}

		public XmlAddToList ToSerializable()
		{
			return new XmlExecLabelEnd(FeatureId.Id); 
		}
		
	}
}
