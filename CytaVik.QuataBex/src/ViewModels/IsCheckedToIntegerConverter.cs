/*
 * Maps an integer property to IsChecked by string comparison with the parameter, so the value 2
 * matches the parameter "2". Converting back returns the parameter only for a checked state.
 */
using System;
using System.Windows.Data;

namespace CytaVik.QuataBex.ViewModels
{
  public class IsCheckedToIntegerConverter : IValueConverter
  {
    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value == null || parameter == null)
      {
        return Binding.DoNothing;
      }

      return value.ToString() == parameter.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value == null || parameter == null)
      {
        return Binding.DoNothing;
      }

      bool isChecked = false;
      // A value that does not parse as a boolean leaves isChecked false, so nothing is written
      // back.
      bool.TryParse(value.ToString(), out isChecked);

      if (isChecked)
      {
        return parameter;
      }

      return Binding.DoNothing;
    }
    #endregion
  }
}
