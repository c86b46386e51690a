/*
 * Builds the view model for an EG feature panel that offers a point sub-model, an angle sub-model
 * and a picture view showing selection help images. The constructor first registers a data-change
 * listener. It then reads the "FeatureID" measure point info and builds the point model from it.
 * Next it requires that info to be a SquareSlotInfo, whose theoretical axis vector and axis colour
 * drive the angle model. Each sub-model can later be replaced through a bindable property that
 * raises its own change notification.
 */
using System;
using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_EG : ViewModel_VWMP_Base
    {
        ViewModel_VWMP_Base m_Point;
        ViewModel_VWMP_Base m_Angle;
        ViewModelBase m_picture;

        /// <summary>
        /// The type check guards the casts used for the angle model. A feature of any other type
        /// aborts construction with an Exception after the point model has already been created.
        /// </summary>
        public ViewModel_CAD_EG(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);

            MeasurePointInfo feat = m_Command.GetMeasurePointInfoFromId("FeatureID");
            m_Point = new ViewModel_CAD_Point(Command, feat);

            if (!(feat is SquareSlotInfo))
                throw new Exception("EG FeatureID must have SquareSlotInfo type");
            m_Angle = new ViewModel_CAD_Angle(Command, (feat as SquareSlotInfo).TheoAxisVector,
                                          AppRes.Orientation, (feat as SquareSlotInfo).AxisColor);

            ViewModel_PictureView pictureView = new ViewModel_PictureView(Command);
            // Wireframe and surface display modes each get their own single help image.
            pictureView.SetPicturesWireframe(new string[] { "/ESF;component/Themes/HowToClickSelectWireFrameSquareSlot.png" });
            pictureView.SetPicturesSurface(new string[] { "/ESF;component/Themes/HowToClickSelectTheSquareSlot.jpg" });
            m_picture = pictureView;
        }

        /// <summary>
        /// Registered with the command's listener in the constructor but does nothing here. It is
        /// virtual so a derived class can react to key changes.
        /// </summary>
        public virtual void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
        }

        public ViewModel_VWMP_Base Point
        {
            get { return m_Point; }
            set
            {
                m_Point = value;
                this.OnPropertyChanged("Point");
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

        /// <summary>
        /// Read-only and never notified, because it always returns the same resource string.
        /// </summary>
        public string Description
        {
            get { return global::QuataBex.Properties.AppRes.CADSquareSlotProperties; }
        }
    }
}
