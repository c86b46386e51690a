/*
 * Closes a conditional block in the internal command list, choosing the end marker that matches
 * the mode given at construction. DoExecute does nothing and returns true, so the command only has
 * an effect when the internal list is built.
 */
using System.Windows;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
	//=====================================================================
	class ExecInternalEndIfEvaluation : IExecutionToolkitCommand, IScriptingCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		private IfEvaluationMode _mode;

		public ExecInternalEndIfEvaluation(IfEvaluationMode mode)
		{
			_mode = mode;
		}
		public bool DoExecute()
		{
			return true;
		}
		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			if (CreatePCDCommand)
			{
				// Any mode other than these three emits nothing.
				if (_mode == IfEvaluationMode.IfSTART) InternalCommandCreator.AddEndif(false);
				else if (_mode == IfEvaluationMode.ElsIfSTART) InternalCommandCreator.AddEndElif(false);
				else if (_mode == IfEvaluationMode.ElseSTART) InternalCommandCreator.AddEndElse(false);
			}
		}
		public XmlAddToList ToSerializable()
		{
			return new XmlExecInternalEndIfEvaluation(_mode);
		}
	}
}
