/*
 * Code-behind for a WPF user control that just loads its markup when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    public partial class FeatureParametersAC : UserControl
    {
        public FeatureParametersAC()
        {
            this.InitializeComponent();
        }
    }
}
