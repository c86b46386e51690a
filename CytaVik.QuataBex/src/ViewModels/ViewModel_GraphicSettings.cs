/*
 * Backs the graphic settings window. The point size mode and point size are read and written in
 * the command's data under keys from a BasicPointInfo, and up to two edge point child view models
 * are exposed for nested panels. Changing the point size redraws the CAD selection so the new size
 * shows at once. The OK command sets a true dialog result on the window passed to it and closes
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex.Forms;

namespace CytaVik.QuataBex.ViewModels
{
  public class ViewModel_GraphicSettings: ViewModelBase
  {
    protected IQuataBex Command { get; set; }
    private BasicPointInfo Point { get; set; }
    private List<ViewModelBase> EdgePointViewModels { get; set; }
    /// <summary>
    /// Builds one child view model per edge point in list order, and that order decides which ones
    /// Vector1 and Vector2 show.
    /// </summary>
    public ViewModel_GraphicSettings(IQuataBex Command, BasicPointInfo Point, List<BaseDatatype> EdgePoints)
    {
      this.Command = Command;
      this.Point = Point;
      EdgePointViewModels = new List<ViewModelBase>();
      foreach (var item in EdgePoints)
      {
        EdgePointViewModels.Add(new ViewModel_GraphicSettingEdgePoint(Command, item as EdgePoint));
      }
    }

    #region Ok Command

    public System.Windows.Input.ICommand OkCommand
    {
      get
      {
        return new RelayCommand(
            p => DoOk(p),
            p => CanDoOk()
        );
      }
    }
    private void DoOk(object p)
    {
      if (p is Window)
      {
        (p as Window).DialogResult = true;
        (p as Window).Close();
      }
    }
    private Boolean CanDoOk()
    {
      return true;
    }
    #endregion

    #region point type

    /// <summary>
    /// 0 means default size and 1 means user size; the setter notifies the two flag properties that
    /// views bind to.
    /// </summary>
    public int PointSizeType
    {
      get { return Command.Get<int>(Point.PointSizeType); }
      set { Command.Set(Point.PointSizeType, value); OnPropertyChanged("IsDefaultPointSize"); OnPropertyChanged("IsUserPointSize"); }
    }

    public bool IsDefaultPointSize
    {
      get { return PointSizeType == 0; }
      // Setting false writes the current value back, so only setting a flag to true changes the
      // mode.
      set { PointSizeType = value ? 0 : PointSizeType; }
    }

    public bool IsUserPointSize
    {
      get { return PointSizeType == 1; }
      set { PointSizeType = value ? 1 : PointSizeType; }
    }
    #endregion

    public Double PointSize
    {
      get { return Command.Get<Double>(Point.PointSize); }
      set { Command.Set(Point.PointSize, value); OnPropertyChanged("PointSize"); Command.CADSelectionManager.Draw(); }
    }

    /// <summary>
    /// First edge point view model, or null when there is none; IsVector1 guards the index.
    /// </summary>
    public ViewModelBase Vector1
    {
      get
      {
        if(!IsVector1)
          return null;
        return EdgePointViewModels[0];
      }
    }

    public bool IsVector1
    {
      get
      {
        return EdgePointViewModels.Count > 0;
      }
    }

    public ViewModelBase Vector2
    {
      get
      {
        if(!IsVector2)
          return null;
        return EdgePointViewModels[1];
      }
    }

    public bool IsVector2
    {
      get
      {
        return EdgePointViewModels.Count > 1;
      }
    }
  }
}
