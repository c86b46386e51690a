/*
 * Parameters view model for five geometry values: long and short spacers, long and short depths,
 * and start angle. Each setter stores the value on the command, notifies under the upper-case name
 * and refreshes path lines. The reset command restores all five from the command's defaults
 * through those setters. It also builds a panel title from the command's feature id prefix.
 */
using System.Windows;
using System.Windows.Input;
using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;

namespace CytaVik.QuataBex.ViewModels
{
	public class ViewModel_VWMP_ParametersCD : ViewModel_VWMP_Parameter_Base
	{
		public ViewModel_VWMP_ParametersCD (QuataBex Command)
			:base(Command)
		{
			// Adds these names to the base list so that data changes for these keys reach the
			// view.
			ValidProperties.Add ("LONGSPACER");
			ValidProperties.Add ("SHORTSPACER");
			ValidProperties.Add ("LONGDEPTH");
			ValidProperties.Add ("SHORTDEPTH");
			ValidProperties.Add ("STARTANGLE");
		}

		public string FeatureParameterTitle
		{
			get
			{
				// Falls back to "CD" only when there is no command; a stored prefix is used as it
				// is, and the title is the prefix, a space, and the resource text.
				string idPrefix = (m_Command != null) ? m_Command.Get<string>("FEATURE_IDPREFIX") : "CD";
				return idPrefix + " " + AppRes.Feature;
			}
		}


		public double LONGSPACER
		{
			get
			{
				return m_Command.Get<double> ("LongSpacer");
			}
			set
			{
				m_Command.Set ("LongSpacer", value);

				OnPropertyChanged ("LONGSPACER");
				RefreshPathLines ();
			}
		}
		public double SHORTSPACER
		{
			get
			{
				return m_Command.Get<double> ("ShortSpacer");
			}
			set
			{
				m_Command.Set ("ShortSpacer", value);

				OnPropertyChanged ("SHORTSPACER");
				RefreshPathLines ();
			}
		}
		public double LONGDEPTH
		{
			get
			{
				return m_Command.Get<double> ("LongDepth");
			}
			set
			{
				m_Command.Set ("LongDepth", value);

				OnPropertyChanged ("LONGDEPTH");
				RefreshPathLines ();
			}
		}
		public double SHORTDEPTH
		{
			get
			{
				return m_Command.Get<double> ("ShortDepth");
			}
			set
			{
				m_Command.Set ("ShortDepth", value);

				OnPropertyChanged ("SHORTDEPTH");
				RefreshPathLines ();
			}
		}
		public double STARTANGLE
		{
			get
			{
				return m_Command.Get<double> ("StartAngle");
			}
			set
			{
				m_Command.Set ("StartAngle", value);

				OnPropertyChanged ("STARTANGLE");
				RefreshPathLines ();
			}
		}

		public ICommand ResetValues
		{
			get
			{
				return new RelayCommand (p => { DoResetValues (); });
			}
		}

		private void DoResetValues ()
		{
			// Every assignment runs its setter's notify-and-refresh, so a reset refreshes path
			// lines six times in all.
			LONGSPACER = m_Command.GetDefault<double> ("LongSpacer");
			SHORTSPACER = m_Command.GetDefault<double> ("ShortSpacer");
			LONGDEPTH = m_Command.GetDefault<double> ("LongDepth");
			SHORTDEPTH = m_Command.GetDefault<double> ("ShortDepth");
			STARTANGLE = m_Command.GetDefault<double> ("StartAngle");
			RefreshPathLines ();
		}
	}
}
