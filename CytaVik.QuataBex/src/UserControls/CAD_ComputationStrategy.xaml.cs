/*
 * WPF user control code-behind whose constructor just builds the content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    public partial class CAD_ComputationStrategy : UserControl
    {
        public CAD_ComputationStrategy()
        {
            InitializeComponent();
        }
    }
}
