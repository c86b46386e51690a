/*
 * Code-behind for the edge point graphic settings control; the constructor only loads its XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.Forms
{
  /// <summary>
  /// Interaction logic for GraphicSettingEdgePoint.xaml
  /// </summary>
  public partial class GraphicSettingEdgePoint : System.Windows.Controls.UserControl
  {
    public GraphicSettingEdgePoint()
    {
      InitializeComponent();
    }
  }
}
