/*
 * View models for a settings panel that read and write named values on the command object
 * m_Command, and raise property-changed notifications under upper-case property names. After most
 * edits they re-evaluate the command data, redraw the CAD selection and refresh path lines. The
 * command's listener calls DataChangedEvent with a key when data changes elsewhere, and that
 * handler turns the key into the property names the view must re-read. Safe distances and sets are
 * copied from the command into observable collections when the object is built, and rebuilt when
 * they change. The one-sheet-metal subclass differs only in how THICKNESS is read and written: per
 * measure point instead of one shared value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;


namespace CytaVik.QuataBex.ViewModels
{
	/// <summary>
	/// Variant that turns off the single shared thickness, so THICKNESS reads the first measure
	/// point's thickness and writes the value to every measure point.
	/// </summary>
	public class ViewModel_VWMP_Others_OneSheetMetal : ViewModel_VWMP_Others
	{
		public ViewModel_VWMP_Others_OneSheetMetal (QuataBex Command)
			:base (Command)
		{
			// The field starts as true and this assignment runs after both base constructors, so
			// it applies to every later read and write of THICKNESS.
			bOneThickness = false;
		}
	}

	public class ViewModel_VWMP_Others : ViewModel_VWMP_Base
	{
		/// <summary>
		/// Filled on the first AlignmentList read and then kept.
		/// </summary>
		private List<string> _AlignmentList = null;

		/// <summary>
		/// Property names passed to DataChangedValidProperties on every data change and returned by
		/// ValidPropertiesList; the constructor appends "SYMMETRICAL" only when the command holds a
		/// Symmetrical value.
		/// </summary>
		private List<string> ValidProperties = new List<string> ()
		{
			"THICKNESSTOGGLE",
			"THICKNESS",
			"SAFEDISTANCE",
			"AVOIDANCEMOVE",
			"ACTIVEALIGNMENTNAME",
		};

		/// <summary>
		/// True means one "ActlThickness" value; false means one thickness entry per measure point.
		/// </summary>
		protected bool bOneThickness = true;

		public ViewModel_VWMP_Others (QuataBex Command)
			:base (Command)
		{
			if (m_Command.Contains ("Symmetrical"))
			{
				ValidProperties.Add ("SYMMETRICAL");
			}

			// Registered before the collections are built, so data changes made elsewhere reach
			// DataChangedEvent for the life of this view model.
			m_Command.Listener.Add (new DataChangedEvent (this.DataChangedEvent));

			SafeDistances = GetSafeDistancesOC ();
			sets =GetSetsOC ();
		}

		public ObservableCollection<SafeDistanceViewModel> SafeDistances { get; private set; }

		/// <summary>
		/// Backing store for Sets; DataChangedEvent and the constructor replace it directly without
		/// going through the Sets setter.
		/// </summary>
		ObservableCollection<string> sets { get; set; }

		ObservableCollection<string> GetSetsOC ()
		{
			ObservableCollection<string> ocSet = new ObservableCollection<string> ();
			foreach (string s in m_Command.Sets)
			{
				ocSet.Add (s);
			}

			return ocSet;
		}

		/// <summary>
		/// Copies the dialog's list before sorting so the dialog's own order is untouched; for
		/// example, stored [5, 2, 10] is shown as 2, 5, 10.
		/// </summary>
		ObservableCollection<SafeDistanceViewModel> GetSafeDistancesOC ()
		{
			List<double> ld = new List<double> (m_Command.VWDialog.SafeDistances);
			ld.Sort ();

			ObservableCollection<SafeDistanceViewModel> ocLd = new ObservableCollection<SafeDistanceViewModel> ();

			foreach (double d in ld)
			{
				ocLd.Add (new SafeDistanceViewModel (d));
			}

			return ocLd;
		}

		/// <summary>
		/// Uses exact double equality, so a value already present is not added twice; a new value
		/// rebuilds the whole collection as a new object, which is why "SafeDistances" is raised as
		/// well.
		/// </summary>
		void AddSafeDistance (double Distance)
		{
			if (m_Command.VWDialog.SafeDistances.FindIndex (item => item == Distance) < 0)
			{
				m_Command.VWDialog.SafeDistances.Add (Distance);
				SafeDistances = GetSafeDistancesOC ();

				OnPropertyChanged ("SAFEDISTANCE");
				OnPropertyChanged ("SafeDistances");
			}
		}

		/// <summary>
		/// First lets the base refresh any name in ValidProperties that matches the key. The
		/// branches then raise names outside that list. The first chain compares keys
		/// case-sensitively, and the last three checks ignore case.
		/// </summary>
		public void DataChangedEvent (string i_Key, object i_Obj, Guid i_Guid)
		{
			DataChangedValidProperties (i_Key, ValidProperties);
			if (i_Key == "VWMP")
			{
				OnPropertyChanged ("HAS_STRATEGY");
			}
			else if (i_Key == "NAMINGRULES")
			{
			    // The collection is rebuilt from m_Command.Sets and assigned to the backing
			    // property, so "Sets" has to be raised by hand.
			    sets = GetSetsOC();
				OnPropertyChanged("Sets");
			}
            else if (i_Key == "SET")
            {
				OnPropertyChanged("SelectedSet");
            
            }
			else if (i_Key == "Symmetrical")
			{
				OnPropertyChanged ("IsSymmetrical");
			}

			if (string.Compare (i_Key, "MeasurementTypeOptTact", true) == 0)
			{
				OnPropertyChanged ("ISTACTIL");
				OnPropertyChanged ("ExistSymmetricalTactil");
				OnPropertyChanged ("ExistSymmetricalOptical");
			}
			if (string.Compare (i_Key, "ACTIVEALIGNMENTNAME", true) == 0)
			{
				OnPropertyChanged ("ACTIVEALIGNMENTNAME");
			}
			if (string.Compare (i_Key, "CLEARPATHLINES", true) == 0)
			{
				ClearPathLines ();
			}
		}

		/// <summary>
		/// Turns the flag off on the command, clears the lines through the execution manager's
		/// ICreatePathLines interface, then notifies because the SHOWPATHLINES setter raises
		/// nothing itself.
		/// </summary>
		private void ClearPathLines ()
		{
			m_Command.ShowPathLines = false;
			(m_Command.CommandManager.PartProgramManager.ExecutionManager as ICreatePathLines).ClearPathLines ();

			OnPropertyChanged ("SHOWPATHLINES");
		}

		public double THICKNESS
		{
			get
			{
				if (bOneThickness)
				{
					return m_Command.Get<double> ("ActlThickness");
				}
				else
				{
					// The predicate matches every point, and index 0 takes the first one, so the
					// view shows that point's thickness even if other points differ.
					var X = m_Command.InternalDatatypes.GetMeasurePointInfoList (p => true) [0].ActualThickness.Id;

					return m_Command.Get<double> (X);
				}
			}
			set
			{
                
				if (bOneThickness)
				{
				    m_Command.Set("ActlThickness", value);
                   
                }
				else
				{
					// Writes the same value to every measure point's thickness entry, which keeps
					// them equal after any edit made here.
					foreach (var p in m_Command.InternalDatatypes.GetMeasurePointInfoList (p => true))
					{
						m_Command.Set (p.ActualThickness.Id, value);
					}
				}
				OnPropertyChanged ("THICKNESS");

				// Re-evaluates the data only and redraws before refreshing, the same sequence the
				// SAFEDISTANCE and THICKNESSTOGGLE setters use.
				m_Command.DoEvaluate (false, CADSelectionManagerExecuteFlag.DataOnly);
				m_Command.CADSelectionManager.Draw ();

				RefreshPathLines ();
			}
		}

		/// <summary>
		/// A new RelayCommand is built on each read; a null selection is ignored, and otherwise the
		/// chosen item's value goes through the SAFEDISTANCE setter.
		/// </summary>
		public ICommand SelectionChangedCommand_SafeDistance
		{
			get
			{
				return new RelayCommand (p =>
				{
					if (p!= null)
						SAFEDISTANCE = (p as SafeDistanceViewModel).d;
				});
			}
		}

		public double SAFEDISTANCE
		{
			get
			{
				return m_Command.Get<double> ("SafeDistance");
			}
			// Stores the value, then records it in the dialog's list if new; for example, entering
			// 7.5 with 2, 5, 10 stored gives the list 2, 5, 7.5, 10.
			set
			{
				m_Command.Set ("SafeDistance", value);
				AddSafeDistance (value);

				OnPropertyChanged ("SAFEDISTANCE");

				m_Command.DoEvaluate (false, CADSelectionManagerExecuteFlag.DataOnly);
				m_Command.CADSelectionManager.Draw ();

				RefreshPathLines ();
			}
		}

		/// <summary>
		/// True when the command has no "MeasurementTypeOptTact" or it equals 1; any other stored
		/// value, such as 0, gives false.
		/// </summary>
		public bool ISTACTIL
		{
			get
			{
				if (m_Command.Contains ("MeasurementTypeOptTact") &&
					m_Command.Get<int> ("MeasurementTypeOptTact") != 1)
				{
					return false;
				}
				return true;
			}
		}

		public ICommand Apply
		{
			get
			{
				return new RelayCommand (p => { DoApply (); });
			}
		}

		private void DoApply ()
		{
		}


		public bool SHOWPATHLINES
		{
			get
			{
				return m_Command.ShowPathLines;
			}
			// Raises no notification; ClearPathLines raises "SHOWPATHLINES" itself after it
			// changes the flag.
			set
			{
				m_Command.ShowPathLines = value;
			}
		}

		private void RefreshPathLines ()
		{
			m_Command.RefreshPathLines ();
		}

		public ICommand GraphicSettingsCommand
		{
			get
			{
				// The can-execute check uses IsGraphicSettings, which returns false here, so the
				// command stays disabled unless a subclass overrides it.
				return new RelayCommand (p => { DoGraphicSettings (); },
					p => IsGraphicSettings ());
			}
		}

		protected virtual void DoGraphicSettings ()
		{ }

		protected virtual bool IsGraphicSettings ()
		{
			return false;
		}

		public bool IsGraphicsSettings
		{
			get
			{
				return IsGraphicSettings ();
			}
		}

        /// <summary>
        /// Mirrors ISTACTIL, so the safe-distance setting is offered under the same conditions.
        /// </summary>
        public bool IsSafeDistance
        {
            get
            {
                return ISTACTIL;
            }
        }

		public int THICKNESSTOGGLE
		{
			get
			{
				return m_Command.Get<int> ("ThicknessToggle");
			}
			// Raises no change notification for THICKNESSTOGGLE, unlike the THICKNESS and
			// SAFEDISTANCE setters.
			set
			{
				m_Command.Set ("ThicknessToggle", value);

                m_Command.DoEvaluate(false, CADSelectionManagerExecuteFlag.DataOnly);
                m_Command.CADSelectionManager.Draw();
                RefreshPathLines();
            }
		}

        public int AVOIDANCEMOVE
        {
            get
            {
                return m_Command.Get<int>("AvoidanceMove");
            }
            // Only refreshes path lines, without re-evaluating the data or redrawing.
            set
            {
                m_Command.Set("AvoidanceMove", value);
                RefreshPathLines();
            }
        }

		/// <summary>
		/// Returns the same list instance, so names added in the constructor appear here too.
		/// </summary>
		public override List<string> ValidPropertiesList
		{
			get
			{
				return ValidProperties;
			}
		}

		/// <summary>
		/// This and ExistSymmetricalOptical never both hold, because one needs the type to equal 1
		/// and the other needs it to differ; both are false when either key is missing.
		/// </summary>
		public bool ExistSymmetricalTactil
		{
			get
			{
				return m_Command.Contains ("MeasurementTypeOptTact") &&
					m_Command.Get<int> ("MeasurementTypeOptTact") == 1 &&
					m_Command.Contains ("Symmetrical");
			}
		}

		public bool ExistSymmetricalOptical
		{
			get
			{
				return m_Command.Contains ("MeasurementTypeOptTact") &&
					m_Command.Get<int> ("MeasurementTypeOptTact") != 1 &&
					m_Command.Contains ("Symmetrical");
			}
		}

		public bool SYMMETRICAL
		{
			get
			{
				// Returns false when the command has no Symmetrical value, instead of reading it.
				return m_Command.Contains ("Symmetrical") && m_Command.Get<bool> ("Symmetrical");
			}
			set
			{
				m_Command.Set ("Symmetrical", value);
				OnPropertyChanged ("SYMMETRICAL");
			}
		}

		public bool HAS_STRATEGY
		{
			get
			{
				return m_Command.Contains ("Strategy");
			}
		}

		/// <summary>
		/// Reads 0 when the command has no Strategy, and writes are dropped in that case.
		/// </summary>
		public int STRATEGY
		{
			get
			{
				return (HAS_STRATEGY) ? m_Command.Get<int> ("Strategy") : 0;
			}
			set
			{
				if (HAS_STRATEGY)
				{
					m_Command.Set ("Strategy", value);
				}
			}
		}

		public bool ISCOREVIEW
		{
			get
			{
				return false;
			}
		}

		public List<string> AlignmentList
		{
			get
			{
				// A null result from the command is not cached, so the command is asked again on
				// the next read.
				if (_AlignmentList != null)
					return _AlignmentList;

				_AlignmentList = m_Command.AlignmentListBeforeCommand;
				return _AlignmentList;
			}
		}

		public string ACTIVEALIGNMENTNAME
		{
			get
			{
				return m_Command.Get<string> ("ACTIVEALIGNMENTNAME");
			}
			set
			{
				m_Command.Set ("ACTIVEALIGNMENTNAME",value);
				OnPropertyChanged ("ACTIVEALIGNMENTNAME");
			}
		}

		public bool ISNOTFLUSHANDGAP
		{
			get
			{
				var vwmp = m_Command.Get<string> ("VWMP");
				// Case-insensitive match against six values, so "vwmb" also gives false; any other
				// value, including null, gives true.
				if (String.Compare (vwmp, "VWMA",true) == 0 ||
					String.Compare (vwmp, "VWMB",true) == 0 ||
					String.Compare (vwmp, "VWMC",true) == 0 ||
					String.Compare (vwmp, "VWMD",true) == 0 ||
                    String.Compare(vwmp, "VWNA", true) == 0 ||
                    String.Compare(vwmp, "VWOA", true) == 0)
					return false;

				return true;
			}
		}

        public ObservableCollection<string> Sets
        {
            get
            {
                return sets;
            }
            set
            {
                sets = value;
                OnPropertyChanged("Sets");
            }
        }

        public string SelectedSet
		{
			get
			{
				return m_Command.Get<string>("Set");
			}
			set
			{
				m_Command.Set("Set", value);
				OnPropertyChanged("SelectedSet");
            }
		}

		/// <summary>
		/// Null or empty input is ignored; a new name is added to both the view collection and the
		/// command's sets before it is selected, and an existing name is only selected.
		/// </summary>
		public string NewSet
		{
			get
			{
				return SelectedSet;
			}
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					if (!Sets.Contains(value))
					{
						Sets.Add(value);
						m_Command.Sets.Add(value);
                    }

					SelectedSet = value;
				}
			}
		}
	}
}
