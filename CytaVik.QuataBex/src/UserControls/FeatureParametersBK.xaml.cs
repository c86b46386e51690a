using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for FeatureParametersBK.xaml
    /// </summary>
    public partial class FeatureParametersBK : UserControl
    {
        public FeatureParametersBK()
        {
            // Loads just the reset button; this panel has no spacer, depth or angle boxes.
            InitializeComponent();
        }
    }
}
