/*
 * Lets a view bind to five double parameters held on a QuataBex command, reading and writing each
 * one through m_Command by a string key. Every write also calls RefreshPathLines. A ResetValues
 * command puts all five back to the command's defaults.
 */
using System.Windows.Input;

namespace CytaVik.QuataBex.ViewModels
{
  public class ViewModel_VWMP_ParametersGA : ViewModel_VWMP_Parameter_Base
  {
    /// <summary>
    /// ValidProperties gets the property names such as LONGSPACER, not the storage keys such as
    /// "LongSpacer".
    /// </summary>
    public ViewModel_VWMP_ParametersGA(QuataBex Command) : base(Command)
    {
      ValidProperties.Add(nameof(LONGSPACER));
      ValidProperties.Add(nameof(SHORTSPACER));
      ValidProperties.Add(nameof(LONGDEPTH));
      ValidProperties.Add(nameof(SHORTDEPTH));
      ValidProperties.Add(nameof(STARTANGLE));
    }

    public double LONGSPACER
    {
      get { return m_Command.Get<double>("LongSpacer"); }
      // The value is stored before the change is announced, so a view that reads LONGSPACER back
      // gets the new value, and RefreshPathLines runs against the updated command.
      set
      {
        m_Command.Set("LongSpacer", value);
        OnPropertyChanged(nameof(LONGSPACER));
        RefreshPathLines();
      }
    }

    public double SHORTSPACER
    {
      get { return m_Command.Get<double>("ShortSpacer"); }
      set
      {
        m_Command.Set("ShortSpacer", value);
        OnPropertyChanged(nameof(SHORTSPACER));
        RefreshPathLines();
      }
    }

    public double LONGDEPTH
    {
      get { return m_Command.Get<double>("LongDepth"); }
      set
      {
        m_Command.Set("LongDepth", value);
        OnPropertyChanged(nameof(LONGDEPTH));
        RefreshPathLines();
      }
    }

    public double SHORTDEPTH
    {
      get { return m_Command.Get<double>("ShortDepth"); }
      set
      {
        m_Command.Set("ShortDepth", value);
        OnPropertyChanged(nameof(SHORTDEPTH));
        RefreshPathLines();
      }
    }

    public double STARTANGLE
    {
      get { return m_Command.Get<double>("StartAngle"); }
      set
      {
        m_Command.Set("StartAngle", value);
        OnPropertyChanged(nameof(STARTANGLE));
        RefreshPathLines();
      }
    }

    /// <summary>
    /// The expression body builds a new RelayCommand on each read of ResetValues, and the parameter
    /// p is ignored.
    /// </summary>
    public ICommand ResetValues => new RelayCommand(p => { DoResetValues(); });

    /// <summary>
    /// Each assignment goes through its setter, so one reset raises five change notifications and
    /// calls RefreshPathLines six times: once per property and once at the end.
    /// </summary>
    private void DoResetValues()
    {
      LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
      SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
      LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
      SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
      STARTANGLE = m_Command.GetDefault<double>("StartAngle");
      RefreshPathLines();
    }
  }
}
