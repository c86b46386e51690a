/*
 * Binds eight flush-and-gap optical settings to the command. The point cloud, smoothing and
 * force-computation properties use upper-case names over mixed-case command keys. The three
 * clipping sizes, the length lock and ComputeActualOnMesh use the same name for property and key.
 * Each setter stores the value and then raises the property's name, and the constructor lists all
 * eight names in the inherited ValidProperties.
 */
namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Optical page of the flush and gap features: the point cloud, the fit parameters and the
    /// clipping box.
    /// </summary>
    public class ViewModel_DALSARIX_OpticalParameterCOP_FG : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_DALSARIX_OpticalParameterCOP_FG(QuataBex Command) : base(Command)
        {
            ValidProperties.Add("POINTCLOUDNAME");
            ValidProperties.Add("SMOOTHINGFACTOR");
            // MAXDISTBETWEENPOINTS and MAXAVGDISTANCE of the plain optical page are neither listed
            // nor exposed here.
            ValidProperties.Add("FORCECOMPUTATION");
            ValidProperties.Add("HeightClipping");
            ValidProperties.Add("WidthClipping");
            ValidProperties.Add("LengthClipping");
            ValidProperties.Add("LengthClippingLocked");
            ValidProperties.Add("ComputeActualOnMesh");
        }

        public string POINTCLOUDNAME
        {
            get { return m_Command.Get<string>("PointCloudName"); }
            set { m_Command.Set("PointCloudName", value); OnPropertyChanged("POINTCLOUDNAME"); }
        }

        public double SMOOTHINGFACTOR
        {
            get { return m_Command.Get<double>("SmoothingFactor"); }
            set { m_Command.Set("SmoothingFactor", value); OnPropertyChanged("SMOOTHINGFACTOR"); }
        }

        public bool FORCECOMPUTATION
        {
            get { return m_Command.Get<bool>("ForceComputation"); }
            set { m_Command.Set("ForceComputation", value); OnPropertyChanged("FORCECOMPUTATION"); }
        }

        public double HeightClipping
        {
            // There is no range check: a zero or negative clipping size is passed to the command
            // as given.
            get { return m_Command.Get<double>("HeightClipping"); }
            set { m_Command.Set("HeightClipping", value); OnPropertyChanged("HeightClipping"); }
        }

        public double WidthClipping
        {
            get { return m_Command.Get<double>("WidthClipping"); }
            set { m_Command.Set("WidthClipping", value); OnPropertyChanged("WidthClipping"); }
        }

        public double LengthClipping
        {
            get { return m_Command.Get<double>("LengthClipping"); }
            // Setting LengthClipping does not consult LengthClippingLocked; each key is written on
            // its own.
            set { m_Command.Set("LengthClipping", value); OnPropertyChanged("LengthClipping"); }
        }

        public bool LengthClippingLocked
        {
            get { return m_Command.Get<bool>("LengthClippingLocked"); }
            set { m_Command.Set("LengthClippingLocked", value); OnPropertyChanged("LengthClippingLocked"); }
        }

        public bool ComputeActualOnMesh
        {
            // Like the other flags, it is written through without validation or redraw.
            get { return m_Command.Get<bool>("ComputeActualOnMesh"); }
            set { m_Command.Set("ComputeActualOnMesh", value); OnPropertyChanged("ComputeActualOnMesh"); }
        }
    }
}
