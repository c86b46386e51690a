/*
 * Binds five numeric parameters of the shared QuataBex command object to a WPF view, each property
 * reading and writing a named value on m_Command. Setters store the value, raise a change
 * notification under the uppercase name, and call RefreshPathLines so the path preview follows the
 * edit. DISTANCEFROMCORNER differs from the others by capping its input against the theoretical
 * diameter and probe radius before storing it. ResetValues restores all five defaults through the
 * setters, so the cap also applies to the default.
 */
namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_ParametersEG : ViewModel_VWMP_Parameter_Base
    {

        public ViewModel_VWMP_ParametersEG(QuataBex Command) : base(Command)
        {
            // The names registered here are the uppercase property names, not the mixed-case
            // command keys.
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
                // The cap is half the theoretical diameter less the probe radius and a fixed 1.25;
                // for example, TheoDiameter 20 and ProbeRadius 1 give 10 - 1 - 1.25 = 7.75, so an
                // entered 9 is stored as 7.75.
                double TheoD = m_Command.Get<double>("TheoDiameter");
                double maxDistanceFromCenter = 0;
                maxDistanceFromCenter = TheoD / 2 - m_Command.ProbeRadius - 1.25;
                // Only an upper bound is applied; values below the cap, including negative ones,
                // pass through unchanged, and if the diameter is small enough the cap itself is
                // negative.
                if (value > maxDistanceFromCenter) value = maxDistanceFromCenter;
                    
                        m_Command.Set("DistanceFromCorner", value);
                // Raising the notification after Set lets a bound view reread the getter and show
                // the capped number rather than what was typed.
                OnPropertyChanged("DISTANCEFROMCORNER");
                RefreshPathLines();
            }
        }

        

        public System.Windows.Input.ICommand ResetValues
        {
            get
            {
                // Each read returns a fresh RelayCommand that ignores its parameter and calls
                // DoResetValues.
                return new RelayCommand(p => DoResetValues());
            }
        }

        private void DoResetValues()
        {
            LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            // Because this goes through the setter, a default larger than the current cap is
            // reduced to the cap.
            DISTANCEFROMCORNER = m_Command.GetDefault<double>("DistanceFromCorner");
            RefreshPathLines();
        }
    }
}
