/*
 * Remembers the feature name used most recently in each of nine feature groups, with one private
 * slot per group. Set stores a name under its group and Get returns it; each slot is null until
 * its group has been set.
 */
using CytaVik.Toolkit;

namespace CytaVik.QuataBex
{
  internal class LastGroupFeature
  {
    private string LastPoint { get; set; }
    private string LastContour { get; set; }
    private string LastValviviaPoint { get; set; }
    private string LastGreenHole { get; set; }
    private string LastBlueHole { get; set; }
    private string LastPinkHole { get; set; }
    private string LastStdPart { get; set; }
    private string LastDesignLine { get; set; }
    private string LastFlushAndGap { get; set; }

    /// <summary>
    /// A group value outside the nine cases changes no slot.
    /// </summary>
    public void Set(FeatureGroups.FeatureGroup TypeGroup, string Feature)
    {
      switch (TypeGroup)
      {
        case FeatureGroups.FeatureGroup.Point: LastPoint = Feature; break;
        case FeatureGroups.FeatureGroup.Contour: LastContour = Feature; break;
        case FeatureGroups.FeatureGroup.ValviviaPoint: LastValviviaPoint = Feature; break;
        case FeatureGroups.FeatureGroup.GreenHole: LastGreenHole = Feature; break;
        case FeatureGroups.FeatureGroup.BlueHole: LastBlueHole = Feature; break;
        case FeatureGroups.FeatureGroup.PinkHole: LastPinkHole = Feature; break;
        case FeatureGroups.FeatureGroup.StdPart: LastStdPart = Feature; break;
        case FeatureGroups.FeatureGroup.DesignLine: LastDesignLine = Feature; break;
        case FeatureGroups.FeatureGroup.FlushAndGap: LastFlushAndGap = Feature; break;
      }
    }
    /// <summary>
    /// Starts from the Point slot, so a group value outside the nine cases returns the last Point
    /// feature.
    /// </summary>
    public string Get(FeatureGroups.FeatureGroup TypeGroup)
    {
      string Feature = LastPoint;
      switch (TypeGroup)
      {
        case FeatureGroups.FeatureGroup.Point: Feature = LastPoint; break;
        case FeatureGroups.FeatureGroup.Contour: Feature = LastContour; break;
        case FeatureGroups.FeatureGroup.ValviviaPoint: Feature = LastValviviaPoint; break;
        case FeatureGroups.FeatureGroup.GreenHole: Feature = LastGreenHole; break;
        case FeatureGroups.FeatureGroup.BlueHole: Feature = LastBlueHole; break;
        case FeatureGroups.FeatureGroup.PinkHole: Feature = LastPinkHole; break;
        case FeatureGroups.FeatureGroup.StdPart: Feature = LastStdPart; break;
        case FeatureGroups.FeatureGroup.FlushAndGap: Feature = LastFlushAndGap; break;
        case FeatureGroups.FeatureGroup.DesignLine: Feature = LastDesignLine; break;
      }
      return Feature;
    }
  }
}
