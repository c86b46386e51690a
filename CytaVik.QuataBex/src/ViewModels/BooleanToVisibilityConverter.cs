/*
 * Converts a boolean binding value into a Visibility, optionally inverted, for one-way bindings
 * only: any target type other than Visibility is rejected, and converting back always throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaVik.QuataBex.ViewModels
{
  public class BooleanToVisibilityConverter : IValueConverter
  {
    public bool InvertVisibility { get; set; }

    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (targetType != typeof(Visibility))
      {
          throw new InvalidOperationException("Converter can only convert to value of type Visibility.");
      }

      // Goes through System.Convert, so a null value gives false, and a string must read "True" or
      // "False" or a FormatException is raised.
      bool bValue = System.Convert.ToBoolean(value, culture);

      if (InvertVisibility)
      {
        bValue = !bValue;
      }

      return bValue ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new InvalidOperationException("Converter cannot convert back.");
    }

    #endregion
  }
}
