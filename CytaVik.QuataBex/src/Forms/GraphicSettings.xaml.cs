/*
 * Code-behind for the graphic settings window; construction only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.Forms
{
  /// <summary>
  /// Interaction logic for GraphicSettings.xaml
  /// </summary>
  public partial class GraphicSettings : Window
  {
    public GraphicSettings()
    {
      InitializeComponent();
    }
  }
}
