using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for FeatureParametersHD.xaml
    /// </summary>
    public partial class FeatureParametersHD : UserControl
    {
        public FeatureParametersHD()
        {
            // The reset button, spacer, depth and start angle boxes are null before this call.
            InitializeComponent();
        }
    }
}
