/*
 * WPF user control whose layout is declared in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for FormSquareslot.xaml
    /// </summary>
    public partial class FormSquareslot : UserControl
    {

        public FormSquareslot()
        {
            // Builds the declared elements; named elements are null before this call.
            InitializeComponent();

        }
    }
}
