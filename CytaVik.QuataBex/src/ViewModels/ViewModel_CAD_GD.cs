/*
 * Sets up a circle-feature view model with the same steps as the other circle variant. FeatureID
 * must be circle info, and it is paired with the AngleVectorID basic point in a point-and-angle
 * child. A picture child holds one wireframe image and one surface image for clicking the feature.
 * Point and PictureView are bindable, each setter raising its own change notification.
 */
using System;


using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;


namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_GD : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_Point;
        private ViewModelBase m_picture;

        public ViewModel_CAD_GD(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
            MeasurePointInfo info = m_Command.GetMeasurePointInfoFromId("FeatureID");
            // The type test comes first, so a null or non-circle FeatureID throws before any child
            // view model is created from it.
            if (!(info is CircleInfo))
                throw new Exception("GD FeatureID must define circle type");

            BasicPointInfo angle = m_Command.GetBasicPointInfoFromId("AngleVectorID");
            // The angle vector is read without a type check and passed straight to the child
            // together with AppRes.Orientation as its text.
            m_Point = new ViewModel_CAD_PointAngle(Command, info, angle, AppRes.Orientation);
            ViewModel_PictureView picture = new ViewModel_PictureView(Command);
            picture.SetPicturesWireframe("/ESF;component/Themes/HowToClickSelectWireframePolygon.png");
            picture.SetPicturesSurface("/ESF;component/Themes/HowToClickSelectThePolygon.jpg");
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
                return AppRes.CADCircleProperties;
            }
        }
    }

}
