/*
 * Lets a list of integers be stored in settings as one comma-separated string, with
 * ListOfIntsConverter reading and writing each number under the en-US culture whatever culture is
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Linq;

namespace CytaVik.QuataBex
{
    [TypeConverter(typeof(ListOfIntsConverter))]
    [SettingsSerializeAs(SettingsSerializeAs.String)]
    public class ListOfInts : System.Collections.Generic.List<int>
    {
        public ListOfInts():base()
        {

        }
        public ListOfInts(ListOfInts list) : base(list)
        {

        }

        public ListOfInts(List<int> list) : base(list)
        {

        }
    }

    public class ListOfIntsConverter : TypeConverter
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
                // "3,10,-2" gives [3, 10, -2]; an empty piece or non-integer text such as "1.5"
                // throws a FormatException, and a number outside the Int32 range throws an
                // OverflowException.
                var results = ((string)value).Split(new char[] { ',' }).Select(s => Int32.Parse(s, ci)).ToList();
                return (new ListOfInts(results));
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo
          (ITypeDescriptorContext context, CultureInfo culture,
          object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ListOfInts)
            {
                CultureInfo ci = CultureInfo.GetCultureInfo("en-US");

                List<int> g = value as List<int>;
                // Written as bare comma-separated numbers so ConvertFrom can split them again; an
                // empty list gives an empty string, and ConvertFrom throws on an empty string.
                return string.Join(",",g.Select(d => d.ToString(ci)).ToArray());
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
