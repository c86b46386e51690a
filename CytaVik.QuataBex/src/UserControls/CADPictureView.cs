/*
 * Code-behind for a WPF user control whose constructor just loads its markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.UserControls
{
    public partial class CADPictureView : UserControl
    {
        public CADPictureView()
        {
            InitializeComponent();
        }
    }
}
