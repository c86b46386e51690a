/*
 * Composes the view model for a single-edge-point CAD selection: a header, a cutoff distance
 * header, one edge point child built from the "Runout1" edge point info, and a picture view with
 * one surface image. Every child is built against the shared command, and this class's own
 * data-changed handler does nothing. ValidPropertiesList joins only the header and cutoff distance
 * lists.
 */
using System;
using System.Collections.Generic;
using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_BK : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_header;
        private ViewModel_VWMP_Base m_cutoffdistance_header;
        private ViewModel_VWMP_Base m_ep1;
        private ViewModelBase m_picture;

        public ViewModel_CAD_BK( QuataBex Command ) : base( Command )
        {
            // Registers an empty handler, so this object reacts to no data change itself.
            m_Command.Listener.Add( new DataChangedEvent( DataChangedEvent ) ); // claim ownership of exactly changed events

            m_header = new ViewModel_CAD_Header( Command );
            m_cutoffdistance_header = new ViewModel_CAD_CutoffDistance( Command );
            // The edge point gets an empty list of other point infos and true as last argument,
            // like the first edge point of the two-point variant but with no second point info.
            m_ep1 = new ViewModel_CAD_EdgePoint( Command, Command.GetEdgePointInfoFromId( "Runout1" ), new List<BasicPointInfo>(), AppRes.EdgePoint, true );

            // The variable is typed as the ViewModel_PictureView base, so only members declared
            // there are used; no wireframe pictures are set and Init is not called here.
            ViewModel_PictureView pictureviewmodel = new ViewModel_PictureView_CADSelectFeature( Command );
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

        /// <summary>
        /// the header control ViewModel
        /// </summary>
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
        /// <summary>
        /// the header cutoff distance
        /// </summary>
        public ViewModel_VWMP_Base CutoffDistanceHeader
        {
            get
            {
                return m_cutoffdistance_header;
            }
            set
            {
                m_cutoffdistance_header = value;
                OnPropertyChanged( "CutoffDistanceHeader" );
            }
        }
        /// <summary>
        /// the edge point control ViewModel
        /// </summary>
        public ViewModel_VWMP_Base EdgePoint1
        {
            get
            {
                return m_ep1;
            }
            set
            {
                m_ep1 = value;
                OnPropertyChanged( "EdgePoint1" );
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
        /// Returns a fresh list on each read, header entries first and then cutoff distance
        /// entries; both children must be non-null.
        /// </summary>
        public override List<string> ValidPropertiesList
        {
            get
            {
                List<string> ValidProperties = new List<string>();
                ValidProperties.AddRange( m_header.ValidPropertiesList );
                ValidProperties.AddRange( m_cutoffdistance_header.ValidPropertiesList );
                return ValidProperties;
            }
        }
        #endregion
    }
}
