/*
 * Code-behind for a WPF window; its constructor loads the markup-defined layout and adds nothing
 * else.
 */
using System.Windows;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.UserControls
{
    public partial class FeatureListSelection : Window
    {
        public FeatureListSelection()
        {
            this.InitializeComponent();
        }
    }
}
