using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CADHeaderEEP.xaml
    /// </summary>
    public partial class CADHeaderEEP : UserControl
    {
        public CADHeaderEEP()
        {
            // Creates the three arrow toggle buttons declared in XAML.
            this.InitializeComponent();
        }
    }
}
