using System.Windows;
using System.Windows.Controls;



namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CAD_DL.xaml
    /// </summary>
    public partial class CAD_DL : UserControl
    {
        /// <summary>
        /// Container panel for CAD selection; it holds no logic of its own.
        /// </summary>
        public CAD_DL()
        {
            InitializeComponent();
        }
    }
}
