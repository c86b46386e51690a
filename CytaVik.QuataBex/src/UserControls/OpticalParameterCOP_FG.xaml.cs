/*
 * Code-behind for a WPF user control with no behaviour of its own; all content is declared in
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for OpticalParameterCOP_FG.xaml
    /// </summary>
    public partial class OpticalParameterCOP_FG : UserControl
    {
        public OpticalParameterCOP_FG()
        {
            // Creates the named elements declared in the XAML.
            this.InitializeComponent();
        }
    }
}
