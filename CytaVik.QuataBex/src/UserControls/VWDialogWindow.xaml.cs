using System.Windows;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// The edit dialog's window: each page of the VWDialog in its view, with OK and Cancel.
    /// </summary>
    public partial class VWDialogWindow : Window
    {
        public VWDialogWindow()
        {
            InitializeComponent();
        }

        private void bOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
