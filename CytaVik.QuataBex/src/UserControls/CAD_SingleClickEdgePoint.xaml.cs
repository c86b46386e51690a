/*
 * WPF user control whose visual content is declared in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CAD_SingleClickEdgePoint.xaml
    /// </summary>
    public partial class CAD_SingleClickEdgePoint : UserControl
    {
        public CAD_SingleClickEdgePoint()
        {
            // Loads the markup; named elements stay null until this call completes.
            InitializeComponent();
        }
    }
}
