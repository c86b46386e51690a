/*
 * WPF user control whose content comes entirely from its XAML markup.
 */
using System.Windows.Controls;
using System.Windows.Threading;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for FeatureParametersLE.xaml
    /// </summary>
    public partial class FeatureParametersLE : UserControl
    {
        public FeatureParametersLE()
        {
            // Loads that markup; code touching named elements must run after this call.
            InitializeComponent();
        }
    }
}
