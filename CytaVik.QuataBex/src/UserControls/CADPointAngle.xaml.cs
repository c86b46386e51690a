using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CADPointAngle.xaml
    /// </summary>
    public partial class CADPointAngle : UserControl
    {
        public CADPointAngle()
        {
            // Creates the point labels and both I, J, K sets.
            this.InitializeComponent();
        }
    }
}
