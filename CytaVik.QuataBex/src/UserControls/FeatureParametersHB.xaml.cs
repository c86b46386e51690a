using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for FeatureParametersHB.xaml
    /// </summary>
    public partial class FeatureParametersHB : UserControl
    {
        public FeatureParametersHB()
        {
            // The reset button, spacer, depth and start angle boxes are null before this call.
            InitializeComponent();

        }
    }
}
