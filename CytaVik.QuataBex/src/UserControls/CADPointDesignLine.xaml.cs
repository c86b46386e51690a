/*
 * Code-behind for a WPF user control; its constructor only loads the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

using CytaVik.QuataBex.ViewModels;


namespace CytaVik.QuataBex.UserControls
{
    public partial class CADPointDesignLine : UserControl
    {
        public CADPointDesignLine()
        {
            InitializeComponent();
        }
    }
}
