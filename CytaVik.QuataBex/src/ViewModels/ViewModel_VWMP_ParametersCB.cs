/*
 * Exposes five numeric parameters of the shared QuataBex command object to a WPF view as bindable
 * properties, reading and writing named values on m_Command from the base class. Every setter
 * stores the value, raises a change notification under the uppercase property name, then calls
 * RefreshPathLines so the drawn path follows the edit. ResetValues puts all five back to the
 * command's defaults by going through those same setters.
 */
namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_ParametersCB : ViewModel_VWMP_Parameter_Base
    {

        public ViewModel_VWMP_ParametersCB(QuataBex Command) : base(Command)
        {
            // The names added here are the uppercase property names, not the mixed-case keys
            // passed to m_Command below.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            ValidProperties.Add("STARTANGLE");
        }

        /// <summary>
        /// The getter reads straight from m_Command, so the view sees whatever is stored there and
        /// nothing is cached in this class.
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
                // A new RelayCommand is built on every read of this property; it ignores its
                // parameter and only runs DoResetValues.
                return new RelayCommand(p => DoResetValues());
            }
        }

        private void DoResetValues()
        {
            // Assigning through the properties rather than calling m_Command.Set directly means
            // each restored value also raises its change notification and redraws the path.
            LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            STARTANGLE = m_Command.GetDefault<double>("StartAngle");
            RefreshPathLines();
        }
    }
}
