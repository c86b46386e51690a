using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for FeatureParametersDG.xaml
    /// </summary>
    public partial class FeatureParametersDG : UserControl
    {
        public FeatureParametersDG()
        {
            // Uses a distance-from-radial-runout box where other panels have a start angle box.
            InitializeComponent();
        }
    }
}
