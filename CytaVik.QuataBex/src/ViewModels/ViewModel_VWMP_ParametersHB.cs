/*
 * Presents five numeric parameters of the shared QuataBex command object as bindable WPF
 * properties backed by named values on m_Command. Each setter writes the value, raises a change
 * notification under the uppercase property name, and then calls RefreshPathLines so the displayed
 * path is rebuilt. ResetValues restores every parameter from the command's defaults by assigning
 * through these same setters.
 */
namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_ParametersHB : ViewModel_VWMP_Parameter_Base
    {

        public ViewModel_VWMP_ParametersHB(QuataBex Command) : base(Command)
        {
            // These entries use the uppercase property names, which differ in casing from the keys
            // given to m_Command.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            ValidProperties.Add("STARTANGLE");
        }

        /// <summary>
        /// Reads go directly to m_Command, so this class holds no copy of the value.
        /// </summary>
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



        public System.Windows.Input.ICommand ResetValues
        {
            get
            {
                // The getter creates a new RelayCommand each time; its parameter is ignored and it
                // only runs DoResetValues.
                return new RelayCommand(p => DoResetValues());
            }
        }

        private void DoResetValues()
        {
            // Going through the properties instead of m_Command.Set means every restored value
            // also raises its change notification and refreshes the path.
            LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            STARTANGLE = m_Command.GetDefault<double>("StartAngle");
            RefreshPathLines();
        }
    }
}
