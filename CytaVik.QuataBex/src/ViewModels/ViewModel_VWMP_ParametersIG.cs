/*
 * Lets a view bind to five double parameters held on a QuataBex command. Four of them share their
 * keys with the other parameter set, and the fifth is DISTANCEFROMRADIALRUNOUT. Each property
 * reads and writes m_Command by a string key, announces the change, and then calls
 * RefreshPathLines. ResetValues restores the command's defaults through those same setters.
 */
using System.Windows.Input;

namespace CytaVik.QuataBex.ViewModels
{
  public class ViewModel_VWMP_ParametersIG : ViewModel_VWMP_Parameter_Base
  {
    /// <summary>
    /// The registered names are property names, and each getter and setter maps its name to a
    /// separately spelled storage key.
    /// </summary>
    public ViewModel_VWMP_ParametersIG(QuataBex Command) : base(Command)
    {
      ValidProperties.Add(nameof(LONGSPACER));
      ValidProperties.Add(nameof(SHORTSPACER));
      ValidProperties.Add(nameof(LONGDEPTH));
      ValidProperties.Add(nameof(SHORTDEPTH));
      ValidProperties.Add(nameof(DISTANCEFROMRADIALRUNOUT));
    }

    public double LONGSPACER
    {
      get { return m_Command.Get<double>("LongSpacer"); }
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

    public double DISTANCEFROMRADIALRUNOUT
    {
      get { return m_Command.Get<double>("DistanceFromRadialRunout"); }
      // The key "DistanceFromRadialRunout" must be spelled the same way in Get, Set and
      // GetDefault, or reads, writes and resets will use different entries.
      set
      {
        m_Command.Set("DistanceFromRadialRunout", value);
        OnPropertyChanged(nameof(DISTANCEFROMRADIALRUNOUT));
        RefreshPathLines();
      }
    }

    /// <summary>
    /// Each read of ResetValues returns a new RelayCommand, and its argument is not used.
    /// </summary>
    public ICommand ResetValues => new RelayCommand(p => { DoResetValues(); });

    /// <summary>
    /// Because every assignment runs its setter, a reset calls RefreshPathLines six times, once per
    /// property and once more at the end.
    /// </summary>
    private void DoResetValues()
    {
      LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
      SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
      LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
      SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
      DISTANCEFROMRADIALRUNOUT = m_Command.GetDefault<double>("DistanceFromRadialRunout");
      RefreshPathLines();
    }
  }
}
