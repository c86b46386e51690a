/*
 * Exposes the editable DI parameters as bindable numbers. Each property reads and writes a value
 * in the command's store under a mixed-case key, raises PropertyChanged under its upper-case name,
 * and redraws the path lines. The constructor lists those upper-case names in the inherited
 * ValidProperties list. A reset command writes every value back to the command's default through
 * the same setters, and a title combines the feature prefix with a resource word.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using CytaVik.QuataBex;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;


namespace CytaVik.QuataBex.ViewModels
{
 public class ViewModel_VWMP_ParametersDI : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_VWMP_ParametersDI(QuataBex Command) : base(Command)
        {
            // These entries must match the upper-case property names below, which are also the
            // names raised in OnPropertyChanged; the store keys themselves use mixed case.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            ValidProperties.Add("DISTANCEFROMRADIALRUNOUT");
        }


        #region VWMP DI Parameters


        public string FeatureParameterTitle
        {
            get
            {

                // A null command falls back to the literal "DI"; otherwise a prefix P gives "P "
                // followed by the Feature resource text. The title is never re-announced, so a
                // binding reads it once.
                return (((m_Command != null) ? m_Command.Get<string>("FEATURE_IDPREFIX") : "DI") + " " + AppRes.Feature);
            }
        }

        public double LONGSPACER
        {
            get
            {
                return m_Command.Get<double>("LongSpacer");
            }
            set
            {
                // The order is store first, then notify, then redraw, so both the rebinding view
                // and RefreshPathLines see the new value.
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

        public double DISTANCEFROMRADIALRUNOUT
        {
            get
            {
                return m_Command.Get<double>("DistanceFromRadialRunout");
            }
            set
            {
                m_Command.Set("DistanceFromRadialRunout", value);
                OnPropertyChanged("DISTANCEFROMRADIALRUNOUT");
                RefreshPathLines();
            }
        }

        public ICommand ResetValues
        {
            get
            {
                // Each read of the property creates a new RelayCommand; the parameter is ignored.
                return new RelayCommand(p =>
                {
                    DoResetValues();
                });
            }
        }

        private void DoResetValues()
        {
            // Each assignment goes through its setter, so all five write the store, notify and
            // redraw; together with the final call, RefreshPathLines runs six times per reset.
            LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            DISTANCEFROMRADIALRUNOUT = m_Command.GetDefault<double>("DistanceFromRadialRunout");
            RefreshPathLines();
        }

        #endregion
    }
}
