/*
 * Presents five numeric parameters of a QuataBex command for data binding: long and short spacer,
 * long and short depth, and start angle. Each property reads and writes the command's store under
 * a mixed-case key. Every setter raises a notification under the upper-case name before calling
 * RefreshPathLines. ResetValues reloads all five from the command's defaults.
 */
using System.Windows.Input;
using CytaVik.Toolkit;
using System;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_ParametersLE : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_VWMP_ParametersLE(QuataBex Command)
            : base(Command)
        {
            // The upper-case property names go into the inherited ValidProperties, not the keys
            // passed to m_Command.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            ValidProperties.Add("STARTANGLE");
        }

        public double LONGSPACER
        {
            get
            {
                return m_Command.Get<double>("LongSpacer");
            }
            set
            {
                // The storage key and the notified name differ only in case. A rename must keep
                // the getter, the setter and the ValidProperties entry in step.
                m_Command.Set("LongSpacer", value);
                OnPropertyChanged("LONGSPACER");
                RefreshPathLines();
            }
        }
        public double SHORTSPACER
        {
            get
            {
                return m_Command.Get<double>("ShortSpacer");
            }
            set
            {
                m_Command.Set("ShortSpacer", value);
                OnPropertyChanged("SHORTSPACER");
                RefreshPathLines();
            }
        }
        public double LONGDEPTH
        {
            get
            {
                return m_Command.Get<double>("LongDepth");
            }
            set
            {
                m_Command.Set("LongDepth", value);
                OnPropertyChanged("LONGDEPTH");
                RefreshPathLines();
            }
        }
        public double SHORTDEPTH
        {
            get
            {
                return m_Command.Get<double>("ShortDepth");
            }
            set
            {
                m_Command.Set("ShortDepth", value);
                OnPropertyChanged("SHORTDEPTH");
                RefreshPathLines();
            }
        }
        public double STARTANGLE
        {
            get
            {
                return m_Command.Get<double>("StartAngle");
            }
            set
            {
                m_Command.Set("StartAngle", value);
                OnPropertyChanged("STARTANGLE");
                RefreshPathLines();
            }
        }

        #region Commands
        public ICommand ResetValues
        {
            get
            {
                // A new RelayCommand is made on each read; it ignores its argument and runs
                // DoResetValues.
                Action<object> dt = p => DoResetValues();
                return new RelayCommand(dt);
            }
        }
        private void DoResetValues()
        {
            // Setting through the properties means each default triggers its own notification and
            // RefreshPathLines, plus the trailing call below.
            LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            STARTANGLE = m_Command.GetDefault<double>("StartAngle");
            RefreshPathLines();
        }
        #endregion
    }
}
