/*
 * Code-behind for the measure point graphic settings control, whose constructor only loads its
 * XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.Forms
{
  /// <summary>
  /// Interaction logic for GraphicSettingMeasurePointPoint.xaml
  /// </summary>
  public partial class GraphicSettingMeasurePointInfo : System.Windows.Controls.UserControl
  {
    public GraphicSettingMeasurePointInfo()
    {
      InitializeComponent();
    }
  }
}
