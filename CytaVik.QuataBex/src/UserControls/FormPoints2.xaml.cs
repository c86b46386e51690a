/*
 * The code-behind does nothing beyond InitializeComponent, which builds the UI declared in the
 * paired XAML file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CytaVik.QuataBex.UserControls
{
    public partial class FormPoints2 : UserControl  
    {
        public FormPoints2()
        {
            InitializeComponent();
            
        }
 
    }
}
