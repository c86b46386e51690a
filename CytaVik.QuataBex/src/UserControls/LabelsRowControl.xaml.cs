/*
 * There is no logic here: construction just runs InitializeComponent, which must run before any
 * named XAML element is used.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for LabelsRowControl.xaml
    /// </summary>
    public partial class LabelsRowControl : UserControl
    {
        public LabelsRowControl()
        {
            InitializeComponent();
        }
    }
}
