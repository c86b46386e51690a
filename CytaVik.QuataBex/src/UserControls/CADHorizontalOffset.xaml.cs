/*
 * Code-behind for a WPF user control whose layout and content all come from its XAML.
 */
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CADHorizontalOffset.xaml
    /// </summary>
    public partial class CADHorizontalOffset : UserControl
    {
        public CADHorizontalOffset()
        {
            // Builds the control's visual tree from the XAML.
            this.InitializeComponent();
        }
    }
}
