/*
 * WPF user control whose whole interface is described by its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for FeatureParametersEG.xaml
    /// </summary>
    public partial class FeatureParametersEG : UserControl
    {
        public FeatureParametersEG()
        {
            // Parses the XAML and wires named elements, which are unusable before this line.
            InitializeComponent();
        }
    }
}
