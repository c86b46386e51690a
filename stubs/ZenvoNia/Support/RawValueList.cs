// Stand-in for the ZenvoNia host SDK: the text form of a raw write ("WRITE_RAW_LIST").
using System;
using System.Globalization;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;

namespace WiseCritter_QuataBexSupport
{
    /// <summary>
    /// Builds the lines of a raw write, one "KEY:value" line per value. Points are written as
    /// "x,y,z" in the frame of the command the list was made for.
    /// </summary>
    public class RawValueList
    {
        public RawValueList(IUpdateAlignments command)
        {
            Command = command;
        }

        /// <summary>The command whose alignments the values are given in.</summary>
        public IUpdateAlignments Command { get; }

        /// <summary>The line for one value, to append to the list.</summary>
        public string Set<T>(string key, T value)
        {
            string text;
            if (value is Point3 p)
                text = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", p.X, p.Y, p.Z);
            else if (value is bool b)
                text = b ? "1" : "0";
            else
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return key + ":" + text + "\n";
        }
    }
}
