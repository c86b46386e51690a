/*
 * WPF user control code-behind; the constructor only calls InitializeComponent, so all content and
 * bindings come from its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Microsoft.Win32;

using Toolkit = CytaVik.Toolkit;

namespace CytaVik.QuataBex.UserControls
{
    public partial class CAD_ParametersDesignLine : UserControl
    {
        public CAD_ParametersDesignLine()
        {
            InitializeComponent();
        }
    }
}
