using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CAD_EI.xaml
    /// </summary>
    public partial class CAD_EI : UserControl
    {
        public CAD_EI()
        {
            // Creates the selection stack panel and its rows from XAML.
            this.InitializeComponent();
        }
    }
}
