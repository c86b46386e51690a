/*
 * Writes a fixed double into Command's dictionary under a fixed key when executed. Adding it to
 * the internal list does nothing, so the value is set only during execution.
 */
using System;
using CytaVik.PCDMIS;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Dimensions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
namespace CytaVik.QuataBex {
	public class ExecSetDictionaryValue : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand {
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		private String Key { get; set; }
		private Object Value { get; set; }
		public ExecSetDictionaryValue(String key, double value) {
			Key = key;
			// The double is stored boxed as an object and passed to Command.Set unchanged.
			Value = value;
		}
		public bool DoExecute() {
			Command.Set(Key, Value);
			return true;
		}
		public void AddCommandToInternalList(bool CreatePCDCommands) {

		}
		public XmlAddToList ToSerializable() {
			return null;
		}
	}
}
