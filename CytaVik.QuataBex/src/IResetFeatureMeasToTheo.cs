namespace CytaVik.QuataBex
{
  /// <summary>
  /// Resets the feature to theoretical point.
  /// </summary>
  public interface IResetFeatureMeasToTheo
  {
    /// <summary>
    /// Resets the measure to theo.
    /// </summary>
    void ResetMeasToTheo();
  } // Interface
} // Namespace
