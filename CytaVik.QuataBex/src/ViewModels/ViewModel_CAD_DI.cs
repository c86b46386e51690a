/*
 * Builds the view model behind the CAD property panel for a DI round-slot feature. The constructor
 * registers a data-change handler with the command, then reads the feature info stored under
 * "FeatureID". From it, it builds three children: a point view model, an orientation view model
 * fed by the slot's theoretical axis vector and axis color, and a picture view with one wireframe
 * image and one surface image. The children are exposed as notifying properties for binding,
 * alongside a fixed description text.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;


namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CAD_DI : ViewModel_VWMP_Base
    {
        ViewModel_VWMP_Base m_Point;
        ViewModel_VWMP_Base m_Angle;
        ViewModelBase m_picture;

        public ViewModel_CAD_DI(QuataBex Command)
            : base(Command)
        {
            // The delegate binds this instance's DataChangedEvent method, so an override in a
            // subclass is what the command's Listener ends up calling.
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));

            MeasurePointInfo m = m_Command.GetMeasurePointInfoFromId("FeatureID");
            m_Point = new ViewModel_CAD_Point(Command, m);
            // The check runs after m_Point is built, so ViewModel_CAD_Point receives m whatever
            // its type. It guards the two RoundSlotInfo casts on the next line, where a failed as
            // cast would give null.
            if (!(m is RoundSlotInfo))
                throw new Exception("DI FeatureID must have RoundSlotInfo type");

            m_Angle = new ViewModel_CAD_Angle(Command, (m as RoundSlotInfo).TheoAxisVector, AppRes.Orientation, (m as RoundSlotInfo).AxisColor);

            var view = new ViewModel_PictureView(Command);
            view.SetPicturesWireframe("/ESF;component/Themes/HowToClickSelectWireFrameRoundSlot.png");
            view.SetPicturesSurface("/ESF;component/Themes/HowToClickSelectTheRoundSlot.jpg");
            m_picture = view;
        }

        /// <summary>
        /// Left empty and virtual so a subclass can react to the keys delivered through the
        /// Listener registered in the constructor.
        /// </summary>
        public virtual void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
        }

        public ViewModel_VWMP_Base Point
        {
            get { return m_Point; }
            set
            {
                // Replacing a child raises PropertyChanged under the property's own name, so bound
                // views pick up the new instance.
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
            // Read-only resource text; it is never re-announced, so a binding reads it once.
            get { return AppRes.CADRoundSlotProperties; }
        }
    }
}
