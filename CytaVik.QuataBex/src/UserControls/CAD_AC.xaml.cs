using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CAD_AC.xaml
    /// </summary>
    public partial class CAD_AC : UserControl
    {
        /// <summary>
        /// Builds the CADSelectionStackPanel and its selection rows from the XAML.
        /// </summary>
        public CAD_AC()
        {
            InitializeComponent();
        }
    }
}
