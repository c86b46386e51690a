/*
 * WPF user control; its layout and bindings come from the matching XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for FeatureParametersCB.xaml
    /// </summary>
    public partial class FeatureParametersCB : UserControl
    {
        public FeatureParametersCB()
        {
            // Builds the XAML tree, so named elements exist only after this returns.
            InitializeComponent();
        }
    }
}
