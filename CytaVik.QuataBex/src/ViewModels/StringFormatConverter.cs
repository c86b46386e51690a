/*
 * Formats a double as fixed-point text with a given number of decimals. The single-value path uses
 * six decimals; the multi-value path takes the count from the second binding. Parsing back yields
 * a double, or 0 when the text does not parse.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace CytaVik.QuataBex.ViewModels
{
  [ValueConversion(typeof(object), typeof(string))]
  public class StringFormatConverter : IValueConverter, IMultiValueConverter
  {
    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      var values = new object[2];
      values[0] = value;
      values[1] = 6;

      return Convert(values, targetType, parameter, culture);
    }

    #endregion

    #region IMultiValueConverter Members

    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (values.Any() && (values[0] != DependencyProperty.UnsetValue))
      {
        try
        {
          // Unboxing needs exact types. A boxed int as the value, a count that is not an int, or a
          // missing second element throws, is traced, and falls through to UnsetValue.
          double measuredValue = (double)values[0];
          int decimals = (int)values[1];

          // For example, decimals 3 builds "F3", and 1.23456 becomes "1.235".
          string format = string.Format("F{0}", decimals);

          return measuredValue.ToString(format);
        }
        catch (Exception inner)
        {
          Trace.TraceError("StringFormatConverter: {0}", inner.Message);
        }
      }

      return DependencyProperty.UnsetValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      double convertedValue = 0.0;

      double.TryParse(value.ToString(), out convertedValue);

      return convertedValue;
    }


    /// <summary>
    /// Always returns a single element, whatever the number of target types.
    /// </summary>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      double convertedValue = 0.0;

      double.TryParse(value.ToString(), out convertedValue);

      return new object[] { convertedValue };
    }

    #endregion
  }

}
