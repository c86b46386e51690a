/*
 * Exposes seven parameters of a QuataBex command for binding: six doubles and the CCW flag. Each
 * getter reads the command's store under a mixed-case key. Each setter writes that key, raises
 * change notification under the upper-case property name, then calls RefreshPathLines. The
 * constructor lists the same upper-case names in the inherited ValidProperties. Changing CCW also
 * re-evaluates the command and redraws the CAD selection before the path lines refresh, and
 * ResetValues restores every parameter from the command's defaults.
 */
using System.Windows.Input;
using CytaVik.Toolkit;
using System;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_ParametersHA : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_VWMP_ParametersHA(QuataBex Command)
            : base(Command)
        {
            // The names registered are the bound upper-case property names, not the mixed-case
            // keys used with m_Command.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            ValidProperties.Add("STARTANGLE");
            ValidProperties.Add("SPANANGLE");
            ValidProperties.Add("CCW");
        }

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
        public double SPANANGLE
        {
            get
            {
                return m_Command.Get<double>("SpanAngle");
            }
            set
            {
                m_Command.Set("SpanAngle", value);
                OnPropertyChanged("SPANANGLE");
                RefreshPathLines();
            }
        }

        public bool CCW
        {
            get
            {
                return m_Command.Get<bool>("CCW");
            }
            set
            {
                m_Command.Set("CCW", value);
                OnPropertyChanged("CCW");
                // Only CCW forces a full evaluation, calling DoEvaluate with false and All,
                // followed by a redraw. The drawing therefore reflects the new value before the
                // path lines refresh.
                m_Command.DoEvaluate(false, CADSelectionManagerExecuteFlag.All);
                m_Command.CADSelectionManager.Draw();
                RefreshPathLines();
            }
        }

        #region Commands
        public ICommand ResetValues
        {
            get
            {
                // A fresh RelayCommand is built on every read of this property; it wraps
                // DoResetValues and ignores its parameter.
                Action<object> dt = p => DoResetValues();
                return new RelayCommand(dt);
            }
        }
        private void DoResetValues()
        {
            // Values go through the property setters, so each one notifies and refreshes path
            // lines on its own, and CCW also re-evaluates and redraws. The final RefreshPathLines
            // call runs once more after all seven are restored.
            LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            STARTANGLE = m_Command.GetDefault<double>("StartAngle");
            SPANANGLE = m_Command.GetDefault<double>("SpanAngle");
            CCW = m_Command.GetDefault<bool>("CCW");
            RefreshPathLines();
        }
        #endregion
    }
}
