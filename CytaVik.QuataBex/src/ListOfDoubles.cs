/*
 * Lets a list of doubles be stored in settings as one comma-separated string. The attributes route
 * conversion through ListOfDoublesConverter, which reads and writes every number under the en-US
 * culture whatever culture is passed in, so the decimal separator is always a period.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Linq;

namespace CytaVik.QuataBex
{
    [TypeConverter(typeof(ListOfDoublesConverter))]
    [SettingsSerializeAs(SettingsSerializeAs.String)]
    public class ListOfDoubles: System.Collections.Generic.List<double>
    {
        public ListOfDoubles():base()
        {

        }
        public ListOfDoubles(ListOfDoubles list) : base(list)
        {

        }

        public ListOfDoubles(List<double> list) : base(list)
        {

        }
    }

    public class ListOfDoublesConverter : TypeConverter
    {
        public override Boolean CanConvertFrom
          (ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return false;
        }

        public override object ConvertFrom
          (ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                CultureInfo ci = CultureInfo.GetCultureInfo("en-US");
                // "1.5,2" splits into "1.5" and "2" and gives [1.5, 2]; an empty string or an
                // empty piece, as in "1,,2", makes Double.Parse throw a FormatException.
                var results = ((string)value).Split(new char[] { ',' }).Select(s => Double.Parse(s, ci)).ToList();
                return (new ListOfDoubles(results));
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo
          (ITypeDescriptorContext context, CultureInfo culture,
          object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ListOfDoubles)
            {
                CultureInfo ci = CultureInfo.GetCultureInfo("en-US");

                List<double> g = value as List<double>;
                // Numbers are joined with bare commas to match the split in ConvertFrom, so [1.5,
                // 2] becomes "1.5,2"; only a ListOfDoubles reaches this point, and any other value
                // or target type goes to the base converter.
                return string.Join(",",g.Select(d => d.ToString(ci)).ToArray());
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
