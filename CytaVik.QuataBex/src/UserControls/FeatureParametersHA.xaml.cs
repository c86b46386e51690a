/*
 * WPF user control; everything visible is defined in the paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for FeatureParametersHA.xaml
    /// </summary>
    public partial class FeatureParametersHA : UserControl
    {
        public FeatureParametersHA()
        {
            // Creates the XAML-declared elements; any added setup belongs after this call.
            InitializeComponent();
        }
    }
}
