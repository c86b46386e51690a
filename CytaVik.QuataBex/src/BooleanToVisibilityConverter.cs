using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaVik.QuataBex
{
  /// <summary>
  /// Used to convert a boolean to a visibility indicator
  /// </summary>
  public class BooleanToVisibilityConverter : IValueConverter
  {
    /// <summary>
    /// Converter Boolean value to visibility
    /// </summary>
    /// <param name="value">
    /// The boolean value
    /// </param>
    /// <param name="targetType">
    /// Value type only accepted must be Visibility
    /// </param>
    /// <param name="parameter">
    /// Not Used
    /// </param>
    /// <param name="culture">
    /// Culture used to read the boolean value
    /// </param>
    /// <returns>
    /// The visibility state <see cref="Visibility"/>
    /// </returns>
    public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      // Only Visibility targets are supported; any other target type throws.
      if (targetType == typeof(Visibility))
      {
        // Uses System.Convert.ToBoolean, so strings such as "True" and numbers convert, and a null
        // value gives false.
        Boolean visible = System.Convert.ToBoolean(value, culture);
        if(this.InvertVisibility == true)
        {
          visible = !visible;
        }
        // False gives Collapsed, not Hidden, so the element takes no layout space.
        return visible ? Visibility.Visible : Visibility.Collapsed;
      }

      throw new InvalidOperationException("Converter can only convert to value of type Visibility.");
    }

    /// <summary>
    /// not used
    /// </summary>
    public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      throw new InvalidOperationException("Converter cannot convert back.");
    }

    public Boolean InvertVisibility { get; set; }
  }
}
