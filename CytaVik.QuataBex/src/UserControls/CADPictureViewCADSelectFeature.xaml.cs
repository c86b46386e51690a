/*
 * Code-behind for a WPF user control with no logic of its own; its XAML defines everything shown.
 */
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CADPictureViewCADSelectFeature.xaml
    /// </summary>
    public partial class CADPictureViewCADSelectFeature : UserControl
    {
        public CADPictureViewCADSelectFeature()
        {
            // Must run first so the XAML-declared elements exist.
            this.InitializeComponent();
        }
    }
}
