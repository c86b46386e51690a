/*
 * Parameters view model for seven geometry values: spacers, depths, start and span angles, and
 * direction. Each setter stores the value on the command under its own key, raises the upper-case
 * property name and refreshes path lines through the base RefreshPathLines. The direction flag
 * also evaluates all the command data and redraws the CAD selection before that refresh. The reset
 * command restores every value from the command's defaults through the same setters.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;

namespace CytaVik.QuataBex.ViewModels
{
	public class ViewModel_VWMP_ParametersCA : ViewModel_VWMP_Parameter_Base
	{
		public ViewModel_VWMP_ParametersCA (QuataBex Command)
			:base(Command)
		{
			// Adds these names to the base list so that data changes for these keys reach the
			// view.
			ValidProperties.Add ("LONGSPACER");
			ValidProperties.Add ("SHORTSPACER");
			ValidProperties.Add ("LONGDEPTH");
			ValidProperties.Add ("SHORTDEPTH");
			ValidProperties.Add ("STARTANGLE");
			ValidProperties.Add ("SPANANGLE");
			ValidProperties.Add ("CCW");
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
		public double SPANANGLE
		{
			get
			{
				return m_Command.Get<double> ("SpanAngle");
			}
			set
			{
				m_Command.Set ("SpanAngle", value);

				OnPropertyChanged ("SPANANGLE");
				RefreshPathLines ();
			}
		}
		public bool CCW
		{
			get
			{
				return m_Command.Get<bool> ("CCW");
			}
			set
			{
				m_Command.Set ("CCW", value);

				OnPropertyChanged ("CCW");

				// Evaluates with All instead of DataOnly, unlike the numeric setters, which only
				// refresh path lines.
				m_Command.DoEvaluate (false, CADSelectionManagerExecuteFlag.All);
				m_Command.CADSelectionManager.Draw ();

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
			// Each assignment goes through its setter, so every value notifies and refreshes on
			// its own; the CCW assignment also evaluates and redraws once more.
			LONGSPACER = m_Command.GetDefault<double> ("LongSpacer");
			SHORTSPACER = m_Command.GetDefault<double> ("ShortSpacer");
			LONGDEPTH = m_Command.GetDefault<double> ("LongDepth");
			SHORTDEPTH = m_Command.GetDefault<double> ("ShortDepth");
			STARTANGLE = m_Command.GetDefault<double> ("StartAngle");
			SPANANGLE = m_Command.GetDefault<double> ("SpanAngle");
			CCW = m_Command.GetDefault<bool> ("CCW");
			RefreshPathLines ();
		}
	}
}
