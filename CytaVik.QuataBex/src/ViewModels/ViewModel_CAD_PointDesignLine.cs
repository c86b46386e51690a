using System;
using System.Windows.Media;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex.ViewModels;
using QuataBex.Properties;
using System.Windows.Input;

namespace CytaVik.QuataBex.ViewModels
{
  /// <summary>
  /// ViewModel for featues that use one point
  /// </summary>
  public class ViewModel_CAD_PointDesignLine : ViewModel_VWMP_Base
  {
    #region Attributes

    /// <summary>
    /// Point information
    /// </summary>
    private PerimeterPointInfo m_Point;

    /// <summary>
    /// Color to be set in View
    /// </summary>
    private Brush m_ForegroundColor;

    private Brush m_Color1;

    private string m_desc;

    #endregion

    #region Constructor / Destructor

    /// <summary>
    /// Constructor
    /// </summary>
    public ViewModel_CAD_PointDesignLine(QuataBex Command, PerimeterPointInfo Point, string Desc)
      : base(Command)
    {
      m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
      // Set before the colors, which are derived from this point.
      m_Point = Point;
      m_ForegroundColor = GetColor(m_Point, System.Drawing.Color.Blue);

      m_Color1 = GetColor(m_Point.Color, System.Drawing.Color.Blue);
      m_desc = Desc;
    }
    #endregion

    #region Methodes

    #region Event Handling

    /// <summary>
    /// Listens for changing some values to update the ViewModel
    /// </summary>
    /// <param name="i_Key">Key that changed its value</param>
    /// <param name="i_Obj">New value of the CommandData key (can be null if it has been removed)</param>
    public virtual void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
    {
      // Case-insensitive match on this point's own keys, so one view model reacts only to its
      // point's coordinate and vector changes.
      if (string.Compare(i_Key, m_Point.TheoCoord, true) == 0)
      {
        OnPropertyChanged("THEOCENTER");
      }
      else if (string.Compare(i_Key, m_Point.TheoVector, true) == 0)
      {
        OnPropertyChanged("THEOVECTOR");
      }
    }

    #endregion

    #endregion

    #region Properties


    public System.String DesignLinePointHeader
    {
      get { return m_desc; }
      set { m_desc = value; }
    }


    /// <summary>
    /// Gets/Sets the ViewModel's color1
    /// </summary>
    public Brush Color1
    {
      get
      {
        return m_Color1;
      }
      set
      {
        m_Color1 = value;
        OnPropertyChanged("Color1");
      }
    }


    /// <summary>
    /// Gets/Sets the point's center
    /// </summary>
    public Point3 THEOCENTER
    {
      get
      {
        return m_Command.Get<Point3>(m_Point.TheoCoord);
      }
      // Reads but does not store the value; the center changes only through the command data.
      set
      {
        Point3 point3 = m_Command.Get<Point3>(m_Point.TheoCoord);
      }
    }

    /// <summary>
    /// Gets/Sets the point's vector
    /// </summary>
    public Point3 THEOVECTOR
    {
      get
      {
        return m_Command.Get<Point3>(m_Point.TheoVector);
      }
      set
      {
        // Writing the vector fires the data-change listener, which raises the THEOVECTOR
        // notification.
        m_Command.Set(m_Point.TheoVector, value);
      }
    }

    /// <summary>
    /// Gets/Sets the point's offset
    /// </summary>
    public double OFFSET
    {
      get
      {
        return m_Command.Get<Double>(m_Point.Distance.Id);
      }
      set
      {
        m_Command.Set(m_Point.Distance.Id, value);
      }
    }

    /// <summary>
    /// Method to flip the surface vector
    /// </summary>
    public ICommand FlipSurfaceVector
    {
      get
      {
        // A new command object on every read of the property.
        return new RelayCommand(p => this.DoFlipSurfaceVector());
      }
    }
    public virtual void DoFlipSurfaceVector()
    {

      // Invert acts on the local copy, so it must be written back with Set before the CAD
      // selection runs again.
      Point3 SurfaceVector = m_Command.Get<Point3>(m_Point.TheoVector);
      SurfaceVector.Invert();
      m_Command.Set(m_Point.TheoVector, SurfaceVector);
      // Runs with DataOnly first, then Draw repaints so the flipped vector shows on the model.
      m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly);
      m_Command.CADSelectionManager.Draw();
    }

    /// <summary>
    /// Gets/Sets the View's foreground color
    /// </summary>
    public Brush ForegroundColor
    {
      get
      {
        return m_ForegroundColor;
      }
      set
      {
        m_ForegroundColor = value;
        OnPropertyChanged("ForegroundColor");
      }
    }
    #endregion
  }
}
