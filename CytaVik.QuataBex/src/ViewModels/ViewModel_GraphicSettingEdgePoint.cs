/*
 * Exposes an edge point's two vector sizes for binding. It reads and writes them directly in the
 * command's data under keys held by the EdgePoint, so no value is cached here.
 */
using System;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels
{
  public class ViewModel_GraphicSettingEdgePoint : ViewModelBase
  {
    private EdgePoint EdgePoint { get; set; }
    private IQuataBex Command { get; set; }
    public ViewModel_GraphicSettingEdgePoint(IQuataBex Command, EdgePoint EdgePoint)
    {
      this.Command = Command;
      this.EdgePoint = EdgePoint;
    }
    public Double VectorSize
    {
      get { return Command.Get<double>(EdgePoint.VectorSize); }
      // Notifies after storing, so bound controls show the new value.
      set { Command.Set(EdgePoint.VectorSize, value); OnPropertyChanged("VectorSize"); }
    }
    public Double EdgeVectorSize
    {
      get { return Command.Get<double>(EdgePoint.EdgeVectorSize); }
      set { Command.Set(EdgePoint.EdgeVectorSize, value); OnPropertyChanged("EdgeVectorSize"); }
    }
  }
}
