using System;

namespace CytaVik.QuataBex
{
    public static class StringExtensions
    {
        /// <summary>
        /// Remove the second .ITEM[index] in a string.  This extension method will change 'MOVE_DISP_UP_ITEM.ITEM[1]' to 'MOVE_DISP_UP_ITEM'
        /// </summary>
        public static string NameWithoutItem(this String idName)
        {
            if (idName == null)
                return null;
            var name = idName;
            // Cuts at the first ".ITEM[", case-insensitive, dropping everything after it.
            var index = name.IndexOf(".ITEM[", StringComparison.OrdinalIgnoreCase);
            if (index > -1)
                name = name.Substring(0, index);
            return name;
        }

        /// <summary>
        /// Add the .ITEM[*] unless it already exist
        /// </summary>
        /// <param name="idName"></param>
        /// <returns></returns>
        public static string NameWithItem(this String idName)
        {
            if (idName == null)
                return null;
            if (idName.IndexOf(".ITEM[", StringComparison.OrdinalIgnoreCase) < 0)
                return String.Format("{0}.ITEM[{0}]", idName);
            return idName;
        }

        /// <summary>
        /// Remove the first .ITEM[0] in a string.  This extension method will change 'XYZ.ITEM[0]': to 'XYZ'
        /// </summary>
        /// <param name="idName"></param>
        /// <returns></returns>
        public static string NameWithoutLeadingItem(this String idName)
        {
            if (idName == null)
                return null;
            var name = idName;
            var index = name.IndexOf(".ITEM[", StringComparison.OrdinalIgnoreCase);
            if (index > -1)
            {
                // Returns the text inside the first brackets; e.g. "XYZ.ITEM[0]" gives "0".
                // Without a closing bracket the input is returned unchanged.
                var next = name.IndexOf("]", index, StringComparison.OrdinalIgnoreCase);
                if (next > -1)
                    name = name.Substring(index + ".ITEM[".Length, next - index - ".ITEM[".Length);
            }
            return name;
        }

        public static String ReplaceAt(this String input, int index, char newChar)
        {
            char[] chars = input.ToCharArray();
            // Throws when index is outside the string.
            chars[index] = newChar;
            return new String(chars);
        }

        public static bool SplitOnDot(this String key, out String before, out String after)
        {
            // Splits at the first dot only; e.g. "A.B.C" gives "A" and "B.C". With no dot, before
            // is empty and after holds the whole key.
            int index = key.IndexOf(".", StringComparison.Ordinal);
            if (index >= 0)
            {
                before = key.Substring(0, index);
                after = key.Substring(index + 1);
                return true;
            }
            before = "";
            after = key;
            return false;
        }
    }
}
