/*
 * Binds five numeric parameters of a QuataBex command and a title string. The numeric parameters
 * are two spacers, two depths and a start angle. Getters read mixed-case keys from the command,
 * while setters write them, notify under the upper-case property name and refresh path lines.
 * ResetValues writes each parameter's default back through those setters.
 */
using System.Windows.Input;
using CytaVik.Toolkit;
using System;
using QuataBex.Properties;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_ParametersHD : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_VWMP_ParametersHD(QuataBex Command) : base(Command)
        {
            // Only the five numeric properties are registered; FeatureParameterTitle is not among
            // them.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            ValidProperties.Add("STARTANGLE");
        }

        /// <summary>
        /// Joins the command's FEATURE_IDPREFIX value with a space and the Feature resource string,
        /// using "HD" as the prefix when there is no command.
        /// </summary>
        public string FeatureParameterTitle { get { return ((m_Command != null) ? m_Command.Get<string>("FEATURE_IDPREFIX") : "HD") + " " + AppRes.Feature; } }
        
        public double LONGSPACER
        {
            get
            {
                return m_Command.Get<double>("LongSpacer");
            }
            set
            {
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
                // Each read creates a new RelayCommand around DoResetValues, and the command
                // parameter is discarded.
                Action<object> dt = p => DoResetValues();
                return new RelayCommand(dt);
            }
        }
        private void DoResetValues()
        {
            // Each assignment runs its setter, so notifications and path-line refreshes happen per
            // parameter, followed by one more RefreshPathLines at the end.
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
