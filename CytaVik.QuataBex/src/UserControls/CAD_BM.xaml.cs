using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CAD_BM.xaml
    /// </summary>
    public partial class CAD_BM : UserControl
    {
        /// <summary>
        /// Builds the CADSelectionStackPanel and its selection rows from the XAML.
        /// </summary>
        public CAD_BM()
        {
            InitializeComponent();
        }
    }
}
