/*
 * Presents one circle feature in a dialog as bindable properties. Each getter and setter reads or
 * writes a value held by the command object, under a key name taken from the CircleInfo or under a
 * fixed tolerance key, and then raises a property-changed notification. The constructor registers
 * DataChangedEvent with the command's listener, and that handler maps incoming keys back to
 * property names so the view refreshes. Tolerance setters also feed the plus and minus tolerance
 * lists, and RT setters rerun the XYZ-by-RT helper. Named tolerance rules stay index-aligned
 * between the dialog's list and TRules, and saving or deleting one fires a "TRules" event so other
 * hosts rebuild their copies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Input;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;
using Color = System.Drawing.Color;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// The class serves ITRulesHost through TRules and NewTRuleName, which DataChangedEvent reads
    /// back from other hosts. It serves ICalculateToleranceXYZByRT through FeatureInfo, which hands
    /// the helper this circle.
    /// </summary>
    public class ViewModel_Circle : ViewModel_VWMP_Base, ITRulesHost, IERuleHost ,ICalculateToleranceXYZByRT
    {

        /// <summary>
        /// Holds the key names used to look up this circle's values in the command; the view model
        /// keeps no copies of those values itself.
        /// </summary>
        private CircleInfo                      m_Circle;
        private string                          m_Description;
        /// <summary>
        /// WPF brush used as the text colour; set in the constructor and again when the circle's
        /// colour key arrives in DataChangedEvent.
        /// </summary>
        private System.Windows.Media.Brush      m_ForegroundColor;
        /// <summary>
        /// Built by SetupTRules in the same order as the dialog's TRules list, so one index
        /// addresses the same rule in both; DoTRuleSave and DoTRuleDelete depend on that alignment.
        /// </summary>
        public ObservableCollection<TRuleViewModel> TRules { get; private set; }
        public ObservableCollection<ERuleViewModel> ERuleViewModels { get; private set; } 

        public IQuataBex Command { get { return m_Command; } }

        /// <summary>
        /// Fixed set of E-rule choices, each a code paired with a resource text. ERULESTRING finds
        /// the stored code here by exact Name match, so a stored code missing from this list makes
        /// that getter return null.
        /// </summary>
        private List<ERuleViewModel> _ERuleViewModels = new List<ERuleViewModel>
                {
                    new ERuleViewModel("O"  , AppRes.ERuleDiameter       ),

                    new ERuleViewModel("X"  , AppRes.ERuleXDirection     ),
                    new ERuleViewModel("Y"  , AppRes.ERuleYDirection     ),
                    new ERuleViewModel("Z"  , AppRes.ERuleZDirection     ),

                    new ERuleViewModel("A"  , AppRes.ERuleXYDirection    ),
                    new ERuleViewModel("B"  , AppRes.ERuleXZDirection    ),
                    new ERuleViewModel("C"  , AppRes.ERuleYZDirection    ),

                    new ERuleViewModel("D"  , AppRes.ERuleXYZDirection   ),

                    new ERuleViewModel("U"  , AppRes.ERuleDXDirection    ),
                    new ERuleViewModel("V"  , AppRes.ERuleDYDirection    ),
                    new ERuleViewModel("W"  , AppRes.ERuleDZDirection    ),

                    new ERuleViewModel("E"  , AppRes.ERuleDXYDirection   ),
                    new ERuleViewModel("F"  , AppRes.ERuleDXZDirection   ),
                    new ERuleViewModel("G"  , AppRes.ERuleDYZDirection   ),

                    new ERuleViewModel("H"  , AppRes.ERuleDXYZDirection  ),

                    new ERuleViewModel("_"  , AppRes.ERuleNoOutput       ),

                };

        /// <summary>
        /// Property names passed to the base class's DataChangedValidProperties on every accepted
        /// data change and exposed through ValidPropertiesList.
        /// </summary>
        private List<string> ValidProperties = new List<string>
                {
                    "MINUSTOL_X",
                    "PLUSTOL_X" ,
                    "MINUSTOL_Y",
                    "PLUSTOL_Y" ,
                    "MINUSTOL_Z",
                    "PLUSTOL_Z",
                    "MINUSTOL_RT",
                    "PLUSTOL_RT",
                    "MINUSTOL_D",
                    "PLUSTOL_D" ,
                    "T1",
                    "T2",
                    "T3",
                    "ERULESTRING",
                    "ISDIMENSIONX",
                    "ISDIMENSIONY",
                    "ISDIMENSIONZ",
                    "ISDIMENSIONRT",
                    "ISDIMENSIOND",
                };

        /// <summary>
        /// Order matters: m_Circle is set before the helper is created so FeatureInfo already
        /// returns it, and the helper exists before the final CALCULATETOLXYZBYRT assignment, whose
        /// setter calls its Update.
        /// </summary>
        public ViewModel_Circle( QuataBex Command, CircleInfo Circle, string Description )
            : base( Command )
        {
            // Subscribes before any property is set; the handler ignores events unless the command
            // is in VW dialog mode and not executing.
            m_Command.Listener.Add( DataChangedEvent );

            m_Circle        = Circle;
            m_Description   = Description;

            _calculateToleranceXYZByRT  = new CalculateToleranceXYZByRT( this );
            ERuleViewModels             = new ObservableCollection<ERuleViewModel>();
            // Adds the same instances rather than new ones, so the object ERULESTRING returns from
            // _ERuleViewModels is also an element of the bound collection and the view can show it
            // as selected.
            foreach ( ERuleViewModel I in _ERuleViewModels )
            {
                ERuleViewModels.Add( I );
            }

            SetupTRules();

            // Initial lists come from the dialog; DataChangedEvent rebuilds them when a
            // "TolerancesPlus" or "TolerancesMinus" key arrives.
            m_TolerancesPlus    = ToleranceViewModel.GetTolerancesOC( m_Command.VWDialog.TolerancesPlus  );
            m_TolerancesMinus   = ToleranceViewModel.GetTolerancesOC( m_Command.VWDialog.TolerancesMinus );

            // Can only switch dimension flags on, never off; see SetupDimensions.
            SetupDimensions();
            // In insert mode the feature ID is recomputed once up front; otherwise it changes only
            // when a setter or RT vector action below calls UpdateID.
            if ( m_Command.IsInsertMode )
            {
                UpdateID();
            }

            OnPropertyChanged( "ProbeDiameter" );
            // The colour is looked up from the circle, with Color.Blue passed to GetColor.
            m_ForegroundColor   = GetColor( m_Circle, Color.Blue );
            // Assigning through the setter rather than the field pushes the same value back into
            // the helper, runs its Update and raises CALCULATETOLXYZBYRT and IsTolXYZEnabled.
            CALCULATETOLXYZBYRT = _calculateToleranceXYZByRT.IsCalculated;
        }

        /// <summary>
        /// Branches are tried in order, and only the first match raises notifications. Most compare
        /// case-insensitively against the circle's key names, but "NAMINGRULES" uses ==, so it
        /// matches only that exact casing. DataChangedValidProperties runs for every accepted key
        /// before any branch is tested.
        /// </summary>
        public void DataChangedEvent( string i_Key, object i_Obj, Guid i_Guid )
        {
            // Events during execution or outside the VW dialog are dropped entirely, including the
            // valid-property pass below.
            if ( !m_Command.IsVWDialog || m_Command.IsExecuting )
            {
                return;
            }

            DataChangedValidProperties( i_Key, ValidProperties );

            // Example: with m_Circle.Id "Cir1", the keys "CIR1" and "cir1" both raise ID.
            if ( String.Compare( i_Key, m_Circle.Id, true ) == 0 )
            {
                OnPropertyChanged( "ID" );
            }
            else if ( String.Compare( i_Key, m_Circle.DimensionName, true ) == 0 )
            {
                OnPropertyChanged( "DIMID" );
            }
            else if ( String.Compare( i_Key, m_Circle.TheoCoord, true ) == 0 )
            {
                // One coordinate key covers the whole point, so all three component properties are
                // raised.
                OnPropertyChanged( "THEOCENTERX" );
                OnPropertyChanged( "THEOCENTERY" );
                OnPropertyChanged( "THEOCENTERZ" );
            }
            else if ( String.Compare( i_Key, m_Circle.TheoVector, true ) == 0 )
            {
                OnPropertyChanged( "THEOVECTORX" );
                OnPropertyChanged( "THEOVECTORY" );
                OnPropertyChanged( "THEOVECTORZ" );
                // As in the vector setters, the helper reruns after a vector change, and the
                // enabled state of the XYZ tolerance fields is re-raised.
                _calculateToleranceXYZByRT.Update();
                OnPropertyChanged("IsTolXYZEnabled");
            }
            else if ( String.Compare( i_Key, m_Circle.ReportVector, true ) == 0 )
            {
                OnPropertyChanged( "THEOREPORTVECTORX" );
                OnPropertyChanged( "THEOREPORTVECTORY" );
                OnPropertyChanged( "THEOREPORTVECTORZ" );
                _calculateToleranceXYZByRT.Update();
                OnPropertyChanged("IsTolXYZEnabled");
            }
            else if ( String.Compare( i_Key, m_Circle.TheoDiameter, true ) == 0 )
            {
                OnPropertyChanged( "THEODIAMETER" );
            }
            else if ( i_Key == "NAMINGRULES" )
            {
                OnPropertyChanged( "IsReadonlyID" );
                OnPropertyChanged( "IsERule" );

                // Only the view model whose VWMP is the command's current one re-reads the
                // helper's flag and reruns it.
                if ( VWMP == m_Command.VWMP )
                {
                    CALCULATETOLXYZBYRT = _calculateToleranceXYZByRT.IsCalculated;
                    _calculateToleranceXYZByRT.Update();
                }
            }
            else if ( String.Compare( i_Key, "TolerancesPlus", true ) == 0 )
            {
                // The list is rebuilt from the dialog rather than edited, so the view receives a
                // new collection instance.
                m_TolerancesPlus = ToleranceViewModel.GetTolerancesOC( m_Command.VWDialog.TolerancesPlus );
                OnPropertyChanged( "TolerancesPlus" );
            }
            else if ( String.Compare( i_Key, "TolerancesMinus", true ) == 0 )
            {
                m_TolerancesMinus = ToleranceViewModel.GetTolerancesOC( m_Command.VWDialog.TolerancesMinus );
                OnPropertyChanged( "TolerancesMinus" );
            }
            else if ( String.Compare( i_Key, "TRules", true ) == 0 )
            {
                // Events this instance fired itself are skipped because its own TRules are already
                // current. Another host's NewTRuleName is passed on so this host's name field can
                // be reconciled.
                if ( i_Obj != this )
                {
                    if ( i_Obj is ITRulesHost )
                    {
                        RefreshTRulesFromOther( (i_Obj as ITRulesHost).NewTRuleName );
                    }
                }
            }
            else if ( String.Compare( i_Key, m_Circle.Color, true ) == 0 )
            {
                // Assigned through the property so the view is notified.
                ForegroundColor = GetColor( m_Circle, Color.Blue );
            }
            else if ( String.Compare( i_Key, m_Circle.T1, true ) == 0 )
            {
                OnPropertyChanged( "T1" );
            }
            else if ( String.Compare( i_Key, m_Circle.T2, true ) == 0 )
            {
                OnPropertyChanged( "T2" );
            }
            else if ( String.Compare( i_Key, m_Circle.T3, true ) == 0 )
            {
                OnPropertyChanged( "T3" );
            }
            else if ( String.Compare( i_Key, m_Circle.LowerToleranceX, true ) == 0 )
            {
                OnPropertyChanged( "MINUSTOL_X" );
            }
            else if ( String.Compare( i_Key, m_Circle.LowerToleranceY, true ) == 0 )
            {
                OnPropertyChanged( "MINUSTOL_Y" );
            }
            else if ( String.Compare( i_Key, m_Circle.LowerToleranceZ, true ) == 0 )
            {
                OnPropertyChanged( "MINUSTOL_Z" );
            }
            else if ( String.Compare( i_Key, m_Circle.UpperToleranceX, true ) == 0 )
            {
                OnPropertyChanged( "PLUSTOL_X" );
            }
            else if ( String.Compare( i_Key, m_Circle.UpperToleranceY, true ) == 0 )
            {
                OnPropertyChanged( "PLUSTOL_Y" );
            }
            else if ( String.Compare( i_Key, m_Circle.UpperToleranceZ, true ) == 0 )
            {
                OnPropertyChanged( "PLUSTOL_Z" );
            }
        }

        /// <summary>
        /// Replaces the whole collection with fresh wrappers over the dialog's rules, so a
        /// previously selected wrapper is no longer an element of TRules.
        /// </summary>
        private void SetupTRules()
        {
            this.TRules = new ObservableCollection<TRuleViewModel>();
            foreach ( TRule I in m_Command.VWDialog.TRules )
            {
                TRules.Add( new TRuleViewModel( I ) );
            }
        }

        /// <summary>
        /// Rebuilds TRules after another host changed the shared list. The typed name is kept
        /// unless the other host just saved or deleted that same name. Example: this host holds
        /// "Fine"; the other fires with "Fine", so the field is cleared; if it fires with "Coarse",
        /// "Fine" is kept.
        /// </summary>
        private void RefreshTRulesFromOther( string OtherTRuleName )
        {
            // Saved first; while _dontSelect is true around the notification, the SelectedTRule
            // and NewTRuleName setters return without changing anything.
            string SavedTRuleName = NewTRuleName;
            SetupTRules();
            using ( new Utils.ScopedReset<bool>( () => { return _dontSelect; }, i => { _dontSelect = i; }, true ) )
            {
                OnPropertyChanged( "TRules" );
            }

            if ( OtherTRuleName == SavedTRuleName )
            {
                // Writes the field directly, bypassing the setter, so _oldSelectedTRule is not
                // renamed; the notifications below refresh the view.
                _newTRuleName = null;
            }
            else
            {
                _newTRuleName = SavedTRuleName;
            }

            OnPropertyChanged( "NewTRuleName" );
            OnPropertyChanged( "TRuleDeleteText" );
            OnPropertyChanged( "TRuleSaveText" );
        }

        /// <summary>
        /// Combines with OR, so a flag already true in the command stays true even when the
        /// circle's E-rule string does not include that direction. ERULESTRING's setter, by
        /// contrast, overwrites every flag. ISDIMENSIONRT is left untouched here.
        /// </summary>
        private void SetupDimensions()
        {
            ERule E = new ERule( m_Command.ERuleString( m_Circle ), ERuleType.Hole );
            ISDIMENSIONX    = ISDIMENSIONX || E.IsDimensionInX();
            ISDIMENSIONY    = ISDIMENSIONY || E.IsDimensionInY();
            ISDIMENSIONZ    = ISDIMENSIONZ || E.IsDimensionInZ();
            ISDIMENSIOND    = ISDIMENSIOND || E.IsDimensionInD();

        }

        /// <summary>
        /// The collection goes by ref so the helper can replace it. Only when the helper returns
        /// true are the list and all five plus tolerance properties re-raised.
        /// </summary>
        private void AddTolerancesPlus( double tol )
        {
            if ( ToleranceViewModel.AddTolerancePlus( m_Command, ref m_TolerancesPlus, tol ) )
            {
                OnPropertyChanged( "TolerancesPlus" );
                OnPropertyChanged( "PLUSTOL_X" );
                OnPropertyChanged( "PLUSTOL_Y" );
                OnPropertyChanged( "PLUSTOL_Z" );
                OnPropertyChanged( "PLUSTOL_RT" );
                OnPropertyChanged( "PLUSTOL_D" );
            }
        }

        /// <summary>
        /// Mirror of AddTolerancesPlus for the minus list and the five minus tolerance properties.
        /// </summary>
        private void AddTolerancesMinus( double tol )
        {
            if ( ToleranceViewModel.AddToleranceMinus( m_Command, ref m_TolerancesMinus, tol ) )
            {
                OnPropertyChanged( "TolerancesMinus" );
                OnPropertyChanged( "MINUSTOL_X" );
                OnPropertyChanged( "MINUSTOL_Y" );
                OnPropertyChanged( "MINUSTOL_Z" );
                OnPropertyChanged( "MINUSTOL_RT" );
                OnPropertyChanged( "MINUSTOL_D" );
            }
        }

        /// <summary>
        /// Passes false to the command's UpdateFeatureID. Called after centre, vector and E-rule
        /// changes and after each RT vector action, but not after diameter or tolerance changes.
        /// </summary>
        private void UpdateID()
        {
            m_Command.UpdateFeatureID( m_Circle, false );
        }

        #region Properties

        /// <summary>
        /// The getter reads the circle's Id key; the setter writes the value under both the literal
        /// "ID" key and that circle key.
        /// </summary>
        public string ID
        {
            get { return m_Command.Get<string>( m_Circle.Id ); }
            set
            {
                m_Command.Set( "ID", value );
                m_Command.Set( m_Circle.Id, value );
                OnPropertyChanged( "ID" );
            }
        }

        public string DIMID
        {
            get { return m_Command.Get<string>( m_Circle.DimensionName ); }
            set
            {
                m_Command.Set( m_Circle.DimensionName, value );
                OnPropertyChanged( "DIMID" );
            }
        }

        /// <summary>
        /// Constant true; DataChangedEvent still re-raises it on NAMINGRULES.
        /// </summary>
        public bool IsReadonlyID
        {
            get{ return true; }
        }

        /// <summary>
        /// Writes the component onto the Point3 that Get returns, then recomputes the ID. This
        /// setter raises no notification itself.
        /// </summary>
        public double THEOCENTERX
        {
            get { return m_Command.Get<Point3>( m_Circle.TheoCoord ).X; }
            set
            {
                m_Command.Get<Point3>( m_Circle.TheoCoord ).X = value;
                UpdateID();
            }
        }

        public double THEOCENTERY
        {
            get { return m_Command.Get<Point3>( m_Circle.TheoCoord ).Y; }
            set
            {
                m_Command.Get<Point3>( m_Circle.TheoCoord ).Y = value;
                UpdateID();
            }
        }

        public double THEOCENTERZ
        {
            get { return m_Command.Get<Point3>( m_Circle.TheoCoord ).Z; }
            set
            {
                m_Command.Get<Point3>( m_Circle.TheoCoord ).Z = value;
                UpdateID();
            }
        }

        /// <summary>
        /// Vector setters follow the centre pattern and also rerun the RT helper after the ID
        /// update.
        /// </summary>
        public double THEOVECTORX
        {
            get { return m_Command.Get<Point3>( m_Circle.TheoVector ).X; }
            set
            {
                m_Command.Get<Point3>( m_Circle.TheoVector ).X = value;
                UpdateID();
                _calculateToleranceXYZByRT.Update();
            }
        }

        public double THEOVECTORY
        {
            get { return m_Command.Get<Point3>( m_Circle.TheoVector ).Y; }
            set
            {
                m_Command.Get<Point3>( m_Circle.TheoVector ).Y = value;
                UpdateID();
                _calculateToleranceXYZByRT.Update();
            }
        }

        public double THEOVECTORZ
        {
            get { return m_Command.Get<Point3>( m_Circle.TheoVector ).Z; }
            set
            {
                m_Command.Get<Point3>( m_Circle.TheoVector ).Z = value;
                UpdateID();
                _calculateToleranceXYZByRT.Update();
            }
        }

        /// <summary>
        /// Report-vector components behave like the theoretical vector: write, recompute the ID,
        /// rerun the helper.
        /// </summary>
        public double THEOREPORTVECTORX
        {
            get { return m_Command.Get<Point3>( m_Circle.ReportVector ).X; }
            set
            {
                m_Command.Get<Point3>( m_Circle.ReportVector ).X = value;
                UpdateID();
                _calculateToleranceXYZByRT.Update();
            }
        }

        public double THEOREPORTVECTORY
        {
            get { return m_Command.Get<Point3>( m_Circle.ReportVector ).Y; }
            set
            {
                m_Command.Get<Point3>( m_Circle.ReportVector ).Y = value;
                UpdateID();
                _calculateToleranceXYZByRT.Update();
            }
        }

        public double THEOREPORTVECTORZ
        {
            get { return m_Command.Get<Point3>( m_Circle.ReportVector ).Z; }
            set
            {
                m_Command.Get<Point3>( m_Circle.ReportVector ).Z = value;
                UpdateID();
                _calculateToleranceXYZByRT.Update();
            }
        }

        /// <summary>
        /// Example: a ProbeRadius of 1.5 gives 3.0.
        /// </summary>
        public double ProbeDiameter
        {
            get { return m_Command.ProbeRadius * 2.0; }
        }

        /// <summary>
        /// Unlike the coordinate setters, this one stores through Set, raises its own notification
        /// and does not recompute the ID.
        /// </summary>
        public double THEODIAMETER
        {
            get { return m_Command.Get<double>( m_Circle.TheoDiameter ); }
            set
            {
                m_Command.Set( m_Circle.TheoDiameter, value );
                OnPropertyChanged( "THEODIAMETER" );
            }
        }

        private ObservableCollection<ToleranceViewModel> m_TolerancesPlus;
        public ObservableCollection<ToleranceViewModel> TolerancesPlus
        {
            get { return m_TolerancesPlus; }
        }

        private ObservableCollection<ToleranceViewModel> m_TolerancesMinus;
        public ObservableCollection<ToleranceViewModel> TolerancesMinus
        {
            get { return m_TolerancesMinus; }
        }

        /// <summary>
        /// Tolerances are stored under fixed keys, not keys from m_Circle. Each setter stores the
        /// value, offers it to the minus list, then notifies.
        /// </summary>
        public double MINUSTOL_X
        {
            get { return m_Command.Get<double>( "MinusTol_X" ); }
            set 
            {
                m_Command.Set( "MinusTol_X", value ); 
                AddTolerancesMinus( value );
                OnPropertyChanged( "MINUSTOL_X" );
            }
        }

        public double PLUSTOL_X
        {
            get { return m_Command.Get<double>( "PlusTol_X" ); }
            set 
            {
                m_Command.Set( "PlusTol_X", value ); 
                AddTolerancesPlus( value );
                OnPropertyChanged( "PLUSTOL_X" );
            }
        }

        public double MINUSTOL_Y
        {
            get { return m_Command.Get<double>( "MinusTol_Y" ); }
            set 
            {
                m_Command.Set( "MinusTol_Y", value ); 
                AddTolerancesMinus( value );
                OnPropertyChanged( "MINUSTOL_Y" );
            }
        }

        public double PLUSTOL_Y
        {
            get { return m_Command.Get<double>( "PlusTol_Y" ); }
            set 
            {
                m_Command.Set( "PlusTol_Y", value ); 
                AddTolerancesPlus( value );
                OnPropertyChanged( "PLUSTOL_Y" );
            }
        }

        public double MINUSTOL_Z
        {
            get { return m_Command.Get<double>( "MinusTol_Z" ); }
            set 
            {
                m_Command.Set( "MinusTol_Z", value ); 
                AddTolerancesMinus( value );
                OnPropertyChanged( "MINUSTOL_Z" );
            }
        }

        public double PLUSTOL_Z
        {
            get { return m_Command.Get<double>( "PlusTol_Z" ); }
            set 
            {
                m_Command.Set( "PlusTol_Z", value ); 
                AddTolerancesPlus( value );
                OnPropertyChanged( "PLUSTOL_Z" );
            }
        }

        /// <summary>
        /// RT setters also call the helper's Update right after storing, before the list is
        /// updated.
        /// </summary>
        public double MINUSTOL_RT
        {
            get { return m_Command.Get<double>( "MinusTol_RT" ); }
            set 
            {
                m_Command.Set( "MinusTol_RT", value );
                _calculateToleranceXYZByRT.Update();
                AddTolerancesMinus( value );
                OnPropertyChanged( "MINUSTOL_RT" );
            }
        }

        public double PLUSTOL_RT
        {
            get { return m_Command.Get<double>( "PlusTol_RT" ); }
            set 
            {
                m_Command.Set( "PlusTol_RT", value ); 
                _calculateToleranceXYZByRT.Update();
                AddTolerancesPlus( value );
                OnPropertyChanged( "PLUSTOL_RT" );
            }
        }

        /// <summary>
        /// Each get builds a new RelayCommand. A non-null selected item's d is routed through
        /// PLUSTOL_RT, so it takes the same store, helper and list path as a typed value.
        /// </summary>
        public ICommand SelectionChangedCommand_PLUSTOL_RT
        {
            get
            {
                return new RelayCommand( p =>
                    {
                        if ( p != null )
                        {
                            PLUSTOL_RT = (p as ToleranceViewModel).d;
                        }
                    } );
            }
        }

        /// <summary>
        /// Same routing for the minus RT selection.
        /// </summary>
        public ICommand SelectionChangedCommand_MINUSTOL_RT
        {
            get
            {
                return new RelayCommand( p =>
                    {
                        if ( p != null )
                        {
                            MINUSTOL_RT = (p as ToleranceViewModel).d;
                        }
                    } );
            }
        }

        public double MINUSTOL_D
        {
            get { return m_Command.Get<double>( "MinusTol_D" ); }
            set 
            {
                m_Command.Set( "MinusTol_D", value ); 
                AddTolerancesMinus( value );
                OnPropertyChanged( "MINUSTOL_D" );
            }
        }

        public double PLUSTOL_D
        {
            get { return m_Command.Get<double>( "PlusTol_D" ); }
            set 
            {
                m_Command.Set( "PlusTol_D", value ); 
                AddTolerancesPlus( value );
                OnPropertyChanged( "PLUSTOL_D" );
            }
        }

        /// <summary>
        /// Only T1 also refreshes the CAD selection comments, passing the command's selection
        /// commands and true.
        /// </summary>
        public string T1
        {
            get { return m_Command.Get<string>( m_Circle.T1 ); }
            set
            {
                m_Command.Set( m_Circle.T1, value );
                m_Command.CADSelectionManager.UpdateCommentsMP( m_Command.CADSelectionCommands, true );
                OnPropertyChanged( "T1" );
            }
        }

        public string T2
        {
            get { return m_Command.Get<string>( m_Circle.T2 ); }
            set
            {
                m_Command.Set( m_Circle.T2, value );
                OnPropertyChanged( "T2" );
            }
        }

        public string T3
        {
            get { return m_Command.Get<string>( m_Circle.T3 ); }
            set
            {
                m_Command.Set( m_Circle.T3, value );
                OnPropertyChanged( "T3" );
            }
        }

        /// <summary>
        /// True unless the naming rule reports the new measurement type.
        /// </summary>
        public bool IsERule { get { return !m_Command.NamingRule.IsNewMeasurementType; } }

        public ERuleViewModel ERULESTRING
        {
            get 
            {
                string T = m_Command.Get<string>( m_Circle.ERule );
                return _ERuleViewModels.Find( i => i.Name == T );
            }

            set 
            { 
                // Stores the code, then rebuilds the E-rule from the command's combined string and
                // overwrites every dimension flag, forcing RT off, before recomputing the ID.
                // Example: if the parsed rule reports only X, ISDIMENSIONX becomes true and Y, Z,
                // RT and D become false.
                m_Command.Set(                    m_Circle.ERule,    value.Name );
                OnPropertyChanged(                "ERULESTRING" );
                ERule E         = new ERule( m_Command.ERuleString( m_Circle ), ERuleType.Hole );
                ISDIMENSIONX    = E.IsDimensionInX();
                ISDIMENSIONY    = E.IsDimensionInY();
                ISDIMENSIONZ    = E.IsDimensionInZ();
                ISDIMENSIONRT   = false;
                ISDIMENSIOND    = E.IsDimensionInD();

                UpdateID();
            }
        }

        /// <summary>
        /// While true, the SelectedTRule and NewTRuleName setters return at once; it is set through
        /// ScopedReset around list edits and refreshes.
        /// </summary>
        private bool _dontSelect;
        private TRuleViewModel _selectedTRule;
        /// <summary>
        /// Last non-null selection; it survives a cleared selection so NewTRuleName can rename it.
        /// </summary>
        private TRuleViewModel _oldSelectedTRule;
        private string _newTRuleName;

        public TRuleViewModel SelectedTRule
        {
            get { return _selectedTRule; }
            // A null value is stored and leaves _oldSelectedTRule unchanged. A non-null value is
            // applied by sending its name and all ten tolerances through the public setters, so
            // each value is stored, added to its tolerance list and, for RT, reruns the helper.
            set 
            {
                if (_dontSelect)
                {
                    return;
                }
                _selectedTRule = value;
                if (_selectedTRule != null)
                {
                    _oldSelectedTRule = _selectedTRule;
                }
                if (_selectedTRule == null)
                {
                    return;
                }
                // The name is set first; _selectedTRule is non-null at this point, so
                // NewTRuleName's setter does not rename the old selection.
                NewTRuleName = _selectedTRule.Name;
                PLUSTOL_X = _selectedTRule.TRule.PlusTolX;
                PLUSTOL_Y = _selectedTRule.TRule.PlusTolY;
                PLUSTOL_Z = _selectedTRule.TRule.PlusTolZ;
                PLUSTOL_RT = _selectedTRule.TRule.PlusTolRT;
                MINUSTOL_X = _selectedTRule.TRule.MinusTolX;
                MINUSTOL_Y = _selectedTRule.TRule.MinusTolY;
                MINUSTOL_Z = _selectedTRule.TRule.MinusTolZ;
                MINUSTOL_RT = _selectedTRule.TRule.MinusTolRT;
                PLUSTOL_D = _selectedTRule.TRule.PlusTolD;
                MINUSTOL_D = _selectedTRule.TRule.MinusTolD;

                OnPropertyChanged("SelectedTRule");
                OnPropertyChanged("TRuleDeleteText");
                OnPropertyChanged("TRuleSaveText");
            }
        }

        public string NewTRuleName
        {
            get { return _newTRuleName; }
            set 
            {
                if(_dontSelect)
                {
                    return;
                }
                _newTRuleName = value;
                // Typing a name while nothing is selected renames the wrapper of the last
                // selection. Example: select "Fine", the selection clears, then typing "Fine2"
                // sets that wrapper's Name to "Fine2".
                if (_selectedTRule == null && _oldSelectedTRule != null)
                {
                    _oldSelectedTRule.Name = _newTRuleName;
                }
                OnPropertyChanged("NewTRuleName"); 
                OnPropertyChanged("TRuleDeleteText");
                OnPropertyChanged("TRuleSaveText");
                OnPropertyChanged("CanTRuleDelete");
                OnPropertyChanged("CanTRuleSave");
            }
        }

        public ICommand TRuleSave
        {
            get { return new RelayCommand( (p) => { DoTRuleSave(); } ); }
        }

        public ICommand TRuleDelete
        {
            get { return new RelayCommand( (p) => { DoTRuleDelete(); } ); }
        }

        /// <summary>
        /// True for any non-empty name, whether or not a rule with it exists; DoTRuleSave then adds
        /// or replaces.
        /// </summary>
        public bool CanTRuleSave
        {
            get
            {
                if (string.IsNullOrEmpty(NewTRuleName))
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// True only when the dialog's list holds a rule with exactly this name, compared with
        /// case-sensitive ==.
        /// </summary>
        public bool CanTRuleDelete
        {
            get
            {
                string TRuleName = NewTRuleName;
                if ( string.IsNullOrEmpty( TRuleName ) )
                {
                    return false;
                }
                return m_Command.VWDialog.TRules.Find( i=> i.Name == TRuleName ) != null;
            }
        }

        /// <summary>
        /// Removes the same index from the dialog list and from TRules, relying on their alignment.
        /// An unknown name removes nothing, but the event is still fired and the name and selection
        /// are still cleared.
        /// </summary>
        public void DoTRuleDelete()
        {
            string TRuleName = NewTRuleName;
            if ( string.IsNullOrEmpty( TRuleName ) )
            {
                return;
            }
            int Index = m_Command.VWDialog.TRules.FindIndex( i=> i.Name == TRuleName );
            if ( Index >= 0 )
            {
                // _dontSelect is held while the wrapper leaves TRules, so the selection and name
                // setters ignore what the list change triggers.
                using ( new Utils.ScopedReset<bool>( () => { return _dontSelect; }, i => { _dontSelect = i; }, true ) )
                {
                    m_Command.VWDialog.TRules.RemoveAt( Index );
                    TRules.RemoveAt( Index );
                }
            }

            // Fired before the name is cleared, so other hosts receive this instance while
            // NewTRuleName still holds the deleted name and clear theirs if it matches.
            m_Command.Listener.FireEvent( "TRules", this );
            NewTRuleName            = "";
            // The field is cleared directly rather than through SelectedTRule, so no tolerances
            // are re-applied.
            _selectedTRule          = null;
            OnPropertyChanged(          "TRules"              );
            OnPropertyChanged(          "SelectedTRule"       );
            OnPropertyChanged(          "TRuleDeleteText"     );
            OnPropertyChanged(          "TRuleSaveText"       );
            OnPropertyChanged(          "CanTRuleDelete"      );
            OnPropertyChanged(          "CanTRuleSave"        );
        }

        /// <summary>
        /// Snapshots the current ten tolerance values under the typed name. A rule with exactly the
        /// same name is replaced at its index in both lists; otherwise the new rule is appended to
        /// both.
        /// </summary>
        public void DoTRuleSave()
        {
            string TRuleName   = NewTRuleName;
            if ( string.IsNullOrEmpty( TRuleName ) )
            {
                return;
            }
            TRule CurrentTRule      = new TRule
                                        {
                                            Name          = TRuleName,
                                            PlusTolX      = PLUSTOL_X,
                                            PlusTolY      = PLUSTOL_Y,
                                            PlusTolZ      = PLUSTOL_Z,
                                            PlusTolRT     = PLUSTOL_RT,
                                            MinusTolX     = MINUSTOL_X,
                                            MinusTolY     = MINUSTOL_Y,
                                            MinusTolZ     = MINUSTOL_Z,
                                            MinusTolRT    = MINUSTOL_RT,
                                            PlusTolD      = PLUSTOL_D,
                                            MinusTolD     = MINUSTOL_D,
                                        };
            int Index = m_Command.VWDialog.TRules.FindIndex( i=> i.Name == TRuleName );
            if ( Index < 0 )
            {
                // _dontSelect is held while the wrapper is appended, so the view's reaction to the
                // new item cannot change the selection or name.
                using ( new Utils.ScopedReset<bool>( () => { return _dontSelect; }, i => { _dontSelect = i; }, true ) )
                {
                    m_Command.VWDialog.TRules.Add(  CurrentTRule );
                    TRules.Add( new TRuleViewModel( CurrentTRule ) );
                }
            }
            else
            {
                m_Command.VWDialog.TRules[ Index ] = CurrentTRule;
                // A new wrapper replaces the old one at the same index, keeping TRules aligned
                // with the dialog list.
                this.TRules[ Index ]               = new TRuleViewModel( CurrentTRule );

            }

            // Other hosts rebuild their TRules from the dialog list when this event reaches them.
            m_Command.Listener.FireEvent( "TRules", this );
            OnPropertyChanged(          "TRuleDeleteText"     );
            OnPropertyChanged(          "TRuleSaveText"       );
            OnPropertyChanged(          "CanTRuleDelete"      );
            OnPropertyChanged(          "CanTRuleSave"        );

        }

        /// <summary>
        /// Example: "Fine" gives "Save Fine"; an empty or null name gives "Save".
        /// </summary>
        public string TRuleSaveText
        {
            get 
            {
                if ( CanTRuleSave )
                {
                    return "Save " + NewTRuleName;
                }
                return "Save";
            }
        }

        /// <summary>
        /// Shows the name only when a rule with it exists, e.g. "Delete Fine"; otherwise "Delete".
        /// </summary>
        public string TRuleDeleteText
        {
            get 
            {
                if ( CanTRuleDelete )
                {
                    return "Delete " + NewTRuleName;
                }
                return "Delete";
            }
        }

        public bool SHOWTRULE
        {
            get
            {
                return true;
            }
        }

        public ICommand FlipRTVector
        {
            get { return new RelayCommand( (p) => { DoFlipRTVector(); } ); }
        }

        public ICommand ResetRTVector
        {
            get { return new RelayCommand( (p) => { DoResetRTVector(); } ); }
        }

        public ICommand NormalizeRTVector
        {
            get { return new RelayCommand( (p) => { DoNormalizeRTVector(); } ); }
        }

        /// <summary>
        /// Each RT vector action changes the report vector through the Point3 that Get returns,
        /// recomputes the ID, re-executes the CAD selection commands in data-only mode, redraws and
        /// refreshes path lines, in that order.
        /// </summary>
        private void DoFlipRTVector()
        {
            m_Command.Get<Point3>( m_Circle.ReportVector ).Invert();
            UpdateID();
            m_Command.CADSelectionManager.Execute( m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly );
            m_Command.CADSelectionManager.Draw();
            m_Command.RefreshPathLines();
        }
        private void DoResetRTVector()
        {
            m_Command.Get<Point3>( m_Circle.ReportVector ).Copy( m_Command.Get<Point3>( m_Circle.TheoVector ) );
            UpdateID();
            m_Command.CADSelectionManager.Execute( m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly );
            m_Command.CADSelectionManager.Draw();
            m_Command.RefreshPathLines();
        }
        private void DoNormalizeRTVector()
        {
            m_Command.Get<Point3>( m_Circle.ReportVector ).Normalize();
            UpdateID();
            m_Command.CADSelectionManager.Execute( m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly );
            m_Command.CADSelectionManager.Draw();
            m_Command.RefreshPathLines();
        }

        /// <summary>
        /// Dimension flags use fixed command keys; SetupDimensions and the ERULESTRING setter write
        /// them through these setters.
        /// </summary>
        public bool ISDIMENSIONX
        {
            get { return m_Command.Get<bool>( "IsDimensionX" ); }
            set
            {
                m_Command.Set( "IsDimensionX", value );
                OnPropertyChanged( "ISDIMENSIONX" );
            }
        }

        public bool ISDIMENSIONY
        {
            get { return m_Command.Get<bool>( "IsDimensionY" ); }
            set
            {
                m_Command.Set( "IsDimensionY", value );
                OnPropertyChanged( "ISDIMENSIONY" );
            }
        }

        public bool ISDIMENSIONZ
        {
            get { return m_Command.Get<bool>( "IsDimensionZ" ); }
            set
            {
                m_Command.Set( "IsDimensionZ", value );
                OnPropertyChanged( "ISDIMENSIONZ" );
            }
        }

        public bool ISDIMENSIONRT
        {
            get { return m_Command.Get<bool>( "IsDimensionRT" ); }
            set
            {
                m_Command.Set( "IsDimensionRT", value );
                OnPropertyChanged( "ISDIMENSIONRT" );
            }
        }

        public bool ISDIMENSIOND
        {
            get { return m_Command.Get<bool>( "IsDimensionD" ); }
            set
            {
                m_Command.Set( "IsDimensionD", value );
                OnPropertyChanged( "ISDIMENSIOND" );
            }
        }


        public string Description
        {
            get { return m_Description; }
        }
        #endregion Properties

        public System.Windows.Media.Brush ForegroundColor
        {
            get { return m_ForegroundColor; }
            set
            {
                m_ForegroundColor = value;
                OnPropertyChanged( "ForegroundColor" );
            }
        }

        private void ValidationError( object sender, System.Windows.Controls.ValidationErrorEventArgs e )
        {
            m_Command.ShowError( null, e.Error.Exception.Message, "" );
        }

        public int NumberOfDecimalPlaces
        {
            get { return m_Command.NumberOfDecimalPlaces; }
        }

        public int NumberOfDecimalPlaces2
        {
            get { return m_Command.NumberOfDecimalPlaces2; }
        }
        /// <summary>
        /// Mirrors the helper's IsCalculated; the setter writes both, reruns the helper and
        /// re-raises the dependent enabled flag.
        /// </summary>
        private bool _calculateTolXYZByRT;
        public bool CALCULATETOLXYZBYRT
        {
            get
            {
                return _calculateTolXYZByRT;
            }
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
        /// Inverse of CALCULATETOLXYZBYRT: returns false while the calculation is on. It is
        /// re-raised whenever that flag or a vector changes.
        /// </summary>
        public bool IsTolXYZEnabled
        {
            get
            {
                return !CALCULATETOLXYZBYRT;
            }
        }

        #region ICalculateToleranceXYZByRT
        /// <summary>
        /// Hands the helper this circle as MeasurePointInfo.
        /// </summary>
        public MeasurePointInfo FeatureInfo
        {
            get { return m_Circle; }
        }
        #endregion

        /// <summary>
        /// Lets the base class use the same list that DataChangedEvent passes.
        /// </summary>
        public override List<string> ValidPropertiesList
        {
            get { return ValidProperties; }
        }

        private CalculateToleranceXYZByRT _calculateToleranceXYZByRT;

        /// <summary>
        /// Public entry point for ReloadTRuleIfNeeded.
        /// </summary>
        public void VM_ReloadTRuleIfNeeded()
        {
            ReloadTRuleIfNeeded();
        }

        /// <summary>
        /// Re-applies the selected rule's values only where the current value differs, compared
        /// with exact double !=, so unchanged tolerances skip the store, list and helper work of
        /// their setters. Nothing happens when there is no selection or the selection has no TRule.
        /// </summary>
        private void ReloadTRuleIfNeeded()
        {
            if (_selectedTRule != null && _selectedTRule.TRule != null)
            {
                if (PLUSTOL_X != _selectedTRule.TRule.PlusTolX)
                {
                    PLUSTOL_X = _selectedTRule.TRule.PlusTolX;
                }
                if (PLUSTOL_Y != _selectedTRule.TRule.PlusTolY)
                {
                    PLUSTOL_Y = _selectedTRule.TRule.PlusTolY;
                }
                if (PLUSTOL_Z != _selectedTRule.TRule.PlusTolZ)
                {
                    PLUSTOL_Z = _selectedTRule.TRule.PlusTolZ;
                }
                if (PLUSTOL_RT != _selectedTRule.TRule.PlusTolRT)
                {
                    PLUSTOL_RT = _selectedTRule.TRule.PlusTolRT;
                }
                if (MINUSTOL_X != _selectedTRule.TRule.MinusTolX)
                {
                    MINUSTOL_X = _selectedTRule.TRule.MinusTolX;
                }
                if (MINUSTOL_Y != _selectedTRule.TRule.MinusTolY)
                {
                    MINUSTOL_Y = _selectedTRule.TRule.MinusTolY;
                }
                if (MINUSTOL_Z != _selectedTRule.TRule.MinusTolZ)
                {
                    MINUSTOL_Z = _selectedTRule.TRule.MinusTolZ;
                }
                if (MINUSTOL_RT != _selectedTRule.TRule.MinusTolRT)
                {
                    MINUSTOL_RT = _selectedTRule.TRule.MinusTolRT;
                }
                if (PLUSTOL_D != _selectedTRule.TRule.PlusTolD)
                {
                    PLUSTOL_D = _selectedTRule.TRule.PlusTolD;
                }
                if (MINUSTOL_D != _selectedTRule.TRule.MinusTolD)
                {
                    MINUSTOL_D = _selectedTRule.TRule.MinusTolD;
                }
            }
        }
    }
}
