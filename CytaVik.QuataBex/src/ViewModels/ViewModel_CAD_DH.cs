/*
 * Builds the view model for a round-slot feature from the FeatureID measure point and the
 * PlaneVectorID basic point held by the command object. Those two values feed a point-on-plane
 * child. The slot's theoretical axis vector and axis colour feed an orientation child. A picture
 * child holds one wireframe image and one surface image of how to click the slot. Each child is
 * exposed as a bindable property whose setter raises a change notification under that property's
 * own name.
 */
using System;


using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;
using CytaVik.QuataBex.ViewModels;


namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_DH : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_Point;
        private ViewModel_VWMP_Base m_Angle;
        private ViewModelBase m_picture;

        public ViewModel_CAD_DH(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
            MeasurePointInfo info = m_Command.GetMeasurePointInfoFromId("FeatureID");
            BasicPointInfo plane = m_Command.GetBasicPointInfoFromId("PlaneVectorID");

            m_Point = new ViewModel_CAD_PointPlane(Command, info, plane);
            // A null or non-round-slot FeatureID makes this test fail and throws, aborting
            // construction. The two as-casts on the next line depend on this check to never yield
            // null.
            if (!(info is RoundSlotInfo))
                throw new Exception("DH FeatureID must have RoundSlotInfo type");
            // The orientation child takes both its vector and its colour from the same slot info,
            // with AppRes.Orientation passed as its text.
            m_Angle = new ViewModel_CAD_Angle(Command, (info as RoundSlotInfo).TheoAxisVector, AppRes.Orientation, (info as RoundSlotInfo).AxisColor);
            ViewModel_PictureView picture = new ViewModel_PictureView(Command);
            picture.SetPicturesWireframe("/ESF;component/Themes/HowToClickSelectWireFrameRoundSlot.png");
            picture.SetPicturesSurface("/ESF;component/Themes/HowToClickSelectTheRoundSlot.jpg");
            m_picture = picture;

        }

        public virtual void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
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
                OnPropertyChanged("Point");
            }
        }

        public ViewModel_VWMP_Base Angle
        {
            get
            {
                return m_Angle;
            }
            set
            {
                m_Angle = value;
                OnPropertyChanged("Angle");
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
                OnPropertyChanged("PictureView");
            }
        }

        public string Description
        {
            get
            {
                return AppRes.CADRoundSlotProperties;
            }
        }

    }
}
