/*
 * Composes the view model for a two-edge-point CAD selection: a header, a cutoff distance header,
 * a multi-click header, two edge point children built from the "Runout1" and "Runout2" edge point
 * infos, and a picture view with two images. Every child is built against the command given to the
 * constructor, so they share one data store. ValidPropertiesList merges the lists of the three
 * header children only; the edge points and the picture view add nothing to it.
 */
using System;
using System.Collections.Generic;
using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_BA : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_header;
        private ViewModel_VWMP_Base m_cutoffdistance_header;
        private ViewModel_VWMP_Base m_multiclick_header;
        private ViewModel_VWMP_Base m_ep1;
        private ViewModel_VWMP_Base m_ep2;
        private ViewModelBase m_picture;

        public ViewModel_CAD_BA( QuataBex Command ) : base( Command )
        {
            // The handler registered here is empty, so changes are handled by the children that
            // register their own handlers.
            m_Command.Listener.Add( new DataChangedEvent( DataChangedEvent ) ); // claim ownership of exactly changed events

            m_header = new ViewModel_CAD_Header( Command );
            m_cutoffdistance_header = new ViewModel_CAD_CutoffDistance( Command );
            m_multiclick_header = new ViewModel_CAD_MultiClickHeader( Command );
            // The two edge points are set up differently: only the first receives the "Runout2"
            // info in its list and true as last argument, while the second gets an empty list and
            // false.
            m_ep1 = new ViewModel_CAD_EdgePoint( Command, Command.GetEdgePointInfoFromId( "Runout1" ), new List<BasicPointInfo>() { Command.GetEdgePointInfoFromId( "Runout2" ) }, AppRes.EdgePoint1, true );
            m_ep2 = new ViewModel_CAD_EdgePoint( Command, Command.GetEdgePointInfoFromId( "Runout2" ), new List<BasicPointInfo>(), AppRes.EdgePoint2, false );

            ViewModel_PictureView_CADSelectFeature pictureviewmodel = new ViewModel_PictureView_CADSelectFeature( Command );
            // The same two images are given for wireframe and surface display, so both modes show
            // the same pair.
            pictureviewmodel.SetPicturesWireframe( new string[] { "/ESF;component/Themes/ShapePoint_BA_RP1.png", "/ESF;component/Themes/ShapePoint_BA_RP2.png" } );
            pictureviewmodel.SetPicturesSurface( new string[] { "/ESF;component/Themes/ShapePoint_BA_RP1.png", "/ESF;component/Themes/ShapePoint_BA_RP2.png" } );
            // Init is called after both picture lists are in place.
            pictureviewmodel.Init();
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
        /// the percentage selection control ViewModel
        /// </summary>
        public ViewModel_VWMP_Base MultiClickHeader
        {
            get
            {
                return m_multiclick_header;
            }
            set
            {
                m_multiclick_header = value;
                OnPropertyChanged( "MultiClickHeader" );
            }
        }
        /// <summary>
        /// the Edge Point 1 ViewModel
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
        /// <summary>
        /// the Edge Point 2 ViewModel
        /// </summary>
        public ViewModel_VWMP_Base EdgePoint2
        {
            get
            {
                return m_ep2;
            }
            set
            {
                m_ep2 = value;
                OnPropertyChanged( "EdgePoint2" );
            }
        }

        /// <summary>
        /// Typed as ViewModelBase so any picture view model can be assigned; the setter raises
        /// PropertyChanged for the swap.
        /// </summary>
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
        /// Builds a new list on each read, in the order header, multi-click, cutoff distance,
        /// keeping any duplicates across children; a child replaced through a setter is read as it
        /// is at that moment, and all three must be non-null.
        /// </summary>
        public override List<string> ValidPropertiesList
        {
            get
            {
                List<string> ValidProperties = new List<string>();
                ValidProperties.AddRange( m_header.ValidPropertiesList );
                ValidProperties.AddRange( m_multiclick_header.ValidPropertiesList );
                ValidProperties.AddRange( m_cutoffdistance_header.ValidPropertiesList );
                return ValidProperties;
            }
        }
        #endregion
    }
}
