/*
 * The constructor only calls InitializeComponent; unlike the controls that cast their DataContext
 * in handlers, this code-behind reads no DataContext and handles no events.
 */
using System.Windows;
using System.Windows.Controls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for NamingRulesControl.xaml
    /// </summary>
    public partial class NamingRulesControl : UserControl
    {
        public NamingRulesControl()
        {            
            InitializeComponent();           
        }       
    }
}
