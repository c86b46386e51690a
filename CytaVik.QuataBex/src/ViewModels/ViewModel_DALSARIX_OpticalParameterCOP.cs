/*
 * Exposes five optical fit settings of the command as page properties. Getters and setters use
 * mixed-case command keys such as PointCloudName. The upper-case property name is what each setter
 * raises and what the constructor adds to the inherited ValidProperties list.
 */
namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Optical page: the point cloud a laser feature is computed from and the fit parameters.
    /// </summary>
    public class ViewModel_DALSARIX_OpticalParameterCOP : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_DALSARIX_OpticalParameterCOP(QuataBex Command) : base(Command)
        {
            // These entries are the property names, not the command keys. They are added to the
            // list the base class creates empty.
            ValidProperties.Add("POINTCLOUDNAME");
            ValidProperties.Add("SMOOTHINGFACTOR");
            ValidProperties.Add("MAXDISTBETWEENPOINTS");
            ValidProperties.Add("MAXAVGDISTANCE");
            ValidProperties.Add("FORCECOMPUTATION");
        }

        public string POINTCLOUDNAME
        {
            get { return m_Command.Get<string>("PointCloudName"); }
            // Unlike the distance pages, setting these only stores the value and raises the
            // change; no path lines are refreshed and nothing is redrawn.
            set { m_Command.Set("PointCloudName", value); OnPropertyChanged("POINTCLOUDNAME"); }
        }

        public double SMOOTHINGFACTOR
        {
            get { return m_Command.Get<double>("SmoothingFactor"); }
            set { m_Command.Set("SmoothingFactor", value); OnPropertyChanged("SMOOTHINGFACTOR"); }
        }

        public double MAXDISTBETWEENPOINTS
        {
            get { return m_Command.Get<double>("MaxDistBetweenPoints"); }
            set { m_Command.Set("MaxDistBetweenPoints", value); OnPropertyChanged("MAXDISTBETWEENPOINTS"); }
        }

        public double MAXAVGDISTANCE
        {
            get { return m_Command.Get<double>("MaxAvgDistance"); }
            set { m_Command.Set("MaxAvgDistance", value); OnPropertyChanged("MAXAVGDISTANCE"); }
        }

        public bool FORCECOMPUTATION
        {
            get { return m_Command.Get<bool>("ForceComputation"); }
            set { m_Command.Set("ForceComputation", value); OnPropertyChanged("FORCECOMPUTATION"); }
        }
    }
}
