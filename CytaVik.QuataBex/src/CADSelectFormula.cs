/*
 * Runs a formula as script statements: DoExecute hands this object to the scripting host, which
 * uses Code. Code appends "return true;" after the translated formula.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
	internal class CADSelectFormula : CADSelectionCommand, ICSharpScriptCode, ICloneable
	{
		private string Formula;

		public IInterpreter Interpreter { get; set; }

		public CADSelectFormula(string Formula)
		{
			this.Formula = Formula;
		}

		/// <summary>
		/// The clone takes Formula as it is now, translated if Code has already been read.
		/// </summary>
		public object Clone()
		{
			return new CADSelectFormula(Formula);
		}

		#region ICSharpScriptCode Members

		public int Ordinal { get; set; }

		public string Code
		{
			get
			{
				// The translation is stored back into Formula, so Clone and ToSerializable after a
				// run carry the translated text.
				Formula = FormulaUtils.TranslateFormula(Command, Formula);

				return Formula + "; return true;";
			}
		}

		#endregion

		public override bool DoExecute()
		{
			return Interpreter.ScriptingHost.RunScript(this);
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectFormula(Formula);
		}
	}
}
