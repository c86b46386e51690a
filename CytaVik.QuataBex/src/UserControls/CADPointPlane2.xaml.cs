using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CADPointPlane2.xaml
    /// </summary>
    public partial class CADPointPlane2 : UserControl
    {
        public CADPointPlane2()
        {
            // Creates the point labels and both I, J, K sets.
            this.InitializeComponent();
        }
    }
}
