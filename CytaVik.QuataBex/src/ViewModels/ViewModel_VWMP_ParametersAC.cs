/*
 * Parameters view model that adds shank distance and measurement-by-offset to the base parameter
 * set. The constructor checks that both the shank tip and the ball tip exist for the current tip,
 * and forces measurement by offset when either is missing. Its RefreshPathLines override
 * re-evaluates, redraws and refreshes path lines only while "SliceCAD_Valid" is true, so setters
 * have no visible effect until then.
 */
using System.Windows;
using System.Windows.Input;
using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;

namespace CytaVik.QuataBex.ViewModels
{
	public class ViewModel_VWMP_ParametersAC : ViewModel_VWMP_Parameter_Base
	{
		bool m_ShankTipAvailable;

		public ViewModel_VWMP_ParametersAC (QuataBex Command)
			:base(Command)
		{
			ValidProperties.Add ("SHANKDISTANCE");
			ValidProperties.Add ("SHANKMEASUREMENTBYOFFSET");


			// The offset setter called here runs this class's RefreshPathLines override during
			// construction.
			bool shankExist = ProbeUtilities.TipExists (Command, ProbeUtilities.GetShankTipForCurrentTip (Command));
			bool tipExists = ProbeUtilities.TipExists (Command, ProbeUtilities.GetBallTipForCurrentTip (Command));

			// Both tips are required; for example, a shank without a ball tip gives false and
			// forces offset measurement.
			SHANKTIPAVAILABLE = (shankExist && tipExists);
			if (!shankExist || !tipExists)
			{
				SHANKMEASUREMENTBYOFFSET = true;
			}
		}

		public double SHANKDISTANCE
		{
			get
			{
				return m_Command.Get<double> ("ShankDistance");
			}
			set
			{
				m_Command.Set("ShankDistance", value);

				OnPropertyChanged ("SHANKDISTANCE");
				RefreshPathLines ();
			}
		}

		public bool SHANKTIPAVAILABLE
		{
			get
			{
				return m_ShankTipAvailable;
			}
			set
			{
				m_ShankTipAvailable = value;
				OnPropertyChanged ("SHANKTIPAVAILABLE");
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
			// Each assignment goes through its setter, which already notifies and refreshes, so
			// the final call refreshes a third time.
			SHANKDISTANCE = m_Command.GetDefault<double> ("ShankDistance");
			SHANKMEASUREMENTBYOFFSET = m_Command.GetDefault<bool> ("ShankMeasurementByOffset");
			RefreshPathLines ();
		}
		
		public bool SHANKMEASUREMENTBYOFFSET
		{
			get
			{
				return m_Command.Get<bool> ("ShankMeasurementByOffset");
			}
			set
			{
				m_Command.Set ("ShankMeasurementByOffset", value);
				OnPropertyChanged ("SHANKMEASUREMENTBYOFFSET");
				RefreshPathLines ();
			}
		}

		protected override void RefreshPathLines ()
		{
			if (m_Command.Get<bool> ("SliceCAD_Valid"))
			{
				m_Command.DoEvaluate (false, CADSelectionManagerExecuteFlag.DataOnly);
				m_Command.CADSelectionManager.Draw ();
				m_Command.RefreshPathLines ();
			}
		}
	}
}
