/*
 * An else-if branch of a scripted condition. DoExecute does nothing, while Evaluate hands this
 * object to the interpreter's scripting host, which uses Code, and returns the result.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
	internal class CADSelectElif : CADSelectionCommand, ICSharpScriptCode, IInterpreterElIf
	{
		string Formula;

		public IInterpreter Interpreter { get; set; }

		public CADSelectElif(string Formula)
		{
			this.Formula = Formula;
		}

		public override bool DoExecute()
		{
			return true;
		}

		public bool Evaluate()
		{
			return Interpreter.ScriptingHost.RunScript(this);
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectElif(Formula);
		}

		#region ICSharpScriptCode Members

		public int Ordinal { get; set; }

		public string Code
		{
			get
			{
				// Each read overwrites Formula with its translated form, so ToSerializable
				// afterwards sees the translated text; a formula x becomes the script "return x;".
				Formula = FormulaUtils.TranslateFormula(Command, Formula);

				return "return " + Formula + ";";
			}
		}

		#endregion
	}
}
