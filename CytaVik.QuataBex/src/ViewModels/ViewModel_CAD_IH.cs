/*
 * Builds the view model behind the CAD property panel for an IH round-slot feature. It also offers
 * a multi-click header. The constructor registers a data-change handler, reads the "FeatureID" and
 * "PlaneVectorID" infos, and builds the header, a plane-aware point view model and an orientation
 * view model from the slot axis. It then builds a picture view that takes two images per mode and
 * calls Init once both pairs are set. Each child is exposed as a notifying property, with a fixed
 * round-slot description.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;


namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_IH : ViewModel_VWMP_Base
    {
        ViewModel_VWMP_Base m_Point;
        ViewModel_VWMP_Base m_Angle;
        ViewModel_VWMP_Base m_multiclick_header;
        ViewModelBase m_picture;

        public ViewModel_CAD_IH(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));

            MeasurePointInfo m = m_Command.GetMeasurePointInfoFromId("FeatureID");
            // The plane-vector info is used only by the point view model; it is not checked for
            // type or null here.
            BasicPointInfo p = m_Command.GetBasicPointInfoFromId("PlaneVectorID");

            // The header depends only on the command, not on the feature, so it is built before
            // the feature type is checked.
            m_multiclick_header = new ViewModel_CAD_MultiClickHeader(Command);

            m_Point = new ViewModel_CAD_PointPlane(Command, m, p);
            // The check comes after the point view model is built, so ViewModel_CAD_PointPlane
            // already receives m. It guards the two RoundSlotInfo casts on the next line.
            if (!(m is RoundSlotInfo))
                throw new Exception("IH FeatureID must have RoundSlotInfo type");

            m_Angle = new ViewModel_CAD_Angle(Command, (m as RoundSlotInfo).TheoAxisVector, AppRes.Orientation, (m as RoundSlotInfo).AxisColor);

            var view = new ViewModel_PictureView(Command);
            // Both picture setters take a pair of paths here. Init is called only after both pairs
            // are in place and before the view is stored, whereas the single-path DI and GB panels
            // never call it.
            view.SetPicturesWireframe("/ESF;component/Themes/HowToClickSelectWireframeRoundSlot.png", 
                "/ESF;component/Themes/HowToClickSelectTheRoundSlot.jpg");
            view.SetPicturesSurface("/ESF;component/Themes/IH_1.png",
                "/ESF;component/Themes/IH_2.png");
            view.Init();
            m_picture = view;
        }

        /// <summary>
        /// Empty virtual handler; subclasses can override it to respond to Listener notifications.
        /// </summary>
        public virtual void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
        }

        public ViewModel_VWMP_Base Point
        {
            get { return m_Point; }
            set
            {
                // Every setter here raises PropertyChanged under its own property name so the
                // bound panel swaps to the new child.
                m_Point = value;
                OnPropertyChanged("Point");
            }
        }

        public ViewModel_VWMP_Base Angle
        {
            get { return m_Angle; }
            set
            {
                m_Angle = value;
                OnPropertyChanged("Angle");
            }
        }

        public ViewModelBase PictureView
        {
            get { return m_picture; }
            set
            {
                m_picture = value;
                OnPropertyChanged("PictureView");
            }
        }
        public ViewModel_VWMP_Base MultiClickHeader
        {
            get { return m_multiclick_header; }
            set
            {
                // The header can be replaced like the other children, and bindings follow through
                // the MultiClickHeader notification.
                m_multiclick_header = value;
                OnPropertyChanged("MultiClickHeader");
            }
        }

        public string Description
        {
            get { return AppRes.CADRoundSlotProperties; }
        }
    }
}
