/*
 * Exposes one measure point's theoretical position and vector by reading and writing command data
 * under the key names stored in its MeasurePointInfo. The constructor registers DataChangedEvent
 * with the command's listener; when a change arrives under one of those keys, the matching
 * property raises PropertyChanged, or for the color key the foreground brush is rebuilt.
 * FlipSurfaceVector inverts the stored vector, then re-runs and redraws the CAD selection and
 * refreshes path lines.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_Point : ViewModel_VWMP_Base
    {
        private MeasurePointInfo m_Point;
        private Brush m_ForegroundColor;

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="Command"></param>
        public ViewModel_CAD_Point( QuataBex Command, MeasurePointInfo Point ) : base( Command )
        {
            m_Command.Listener.Add( new DataChangedEvent( DataChangedEvent ) ); // claim ownership of exactly changed events
            m_Point = Point;
            // Blue is passed to GetColor as the default color; the brush is cached and rebuilt
            // only when the color key changes.
            m_ForegroundColor = GetColor( m_Point, System.Drawing.Color.Blue );
        }

        #region DataChangedEvent methods

        /// <summary>
        /// respond to a noticed data changed event.
        /// </summary>
        /// <param name="i_Key">key of changed item</param>
        /// <param name="i_Object">object of changed item</param>
        /// <param name="i_Guid"></param>
        public virtual void DataChangedEvent( string i_Key, object i_Obj, Guid i_Guid )
        {
            // Keys are compared ignoring case, and the chain stops at the first match, so if two
            // of the point's keys were equal only the earlier branch would run.
            if( string.Compare( i_Key, m_Point.TheoCoord, true ) == 0 )
            {
                OnPropertyChanged( "THEOCENTER" );
            }
            else if( string.Compare( i_Key, m_Point.TheoVector, true ) == 0 )
            {
                OnPropertyChanged( "THEOVECTOR" );
            }
            else if( string.Compare( i_Key, m_Point.Color, true ) == 0 )
            {
                ForegroundColor = GetColor( m_Point, System.Drawing.Color.Blue );
            }
        }

        #endregion

        #region ViewModel Properties

        /// <summary>
        /// Theoretical center point
        /// </summary>
        public Point3 THEOCENTER
        {
            get
            {
                return m_Command.Get<Point3>( m_Point.TheoCoord );
            }
            // The setter writes through to the command and raises no PropertyChanged itself; a
            // notice follows only if the command fires a change event for this key.
            set
            {
                m_Command.Set( m_Point.TheoCoord, value );
            }
        }

        /// <summary>
        /// Theoretical vectory
        /// </summary>
        public Point3 THEOVECTOR
        {
            get
            {
                return m_Command.Get<Point3>( m_Point.TheoVector );
            }
            set
            {
                m_Command.Set( m_Point.TheoVector, value );
            }
        }

        #endregion

        #region ViewModel Commands

        public ICommand FlipSurfaceVector
        {
            get
            {
                return new RelayCommand( ( p ) =>
                {
                    DoFlipSurfaceVector();
                } );
            }
        }

        /// <summary>
        /// The inverted vector is stored before the CAD selection manager re-executes in data-only
        /// mode and redraws, so both steps see the flipped vector; path lines are refreshed last.
        /// </summary>
        public virtual void DoFlipSurfaceVector()
        {
            Point3 Vectors = m_Command.Get<Point3>( m_Point.TheoVector );

            Vectors.Invert();

            m_Command.Set( m_Point.TheoVector, Vectors );

            m_Command.CADSelectionManager.Execute( m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly );
            m_Command.CADSelectionManager.Draw();
            m_Command.RefreshPathLines();
        }
        #endregion
        public System.Windows.Media.Brush ForegroundColor
        {
            get
            {
                return m_ForegroundColor;
            }
            set
            {
                m_ForegroundColor = value;
                OnPropertyChanged( "ForegroundColor" );
            }
        }
        public int NumberOfDecimalPlaces
        {
            get { return m_Command.NumberOfDecimalPlaces; }
        }

        public int NumberOfDecimalPlaces2
        {
            get { return m_Command.NumberOfDecimalPlaces2; }
        }
    }
}
