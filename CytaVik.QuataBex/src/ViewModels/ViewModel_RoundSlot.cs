/*
 * Binds the dialog for one round-slot feature to the command's data store. Getters read through
 * m_Command.Get, keyed either by strings held in the RoundSlotInfo or by fixed names, and setters
 * write through m_Command.Set and raise property notifications. DataChangedEvent is registered
 * with the command's Listener in the constructor and maps each changed key back to the bound
 * property names. Tolerance setters also push values into the shared plus and minus tolerance
 * lists, and named tolerance rules (TRules) are saved to and deleted from the dialog's shared
 * list, with a _dontSelect guard muting selection feedback while that list changes. Vector, RT
 * tolerance and flag changes all re-run _calculateToleranceXYZByRT.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using QuataBex.Properties;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Implements ITRulesHost so that, when another host fires "TRules", its NewTRuleName can be
    /// read in DataChangedEvent, and hands itself to CalculateToleranceXYZByRT as that calculator's
    /// host.
    /// </summary>
    public class ViewModel_RoundSlot : ViewModel_VWMP_Base, ITRulesHost, IERuleHost, ICalculateToleranceXYZByRT
    {
        /// <summary>
        /// Holds the key strings (Id, TheoCoord, TheoVector, T1 and so on) that are passed to
        /// m_Command.Get and Set, so most values are not stored here but looked up through these
        /// keys on every access.
        /// </summary>
        private RoundSlotInfo m_RoundSlot;
        private string m_Description;
        private System.Windows.Media.Brush m_ForegroundColor;
        /// <summary>
        /// Created once with this view model as its host; Update is called after any theoretical or
        /// report vector change, any RT tolerance change and any change of the calculate flag.
        /// </summary>
        private CalculateToleranceXYZByRT _calculateToleranceXYZByRT;
        /// <summary>
        /// Rebuilt from m_Command.VWDialog.TolerancesPlus in the constructor and on each
        /// "TolerancesPlus" event, and passed by ref to ToleranceViewModel.AddTolerancePlus, which
        /// may replace the instance.
        /// </summary>
        private ObservableCollection<ToleranceViewModel> m_TolerancesPlus;
        private ObservableCollection<ToleranceViewModel> m_TolerancesMinus;

        /// <summary>
        /// Wraps each rule of m_Command.VWDialog.TRules in the same order; DoTRuleDelete and
        /// DoTRuleSave rely on an index in one list matching the same index in the other.
        /// </summary>
        public ObservableCollection<TRuleViewModel> TRules { get; private set; }

        /// <summary>
        /// While true, the SelectedTRule and NewTRuleName setters return at once, so selection
        /// changes raised by the view while TRules is rebuilt or edited do not overwrite tolerances
        /// or the typed name.
        /// </summary>
        bool _dontSelect = false;

        public ObservableCollection<ERuleViewModel> ERuleViewModels { get; private set; }

        public IQuataBex Command { get { return m_Command; } }

        /// <summary>
        /// Fixed table of output choices: "O" alone, single axes X, Y, Z, axis pairs and triples A
        /// to D, the same axis sets combined with "O" as U to W and E to H, and "_" for no output.
        /// ERULESTRING's getter searches this list by Name, so a stored string that matches no
        /// entry yields null.
        /// </summary>
        private List<ERuleViewModel> _ERuleViewModels = new List<ERuleViewModel>()
        {
            new ERuleViewModel("O", AppRes.ERuleWL),

            new ERuleViewModel("X", AppRes.ERuleXDirection),
            new ERuleViewModel("Y", AppRes.ERuleYDirection),
            new ERuleViewModel("Z", AppRes.ERuleZDirection),

            new ERuleViewModel("A", AppRes.ERuleXYDirection),
            new ERuleViewModel("B", AppRes.ERuleXZDirection),
            new ERuleViewModel("C", AppRes.ERuleYZDirection),
            new ERuleViewModel("D", AppRes.ERuleXYZDirection),

            new ERuleViewModel("U", AppRes.ERuleWLXDirection),
            new ERuleViewModel("V", AppRes.ERuleWLYDirection),
            new ERuleViewModel("W", AppRes.ERuleWLZDirection),

            new ERuleViewModel("E", AppRes.ERuleWLXYDirection),
            new ERuleViewModel("F", AppRes.ERuleWLXZDirection),
            new ERuleViewModel("G", AppRes.ERuleWLYZDirection),
            new ERuleViewModel("H", AppRes.ERuleWLXYZDirection),

            new ERuleViewModel("_", AppRes.ERuleNoOutput)

        };

        /// <summary>
        /// Bound property names handed to DataChangedValidProperties on every handled event and
        /// exposed through ValidPropertiesList.
        /// </summary>
        private List<string> ValidProperties = new List<string>()
        {
            "MINUSTOL_X", "PLUSTOL_X", "MINUSTOL_Y", "PLUSTOL_Y", "MINUSTOL_Z", "PLUSTOL_Z",
            "MINUSTOL_RT", "PLUSTOL_RT", "MINUSTOL_W", "PLUSTOL_W", "MINUSTOL_L", "PLUSTOL_L",
            "T1", "T2", "T3", "ERULESTRING",
            "ISDIMENSIONX", "ISDIMENSIONY", "ISDIMENSIONZ", "ISDIMENSIONRT", "ISDIMENSIONW", "ISDIMENSIONL"
        };

        /// <summary>
        /// Order matters here: the listener is added first, the ERule and TRule lists and both
        /// tolerance lists are filled before SetupDimensions reads the ERule, and the feature id is
        /// regenerated only in insert mode.
        /// </summary>
        public ViewModel_RoundSlot(QuataBex Command, RoundSlotInfo RoundSlot, string Description) : base(Command)
        {
            // Registers DataChangedEvent so it runs for each key the command fires while this view
            // model is alive.
            m_Command.Listener.Add(new DataChangedEvent(this.DataChangedEvent));
            m_RoundSlot = RoundSlot;
            m_Description = Description;
            _calculateToleranceXYZByRT = new CalculateToleranceXYZByRT(this);

            ERuleViewModels = new ObservableCollection<ERuleViewModel>();
            foreach (var item in _ERuleViewModels)
                ERuleViewModels.Add(item);
            SetupTRules();

            m_TolerancesPlus = ToleranceViewModel.GetTolerancesOC(m_Command.VWDialog.TolerancesPlus);
            m_TolerancesMinus = ToleranceViewModel.GetTolerancesOC(m_Command.VWDialog.TolerancesMinus);
            SetupDimensions();
            if (m_Command.IsInsertMode)
                UpdateID();
            OnPropertyChanged("ProbeDiameter");
            // Blue is passed to GetColor together with the feature; the result is stored in the
            // field directly, since no view is bound yet.
            this.m_ForegroundColor = GetColor(m_RoundSlot, System.Drawing.Color.Blue);
            // Assigning through the property rather than the field pushes the value back into the
            // calculator, runs Update and notifies IsTolXYZEnabled.
            CALCULATETOLXYZBYRT = _calculateToleranceXYZByRT.IsCalculated;
        }

        /// <summary>
        /// Hides the base DataChangedEvent. It does nothing unless the dialog is the VW dialog and
        /// no execution is running; otherwise it passes the key to DataChangedValidProperties and
        /// then walks an else-if chain, so only the first matching branch runs for a key.
        /// </summary>
        public new void DataChangedEvent(string i_Key, object i_Obj, System.Guid i_Guid)
        {
            if (!m_Command.IsVWDialog)
                return;
            if (m_Command.IsExecuting)
                return;
            // Runs for every key before the chain, whether or not any branch below matches it.
            DataChangedValidProperties(i_Key, ValidProperties);
            // string.Compare with ignoreCase true returns 0 for keys equal apart from case, for
            // example "slot1.id" against "SLOT1.ID".
            if (string.Compare(i_Key, m_RoundSlot.Id, true) == 0)
            {
                OnPropertyChanged("ID");
            }
            else if (string.Compare(i_Key, m_RoundSlot.DimensionName, true) == 0)
            {
                OnPropertyChanged("DIMID");
            }
            else if (string.Compare(i_Key, m_RoundSlot.TheoCoord, true) == 0)
            {
                // The three coordinate components share one key, so a change to that key refreshes
                // all three bound values.
                OnPropertyChanged("THEOCENTERX");
                OnPropertyChanged("THEOCENTERY");
                OnPropertyChanged("THEOCENTERZ");
            }
            else if (string.Compare(i_Key, m_RoundSlot.TheoVector, true) == 0)
            {
                OnPropertyChanged("THEOVECTORX");
                OnPropertyChanged("THEOVECTORY");
                OnPropertyChanged("THEOVECTORZ");
                // The report or theoretical vector feeds the XYZ-by-RT calculation, so it is
                // re-run and the XYZ editors' enabled state refreshed.
                _calculateToleranceXYZByRT.Update();
                OnPropertyChanged("IsTolXYZEnabled");
            }
            else if (string.Compare(i_Key, m_RoundSlot.ReportVector, true) == 0)
            {
                OnPropertyChanged("THEOREPORTVECTORX");
                OnPropertyChanged("THEOREPORTVECTORY");
                OnPropertyChanged("THEOREPORTVECTORZ");
                _calculateToleranceXYZByRT.Update();
                OnPropertyChanged("IsTolXYZEnabled");
            }
            else if (string.Compare(i_Key, m_RoundSlot.TheoWidth, true) == 0)
            {
                OnPropertyChanged("THEOWIDTH");
            }
            else if (string.Compare(i_Key, m_RoundSlot.TheoLength, true) == 0)
            {
                OnPropertyChanged("THEOLENGTH");
            }
            else if (i_Key == "NAMINGRULES")
            {
                OnPropertyChanged("IsReadonlyID");
                OnPropertyChanged("IsERule");
                // Only the view model whose VWMP is the command's current one re-reads the
                // calculator's IsCalculated into its bound flag and re-runs the calculation.
                if (VWMP == m_Command.VWMP)
                {
                    CALCULATETOLXYZBYRT = _calculateToleranceXYZByRT.IsCalculated;
                    _calculateToleranceXYZByRT.Update();
                }
            }
            else if (string.Compare(i_Key, "TolerancesPlus", true) == 0)
            {
                // The collection instance is replaced rather than edited, so the notification
                // below is what makes bound combos pick up the new list.
                m_TolerancesPlus = ToleranceViewModel.GetTolerancesOC(m_Command.VWDialog.TolerancesPlus);
                OnPropertyChanged("TolerancesPlus");
            }
            else if (string.Compare(i_Key, "TolerancesMinus", true) == 0)
            {
                m_TolerancesMinus = ToleranceViewModel.GetTolerancesOC(m_Command.VWDialog.TolerancesMinus);
                OnPropertyChanged("TolerancesMinus");
            }
            else if (string.Compare(i_Key, "TRules", true) == 0)
            {
                // Events this instance fires itself from DoTRuleSave and DoTRuleDelete pass this
                // as the object and are skipped; the sender must be an ITRulesHost so its
                // NewTRuleName can be read.
                if (i_Obj != this && i_Obj is ITRulesHost)
                    RefreshTRulesFromOther((i_Obj as ITRulesHost).NewTRuleName);
            }
            else if (string.Compare(i_Key, m_RoundSlot.Color, true) == 0)
            {
                // Goes through the property so the brush change raises ForegroundColor.
                this.ForegroundColor = GetColor(m_RoundSlot, System.Drawing.Color.Blue);
            }
            else if (string.Compare(i_Key, m_RoundSlot.T1, true) == 0)
            {
                OnPropertyChanged("T1");
            }
            else if (string.Compare(i_Key, m_RoundSlot.T2, true) == 0)
            {
                OnPropertyChanged("T2");
            }
            else if (string.Compare(i_Key, m_RoundSlot.T3, true) == 0)
            {
                OnPropertyChanged("T3");
            }
            else if (string.Compare(i_Key, m_RoundSlot.LowerToleranceX, true) == 0)
            {
                OnPropertyChanged("MINUSTOL_X");
            }
            else if (string.Compare(i_Key, m_RoundSlot.LowerToleranceY, true) == 0)
            {
                OnPropertyChanged("MINUSTOL_Y");
            }
            else if (string.Compare(i_Key, m_RoundSlot.LowerToleranceZ, true) == 0)
            {
                OnPropertyChanged("MINUSTOL_Z");
            }
            else if (string.Compare(i_Key, m_RoundSlot.UpperToleranceX, true) == 0)
            {
                OnPropertyChanged("PLUSTOL_X");
            }
            else if (string.Compare(i_Key, m_RoundSlot.UpperToleranceY, true) == 0)
            {
                OnPropertyChanged("PLUSTOL_Y");
            }
            else if (string.Compare(i_Key, m_RoundSlot.UpperToleranceZ, true) == 0)
            {
                OnPropertyChanged("PLUSTOL_Z");
            }
        }

        /// <summary>
        /// Replaces TRules with fresh wrappers for every rule in the dialog list, so earlier
        /// wrapper instances, including one held in _selectedTRule, are no longer members of the
        /// new collection.
        /// </summary>
        private void SetupTRules()
        {
            TRules = new ObservableCollection<TRuleViewModel>();
            foreach (var item in m_Command.VWDialog.TRules)
                TRules.Add(new TRuleViewModel(item));
        }


        /// <summary>
        /// Rebuilds the rule list after another host saved or deleted a rule. The current name is
        /// captured first and the rebuild is announced under _dontSelect, so the view's selection
        /// reset cannot clear it. The name is then kept unless it equals the other host's name: if
        /// both show "A" it is cleared; if the other host used "B", "A" stays.
        /// </summary>
        private void RefreshTRulesFromOther(string OtherTRuleName)
        {
            string name = NewTRuleName;
            SetupTRules();
            // ScopedReset is given the getter, the setter and true for _dontSelect, so the
            // selection setters ignore updates the view raises inside this block.
            using (new Utils.ScopedReset<bool>(() => _dontSelect, i => _dontSelect = i, true))
            {
                OnPropertyChanged("TRules");
            }
            if (OtherTRuleName == name)
                _newTRuleName = null;
            else
                _newTRuleName = name;
            OnPropertyChanged("NewTRuleName");
            OnPropertyChanged("TRuleDeleteText");
            OnPropertyChanged("TRuleSaveText");
        }

        /// <summary>
        /// Derives dimension flags from the feature's ERule string parsed as a Hole rule and ORs
        /// them into the stored flags, so a flag already true stays true: a stored ISDIMENSIONX of
        /// true with an ERule lacking X remains true. ISDIMENSIONRT is left as stored.
        /// </summary>
        private void SetupDimensions()
        {
            var erule = new ERule(m_Command.ERuleString(m_RoundSlot), ERuleType.Hole);
            this.ISDIMENSIONX |= erule.IsDimensionInX();
            this.ISDIMENSIONY |= erule.IsDimensionInY();
            this.ISDIMENSIONZ |= erule.IsDimensionInZ();
            this.ISDIMENSIONW |= erule.IsDimensionInW();
            this.ISDIMENSIONL |= erule.IsDimensionInL();
        }



        /// <summary>
        /// When ToleranceViewModel.AddTolerancePlus reports a change to the list, every plus
        /// tolerance property is renotified so bound combos re-read their values, and
        /// "TolerancesPlus" is fired so other listeners rebuild from the dialog's list.
        /// </summary>
        private void AddTolerancePlus(double tol)
        {
            if (ToleranceViewModel.AddTolerancePlus(m_Command, ref m_TolerancesPlus, tol))
            {
                OnPropertyChanged("PLUSTOL_X");
                OnPropertyChanged("PLUSTOL_Y");
                OnPropertyChanged("PLUSTOL_Z");
                OnPropertyChanged("PLUSTOL_RT");
                OnPropertyChanged("PLUSTOL_W");
                OnPropertyChanged("PLUSTOL_L");
                m_Command.Listener.FireEvent("TolerancesPlus");
            }
        }

        /// <summary>
        /// Same as AddTolerancePlus for the minus list, notifying every MINUSTOL_ property and
        /// firing "TolerancesMinus".
        /// </summary>
        private void AddTolerancesMinus(double tol)
        {
            if (ToleranceViewModel.AddToleranceMinus(m_Command, ref m_TolerancesMinus, tol))
            {
                OnPropertyChanged("MINUSTOL_X");
                OnPropertyChanged("MINUSTOL_Y");
                OnPropertyChanged("MINUSTOL_Z");
                OnPropertyChanged("MINUSTOL_RT");
                OnPropertyChanged("MINUSTOL_W");
                OnPropertyChanged("MINUSTOL_L");
                m_Command.Listener.FireEvent("TolerancesMinus");
            }
        }

        private void UpdateID()
        {
            // Lets the command recompute the feature id from the RoundSlotInfo; called after
            // geometry, ERule and report vector edits.
            m_Command.UpdateFeatureID(m_RoundSlot);
        }

        #region "Interface"
        public string ID
        {
            get { return m_Command.Get<string>(m_RoundSlot.Id); }
            // Writes the value under the fixed "ID" key and under the feature's own Id key, then
            // notifies.
            set { m_Command.Set("ID", value); m_Command.Set(m_RoundSlot.Id, value); OnPropertyChanged("ID"); }
        }

        public string DIMID
        {
            get { return m_Command.Get<string>(m_RoundSlot.DimensionName); }
            set { m_Command.Set(m_RoundSlot.DimensionName, value); OnPropertyChanged("DIMID"); }
        }

        public bool IsReadonlyID
        {
            // Constant true, yet notified on "NAMINGRULES" so bindings re-query it.
            get { return true; }
        }

        public double THEOCENTERX
        {
            // Point3 fields are assigned on the value Get returns, which compiles only because
            // Point3 is a reference type; the setters therefore edit the stored point in place
            // without calling Set or raising a notification.
            get { return m_Command.Get<Point3>(m_RoundSlot.TheoCoord).X; }
            set { m_Command.Get<Point3>(m_RoundSlot.TheoCoord).X = value; UpdateID(); }
        }
        public double THEOCENTERY
        {
            get { return m_Command.Get<Point3>(m_RoundSlot.TheoCoord).Y; }
            set { m_Command.Get<Point3>(m_RoundSlot.TheoCoord).Y = value; UpdateID(); }
        }
        public double THEOCENTERZ
        {
            get { return m_Command.Get<Point3>(m_RoundSlot.TheoCoord).Z; }
            set { m_Command.Get<Point3>(m_RoundSlot.TheoCoord).Z = value; UpdateID(); }
        }
        public double THEOVECTORX
        {
            get { return m_Command.Get<Point3>(m_RoundSlot.TheoVector).X; }
            // Besides the id update, a vector edit re-runs the XYZ-by-RT calculation.
            set { m_Command.Get<Point3>(m_RoundSlot.TheoVector).X = value; UpdateID(); _calculateToleranceXYZByRT.Update(); }
        }
        public double THEOVECTORY
        {
            get { return m_Command.Get<Point3>(m_RoundSlot.TheoVector).Y; }
            set { m_Command.Get<Point3>(m_RoundSlot.TheoVector).Y = value; UpdateID(); _calculateToleranceXYZByRT.Update(); }
        }
        public double THEOVECTORZ
        {
            get { return m_Command.Get<Point3>(m_RoundSlot.TheoVector).Z; }
            set { m_Command.Get<Point3>(m_RoundSlot.TheoVector).Z = value; UpdateID(); _calculateToleranceXYZByRT.Update(); }
        }
        public double THEOREPORTVECTORX
        {
            get { return m_Command.Get<Point3>(m_RoundSlot.ReportVector).X; }
            set { m_Command.Get<Point3>(m_RoundSlot.ReportVector).X = value; UpdateID(); _calculateToleranceXYZByRT.Update(); }
        }
        public double THEOREPORTVECTORY
        {
            get { return m_Command.Get<Point3>(m_RoundSlot.ReportVector).Y; }
            set { m_Command.Get<Point3>(m_RoundSlot.ReportVector).Y = value; UpdateID(); _calculateToleranceXYZByRT.Update(); }
        }
        public double THEOREPORTVECTORZ
        {
            get { return m_Command.Get<Point3>(m_RoundSlot.ReportVector).Z; }
            set { m_Command.Get<Point3>(m_RoundSlot.ReportVector).Z = value; UpdateID(); _calculateToleranceXYZByRT.Update(); }
        }

        public double THEOWIDTH
        {
            get { return m_Command.Get<double>(m_RoundSlot.TheoWidth); }
            // Stored through Set only; unlike the center and vector setters, no UpdateID runs.
            set { m_Command.Set(m_RoundSlot.TheoWidth, value); }
        }
        public double THEOLENGTH
        {
            get { return m_Command.Get<double>(m_RoundSlot.TheoLength); }
            set { m_Command.Set(m_RoundSlot.TheoLength, value); }
        }

        /// <summary>
        /// Twice the command's probe radius, so a radius of 1.5 shows as 3; notified once in the
        /// constructor.
        /// </summary>
        public double ProbeDiameter { get { return m_Command.ProbeRadius * 2; } }

        public ObservableCollection<ToleranceViewModel> TolerancesPlus
        {
            get { return m_TolerancesPlus; }
        }
        public ObservableCollection<ToleranceViewModel> TolerancesMinus
        {
            get { return m_TolerancesMinus; }
        }

        /// <summary>
        /// Each tolerance combo's selected position is a plain stored index; setting it only raises
        /// its own notification.
        /// </summary>
        int _selectedtolxplusindex;
        public int SelectedTolXPlusIndex
        {
            get { return _selectedtolxplusindex; }
            set { _selectedtolxplusindex = value; OnPropertyChanged("SelectedTolXPlusIndex"); }
        }
        int _selectedtolyplusindex;
        public int SelectedTolYPlusIndex
        {
            get { return _selectedtolyplusindex; }
            set { _selectedtolyplusindex = value; OnPropertyChanged("SelectedTolYPlusIndex"); }
        }
        int _selectedtolzplusindex;
        public int SelectedTolZPlusIndex
        {
            get { return _selectedtolzplusindex; }
            set { _selectedtolzplusindex = value; OnPropertyChanged("SelectedTolZPlusIndex"); }
        }
        int _selectedtolrtplusindex;
        public int SelectedTolRTPlusIndex
        {
            get { return _selectedtolrtplusindex; }
            set { _selectedtolrtplusindex = value; OnPropertyChanged("SelectedTolRTPlusIndex"); }
        }
        int _selectedtollplusindex;
        public int SelectedTolLPlusIndex
        {
            get { return _selectedtollplusindex; }
            set { _selectedtollplusindex = value; OnPropertyChanged("SelectedTolLPlusIndex"); }
        }
        int _selectedtolwplusindex;
        public int SelectedTolWPlusIndex
        {
            get { return _selectedtolwplusindex; }
            set { _selectedtolwplusindex = value; OnPropertyChanged("SelectedTolWPlusIndex"); }
        }

        int _selectedtolxminusindex;
        public int SelectedTolXMinusIndex
        {
            get { return _selectedtolxminusindex; }
            set { _selectedtolxminusindex = value; OnPropertyChanged("SelectedTolXMinusIndex"); }
        }
        int _selectedtolyminusindex;
        public int SelectedTolYMinusIndex
        {
            get { return _selectedtolyminusindex; }
            set { _selectedtolyminusindex = value; OnPropertyChanged("SelectedTolYMinusIndex"); }
        }
        int _selectedtolzminusindex;
        public int SelectedTolZMinusIndex
        {
            get { return _selectedtolzminusindex; }
            set { _selectedtolzminusindex = value; OnPropertyChanged("SelectedTolZMinusIndex"); }
        }
        int _selectedtolrtminusindex;
        public int SelectedTolRTMinusIndex
        {
            get { return _selectedtolrtminusindex; }
            set { _selectedtolrtminusindex = value; OnPropertyChanged("SelectedTolRTMinusIndex"); }
        }
        int _selectedtollminusindex;
        public int SelectedTolLMinusIndex
        {
            get { return _selectedtollminusindex; }
            set { _selectedtollminusindex = value; OnPropertyChanged("SelectedTolLMinusIndex"); }
        }
        int _selectedtolwminusindex;
        public int SelectedTolWMinusIndex
        {
            get { return _selectedtolwminusindex; }
            set { _selectedtolwminusindex = value; OnPropertyChanged("SelectedTolWMinusIndex"); }
        }


        /// <summary>
        /// Tolerances live under fixed keys such as "MinusTol_X", not under the feature's keys. The
        /// setter stores the value, adds it to the shared minus list, which may renotify every
        /// minus property, and then notifies its own name.
        /// </summary>
        public double MINUSTOL_X
        {
            get { return m_Command.Get<double>("MinusTol_X"); }
            set { m_Command.Set("MinusTol_X", value); AddTolerancesMinus(value); OnPropertyChanged("MINUSTOL_X"); }
        }

        public double PLUSTOL_X
        {
            get { return m_Command.Get<double>("PlusTol_X"); }
            set { m_Command.Set("PlusTol_X", value); AddTolerancePlus(value); OnPropertyChanged("PLUSTOL_X"); }
        }

        public double MINUSTOL_Y
        {
            get { return m_Command.Get<double>("MinusTol_Y"); }
            set { m_Command.Set("MinusTol_Y", value); AddTolerancesMinus(value); OnPropertyChanged("MINUSTOL_Y"); }
        }

        public double PLUSTOL_Y
        {
            get { return m_Command.Get<double>("PlusTol_Y"); }
            set { m_Command.Set("PlusTol_Y", value); AddTolerancePlus(value); OnPropertyChanged("PLUSTOL_Y"); }
        }
        public double MINUSTOL_Z
        {
            get { return m_Command.Get<double>("MinusTol_Z"); }
            set { m_Command.Set("MinusTol_Z", value); AddTolerancesMinus(value); OnPropertyChanged("MINUSTOL_Z"); }
        }

        public double PLUSTOL_Z
        {
            get { return m_Command.Get<double>("PlusTol_Z"); }
            set { m_Command.Set("PlusTol_Z", value); AddTolerancePlus(value); OnPropertyChanged("PLUSTOL_Z"); }
        }
        public double MINUSTOL_RT
        {
            get { return m_Command.Get<double>("MinusTol_RT"); }
            // An RT tolerance also drives the XYZ-by-RT calculation, so Update runs after the
            // value is stored.
            set { m_Command.Set("MinusTol_RT", value); AddTolerancesMinus(value); OnPropertyChanged("MINUSTOL_RT"); _calculateToleranceXYZByRT.Update(); }
        }

        public double PLUSTOL_RT
        {
            get { return m_Command.Get<double>("PlusTol_RT"); }
            set { m_Command.Set("PlusTol_RT", value); AddTolerancePlus(value); OnPropertyChanged("PLUSTOL_RT"); _calculateToleranceXYZByRT.Update(); }
        }
        /// <summary>
        /// A new command is built on every read; a null parameter is ignored, otherwise the chosen
        /// entry's d value goes through PLUSTOL_RT with all of that setter's effects.
        /// </summary>
        public ICommand SelectionChangedCommand_PLUSTOL_RT { get { return new RelayCommand((p) => { if (p != null) PLUSTOL_RT = (p as ToleranceViewModel).d; }); } }
        public ICommand SelectionChangedCommand_MINUSTOL_RT { get { return new RelayCommand((p) => { if (p != null) MINUSTOL_RT = (p as ToleranceViewModel).d; }); } }

        public double MINUSTOL_W
        {
            get { return m_Command.Get<double>("MinusTol_W"); }
            set { m_Command.Set("MinusTol_W", value); AddTolerancesMinus(value); OnPropertyChanged("MINUSTOL_W"); }
        }

        public double PLUSTOL_W
        {
            get { return m_Command.Get<double>("PlusTol_W"); }
            set { m_Command.Set("PlusTol_W", value); AddTolerancePlus(value); OnPropertyChanged("PLUSTOL_W"); }
        }
        public double MINUSTOL_L
        {
            get { return m_Command.Get<double>("MinusTol_L"); }
            set { m_Command.Set("MinusTol_L", value); AddTolerancesMinus(value); OnPropertyChanged("MINUSTOL_L"); }
        }

        public double PLUSTOL_L
        {
            get { return m_Command.Get<double>("PlusTol_L"); }
            set { m_Command.Set("PlusTol_L", value); AddTolerancePlus(value); OnPropertyChanged("PLUSTOL_L"); }
        }

        public string T1
        {
            get { return m_Command.Get<string>(m_RoundSlot.T1); }
            // Only T1 also asks the CAD selection manager to update its comments for the command's
            // selection commands; T2 and T3 only store and notify.
            set { m_Command.Set(m_RoundSlot.T1, value); m_Command.CADSelectionManager.UpdateCommentsMP(m_Command.CADSelectionCommands, true); OnPropertyChanged("T1"); }
        }
        public string T2
        {
            get { return m_Command.Get<string>(m_RoundSlot.T2); }
            set { m_Command.Set(m_RoundSlot.T2, value); OnPropertyChanged("T2"); }
        }
        public string T3
        {
            get { return m_Command.Get<string>(m_RoundSlot.T3); }
            set { m_Command.Set(m_RoundSlot.T3, value); OnPropertyChanged("T3"); }
        }

        /// <summary>
        /// True when the naming rule is not a new measurement type; notified on "NAMINGRULES".
        /// </summary>
        public bool IsERule { get { return !m_Command.NamingRule.IsNewMeasurementType; } }
        /// <summary>
        /// The setter stores the chosen entry's Name, parses the resulting ERule string as a Hole
        /// rule and assigns, rather than ORs as SetupDimensions does, each dimension flag, forcing
        /// ISDIMENSIONRT to false, then regenerates the id.
        /// </summary>
        public ERuleViewModel ERULESTRING
        {
            get { var value = m_Command.Get<string>(m_RoundSlot.ERule); return _ERuleViewModels.Find(i => i.Name == value); }
            set
            {
                m_Command.Set(m_RoundSlot.ERule, value.Name);
                OnPropertyChanged("ERULESTRING");
                var erule = new ERule(m_Command.ERuleString(m_RoundSlot), ERuleType.Hole);
                this.ISDIMENSIONX = erule.IsDimensionInX();
                this.ISDIMENSIONY = erule.IsDimensionInY();
                this.ISDIMENSIONZ = erule.IsDimensionInZ();
                this.ISDIMENSIONRT = false;
                this.ISDIMENSIONW = erule.IsDimensionInW();
                this.ISDIMENSIONL = erule.IsDimensionInL();
                UpdateID();
            }
        }

        TRuleViewModel _selectedTRule = null;
        TRuleViewModel _oldSelectedTRule = null;
        /// <summary>
        /// Ignored under _dontSelect. A null value clears the selection but keeps _oldSelectedTRule
        /// so a later name edit can rename it. A non-null value is remembered, its name is copied,
        /// and all twelve tolerances are applied through their setters, so each one is added to the
        /// shared lists and the RT values re-run the calculation.
        /// </summary>
        public TRuleViewModel SelectedTRule
        {
            get { return _selectedTRule; }
            set
            {
                if (_dontSelect)
                    return;
                _selectedTRule = value;
                if (_selectedTRule != null)
                    _oldSelectedTRule = _selectedTRule;
                else
                {
                    OnPropertyChanged("SelectedTRule");
                    OnPropertyChanged("TRuleDeleteText");
                    OnPropertyChanged("TRuleSaveText");
                    return;
                }
                // _selectedTRule is already non-null here, so the rename branch in the
                // NewTRuleName setter is skipped.
                NewTRuleName = _selectedTRule.Name;
                PLUSTOL_X = _selectedTRule.TRule.PlusTolX;
                PLUSTOL_Y = _selectedTRule.TRule.PlusTolY;
                PLUSTOL_Z = _selectedTRule.TRule.PlusTolZ;
                PLUSTOL_RT = _selectedTRule.TRule.PlusTolRT;
                MINUSTOL_X = _selectedTRule.TRule.MinusTolX;
                MINUSTOL_Y = _selectedTRule.TRule.MinusTolY;
                MINUSTOL_Z = _selectedTRule.TRule.MinusTolZ;
                MINUSTOL_RT = _selectedTRule.TRule.MinusTolRT;
                PLUSTOL_W = _selectedTRule.TRule.PlusTolW;
                MINUSTOL_W = _selectedTRule.TRule.MinusTolW;
                PLUSTOL_L = _selectedTRule.TRule.PlusTolL;
                MINUSTOL_L = _selectedTRule.TRule.MinusTolL;
                OnPropertyChanged("SelectedTRule");
                OnPropertyChanged("TRuleDeleteText");
                OnPropertyChanged("TRuleSaveText");
            }
        }
        string _newTRuleName = null;
        /// <summary>
        /// Ignored under _dontSelect. When nothing is selected but a rule was selected before,
        /// typing renames that earlier wrapper: select "A", let the view clear the selection, type
        /// "B", and the old wrapper's Name becomes "B".
        /// </summary>
        public string NewTRuleName
        {
            get { return _newTRuleName; }
            set
            {
                if (_dontSelect)
                    return;
                _newTRuleName = value;
                if (_selectedTRule == null && _oldSelectedTRule != null)
                    _oldSelectedTRule.Name = _newTRuleName;
                OnPropertyChanged("NewTRuleName");
                OnPropertyChanged("TRuleDeleteText");
                OnPropertyChanged("TRuleSaveText");
                OnPropertyChanged("CanTRuleDelete");
                OnPropertyChanged("CanTRuleSave");
            }
        }
        public ICommand TRuleSave { get { return new RelayCommand((p) => { DoTRuleSave(); }); } }

        public ICommand TRuleDelete { get { return new RelayCommand((p) => { DoTRuleDelete(); }); } }

        /// <summary>
        /// Any non-empty name can be saved, as a new rule or over an existing one.
        /// </summary>
        public bool CanTRuleSave { get { return (string.IsNullOrEmpty(NewTRuleName) ? false : true); } }

        /// <summary>
        /// Delete is offered only when a rule with exactly this name, compared case-sensitively,
        /// exists in the dialog's list.
        /// </summary>
        public bool CanTRuleDelete
        {
            get
            {
                var name = NewTRuleName;
                if (string.IsNullOrEmpty(name))
                    return false;
                return (m_Command.VWDialog.TRules.Find(i => i.Name == name) != null);
            }
        }
        /// <summary>
        /// Removes the named rule at the same index from the dialog list and from TRules under
        /// _dontSelect, then fires "TRules" even if nothing matched. The name is cleared through
        /// its setter before _selectedTRule is reset directly, and all rule-related properties are
        /// renotified.
        /// </summary>
        private void DoTRuleDelete()
        {
            var name = NewTRuleName;
            if (string.IsNullOrEmpty(name))
                return;
            var index = m_Command.VWDialog.TRules.FindIndex(i => i.Name == name);
            if (index >= 0)
            {
                using (new Utils.ScopedReset<bool>(() => _dontSelect, i => _dontSelect = i, true))
                {
                    m_Command.VWDialog.TRules.RemoveAt(index);
                    TRules.RemoveAt(index);
                }
            }
            m_Command.Listener.FireEvent("TRules", this);
            NewTRuleName = "";
            _selectedTRule = null;
            OnPropertyChanged("TRules");
            OnPropertyChanged("SelectedTRule");
            OnPropertyChanged("TRuleDeleteText");
            OnPropertyChanged("TRuleSaveText");
            OnPropertyChanged("CanTRuleDelete");
            OnPropertyChanged("CanTRuleSave");
        }
        /// <summary>
        /// Snapshots the twelve current tolerance values into a new TRule under the typed name. An
        /// absent name is appended to both lists under _dontSelect; an existing one is replaced at
        /// its index with a new wrapper in TRules. "TRules" is then fired so other hosts refresh
        /// while this instance skips its own event.
        /// </summary>
        private void DoTRuleSave()
        {
            var name = NewTRuleName;
            if (string.IsNullOrEmpty(name))
                return;
            var tRule = new TRule()
            {
                Name = name, PlusTolX = PLUSTOL_X, PlusTolY = PLUSTOL_Y, PlusTolZ = PLUSTOL_Z, PlusTolRT = PLUSTOL_RT,
                MinusTolX = MINUSTOL_X, MinusTolY = MINUSTOL_Y, MinusTolZ = MINUSTOL_Z, MinusTolRT = MINUSTOL_RT,
                PlusTolW = PLUSTOL_W, MinusTolW = MINUSTOL_W, PlusTolL = PLUSTOL_L, MinusTolL = MINUSTOL_L
            };
            var index = m_Command.VWDialog.TRules.FindIndex(i => i.Name == name);
            if (index < 0)
            {
                using (new Utils.ScopedReset<bool>(() => _dontSelect, i => _dontSelect = i, true))
                {
                    m_Command.VWDialog.TRules.Add(tRule);
                    TRules.Add(new TRuleViewModel(tRule));
                }
            }
            else
            {
                m_Command.VWDialog.TRules[index] = tRule;
                TRules[index] = new TRuleViewModel(tRule);
            }

            m_Command.Listener.FireEvent("TRules", this);
            OnPropertyChanged("TRuleDeleteText");
            OnPropertyChanged("TRuleSaveText");
            OnPropertyChanged("CanTRuleDelete");
            OnPropertyChanged("CanTRuleSave");
        }
        /// <summary>
        /// With NewTRuleName "Fine" this reads "Save Fine"; with an empty name just "Save". The
        /// delete text adds the name only when such a rule exists.
        /// </summary>
        public string TRuleSaveText { get { return (CanTRuleSave ? "Save " + NewTRuleName : "Save"); } }
        public string TRuleDeleteText { get { return (CanTRuleDelete ? "Delete " + NewTRuleName : "Delete"); } }

        /// <summary>
        /// Constant true.
        /// </summary>
        public bool SHOWTRULE { get { return true; } }
        // Support for vector reporting
        public ICommand FlipRTVector { get { return new RelayCommand((p) => { DoFlipRTVector(); }); } }
        /// <summary>
        /// Each read builds a new RelayCommand, as with the flip and normalize commands.
        /// </summary>
        public ICommand ResetRTVector { get { return new RelayCommand((p) => { DoResetRTVector(); }); } }
        public ICommand NormalizeRTVector { get { return new RelayCommand((p) => { DoNormalizeRTVector(); }); } }
        /// <summary>
        /// Inverts the stored report vector in place, so no vector setter runs; only the id is
        /// regenerated and the CAD view redrawn.
        /// </summary>
        private void DoFlipRTVector()
        {
            m_Command.Get<Point3>(m_RoundSlot.ReportVector).Invert();
            UpdateID();
            m_Command.CADSelectionManager.Draw();
        }
        private void DoResetRTVector()
        {
            // Copies the theoretical vector's components into the stored report vector, so
            // theoretical (0, 0, 1) makes the report vector (0, 0, 1).
            m_Command.Get<Point3>(m_RoundSlot.ReportVector).Copy(m_Command.Get<Point3>(m_RoundSlot.TheoVector));
            UpdateID();
            m_Command.CADSelectionManager.Draw();
        }
        private void DoNormalizeRTVector()
        {
            // Rescales the stored report vector in place through Point3.Normalize, then
            // regenerates the id and redraws.
            m_Command.Get<Point3>(m_RoundSlot.ReportVector).Normalize();
            UpdateID();
            m_Command.CADSelectionManager.Draw();
        }


        public bool ISDIMENSIONX
        {
            // Dimension flags are kept under fixed keys; SetupDimensions and the ERULESTRING
            // setter write them.
            get { return m_Command.Get<bool>("IsDimensionX"); }
            set { m_Command.Set("IsDimensionX", value); OnPropertyChanged("ISDIMENSIONX"); }
        }

        public bool ISDIMENSIONY
        {
            get { return m_Command.Get<bool>("IsDimensionY"); }
            set { m_Command.Set("IsDimensionY", value); OnPropertyChanged("ISDIMENSIONY"); }
        }
        public bool ISDIMENSIONZ
        {
            get { return m_Command.Get<bool>("IsDimensionZ"); }
            set { m_Command.Set("IsDimensionZ", value); OnPropertyChanged("ISDIMENSIONZ"); }
        }

        public bool ISDIMENSIONRT
        {
            get { return m_Command.Get<bool>("IsDimensionRT"); }
            set { m_Command.Set("IsDimensionRT", value); OnPropertyChanged("ISDIMENSIONRT"); }
        }
        public bool ISDIMENSIONW
        {
            get { return m_Command.Get<bool>("IsDimensionW"); }
            set { m_Command.Set("IsDimensionW", value); OnPropertyChanged("ISDIMENSIONW"); }
        }

        public bool ISDIMENSIONL
        {
            get { return m_Command.Get<bool>("IsDimensionL"); }
            set { m_Command.Set("IsDimensionL", value); OnPropertyChanged("ISDIMENSIONL"); }
        }

        public string Description
        {
            get { return m_Description; }
        }


        public System.Windows.Media.Brush ForegroundColor
        {
            get { return m_ForegroundColor; }
            set { m_ForegroundColor = value; OnPropertyChanged("ForegroundColor"); }
        }

        void ValidationError(object sender, System.Windows.Controls.ValidationErrorEventArgs e)
        {
            // Shows the validation exception's message through the command's error display.
            m_Command.ShowError(null, e.Error.Exception.Message, "");
        }

        public int NumberOfDecimalPlaces { get { return m_Command.NumberOfDecimalPlaces; } }
        public int NumberOfDecimalPlaces2 { get { return m_Command.NumberOfDecimalPlaces2; } }

        /// <summary>
        /// A separate auto property; the bound flag and the calculator's state live in
        /// CALCULATETOLXYZBYRT below.
        /// </summary>
        public bool CalculateTolXYZByRT { get; set; }
        bool _calculateTolXYZByRT = false;
        public bool CALCULATETOLXYZBYRT
        {
            get { return _calculateTolXYZByRT; }
            // Pushes the value into the calculator, re-runs it and notifies IsTolXYZEnabled, its
            // negation, so true disables manual XYZ tolerance editing.
            set { _calculateTolXYZByRT = value; _calculateToleranceXYZByRT.IsCalculated = value; _calculateToleranceXYZByRT.Update(); OnPropertyChanged("CALCULATETOLXYZBYRT"); OnPropertyChanged("IsTolXYZEnabled"); }
        }
        public bool IsTolXYZEnabled { get { return !CALCULATETOLXYZBYRT; } }

        public MeasurePointInfo FeatureInfo
        {
            // Returns the RoundSlotInfo typed as MeasurePointInfo.
            get { return m_RoundSlot; }
        }

        public override List<string> ValidPropertiesList
        {
            get { return ValidProperties; }
        }

        public void VM_ReloadTRuleIfNeeded()
        {
            // Public entry point that reapplies the selected rule's tolerances when stored values
            // differ.
            ReloadTRuleIfNeeded();
        }

        /// <summary>
        /// Reapplies only tolerances that differ by exact double comparison from the selected rule,
        /// so a stored PLUSTOL_X of 0.1 against a rule value of 0.2 is set, while equal values skip
        /// the setter and with it the shared-list addition, notifications and calculator update.
        /// Nothing happens without a selected rule.
        /// </summary>
        private void ReloadTRuleIfNeeded()
        {
            if (_selectedTRule != null && _selectedTRule.TRule != null)
            {
                if (PLUSTOL_X != _selectedTRule.TRule.PlusTolX) PLUSTOL_X = _selectedTRule.TRule.PlusTolX;
                if (PLUSTOL_Y != _selectedTRule.TRule.PlusTolY) PLUSTOL_Y = _selectedTRule.TRule.PlusTolY;
                if (PLUSTOL_Z != _selectedTRule.TRule.PlusTolZ) PLUSTOL_Z = _selectedTRule.TRule.PlusTolZ;
                if (PLUSTOL_RT != _selectedTRule.TRule.PlusTolRT) PLUSTOL_RT = _selectedTRule.TRule.PlusTolRT;
                if (MINUSTOL_X != _selectedTRule.TRule.MinusTolX) MINUSTOL_X = _selectedTRule.TRule.MinusTolX;
                if (MINUSTOL_Y != _selectedTRule.TRule.MinusTolY) MINUSTOL_Y = _selectedTRule.TRule.MinusTolY;
                if (MINUSTOL_Z != _selectedTRule.TRule.MinusTolZ) MINUSTOL_Z = _selectedTRule.TRule.MinusTolZ;
                if (MINUSTOL_RT != _selectedTRule.TRule.MinusTolRT) MINUSTOL_RT = _selectedTRule.TRule.MinusTolRT;
                if (PLUSTOL_W != _selectedTRule.TRule.PlusTolW) PLUSTOL_W = _selectedTRule.TRule.PlusTolW;
                if (MINUSTOL_W != _selectedTRule.TRule.MinusTolW) MINUSTOL_W = _selectedTRule.TRule.MinusTolW;
                if (PLUSTOL_L != _selectedTRule.TRule.PlusTolL) PLUSTOL_L = _selectedTRule.TRule.PlusTolL;
                if (MINUSTOL_L != _selectedTRule.TRule.MinusTolL) MINUSTOL_L = _selectedTRule.TRule.MinusTolL;
            }
        }
        #endregion
    }
}
