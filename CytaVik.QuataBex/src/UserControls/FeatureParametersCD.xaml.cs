using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for FeatureParametersCD.xaml
    /// </summary>
    public partial class FeatureParametersCD : UserControl
    {
        public FeatureParametersCD()
        {
            // The reset button, spacer, depth and start angle boxes are null before this call.
            InitializeComponent();
        }
    }
}
