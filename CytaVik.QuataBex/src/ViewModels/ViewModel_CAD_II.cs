/*
 * Builds the view model behind the CAD property panel for an II round-slot feature. The
 * constructor registers a data-change handler, reads the "FeatureID" info and creates a
 * multi-click header. It builds a point view model from the feature alone (not plane-aware as in
 * IH) and an orientation view model from the slot's axis vector and axis color. A picture view
 * gets two images per mode and is initialised once both pairs are set. All children are exposed as
 * notifying properties with a round-slot description.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;


namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_II : ViewModel_VWMP_Base
    {
        ViewModel_VWMP_Base m_Point;
        ViewModel_VWMP_Base m_Angle;
        ViewModel_VWMP_Base m_multiclick_header;
        ViewModelBase m_picture;

        public ViewModel_CAD_II(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));

            MeasurePointInfo m = m_Command.GetMeasurePointInfoFromId("FeatureID");
            // Built before the type check because it depends only on the command.
            m_multiclick_header = new ViewModel_CAD_MultiClickHeader(Command); 
            // Unlike IH, only the feature info is passed, with no plane-vector info.
            m_Point = new ViewModel_CAD_Point(Command, m);
            // Placed after the point view model is built; it protects the RoundSlotInfo casts used
            // for the axis vector and color.
            if (!(m is RoundSlotInfo))
                throw new Exception("II FeatureID must have RoundSlotInfo type");

            m_Angle = new ViewModel_CAD_Angle(Command, (m as RoundSlotInfo).TheoAxisVector, AppRes.Orientation, (m as RoundSlotInfo).AxisColor);

            var view = new ViewModel_PictureView(Command);
            // The wireframe pair reuses IH_2.png as its second image, and the surface pair is the
            // same pair used by the IH panel.
            view.SetPicturesWireframe("/ESF;component/Themes/HowToClickSelectWireFrameRoundSlot.png",
                "/ESF;component/Themes/IH_2.png");
            view.SetPicturesSurface("/ESF;component/Themes/IH_1.png",
                "/ESF;component/Themes/IH_2.png");
            // Init runs only after both picture pairs have been set, matching the order used in
            // the IH panel.
            view.Init();
            m_picture = view;
        }

        /// <summary>
        /// Empty virtual handler kept as the Listener target; override it to react to data changes.
        /// </summary>
        public virtual void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
        }

        public ViewModel_VWMP_Base Point
        {
            get { return m_Point; }
            set
            {
                // Each setter stores the new child and raises PropertyChanged with the matching
                // name so bindings follow the swap.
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
