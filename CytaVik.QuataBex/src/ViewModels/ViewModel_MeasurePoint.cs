using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Input;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
  /// <summary>
  /// Associated with MeasurePointType.vm
  /// </summary>
  public class ViewModel_MeasurePoint : ViewModel_VWMP_Base, ITRulesHost, IERuleHost, ICalculateToleranceXYZByRT
  {
    /// <summary>
    /// MeasurePoint Model
    /// </summary>
    private MeasurePointInfo m_Point = null;

    /// <summary>
    /// Description of Measure Point from the report
    /// </summary>
    private string m_Description = null;

    /// <summary>
    /// Foreground of ID based on CADAccumulatedDataItem m_color
    /// </summary>
    private Brush m_ForegroundColor = null;

    /// <summary>
    /// Calculates tolerance XYZ by theoretical vector
    /// </summary>
    private CalculateToleranceXYZByRT _calculateToleranceXYZByRT = null;

    /// <summary>
    /// Is this a contour point?
    /// Contour points behave differently
    /// </summary>
    private bool m_IsContourpoint = false;

    /// <summary>
    /// Caching of tolerances from the Master dialog (plus)
    /// </summary>
    private ObservableCollection<ToleranceViewModel> m_TolerancesPlus = null;

    /// <summary>
    /// Caching of tolerances from the Master dialog (minus)
    /// </summary>
    private ObservableCollection<ToleranceViewModel> m_TolerancesMinus = null;

    /// <summary>
    /// Collection of tolerance rules for this point
    /// </summary>
    /// <value>ObservableCollection TRules.</value>
    public ObservableCollection<TRuleViewModel> TRules { get; private set; }

    /// <summary>
    /// Holds the current ERuleViewModels for the combox of ERULE
    /// </summary>
    public ObservableCollection<ERuleViewModel> ERuleViewModels { get; private set; }

    /// <summary>
    /// Gets the command.
    /// </summary>
    /// <value>The command.</value>
    public IQuataBex Command { get { return m_Command; } }
    #region TEMP
    private bool m_ShowVector = true;
    private bool m_ShowReportVector = true;
    private List<ERuleViewModel> _ERuleViewModels = new List<ERuleViewModel>()
    {
        new ERuleViewModel("N", global::QuataBex.Properties.AppRes.ERuleRT), 
        new ERuleViewModel("X", global::QuataBex.Properties.AppRes.ERuleXDirection), 
        new ERuleViewModel("Y", global::QuataBex.Properties.AppRes.ERuleYDirection), 
        new ERuleViewModel("Z", global::QuataBex.Properties.AppRes.ERuleZDirection), 
        new ERuleViewModel("A", global::QuataBex.Properties.AppRes.ERuleXYDirection), 
        new ERuleViewModel("B", global::QuataBex.Properties.AppRes.ERuleXZDirection), 
        new ERuleViewModel("C", global::QuataBex.Properties.AppRes.ERuleYZDirection), 
        new ERuleViewModel("D", global::QuataBex.Properties.AppRes.ERuleXYZDirection), 
        new ERuleViewModel("U", global::QuataBex.Properties.AppRes.ERuleRTXDirection), 
        new ERuleViewModel("V", global::QuataBex.Properties.AppRes.ERuleRTYDirection), 
        new ERuleViewModel("W", global::QuataBex.Properties.AppRes.ERuleRTZDirection), 
        new ERuleViewModel("E", global::QuataBex.Properties.AppRes.ERuleRTXYDirection), 
        new ERuleViewModel("F", global::QuataBex.Properties.AppRes.ERuleRTXZDirection), 
        new ERuleViewModel("G", global::QuataBex.Properties.AppRes.ERuleRTYZDirection), 
        new ERuleViewModel("H", global::QuataBex.Properties.AppRes.ERuleRTXYZDirection), 
        new ERuleViewModel("_", global::QuataBex.Properties.AppRes.ERuleNoOutput)
    };
    #endregion TEMP

    /// <summary>
    /// Initializes a new instance of the <see cref="ViewModel_MeasurePoint" /> class.
    /// </summary>
    /// <param name="Command">The command.</param>
    /// <param name="MeasurePoint">The measure point.</param>
    /// <param name="Description">The description.</param>
    /// <param name="IsContourpoint">TRUE if this is a contour point.</param>
    public ViewModel_MeasurePoint(QuataBex Command, MeasurePointInfo MeasurePoint, String Description, bool IsContourpoint)
      : base(Command)
    {
      // Subscribes before any field is set, so DataChangedEvent must tolerate being called early;
      // it returns when the dialog is not active or the command is executing.
      m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));

      m_Point = MeasurePoint;
      m_Description = Description;
      m_IsContourpoint = IsContourpoint;
      // The calculator takes this instance as its host, so it must be built before anything below
      // calls Update on it.
      _calculateToleranceXYZByRT = new CalculateToleranceXYZByRT(this);

      // Copies the fixed rule list into a bindable collection; ERULESTRING looks values up in the
      // private list, so both must hold the same instances.
      ERuleViewModels = new ObservableCollection<ERuleViewModel>();
      foreach (ERuleViewModel item in _ERuleViewModels)
        ERuleViewModels.Add(item);

      // The rule presets are built from the dialog's shared list, so TRules and VWDialog.TRules
      // stay index-aligned; save and delete rely on that alignment.
      SetupTRules();

      // Each point keeps its own cached copy of the dialog's tolerance presets; it is rebuilt when
      // a "TolerancesPlus" or "TolerancesMinus" event fires.
      m_TolerancesPlus = ToleranceViewModel.GetTolerancesOC(m_Command.VWDialog.TolerancesPlus);
      m_TolerancesMinus = ToleranceViewModel.GetTolerancesOC(m_Command.VWDialog.TolerancesMinus);

      // Runs after the presets are loaded; it only turns dimension flags on and never clears a
      // flag the stored data already set.
      SetupDimensions();
      if (m_Command.IsInsertMode)
      {
        // In insert mode the ID is derived from the point data, so it is recomputed once the point
        // is known.
        UpdateID();
      }

      m_ForegroundColor = GetColor(m_Point, System.Drawing.Color.Blue);

      // Setting this property also calls Update on the calculator and raises change events, so it
      // stays last, after every field it reads is ready.
      CALCULATETOLXYZBYRT = _calculateToleranceXYZByRT.IsCalculated;
    }

    /// <summary>
    /// Datas the changed event.
    /// </summary>
    /// <param name="i_Key">The i_ key.</param>
    /// <param name="i_Obj">The i_ obj.</param>
    /// <param name="i_Guid">The guid.</param>
    public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
    {
      // Changes made while the command runs, or outside the dialog, are ignored so they do not
      // push values back into the view.
      if (!m_Command.IsVWDialog || m_Command.IsExecuting)
        return;

      // Refresh anything that can change (list all properties in this class)
      if (String.Compare(i_Key, m_Point.Id, true) == 0)
      {
        OnPropertyChanged("ID");
      }
      else if (String.Compare(i_Key, m_Point.DimensionName, true) == 0)
      {
        OnPropertyChanged("DIMID");
      }

      if (String.Compare(i_Key, m_Point.TheoCoord, true) == 0)
      {
        OnPropertyChanged("THEOCENTERX");
        OnPropertyChanged("THEOCENTERY");
        OnPropertyChanged("THEOCENTERZ");
      }
      else if (String.Compare(i_Key, m_Point.TheoVector, true) == 0)
      {
        OnPropertyChanged("THEOVECTORX");
        OnPropertyChanged("THEOVECTORY");
        OnPropertyChanged("THEOVECTORZ");
        // A new nominal vector changes what the calculated XYZ tolerances derive from, so they are
        // recomputed before the enabled state is refreshed.
        _calculateToleranceXYZByRT.Update();
        OnPropertyChanged("IsTolXYZEnabled");
      }
      else if (String.Compare(i_Key, m_Point.ReportVector, true) == 0)
      {
        OnPropertyChanged("THEOREPORTVECTORX");
        OnPropertyChanged("THEOREPORTVECTORY");
        OnPropertyChanged("THEOREPORTVECTORZ");
        _calculateToleranceXYZByRT.Update();
        OnPropertyChanged("IsTolXYZEnabled");
      }
      else if (String.Compare(i_Key, m_Point.Skip, true) == 0)
      {
        OnPropertyChanged("SKIP");
      }
      else if (i_Key == "NAMINGRULES")
      {
        OnPropertyChanged("IsReadonlyID");
        OnPropertyChanged("IsERule");
        // Only the point that is the command's current VWMP resyncs the calculation flag after a
        // naming rule change.
        if (VWMP == m_Command.VWMP)
        {
          CALCULATETOLXYZBYRT = _calculateToleranceXYZByRT.IsCalculated;
          _calculateToleranceXYZByRT.Update();
        }
      }
      else if (String.Compare(i_Key, "TolerancesPlus", true) == 0)
      {
        m_TolerancesPlus = ToleranceViewModel.GetTolerancesOC(
            m_Command.VWDialog.TolerancesPlus);
        OnPropertyChanged("TolerancesPlus");
      }
      else if (String.Compare(i_Key, "TolerancesMinus", true) == 0)
      {
        m_TolerancesMinus = ToleranceViewModel.GetTolerancesOC(
            m_Command.VWDialog.TolerancesMinus);
        OnPropertyChanged("TolerancesMinus");
      }
      else if (String.Compare(i_Key, "TRules", true) == 0)
      {
        // Events this instance fired itself are skipped; it has already updated its own list.
        if (i_Obj != this && i_Obj is ITRulesHost)
          RefreshTRulesFromOther((i_Obj as ITRulesHost).NewTRuleName);
      }
      else if (String.Compare(i_Key, m_Point.Color, true) == 0)
      {
        ForegroundColor = GetColor(m_Point, System.Drawing.Color.Blue);
      }
      else if (String.Compare(i_Key, m_Point.T1, true) == 0)
      {
        OnPropertyChanged("T1");
      }
      else if (String.Compare(i_Key, m_Point.T2, true) == 0)
      {
        OnPropertyChanged("T2");
      }
      else if (String.Compare(i_Key, m_Point.T3, true) == 0)
      {
        OnPropertyChanged("T3");
      }
      else if (String.Compare(i_Key, m_Point.LowerToleranceX, true) == 0)
      {
        OnPropertyChanged("MINUSTOL_X");
      }
      else if (String.Compare(i_Key, m_Point.LowerToleranceY, true) == 0)
      {
        OnPropertyChanged("MINUSTOL_Y");
      }
      else if (String.Compare(i_Key, m_Point.LowerToleranceZ, true) == 0)
      {
        OnPropertyChanged("MINUSTOL_Z");
      }
      else if (String.Compare(i_Key, m_Point.UpperToleranceX, true) == 0)
      {
        OnPropertyChanged("PLUSTOL_X");
      }
      else if (String.Compare(i_Key, m_Point.UpperToleranceY, true) == 0)
      {
        OnPropertyChanged("PLUSTOL_Y");
      }
      else if (String.Compare(i_Key, m_Point.UpperToleranceZ, true) == 0)
      {
        OnPropertyChanged("PLUSTOL_Z");
      }
      else if (String.Compare(i_Key, m_Point.ERule, true) == 0)
      {
        OnPropertyChanged("ERULESTRING");
      }
      else if (String.Compare(i_Key, m_Point.IsDimensionX, true) == 0)
      {
        OnPropertyChanged("ISDIMENSIONX");
      }
      else if (String.Compare(i_Key, m_Point.IsDimensionY, true) == 0)
      {
        OnPropertyChanged("ISDIMENSIONY");
      }
      else if (String.Compare(i_Key, m_Point.IsDimensionZ, true) == 0)
      {
        OnPropertyChanged("ISDIMENSIONZ");
      }
      else if (String.Compare(i_Key, m_Point.IsDimensionRT, true) == 0)
      {
        OnPropertyChanged("ISDIMENSIONRT");
      }
    }

    /// <summary>
    /// Sets up T rules.
    /// </summary>
    private void SetupTRules()
    {
      TRules = new ObservableCollection<TRuleViewModel>();
      foreach (var tRule in m_Command.VWDialog.TRules)
        TRules.Add(new TRuleViewModel(tRule));
    }

    string _newTRuleName;
    bool _dontSelect = false;
    /// <summary>
    /// Refreshes information from another controller about TRules
    /// </summary>
    /// <param name="OtherTRuleName">Name of the t rule.</param>
    private void RefreshTRulesFromOther(String OtherTRuleName)
    {
      string theTRuleName = NewTRuleName;

      SetupTRules();

      // Rebuilding the list makes the bound selector clear its selection; _dontSelect stops that
      // from wiping the name or selected rule while the change event is raised.
      using (new Utils.ScopedReset<bool>(() => { return _dontSelect; }, i => { _dontSelect = i; }, true))
        OnPropertyChanged("TRules");

      // The typed name is kept only if the other host changed a different rule; if it changed the
      // same name, the pending name is dropped.
      if (OtherTRuleName == theTRuleName)
        _newTRuleName = null;
      else
        _newTRuleName = theTRuleName;

      OnPropertyChanged("NewTRuleName");
      OnPropertyChanged("TRuleDeleteText");
      OnPropertyChanged("TRuleSaveText");
    }

    /// <summary>
    /// Sets up the dimensions.
    /// </summary>
    private void SetupDimensions()
    {
      ERule ERuleObj = new ERule(m_Command.ERuleString(m_Point), ERuleType.Point);
      // OR keeps flags that were already on; for example, a stored Y flag survives an "X" rule,
      // giving X and Y both on.
      ISDIMENSIONX = ISDIMENSIONX || ERuleObj.IsDimensionInX();
      ISDIMENSIONY = ISDIMENSIONY || ERuleObj.IsDimensionInY();
      ISDIMENSIONZ = ISDIMENSIONZ || ERuleObj.IsDimensionInZ();
      ISDIMENSIONRT = ISDIMENSIONRT || ERuleObj.IsDimensionInRT();
    }

    /// <summary>
    /// Updates the ID as a result of some change
    /// </summary>
    private void UpdateID()
    {
      m_Command.UpdateFeatureID(m_Point, false);
    }

    /// <summary>
    /// Adds the tolerance plus.
    /// </summary>
    /// <param name="tol">The tol.</param>
    private void AddTolerancePlus(double tol)
    {
      // The helper reports whether the value was new to the preset list; only then are the
      // tolerance fields refreshed and other points told to reload their lists.
      if (ToleranceViewModel.AddTolerancePlus(m_Command, ref m_TolerancesPlus, tol))
      {
        OnPropertyChanged("PLUSTOL_X");
        OnPropertyChanged("PLUSTOL_Y");
        OnPropertyChanged("PLUSTOL_Z");
        OnPropertyChanged("PLUSTOL_RT");

        // so the other tolerance plus objects can refresh
        m_Command.Listener.FireEvent("TolerancesPlus");
      }
    }

    /// <summary>
    /// Adds the tolerances minus.
    /// </summary>
    /// <param name="tol">The tol.</param>
    private void AddTolerancesMinus(double tol)
    {
      // Same pattern as the plus side, applied to the minus preset list.
      if (ToleranceViewModel.AddToleranceMinus(m_Command, ref m_TolerancesMinus, tol))
      {
        OnPropertyChanged("MINUSTOL_X");
        OnPropertyChanged("MINUSTOL_Y");
        OnPropertyChanged("MINUSTOL_Z");
        OnPropertyChanged("MINUSTOL_RT");

        // so the other tolerance minus objects can refresh
        m_Command.Listener.FireEvent("TolerancesMinus");
      }
    }

    #region PROPERTIES (mostly for View Model)

    #region ID
    /// <summary>
    /// Gets or sets the ID.
    /// </summary>
    /// <value>The ID.</value>
    public string ID
    {
      get { return m_Command.Get<string>(m_Point.Id); }
      set
      {
        // Contour points write only their own ID key; other points also write the shared "ID" key.
        if (!m_IsContourpoint)
        {
          m_Command.Set("ID", value);
        }
        m_Command.Set(m_Point.Id, value);
        OnPropertyChanged("ID");
      }
    }
    /// <summary>
    /// Gets or sets the ID of the dimension point.
    /// </summary>
    /// <value>The dimension identifier.</value>
    public string DIMID
    {
      get { return m_Command.Get<string>(m_Point.DimensionName); }
      set
      {
        m_Command.Set(m_Point.DimensionName, value);
        OnPropertyChanged("DIMID");
      }
    }
    #endregion ID

    /// <summary>
    /// Gets a value indicating whether this [is contourpoint].
    /// Contour points behave differently
    /// </summary>
    public bool ISCONTOURPOINT { get { return m_IsContourpoint; } }

    #region THEORETICAL VALUES - X,Y,Z CENTER, VECTOR
    /// <summary>
    /// Gets or sets the theocenterx.
    /// </summary>
    /// <value>The theocenterx.</value>
    public double THEOCENTERX
    {
      get { return m_Command.Get<Point3>(m_Point.TheoCoord).X; }
      set
      {
        // The setter changes the stored Point3 in place and raises no change event of its own; the
        // view relies on the ID update and on the data-change notification.
        m_Command.Get<Point3>(m_Point.TheoCoord).X = value;
        UpdateID();
      }
    }
    /// <summary>
    /// Gets or sets the theocentery.
    /// </summary>
    /// <value>The theocentery.</value>
    public double THEOCENTERY
    {
      get { return m_Command.Get<Point3>(m_Point.TheoCoord).Y; }
      set
      {
        m_Command.Get<Point3>(m_Point.TheoCoord).Y = value;
        UpdateID();
      }
    }
    /// <summary>
    /// Gets or sets the theocenterz.
    /// </summary>
    /// <value>The theocenterz.</value>
    public double THEOCENTERZ
    {
      get { return m_Command.Get<Point3>(m_Point.TheoCoord).Z; }
      set
      {
        m_Command.Get<Point3>(m_Point.TheoCoord).Z = value;
        UpdateID();
      }
    }
    /// <summary>
    /// Gets or sets the theovectorx.
    /// </summary>
    /// <value>The theovectorx.</value>
    public double THEOVECTORX
    {
      get { return m_Command.Get<Point3>(m_Point.TheoVector).X; }
      set
      {
        // A change to the nominal vector can alter the ID and the calculated XYZ tolerances, so
        // both are recomputed.
        m_Command.Get<Point3>(m_Point.TheoVector).X = value;
        UpdateID();
        _calculateToleranceXYZByRT.Update();
      }
    }
    /// <summary>
    /// Gets or sets the theovectory.
    /// </summary>
    /// <value>The theovectory.</value>
    public double THEOVECTORY
    {
      get { return m_Command.Get<Point3>(m_Point.TheoVector).Y; }
      set
      {
        m_Command.Get<Point3>(m_Point.TheoVector).Y = value;
        UpdateID();
        _calculateToleranceXYZByRT.Update();
      }
    }
    /// <summary>
    /// Gets or sets the theovectorz.
    /// </summary>
    /// <value>The theovectorz.</value>
    public double THEOVECTORZ
    {
      get { return m_Command.Get<Point3>(m_Point.TheoVector).Z; }
      set
      {
        m_Command.Get<Point3>(m_Point.TheoVector).Z = value;
        UpdateID();
        _calculateToleranceXYZByRT.Update();
      }
    }
    /// <summary>
    /// Gets or sets the theoreportvectorx.
    /// </summary>
    /// <value>The theoreportvectorx.</value>
    public double THEOREPORTVECTORX
    {
      get { return m_Command.Get<Point3>(m_Point.ReportVector).X; }
      set 
      { 
        // The report vector does not feed into the ID, so only the tolerance calculation is
        // refreshed here.
        m_Command.Get<Point3>(m_Point.ReportVector).X = value;
        _calculateToleranceXYZByRT.Update();
      }
    }
    /// <summary>
    /// Gets or sets the theoreportvectory.
    /// </summary>
    /// <value>The theoreportvectory.</value>
    public double THEOREPORTVECTORY
    {
      get { return m_Command.Get<Point3>(m_Point.ReportVector).Y; }
      set 
      { 
        m_Command.Get<Point3>(m_Point.ReportVector).Y = value;
        _calculateToleranceXYZByRT.Update();
      }
    }
    /// <summary>
    /// Gets or sets the theoreportvectorz.
    /// </summary>
    /// <value>The theoreportvectorz.</value>
    public double THEOREPORTVECTORZ
    {
      get { return m_Command.Get<Point3>(m_Point.ReportVector).Z; }
      set 
      { 
        m_Command.Get<Point3>(m_Point.ReportVector).Z = value;
        _calculateToleranceXYZByRT.Update();
      }
    }
    #endregion THEORETICAL VALUES - X,Y,Z CENTER, VECTOR

    #region PLUS AND MINUS TOLERANCES

    /// <summary>
    /// Gets the tolerances plus.
    /// </summary>
    /// <value>The tolerances plus.</value>
    public ObservableCollection<ToleranceViewModel> TolerancesPlus
    {
      get { return m_TolerancesPlus; }
    }
    /// <summary>
    /// Gets the tolerances minus.
    /// </summary>
    /// <value>The tolerances minus.</value>
    public ObservableCollection<ToleranceViewModel> TolerancesMinus
    {
      get { return m_TolerancesMinus; }
    }
    /// <summary>
    /// Gets or sets the minust ol_ X.
    /// </summary>
    /// <value>The minust ol_ X.</value>
    public double MINUSTOL_X
    {
      get
      {
        return m_Command.Get<double>(m_Point.LowerToleranceX);
      }
      set
      {
        // The value is stored first and then added to the minus preset list, so a typed value
        // becomes a choice for every point.
        m_Command.Set(m_Point.LowerToleranceX, value);
        AddTolerancesMinus(value);

        OnPropertyChanged("MINUSTOL_X");
      }
    }
    /// <summary>
    /// Gets or sets the plust ol_ X.
    /// </summary>
    /// <value>The plust ol_ X.</value>
    public double PLUSTOL_X
    {
      get
      {
        return m_Command.Get<double>(m_Point.UpperToleranceX);
      }
      set
      {
        m_Command.Set(m_Point.UpperToleranceX, value);
        AddTolerancePlus(value);
        OnPropertyChanged("PLUSTOL_X");
      }
    }
    /// <summary>
    /// Gets or sets the minust ol_ Y.
    /// </summary>
    /// <value>The minust ol_ Y.</value>
    public double MINUSTOL_Y
    {
      get
      {
        return m_Command.Get<double>(m_Point.LowerToleranceY);
      }
      set
      {
        m_Command.Set(m_Point.LowerToleranceY, value);
        AddTolerancesMinus(value);
        OnPropertyChanged("MINUSTOL_Y");
      }
    }
    /// <summary>
    /// Gets or sets the plust ol_ Y.
    /// </summary>
    /// <value>The plust ol_ Y.</value>
    public double PLUSTOL_Y
    {
      get
      {
        return m_Command.Get<double>(m_Point.UpperToleranceY);
      }
      set
      {
        m_Command.Set(m_Point.UpperToleranceY, value);
        AddTolerancePlus(value);
        OnPropertyChanged("PLUSTOL_Y");
      }
    }
    /// <summary>
    /// Gets or sets the minust ol_ Z.
    /// </summary>
    /// <value>The minust ol_ Z.</value>
    public double MINUSTOL_Z
    {
      get
      {
        return m_Command.Get<double>(m_Point.LowerToleranceZ);
      }
      set
      {
        m_Command.Set(m_Point.LowerToleranceZ, value);
        AddTolerancesMinus(value);
        OnPropertyChanged("MINUSTOL_Z");
      }
    }
    /// <summary>
    /// Gets or sets the plust ol_ Z.
    /// </summary>
    /// <value>The plust ol_ Z.</value>
    public double PLUSTOL_Z
    {
      get
      {
        return m_Command.Get<double>(m_Point.UpperToleranceZ);
      }
      set
      {
        m_Command.Set(m_Point.UpperToleranceZ, value);
        AddTolerancePlus(value);
        OnPropertyChanged("PLUSTOL_Z");
      }
    }
    /// <summary>
    /// Gets or sets the minust ol_ RT.
    /// </summary>
    /// <value>The minust ol_ RT.</value>
    public double MINUSTOL_RT
    {
      get { return m_Command.Get<double>(m_Point.LowerToleranceRT); }
      set
      {
        m_Command.Set(m_Point.LowerToleranceRT, value);
        // The RT tolerance is the input for the calculated XYZ tolerances, so the calculation runs
        // before the preset list is updated.
        _calculateToleranceXYZByRT.Update();

        AddTolerancesMinus(value);
        OnPropertyChanged("MINUSTOL_RT");
      }
    }
    /// <summary>
    /// Gets or sets the plust ol_ RT.
    /// </summary>
    /// <value>The plust ol_ RT.</value>
    public double PLUSTOL_RT
    {
      get { return m_Command.Get<double>(m_Point.UpperToleranceRT); }
      set
      {
        m_Command.Set(m_Point.UpperToleranceRT, value);
        _calculateToleranceXYZByRT.Update();
        AddTolerancePlus(value);
        OnPropertyChanged("PLUSTOL_RT");
      }
    }
    /// <summary>
    /// Gets the selection changed command_ plust ol_ RT.
    /// </summary>
    /// <value>The selection changed command_ plust ol_ RT.</value>
    public ICommand SelectionChangedCommand_PLUSTOL_RT
    {
      get
      {
        // A new command object is created on each read; the selected item is expected to be a
        // ToleranceViewModel, and a null item is ignored.
        return new RelayCommand(p =>
        {
          if (p != null)
          {
            PLUSTOL_RT = (p as ToleranceViewModel).d;
          }
        });
      }
    }
    /// <summary>
    /// Gets the selection changed command_ minust ol_ RT.
    /// </summary>
    /// <value>The selection changed command_ minust ol_ RT.</value>
    public ICommand SelectionChangedCommand_MINUSTOL_RT
    {
      get
      {
        return new RelayCommand(p =>
        {
          if (p != null)
          {
            MINUSTOL_RT = (p as ToleranceViewModel).d;
          }
        });
      }
    }
    #endregion PLUS AND MINUS TOLERANCES

    #region T1, T2, T3
    /// <summary>
    /// Gets or sets the t1.
    /// </summary>
    /// <value>The t1.</value>
    public string T1
    {
      get { return m_Command.Get<string>(m_Point.T1); }

      set
      {
        m_Command.Set(m_Point.T1, value);
        // Only T1 pushes comments to the CAD selection; T2 and T3 are only stored.
        m_Command.CADSelectionManager.UpdateCommentsMP(m_Command.CADSelectionCommands, true);
        OnPropertyChanged("T1");
      }
    }
    /// <summary>
    /// Gets or sets the t2.
    /// </summary>
    /// <value>The t2.</value>
    public string T2
    {
      get { return m_Command.Get<string>(m_Point.T2); }

      set
      {
        m_Command.Set(m_Point.T2, value);
        OnPropertyChanged("T2");
      }
    }
    /// <summary>
    /// Gets or sets the t3.
    /// </summary>
    /// <value>The t3.</value>
    public string T3
    {
      get { return m_Command.Get<string>(m_Point.T3); }

      set
      {
        m_Command.Set(m_Point.T3, value);
        OnPropertyChanged("T3");
      }
    }
    #endregion T1, T2, T3

    #region ERULE
    /// <summary>
    /// Gets a value indicating whether this instance is e rule.
    /// </summary>
    /// <value><c>true</c> if this instance is e rule; otherwise, <c>false</c>.</value>
    public bool IsERule
    {
      get { return !(m_Command.NamingRule.IsNewMeasurementType); }
    }

    /// <summary>
    /// Gets or sets the erulestring.
    /// </summary>
    /// <value>The erulestring.</value>
    public ERuleViewModel ERULESTRING
    {
      get 
      {
        string strValue = m_Command.Get<string>(m_Point.ERule);
        // Returns null when the stored code is not among the sixteen known codes.
        return _ERuleViewModels.Find(i => { return i.Name == strValue; });
      }
      set
      {
        // value must not be null, because Name is read without a check.
        m_Command.Set(m_Point.ERule, value.Name);
        OnPropertyChanged("ERULESTRING");

        // Unlike SetupDimensions, this replaces the flags outright, so flags a new rule does not
        // cover are cleared.
        ERule ERuleObj = new ERule(m_Command.ERuleString(m_Point), ERuleType.Point);
        ISDIMENSIONX = ERuleObj.IsDimensionInX();
        ISDIMENSIONY = ERuleObj.IsDimensionInY();
        ISDIMENSIONZ = ERuleObj.IsDimensionInZ();
        ISDIMENSIONRT = ERuleObj.IsDimensionInRT();

        UpdateID();
      }
    }
    #endregion ERULE

    /// <summary>
    /// Holds the current value of TRule
    /// </summary>
    TRuleViewModel _selectedTRule = null;
    TRuleViewModel _oldSelectedTRule = null;

    /// <summary>
    /// Gets or sets the selected t rule.
    /// </summary>
    /// <value>The selected t rule.</value>
    public TRuleViewModel SelectedTRule
    {
      get { return _selectedTRule; }
      set
      {
        // Ignores selection changes caused by rebuilding or editing the list.
        if (_dontSelect) return;

        _selectedTRule = value;

        if (_selectedTRule != null)
          _oldSelectedTRule = _selectedTRule;
        else
        {
          OnPropertyChanged("SelectedTRule");
          return;
        }

        // Each tolerance assignment below runs its full setter, adding values to the presets and
        // refreshing the RT calculation.
        NewTRuleName = _selectedTRule.Name;

        PLUSTOL_X = _selectedTRule.TRule.PlusTolX;
        PLUSTOL_Y = _selectedTRule.TRule.PlusTolY;
        PLUSTOL_Z = _selectedTRule.TRule.PlusTolZ;
        PLUSTOL_RT = _selectedTRule.TRule.PlusTolRT;

        MINUSTOL_X = _selectedTRule.TRule.MinusTolX;
        MINUSTOL_Y = _selectedTRule.TRule.MinusTolY;
        MINUSTOL_Z = _selectedTRule.TRule.MinusTolZ;
        MINUSTOL_RT = _selectedTRule.TRule.MinusTolRT;

        OnPropertyChanged("SelectedTRule");
        OnPropertyChanged("TRuleDeleteText");
        OnPropertyChanged("TRuleSaveText");
      }
    }

    /// <summary>
    /// Gets or sets the name of the t rule.
    /// </summary>
    /// <value>The name of the t rule.</value>
    public string NewTRuleName
    {
      get { return _newTRuleName; }
      set
      {
        // Blocked while the list is being rebuilt, so the bound text box cannot clear the name.
        if (_dontSelect) return;

        _newTRuleName = value;

        // so that SaveAs name can be edited after your goto a previous tNew name is a copy of (and will
        // be lost when you hit enter) and it is not commited  in m_ViewModel_VWDialog.TRules.Add
        if (_selectedTRule == null && _oldSelectedTRule != null)
          _oldSelectedTRule.Name = _newTRuleName;

        OnPropertyChanged("NewTRuleName");
        OnPropertyChanged("TRuleDeleteText");
        OnPropertyChanged("TRuleSaveText");
        OnPropertyChanged("CanTRuleDelete");
        OnPropertyChanged("CanTRuleSave");
      }
    }

    /// <summary>
    /// Gets the t rule save.
    /// </summary>
    /// <value>The t rule save.</value>
    public ICommand TRuleSave
    {
      get
      {
        return new RelayCommand(p =>
        {
          DoTRuleSave();
        });
      }
    }

    /// <summary>
    /// Gets the t rule delete.
    /// </summary>
    /// <value>The t rule delete.</value>
    public ICommand TRuleDelete
    {
      get
      {
        return new RelayCommand(p =>
        {
          DoTRuleDelete();
        });
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance can t rule save.
    /// </summary>
    /// <value><c>true</c> if this instance can t rule save; otherwise, <c>false</c>.</value>
    public bool CanTRuleSave
    {
      get
      {
        if (String.IsNullOrEmpty(NewTRuleName)) return false;

        return true;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance can t rule delete.
    /// </summary>
    /// <value><c>true</c> if this instance can t rule delete; otherwise, <c>false</c>.</value>
    public bool CanTRuleDelete
    {
      get
      {
        String name = NewTRuleName;

        if (String.IsNullOrEmpty(name)) return false;

        var test = m_Command.VWDialog.TRules.Find(i => { return i.Name == name; });
        if (test == null)
        {
          return false;
        }
        return true;
      }
    }
    /// <summary>
    /// Does the delete.
    /// </summary>
    private void DoTRuleDelete()
    {
      String name = NewTRuleName;

      if (String.IsNullOrEmpty(name))
        return;

      // Uses one index on both lists; this depends on TRules mirroring VWDialog.TRules in the same
      // order.
      int index = m_Command.VWDialog.TRules.FindIndex(i => { return i.Name == name; });
      if (index >= 0)
      {
        // Removing the selected item makes the view push a null selection, which is suppressed
        // here.
        using (new Utils.ScopedReset<bool>(() => { return _dontSelect; }, i => { _dontSelect = i; }, true))
        {
          m_Command.VWDialog.TRules.RemoveAt(index);
          TRules.RemoveAt(index);
        }
      }

      // The event is fired even when no rule had that name, so other points still refresh.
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
    /// Does the t rule save.
    /// </summary>
    private void DoTRuleSave()
    {
      String name = NewTRuleName;

      if (String.IsNullOrEmpty(name))
        return;

      TRule tRule = new TRule()
      {
        Name = name,
        PlusTolX = PLUSTOL_X,
        PlusTolY = PLUSTOL_Y,
        PlusTolZ = PLUSTOL_Z,
        PlusTolRT = PLUSTOL_RT,
        MinusTolX = MINUSTOL_X,
        MinusTolY = MINUSTOL_Y,
        MinusTolZ = MINUSTOL_Z,
        MinusTolRT = MINUSTOL_RT
      };

      var index = m_Command.VWDialog.TRules.FindIndex(i => { return i.Name == name; });
      if (index < 0)
      {
        // Only the add branch is guarded; replacing an item in place keeps the list length and
        // index alignment.
        using (new Utils.ScopedReset<bool>(() => { return _dontSelect; }, i => { _dontSelect = i; }, true))
        {
          m_Command.VWDialog.TRules.Add(tRule);
          TRules.Add(new TRuleViewModel(tRule));
        }
      }
      else
      {
        // An existing rule with the same name is overwritten by the current values.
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
    /// Gets the t rule save text.
    /// </summary>
    /// <value>The t rule save text.</value>
    public string TRuleSaveText
    {
      get
      {
        if (CanTRuleSave)
          return "Save " + NewTRuleName;

        return "Save";
      }
    }

    /// <summary>
    /// Gets the t rule delete text.
    /// </summary>
    /// <value>The t rule delete text.</value>
    public string TRuleDeleteText
    {
      get
      {
        if (CanTRuleDelete)
          return "Delete " + NewTRuleName;

        return "Delete";
      }
    }

    #region TEMP
    /// <summary>
    /// Gets a value indicating whether [show t rule].
    /// </summary>
    /// <value><c>true</c> if [show t rule]; otherwise, <c>false</c>.</value>
    public bool SHOWTRULE
    {
      get { return true; }
    }
    /// <summary>
    /// Gets the flip rt vector.
    /// </summary>
    /// <value>The flip rt vector.</value>
    public ICommand FlipRTVector
    {
      get
      {
        return new RelayCommand(p =>
        {
          DoFlipRTVector();
        });
      }
    }

    /// <summary>
    /// Gets the reset rt vector.
    /// </summary>
    /// <value>The reset rt vector.</value>
    public ICommand ResetRTVector
    {
      get
      {
        return new RelayCommand(p =>
        {
          DoResetRTVector();
        });
      }
    }
    /// <summary>
    /// Gets the normalize rt vector.
    /// </summary>
    /// <value>The normalize rt vector.</value>
    public ICommand NormalizeRTVector
    {
      get
      {
        return new RelayCommand(p =>
        {
          DoNormalizeRTVector();
        });
      }
    }

    /// <summary>
    /// Does the flip rt vector.
    /// </summary>
    private void DoFlipRTVector()
    {
      // The vector is changed in place and redrawn; no property change is raised here.
      m_Command.Get<Point3>(m_Point.ReportVector).Invert();
      m_Command.CADSelectionManager.Draw();
    }

    /// <summary>
    /// Does the reset rt vector.
    /// </summary>
    private void DoResetRTVector()
    {
      // Copies the nominal vector's components into the report vector, which stays a separate
      // object.
      m_Command.Get<Point3>(m_Point.ReportVector).Copy(m_Command.Get<Point3>(m_Point.TheoVector));
      m_Command.CADSelectionManager.Draw();
    }

    /// <summary>
    /// Does the normalize rt vector.
    /// </summary>
    private void DoNormalizeRTVector()
    {
      m_Command.Get<Point3>(m_Point.ReportVector).Normalize();
      m_Command.CADSelectionManager.Draw();
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is dimensionx].
    /// </summary>
    /// <value><c>true</c> if [is dimensionx]; otherwise, <c>false</c>.</value>
    public bool ISDIMENSIONX
    {
      get { return m_Command.Get<bool>(m_Point.IsDimensionX); }
      set
      {
        m_Command.Set(m_Point.IsDimensionX, value);
        OnPropertyChanged("ISDIMENSIONX");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is dimensiony].
    /// </summary>
    /// <value><c>true</c> if [is dimensiony]; otherwise, <c>false</c>.</value>
    public bool ISDIMENSIONY
    {
      get { return m_Command.Get<bool>(m_Point.IsDimensionY); }
      set
      {
        m_Command.Set(m_Point.IsDimensionY, value);
        OnPropertyChanged("ISDIMENSIONY");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is dimensionz].
    /// </summary>
    /// <value><c>true</c> if [is dimensionz]; otherwise, <c>false</c>.</value>
    public bool ISDIMENSIONZ
    {
      get { return m_Command.Get<bool>(m_Point.IsDimensionZ); }
      set
      {
        m_Command.Set(m_Point.IsDimensionZ, value);
        OnPropertyChanged("ISDIMENSIONZ");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is dimensionrt].
    /// </summary>
    /// <value><c>true</c> if [is dimensionrt]; otherwise, <c>false</c>.</value>
    public bool ISDIMENSIONRT
    {
      get { return m_Command.Get<bool>(m_Point.IsDimensionRT); }
      set
      {
        m_Command.Set(m_Point.IsDimensionRT, value);
        OnPropertyChanged("ISDIMENSIONRT");
      }
    }
    #endregion TEMP
    #region SKIP

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="ViewModel_MeasurePoint" /> is skip.
    /// </summary>
    /// <value><c>true</c> if skip; otherwise, <c>false</c>.</value>
    public bool SKIP
    {
      get { return m_Command.Get<int>(m_Point.Skip) != 0; }
      set
      {
        // Skip is stored as an integer, 1 or 0; the getter treats any value other than 0 as set.
        m_Command.Set(m_Point.Skip, value ? 1 : 0);
        OnPropertyChanged("SKIP");

        // recompute the CAD Selection Manager. 
        m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly);
        m_Command.CADSelectionManager.Draw();
        
        m_Command.RefreshPathLines();
      }
    }

    /// <summary>
    /// Gets a value indicating whether [can be skipped].
    /// </summary>
    /// <value><c>true</c> if [can be skipped]; otherwise, <c>false</c>.</value>
    public bool CANBESKIPPED
    {
      get
      {
        // A point with no skip control can never be skipped.
        if (m_Point.CanBeSkipped == null) 
          return false;

        return m_Command.Get<bool>(m_Point.CanBeSkipped.Id);
      }
    }
    #endregion SKIP

    /// <summary>
    /// Gets a value indicating whether [is readonly id].
    ///     where this is the master dialog.
    /// </summary>
    /// <value><c>true</c> if [is readonly id]; otherwise, <c>false</c>.</value>
    public bool IsReadonlyID
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    /// <value>The description.</value>
    public string Description
    {
      get { return m_Description; }
      set
      {
        m_Description = value;
        OnPropertyChanged("Description");
      }
    }

    /// <summary>
    /// Gets or sets the color of the foreground.
    /// </summary>
    /// <value>The color of the foreground.</value>
    public Brush ForegroundColor
    {
      get { return m_ForegroundColor; }
      set
      {
        m_ForegroundColor = value;
        OnPropertyChanged("ForegroundColor");
      }
    }

    /// <summary>
    /// Gets the number of decimal places.
    /// </summary>
    /// <value>The number of decimal places.</value>
    public int NumberOfDecimalPlaces { get { return m_Command.NumberOfDecimalPlaces; } }

    /// <summary>
    /// Gets the number of decimal places2.
    /// </summary>
    /// <value>The number of decimal places2.</value>
    public int NumberOfDecimalPlaces2 { get { return m_Command.NumberOfDecimalPlaces2; } }

    /// <summary>
    /// Gets or sets a value indicating whether [show vector].
    /// </summary>
    /// <value><c>true</c> if [show vector]; otherwise, <c>false</c>.</value>
    public bool ShowVector
    {
      get { return m_ShowVector; }
      set
      {
        // Hiding the nominal vector hides the report vector too; showing it again leaves the
        // report vector as it was.
        if (!value)
          ShowReportVector = value;

        m_ShowVector = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [show report vector].
    /// </summary>
    /// <value><c>true</c> if [show report vector]; otherwise, <c>false</c>.</value>
    public bool ShowReportVector
    {
      get { return m_ShowReportVector; }
      set { m_ShowReportVector = value; }
    }

    /// <summary>
    /// Holds the value of <see cref="CALCULATETOLXYZBYRT"/>
    /// </summary>
    bool _calculateTolXYZByRT = false;

    /// <summary>
    /// Gets or sets a value indicating whether [calculate tolxyz by rt].
    /// Keeps track of whether the function is calculated
    /// </summary>
    /// <value><c>true</c> if [calculate tolxyz by rt]; otherwise, <c>false</c>.</value>
    public bool CALCULATETOLXYZBYRT
    {
      get { return _calculateTolXYZByRT; }
      set
      {
        _calculateTolXYZByRT = value;

        _calculateToleranceXYZByRT.IsCalculated = value;
        _calculateToleranceXYZByRT.Update();

        OnPropertyChanged("CALCULATETOLXYZBYRT");
        OnPropertyChanged("IsTolXYZEnabled");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is TolXYZ enabled (and thus toleranceXYZ cannot
    /// be changed).
    /// </summary>
    /// <value>The IS tol XYZ enabled.</value>
    public bool IsTolXYZEnabled
    {
      // The XYZ fields can be edited only while they are not derived from RT.
      get { return !CALCULATETOLXYZBYRT; }
    }
    #endregion PROPERTIES

    #region ICONTROLLER
    /// <summary>
    /// Gets the feature information.
    /// </summary>
    /// <value>The feature information.</value>
    public MeasurePointInfo FeatureInfo { get { return m_Point; } }
    /// <summary>
    /// Gets the valid properties list.
    /// </summary>
    /// <value>The valid properties list.</value>
    public override List<string> ValidPropertiesList
    {
      get
      {
        return new List<string>()
        {  
          // basic arguments from master dialog
          m_Point.Skip,
          m_Point.LowerToleranceX, 
          m_Point.LowerToleranceY,
          m_Point.LowerToleranceZ,
          m_Point.LowerToleranceRT,
          m_Point.ERule,
          m_Point.UpperToleranceX,
          m_Point.UpperToleranceY,
          m_Point.UpperToleranceZ,
          m_Point.UpperToleranceRT,
          m_Point.IsDimensionX,
          m_Point.IsDimensionY,
          m_Point.IsDimensionZ,
          m_Point.IsDimensionRT,
          m_Point.T1,m_Point.T2,m_Point.T3,
          };
      }
    }
    #endregion ICONTROLLER

    public void VM_ReloadTRuleIfNeeded()
    {
      ReloadTRuleIfNeeded();
    }

    private void ReloadTRuleIfNeeded()
    {
      if (_selectedTRule != null && _selectedTRule.TRule != null)
      {
        // The TRuleViewModel may be wrong
        if (PLUSTOL_X != _selectedTRule.TRule.PlusTolX) PLUSTOL_X = _selectedTRule.TRule.PlusTolX;
        if (PLUSTOL_Y != _selectedTRule.TRule.PlusTolY) PLUSTOL_Y = _selectedTRule.TRule.PlusTolY;
        if (PLUSTOL_Z != _selectedTRule.TRule.PlusTolZ) PLUSTOL_Z = _selectedTRule.TRule.PlusTolZ;
        if (PLUSTOL_RT != _selectedTRule.TRule.PlusTolRT) PLUSTOL_RT = _selectedTRule.TRule.PlusTolRT;

        if (MINUSTOL_X != _selectedTRule.TRule.MinusTolX) MINUSTOL_X = _selectedTRule.TRule.MinusTolX;
        if (MINUSTOL_Y != _selectedTRule.TRule.MinusTolY) MINUSTOL_Y = _selectedTRule.TRule.MinusTolY;
        if (MINUSTOL_Z != _selectedTRule.TRule.MinusTolZ) MINUSTOL_Z = _selectedTRule.TRule.MinusTolZ;
        if (MINUSTOL_RT != _selectedTRule.TRule.MinusTolRT) MINUSTOL_RT = _selectedTRule.TRule.MinusTolRT;
      }
    }
  }
}
