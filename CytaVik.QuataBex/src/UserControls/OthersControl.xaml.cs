/*
 * Plain code-behind whose constructor only loads the XAML markup through InitializeComponent; it
 * declares no other members.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for OthersControl.xaml
    /// </summary>
    public partial class OthersControl : UserControl
    {
        public OthersControl()
        {
            InitializeComponent();
        }
        
    }
}
