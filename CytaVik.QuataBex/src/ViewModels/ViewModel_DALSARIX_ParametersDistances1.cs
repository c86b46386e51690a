using System.Windows.Input;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Distance page of the contours with one definition point (VWBP, VWBH): the distances of the
    /// definition point and of the first profile point.
    /// </summary>
    public class ViewModel_DALSARIX_ParametersDistances1 : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_DALSARIX_ParametersDistances1(QuataBex Command) : base(Command)
        {
            ValidProperties.Add("DP1DISTANCE");
            ValidProperties.Add("PPP1DISTANCE");
        }

        public double DP1DISTANCE
        {
            get { return m_Command.Get<double>("DP1DISTANCE"); }
            set
            {
                m_Command.Set("DP1DISTANCE", value);
                OnPropertyChanged("DP1DISTANCE");
                RefreshPathLines();
            }
        }

        public double PPP1DISTANCE
        {
            get { return m_Command.Get<double>("PPP1DISTANCE"); }
            set
            {
                m_Command.Set("PPP1DISTANCE", value);
                OnPropertyChanged("PPP1DISTANCE");
                RefreshPathLines();
            }
        }

        public ICommand ResetValues
        {
            get { return new RelayCommand(p => DoResetValues()); }
        }

        /// <summary>
        /// Each page property goes back to the command's default through its setter.
        /// </summary>
        protected virtual void DoResetValues()
        {
            DP1DISTANCE = m_Command.GetDefault<double>("DP1DISTANCE");
            PPP1DISTANCE = m_Command.GetDefault<double>("PPP1DISTANCE");
        }
    }
}
