using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CADPointPlane.xaml
    /// </summary>
    public partial class CADPointPlane : UserControl
    {
        public CADPointPlane()
        {
            // Creates the point, X/Y/Z and two I/J/K text blocks; all start empty.
            InitializeComponent();
        }
    }
}
