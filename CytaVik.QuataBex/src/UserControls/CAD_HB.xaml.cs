using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CAD_HB.xaml
    /// </summary>
    public partial class CAD_HB : UserControl
    {
        /// <summary>
        /// Builds the empty CADSelectionStackPanel from the XAML; no selection rows exist yet.
        /// </summary>
        public CAD_HB()
        {
            InitializeComponent();
        }
    }
}
