/*
 * Exposes five numeric path parameters as bindable doubles backed by the command object's
 * key-value store, with each setter storing, notifying and then refreshing the path lines.
 * DISTANCEFROMCORNER alone is capped in its setter by a limit derived from the feature's
 * theoretical diameter and the probe radius. ResetValues pushes each default back through the
 * setters, so a default corner distance is capped the same way.
 */
using System.Windows.Input;

using CytaVik.Toolkit.Command.CommandData;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_DALSARIX_ParametersEH : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_DALSARIX_ParametersEH(QuataBex Command)
            : base(Command)
        {
            // Upper-case property names, not the mixed-case store keys, are what go into
            // ValidProperties.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            ValidProperties.Add("DISTANCEFROMCORNER");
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

        public double DISTANCEFROMCORNER
        {
            get
            {
                return m_Command.Get<double>("DistanceFromCorner");
            }
            set
            {
                // The cap is half the theoretical diameter minus the probe radius minus a fixed
                // 1.25, read fresh on each set. For example, diameter 20 and probe radius 1.5 give
                // 10 - 1.5 - 1.25 = 7.25, so 9 is stored as 7.25 and 5 is kept.
                double wsdiameter = m_Command.Get<double>("TheoDiameter");
                double maxval = 0.0;
                maxval = wsdiameter / 2.0 - m_Command.ProbeRadius - 1.25;
                // Only an upper bound is applied. Values below the cap pass unchanged, and if the
                // diameter is small enough the cap itself is negative.
                if (value > maxval) value = maxval;

                m_Command.Set("DistanceFromCorner", value);
                // The notification lets a bound view re-read the stored, possibly reduced value
                // rather than what was typed.
                OnPropertyChanged("DISTANCEFROMCORNER");
                RefreshPathLines();
            }
        }

        public ICommand ResetValues
        {
            get
            {
                return new RelayCommand(p => DoResetValues());
            }
        }

        private void DoResetValues()
        {

            LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            DISTANCEFROMCORNER = m_Command.GetDefault<double>("DistanceFromCorner");

            RefreshPathLines();
        }
    }
}
