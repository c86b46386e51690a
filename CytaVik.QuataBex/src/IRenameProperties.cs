namespace CytaVik.QuataBex
{

  /// <summary>
  /// Internal renaming of variables and features
  /// </summary>
  public interface IRenameProperties
  {
    /// <summary>
    /// Clears the rename properties.
    /// </summary>
    void Clear();

    /// <summary>
    /// Adds the specified from.
    /// </summary>
    /// <param name="from">The from.</param>
    /// <param name="to">To.</param>
    void Add(string from, string to);

    /// <summary>
    /// Rename preferences for command properties
    /// </summary>
    void Apply();


    /// <summary>
    /// The value arrives untyped as object, so implementations must handle any runtime type, and
    /// null.
    /// </summary>
    void CheckRename(string key, object obj);

    void Cleanup();

  }
}
