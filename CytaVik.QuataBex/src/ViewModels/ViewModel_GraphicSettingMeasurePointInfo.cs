/*
 * Binds a measure point's vector size to the command's data: the getter reads the entry keyed by
 * the point's VectorSize, and the setter writes it and notifies the view.
 */
using System;
using System.Windows;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels
{
  public class ViewModel_GraphicSettingMeasurePointInfo : ViewModelBase
  {
    private MeasurePointInfo Point { get; set; }
    private IQuataBex Command { get; set; }
    public ViewModel_GraphicSettingMeasurePointInfo(IQuataBex Command, MeasurePointInfo Point)
    {
      this.Command = Command;
      this.Point = Point;
    }
    public Double VectorSize
    {
      get { return Command.Get<double>(Point.VectorSize); }
      set { Command.Set(Point.VectorSize, value); OnPropertyChanged("VectorSize"); }
    }
  }
}
