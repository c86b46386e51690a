/*
 * Code-behind for a WPF user control that only loads its XAML layout when constructed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace CytaVik.QuataBex.UserControls
{
    public partial class FormDesignLine : UserControl
    {
        public FormDesignLine()
        {
            InitializeComponent();
        }
    }
}
