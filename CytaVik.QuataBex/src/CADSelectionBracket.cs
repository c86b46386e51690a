/*
 * Marker commands for scripted conditional blocks. The abstract base has a DoExecute that does
 * nothing and reports success. The Else and Endif subclasses hold no state, serialize to their
 * argument-free XML forms and clone to fresh instances.
 */
using System;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
	public abstract class CADSelectBracket : CADSelectionCommand
	{
		/// <summary>
		/// CADSelectBracket constructor
		/// </summary>
		public CADSelectBracket()
		{
		}

		/// <summary>
		/// Brackets do no work of their own and always report success.
		/// </summary>
		public override bool DoExecute()
		{
			return true;
		}
	}

	public class CADSelectElse : CADSelectBracket, ICloneable, IInterpreterElse
	{
		/// <summary>
		/// CADSelectElse constructor
		/// </summary>
		public CADSelectElse()
		{
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectElse();
		}

		#region ICloneable Members

		/// <summary>
		/// With no fields to copy, a new instance is an exact clone.
		/// </summary>
		public object Clone()
		{
			return new CADSelectElse();
		}

		#endregion
	}

	public class CADSelectEndif : CADSelectBracket, ICloneable, IInterpreterEndif
	{
		/// <summary>
		/// CADSelectEndif constructor
		/// </summary>
		public CADSelectEndif()
		{
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectEndif();
		}

		#region ICloneable Members

		public object Clone()
		{
			return new CADSelectEndif();
		}

		#endregion
	}
}
