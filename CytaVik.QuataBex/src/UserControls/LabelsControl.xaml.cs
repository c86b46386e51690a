/*
 * The constructor only calls InitializeComponent, so everything this control shows is declared in
 * its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for LabelsControl.xaml
    /// </summary>
    public partial class LabelsControl : UserControl
    {
        public LabelsControl()
        {
            InitializeComponent(); 
        }
    }
}
