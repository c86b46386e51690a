/*
 * Exposes the command's ComputationStrategy and ComputationDistance entries to the view. When
 * either is changed, it re-runs the CAD selection commands to refresh the feature. Both properties
 * return defaults when their key is missing and ignore writes in that case. Changes from other
 * sources reach the view through the command listener.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Utils;
using CytaVik.QuataBex;
using QuataBex.Properties;
using System.Windows;

namespace CytaVik.QuataBex.ViewModels
{
  public class ViewModel_CAD_ComputationStrategy : ViewModel_VWMP_Base
  {
    #region Attributes

    readonly List<string> ValidProperties = new List<string>()
    {
      "ComputationStrategy",
      "ComputationDistance"
    };

    #endregion

    #region Constructor / Destructor

    public ViewModel_CAD_ComputationStrategy(QuataBex Command)
      : base(Command)
    {
      // Registers with the command listener so that outside changes to the strategy refresh the
      // binding.
      m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
    }

    #endregion

    #region Event Handling

    /// <summary>
    /// Listens for changing some values to update the ViewModel
    /// </summary>
    /// <param name="i_Key">Key that changed its value</param>
    /// <param name="i_Obj">New value of the CommandData key (can be null if it has been removed)</param>
    public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
    {
      // The key comparison ignores case. Only the strategy key is handled, so an outside change to
      // ComputationDistance raises no notification here.
      if (string.Compare(i_Key.ToUpper(), "COMPUTATIONSTRATEGY", true) == 0)
      {
        OnPropertyChanged("ComputationStrategy");
      }
    }

    #endregion

    #region Properties

    public ComputationStrategyType ComputationStrategy
    {
      get
      {
        int computationStrategyValue = 0;

        if (m_Command.Contains("ComputationStrategy") == true)
        {
          computationStrategyValue = m_Command.Get<int>("ComputationStrategy");
        }

        // A missing key gives 0, which is cast to the enum member with value 0.
        return (ComputationStrategyType)computationStrategyValue;
      }
      set
      {
        if (m_Command.Contains("ComputationStrategy") == true)
        {
          m_Command.Set("ComputationStrategy", (int)value);
          OnPropertyChanged("ComputationStrategy");
          // IsDistanceEnabled depends on the strategy, so its notification is raised as well.
          OnPropertyChanged("IsDistanceEnabled");

          UpdateTheoFromStrategy();
        }
      }
    }

    public Double ComputationDistance
    {
      get
      {
        double computationDistance = 0.0;

        if (m_Command.Contains("ComputationDistance") == true)
        {
          computationDistance = m_Command.Get<double>("ComputationDistance");
        }

        return computationDistance;
      }
      set
      {
        if (m_Command.Contains("ComputationDistance") == true)
        {
          m_Command.Set("ComputationDistance", value);
          OnPropertyChanged("ComputationDistance");

          UpdateTheoFromStrategy();
        }
      }
    }

    public Boolean IsDistanceEnabled
    {
      get
      {
        return (ComputationStrategy == ComputationStrategyType.StrategyC);
      }
    }

    private void UpdateTheoFromStrategy()
    {
      if ((m_Command.Contains("UpdateFeatureFromStrategy") == true) && (m_Command.Contains("HasUserClickedOnCAD")))
      {
        bool hasUserClickedCad = m_Command.Get<Boolean>("HasUserClickedOnCAD");
        int noClickOnCad = m_Command.Get<int>("ClickOnCadCounter");
        // && binds before ||, so this runs when the user has clicked and the counter is exactly 2,
        // or whenever the command is in edit mode.
        if (hasUserClickedCad == true && noClickOnCad == 2 || m_Command.IsEdit)
        {
          // The flag is set first, then all selection commands run, then the segregation-box draw
          // event is fired with no payload.
          m_Command.Set("UpdateFeatureFromStrategy", true);
          m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.All);
          m_Command.Listener.FireEvent("DRAWSEGREGATIONBOX", null);
        }
      }
    }

    public override List<string> ValidPropertiesList
    {
      get
      {
        return ValidProperties;
      }
    }

    #endregion
  }
}
