using System;
using System.Collections.Generic;
using System.Windows.Input;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Header section for choosing single- or multi-click selection, surface or wireframe, and
    /// snap-to-grid, all read from and written to the command's data store.
    /// </summary>
    public class ViewModel_CAD_MultiClickHeader : ViewModel_VWMP_Base
    {
        private bool _snapToGridForDLVisible;
        /// <summary>
        /// Upper-case keys passed to DataChangedValidProperties; the change handler compares keys
        /// after ToUpper, so new entries must be upper-case too.
        /// </summary>
        private List<string> ValidProperties = new List<string>() { "SINGLECLICKSELECTION", "ISMULTICLICKCOUNTER", "MAXIMUMMULTICLICKCOUNTER", "SURFACESSELECTION", "SNAPTOGRIDFORDL" };

        #region ViewModel Construction

        public ViewModel_CAD_MultiClickHeader( QuataBex Command ) : base( Command )
        {
            m_Command.Listener.Add( new DataChangedEvent( DataChangedEvent ) ); // claim ownership of exactly changed events
        }

        #region DataChangedEvent methods

        /// <summary>
        /// respond to a noticed data changed event.
        /// </summary>
        /// <param name="i_Key">key of changed item</param>
        /// <param name="i_Object">object of changed item</param>
        /// <param name="i_Guid"></param>
        public void DataChangedEvent( string i_Key, object i_Obj, Guid i_Guid )
        {
            // Runs for every key before the special cases below, so the listed properties get the
            // base handling even when a branch also fires.
            DataChangedValidProperties( i_Key, ValidProperties );
            // A change of VWMP resets the counter to its first click, but only when the counter
            // already exists, so no key is created where none was set up.
            if( i_Key.ToUpper() == "VWMP" && m_Command.Contains( "MULTICLICKCOUNTER" ) )
            {
                m_Command.Set( "MULTICLICKCOUNTER", 1 );
            }
            // The counter value picks which stored click becomes current, e.g. counter 2 copies
            // "SINGLECLICK2" into "SINGLECLICK"; a missing key leaves "SINGLECLICK" unchanged.
            if( i_Key.ToUpper() == "MULTICLICKCOUNTER" )
            {
                if( i_Obj != null )
                {
                    string singleClick = "SINGLECLICK" + i_Obj.ToString();
                    if( m_Command.Contains( singleClick ) )
                    {
                        int singleClickFound = m_Command.Get<int>( singleClick );
                        m_Command.Set( "SINGLECLICK", singleClickFound );
                    }
                }
                OnPropertyChanged( "MULTICLICKCOUNTER" );
            }

            // Other keys are ignored here; these two are raised under their upper-case names to
            // match the property names below.
            if( i_Key.ToUpper() == "SURFACESSELECTION" || i_Key.ToUpper() == "SNAPTOGRIDFORDL" )
            {
                OnPropertyChanged( i_Key.ToUpper() );
            }
        }

        #endregion
        #endregion

        #region ViewModel Properties

        /// <summary>
        /// boolean value as to whether or not the multiple-click section should be displayed
        /// </summary>
        public bool ISMULTICLICKCOUNTER
        {
            get
            {
                // For a VWMP containing "VWLE" the stored flag is ignored; the section shows
                // unless MeasurementTypeOptTact is 1.
                if( m_Command.Get<string>( "VWMP" ).Contains( "VWLE" ) )
                {
                    // Leveling has its own single- or multi-click controls
                    if( m_Command.Get<int>( "MeasurementTypeOptTact" ) != 1 )
                    {
                        return true;
                    }

                    return false;

                }
                // Defaults to true, so the section shows when the key was never stored.
                return m_Command.Get<bool>( "ISMULTICLICKCOUNTER", true );
            }
        }

        /// <summary>
        /// true if single-click selection is turned on, and false otherwise
        /// </summary>
        public bool SINGLECLICKSELECTION
        {
            get
            {
                return m_Command.Contains( "SingleClickSelection" ) ? m_Command.Get<bool>( "SingleClickSelection" ) : false;
            }
            set
            {
                m_Command.Set( "SingleClickSelection", value );
                // Setting the counter raises its own change notification, so switching
                // single-click on also resets the current click through the handler above.
                if( value )  //if single-click selection is on, multi-click counter is not applicable. set it to 1.
                {
                    m_Command.Set( "MultiClickCounter", 1 );
                }
                OnPropertyChanged( "SINGLECLICKSELECTION" );
            }
        }

        /// <summary>
        /// the Multiple-Click counter
        /// </summary>
        public int MULTICLICKCOUNTER
        {
            // Reads the key with its mixed-case name; the handler matches it after ToUpper.
            get
            {
                // should just use the custom defined properties as slider passes strings
                return m_Command.Get<int>( "MultiClickCounter" );
            }

            set
            {
                m_Command.Set( "MultiClickCounter", value );
                OnPropertyChanged( "MULTICLICKCOUNTER" );
            }
        }

        /// <summary>
        /// the maximum number of clicks for getting a multiple-click location;
        /// it governs what value the multiple-click counter can reach.
        /// currently the default value is 2 if not specifically setup.
        /// </summary>
        public int MAXIMUMMULTICLICKCOUNTER
        {
            get
            {
                // Upper bound for the counter; 2 when the command holds no value.
                return m_Command.Get<int>( "MaximumMulticlickCounter", 2 );
            }
        }

        /// <summary>
        /// true if the single click selection control should be visible
        /// </summary>
        public bool SINGLECLICKSELECTIONCONTROLISVISIBLE
        {
            get
            {
                // Visible by default when no value has been stored.
                return m_Command.Contains( "SINGLECLICKSELECTIONCONTROLISVISIBLE" ) ? m_Command.Get<bool>( "SINGLECLICKSELECTIONCONTROLISVISIBLE" ) : true;
            }
            set
            {
                m_Command.Set( "SINGLECLICKSELECTIONCONTROLISVISIBLE", value );
                OnPropertyChanged( "SINGLECLICKSELECTIONCONTROLISVISIBLE" );
            }
        }

        /// <summary>
        /// true if wireframe was selected previously
        /// </summary>
        public bool SURFACESSELECTION
        {
            get
            {
                // Absent key means false, the same result as an explicit false.
                return m_Command.Contains( "SurfacesSelection" ) ? m_Command.Get<bool>( "SurfacesSelection" ) : false;
            }
            set
            {
                m_Command.Set( "SurfacesSelection", value );
                OnPropertyChanged( "SURFACESSELECTION" );
            }
        }

        /// <summary>
        /// true if the Surface/Wireframe checkbox is visible
        /// </summary>
        public bool ISSURFACESELECTIONVISIBLE
        {
            get
            {
                // Shown only when VWMP is exactly "VWDL".
                return m_Command.VWMP == "VWDL" ? true : false;
            }
        }

        /// <summary>
        /// true if snap to grid for dl
        /// </summary>
        public bool SNAPTOGRIDFORDL
        {
            get
            {
                bool result = false;
                if( m_Command.Contains( "SnapToGrid" ) )
                {
                    result = m_Command.Get<bool>( "SnapToGrid" );
                }
                return result;
            }
            set
            {
                m_Command.Set( "SnapToGrid", value );
                OnPropertyChanged( "SNAPTOGRIDFORDL" );
            }
        }

        /// <summary>
        /// true if snap to grid for dl should be visible
        /// </summary>
        public bool SnapToGridForDLVisible
        {
            get
            {
                // The getter always recomputes from the command, so a value given to the setter
                // only lasts until the next read.
                _snapToGridForDLVisible = m_Command.IsDesignLineFeature();
                return _snapToGridForDLVisible;
            }
            set
            {
                _snapToGridForDLVisible = value;
                OnPropertyChanged( "SnapToGridForDLVisible" );
            }
        }

        /// <summary>
        /// true if the reset button should be visible
        /// </summary>
        public bool ISRESETCADSELECTION
        {
            get
            {
                // Same "VWDL" test as ISSURFACESELECTIONVISIBLE, so the reset button and the
                // surface checkbox show together.
                return m_Command.VWMP == "VWDL" ? true : false;
            }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                return ValidProperties;
            }
        }

        #endregion

        #region ViewModel Commands

        public ICommand ResetCADSelection
        {
            get
            {
                // A new command object is built on every read of the property.
                return new RelayCommand( ( p ) =>
                {
                    DoResetCADSelection();
                }
            );
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// perform the reset the cad selection action
        /// </summary>
        private void DoResetCADSelection()
        {
            //1. clear the graphics mangager
            m_Command.CommandManager.PartProgramManager.GraphicsManager.ClearCommandGraphics( m_Command );

            //2. clear the selected cad collection.
            m_Command.CADSelectionManager.SelectedObjects.Clear();

            //3. unselect all CADs
            m_Command.CADSelectionManager.CADElemsUnselectAll( true );

            // 4. restore nominals graphics
            bool getNominal = m_Command.VWMP == "VWDL" ? false : true;  //if it is DL, don't need to default the nominals.
            // The selection is already cleared by the steps above, so this restore starts from an
            // empty selection.
            m_Command.ResetCADSelection( getNominal );

            // Points and surfaces are cleared before the two events fire, so listeners reload
            // empty lists.
            if( m_Command.DesignLine != null )  //for dl, reset the design line related measurement configuration
            {
                m_Command.DesignLine.ClearPoints();
                m_Command.DesignLine.ClearSurfaces();
                m_Command.Listener.FireEvent( "DLNOMINALPOINTS", null );
                m_Command.Listener.FireEvent( "DLMEASUREDPOINTS", null );
            }

            // Goes through the property setter, so the change is stored and the binding is
            // notified.
            SURFACESSELECTION = true;
        }
        #endregion
    }
}
