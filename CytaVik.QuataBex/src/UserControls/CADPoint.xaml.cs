using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CADPoint.xaml
    /// </summary>
    public partial class CADPoint : UserControl
    {
        public CADPoint()
        {
            // Creates the point and I, J, K labels from XAML.
            this.InitializeComponent();
        }
    }
}
