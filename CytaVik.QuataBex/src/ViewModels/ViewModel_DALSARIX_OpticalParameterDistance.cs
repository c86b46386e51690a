namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Optical distance page: the diameter of the sphere around each point within which the
    /// cloud points are taken.
    /// </summary>
    public class ViewModel_DALSARIX_OpticalParameterDistance : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_DALSARIX_OpticalParameterDistance(QuataBex Command) : base(Command)
        {
            ValidProperties.Add("SPHEREDIAMETER");
        }

        public double SPHEREDIAMETER
        {
            get { return m_Command.Get<double>("SphereDiameter"); }
            set
            {
                m_Command.Set("SphereDiameter", value);
                OnPropertyChanged("SPHEREDIAMETER");
                m_Command.CADSelectionManager.Draw();
            }
        }
    }
}
