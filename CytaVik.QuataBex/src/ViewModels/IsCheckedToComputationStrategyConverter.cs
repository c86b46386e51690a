/*
 * Maps an enum-valued property to a radio button's IsChecked state by comparing the value and the
 * converter parameter as strings.
 */
using System;
using System.Windows.Data;

namespace CytaVik.QuataBex.ViewModels
{
  public class IsCheckedToComputationStrategyConverter : IValueConverter
  {

    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value == null || parameter == null)
      {
        return Binding.DoNothing;
      }

      // An enum value gives its member name through ToString, so the parameter must hold that
      // name, such as "StrategyC".
      return value.ToString() == parameter.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value == null || parameter == null)
      {
        return Binding.DoNothing;
      }

      bool isChecked = false;
      bool.TryParse(value.ToString(), out isChecked);

      // Unchecking writes nothing back; only the checked button pushes its parameter to the
      // source.
      if (isChecked)
      {
        return parameter;
      }

      return Binding.DoNothing;
    }
    #endregion
  }
}
