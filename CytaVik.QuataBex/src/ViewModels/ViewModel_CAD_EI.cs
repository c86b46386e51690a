/*
 * Builds a square-slot view model that places its point child from FeatureID alone, with no plane
 * vector, and adds a multi-click header child. The orientation child comes from the slot's
 * theoretical axis vector and axis colour. The picture child pairs one wireframe image with a
 * sequence of five surface images. All children are exposed as bindable properties that raise
 * change notifications, and Description reuses the square-slot text.
 */
using System;


using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;
using CytaVik.QuataBex.ViewModels;


namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_EI : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_Point;
        private ViewModel_VWMP_Base m_Angle;
        private ViewModel_VWMP_Base m_multiclick_header;
        private ViewModelBase m_picture;

        public ViewModel_CAD_EI(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
            m_multiclick_header = new ViewModel_CAD_MultiClickHeader(Command);
            MeasurePointInfo info = m_Command.GetMeasurePointInfoFromId("FeatureID");
            m_Point = new ViewModel_CAD_Point(Command, info);
            // This check runs after ViewModel_CAD_Point has already received info, so that
            // constructor sees the value before it is validated. A null or non-square-slot value
            // then throws here.
            if (!(info is SquareSlotInfo))
                throw new Exception("IG FeatureID must have SquareSlotInfo type");
            m_Angle = new ViewModel_CAD_Angle(Command, (info as SquareSlotInfo).TheoAxisVector, AppRes.Orientation, (info as SquareSlotInfo).AxisColor);
            ViewModel_PictureView picture = new ViewModel_PictureView(Command);
            picture.SetPicturesWireframe("/ESF;component/Themes/HowToClickSelectWireFrameSquareSlot.png");
            // SetPicturesSurface accepts several paths; here it receives five, numbered 1 to 5,
            // against a single wireframe path.
            picture.SetPicturesSurface("/ESF;component/Themes/EI_EH_1.jpg", "/ESF;component/Themes/EI_EH_2.jpg",
                "/ESF;component/Themes/EI_EH_3.jpg", "/ESF;component/Themes/EI_EH_4.jpg", "/ESF;component/Themes/EI_EH_5.jpg");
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

        /// <summary>
        /// Replacing the header child raises MultiClickHeader so a bound view picks up the new
        /// child.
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
                OnPropertyChanged("MultiClickHeader");
            }
        }

        public string Description
        {
            get
            {
                return AppRes.CADSquareSlotProperties;
            }
        }
    }

}
