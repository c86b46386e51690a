/*
 * WPF user control code-behind whose constructor loads its markup and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    public partial class FeatureParametersCA : UserControl
    {
        public FeatureParametersCA() { this.InitializeComponent(); }
    }
}
