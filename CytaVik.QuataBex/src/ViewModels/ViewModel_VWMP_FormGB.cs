/*
 * Builds the form view model for a GB feature. It wraps a single circle view model built from the
 * "FeatureID" info and labelled with a fixed resource text. A data-change handler is registered
 * but does nothing. The form reports the circle child's valid-properties list as its own.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;


using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;  

using QuataBex.Properties;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_FormGB : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_circle;

        public ViewModel_VWMP_FormGB(QuataBex Command) : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));

            // The as cast gives null for any info that isn't a CircleInfo; that value goes
            // straight into ViewModel_Circle.
            var circle = m_Command.GetMeasurePointInfoFromId("FeatureID") as CircleInfo;
            // The label is a fixed resource, with no feature prefix, unlike the DI and II forms.
            m_circle = new ViewModel_Circle(Command, circle, AppRes.RoundHoleCB);
        }
        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
        }

        public ViewModel_VWMP_Base Circle
        {
            get { return m_circle; }
            set
            {
                m_circle = value;
                OnPropertyChanged("Circle");
            }
        }

        /// <summary>
        /// Reads through to whichever circle child is current, so setting Circle changes what this
        /// returns.
        /// </summary>
        public override List<string> ValidPropertiesList
        {
            get { return m_circle.ValidPropertiesList; }
        }
    }
}
