using System.Windows;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Modal editor of the application settings; its DataContext is an
    /// AppSettingsPropertyGridViewModel, whose OK command saves and closes it.
    /// </summary>
    public partial class AppSettingsEditor : Window
    {
        public AppSettingsEditor()
        {
            InitializeComponent();
        }
    }
}
