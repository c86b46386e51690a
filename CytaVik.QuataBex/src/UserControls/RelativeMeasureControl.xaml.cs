/*
 * WPF user control code-behind whose constructor only loads its markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.UserControls
{
    public partial class RelativeMeasureControl : UserControl
    {
        public RelativeMeasureControl() { this.InitializeComponent(); }
    }
}
