using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for CAD_FlushAndGap.xaml
    /// </summary>
    public partial class CAD_FlushAndGap : UserControl
    {
        public CAD_FlushAndGap()
        {
            // Creates both runout panels from XAML, so they are null until this runs.
            this.InitializeComponent();
        }
    }
}
