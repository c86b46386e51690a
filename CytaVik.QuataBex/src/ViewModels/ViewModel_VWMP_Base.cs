using System.Collections.Generic;

using QuataBex.Properties;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
	public abstract class ViewModel_VWMP_Base : ViewModelBase
	{
		/// <summary>
		/// Kept so derived models read and write data through the running command.
		/// </summary>
		protected QuataBex m_Command;		//	need to validate data retrieval when VWMP is executing
		protected string VWMP;

		//	constructor for shared items needed by all command model data items
		protected ViewModel_VWMP_Base(QuataBex Command)
		{
			m_Command = Command;
			// Copied once at construction; later changes on the command are not seen.
			VWMP = Command.VWMP;
		}

		//	Handle the colors
		protected System.Windows.Media.Brush GetColor(BasicPointInfo pi, System.Drawing.Color defaultColor)
		{	return Utilities.GetColor(m_Command, pi, defaultColor);	}
		protected System.Windows.Media.Brush GetColor(string colorName, System.Drawing.Color defaultColor)
		{	return Utilities.GetColor(m_Command, colorName, defaultColor);	}

		//	Helper function for command property-changed methods
		//	need the context of the command to determine whether a given item should or should not be validated
		protected bool DataChangedValidProperties(string i_Key, List<string> ValidProperties)
		{
			// Case-insensitive match, but the notification uses the list's spelling so bindings
			// get the expected name.
			int i = ValidProperties.FindIndex(item => string.Compare(i_Key, item, true)==0);
			if(i>=0)
				OnPropertyChanged(ValidProperties[i]);
			return i>=0;
		}

		//	support warning message check in Dialog when toggling COPYPROPERTIES off
		//	For item completeness, always implement ValidPropertiesList
		//	but NOT for commands such as CAD9999 that only have method ShowCAD9999Dialog
		public virtual List<string> ValidPropertiesList { get { return null; } }
	}
}
