/*
 * The code-behind only loads the control's XAML markup via InitializeComponent and adds no
 * handlers.
 */
using System.Windows.Controls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.UserControls
{
    public partial class FindHoleControl : UserControl
    {
        public FindHoleControl()
        {
            InitializeComponent();            
        }
    }
}
