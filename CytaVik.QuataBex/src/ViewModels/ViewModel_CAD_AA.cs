/*
 * Composes the view model for one CAD-selected point from a header child, a point child bound to
 * the measure point info with id "FeatureID", and a picture view showing one surface image. The
 * constructor registers an empty data-changed handler with the command's listener and builds every
 * child against the same command, so all of them read and write one set of command data. Replacing
 * a child through its property raises PropertyChanged so the bound content is swapped.
 */
using System;
using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_AA : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_header;
        private ViewModel_VWMP_Base m_Point;
        private ViewModelBase m_picture;

        public ViewModel_CAD_AA( QuataBex Command ) : base( Command )
        {
            // The handler registered here is empty, so this object itself reacts to no data
            // change.
            m_Command.Listener.Add( new DataChangedEvent( DataChangedEvent ) ); // claim ownership of exactly changed events

            m_header = new ViewModel_CAD_Header( Command );

            MeasurePointInfo Point = m_Command.GetMeasurePointInfoFromId( "FeatureID" );
            m_Point = new ViewModel_CAD_Point( Command, Point );

            ViewModel_PictureView_CADSelectFeature pictureviewmodel = new ViewModel_PictureView_CADSelectFeature( Command );
            pictureviewmodel.SetPicturesSurface( new string[] { "/ESF;component/Themes/HowToClickSelectThePoint.jpg" } );
            m_picture = pictureviewmodel;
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
        }

        #endregion
        #region ViewModel Properties

        public ViewModel_VWMP_Base Header
        {
            get
            {
                return m_header;
            }
            set
            {
                m_header = value;
                OnPropertyChanged( "Header" );
            }
        }
        public ViewModel_VWMP_Base Point
        {
            get
            {
                return m_Point;
            }
            set
            {
                m_Point = value;
                OnPropertyChanged( "Point" );
            }
        }
        public ViewModelBase PictureView
        {
            get
            {
                return m_picture;
            }
            set
            {
                m_picture = value;
                OnPropertyChanged( "PictureView" );
            }
        }
        /// <summary>
        /// Read-only and taken from the resource strings; it raises no change notice.
        /// </summary>
        public string Description
        {
            get
            {
                return AppRes.CalculatedCADPoint;
            }
        }
        #endregion
    }
}
