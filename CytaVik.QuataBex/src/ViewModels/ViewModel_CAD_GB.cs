/*
 * Builds the view model behind the CAD property panel for a GB feature. It uses the same pattern
 * as the round-slot panels, with different sources. The point view model combines the "FeatureID"
 * info with a plane-vector info, and the orientation view model comes from a separate basic point
 * stored under "AngleVectorID". The constructor also registers a data-change handler with the
 * command and sets up a picture view with one wireframe image and one surface image. The children
 * are exposed as notifying properties next to a fixed circle description.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;


namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_GB : ViewModel_VWMP_Base
    {
        ViewModel_VWMP_Base m_Point;
        ViewModel_VWMP_Base m_Angle;
        ViewModelBase m_picture;

        public ViewModel_CAD_GB(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));

            MeasurePointInfo m = m_Command.GetMeasurePointInfoFromId("FeatureID");
            BasicPointInfo p = m_Command.GetBasicPointInfoFromId("PlaneVectorID");
            // The point view model receives both the feature info and the plane-vector info,
            // unlike DI, which passes only the feature info to a point view model.
            m_Point = new ViewModel_CAD_PointPlane(Command, m, p);

            // No type check is done here. Orientation takes its vector and color from this basic
            // point rather than from a slot axis, so no cast of the feature info is needed.
            BasicPointInfo a = m_Command.GetBasicPointInfoFromId("AngleVectorID"); 
            m_Angle = new ViewModel_CAD_Angle(Command, a.TheoVector, AppRes.Orientation, a.Color);

            var view = new ViewModel_PictureView(Command);
            view.SetPicturesWireframe("/ESF;component/Themes/HowToClickSelectWireframePolygon.png");
            view.SetPicturesSurface("/ESF;component/Themes/HowToClickSelectThePolygon.jpg");
            m_picture = view;
        }

        /// <summary>
        /// Empty virtual handler; an override receives whatever the Listener registered above
        /// delivers.
        /// </summary>
        public virtual void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
        }

        public ViewModel_VWMP_Base Point
        {
            get { return m_Point; }
            set
            {
                // Raising PropertyChanged with the exact property name lets bindings re-read the
                // replaced child.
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

        public string Description
        {
            // Returns the circle properties text rather than the round-slot text used by DI, IH
            // and II.
            get { return AppRes.CADCircleProperties; }
        }
    }
}
