using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CAD_HD.xaml
    /// </summary>
    public partial class CAD_HD : UserControl
    {
        /// <summary>
        /// Builds the empty CADSelectionStackPanel from the XAML; no selection rows exist yet.
        /// </summary>
        public CAD_HD()
        {
            InitializeComponent();
        }
    }
}
