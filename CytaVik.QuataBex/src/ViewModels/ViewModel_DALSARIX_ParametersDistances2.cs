namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Distance page of the contours with two definition points (VWBA, VWBD, VWBN, VWBM): the
    /// distances of both definition points and of both profile points.
    /// </summary>
    public class ViewModel_DALSARIX_ParametersDistances2 : ViewModel_DALSARIX_ParametersDistances1
    {
        public ViewModel_DALSARIX_ParametersDistances2(QuataBex Command) : base(Command)
        {
            ValidProperties.Add("DP2DISTANCE");
            ValidProperties.Add("PPP2DISTANCE");
        }

        public double DP2DISTANCE
        {
            get { return m_Command.Get<double>("DP2DISTANCE"); }
            set
            {
                m_Command.Set("DP2DISTANCE", value);
                OnPropertyChanged("DP2DISTANCE");
                RefreshPathLines();
            }
        }

        public double PPP2DISTANCE
        {
            get { return m_Command.Get<double>("PPP2DISTANCE"); }
            set
            {
                m_Command.Set("PPP2DISTANCE", value);
                OnPropertyChanged("PPP2DISTANCE");
                RefreshPathLines();
            }
        }

        protected override void DoResetValues()
        {
            base.DoResetValues();
            DP2DISTANCE = m_Command.GetDefault<double>("DP2DISTANCE");
            PPP2DISTANCE = m_Command.GetDefault<double>("PPP2DISTANCE");
        }
    }
}
