/*
 * WPF user control whose only logic is loading its markup-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    public partial class FeatureParametersDistancesNA : UserControl
    {
        public FeatureParametersDistancesNA()
        {
            // Builds the elements declared in this control's XAML before it is used.
            InitializeComponent();
        }
    }
}
