/*
 * Sets a color entry in a feature command only when it holds Color.Empty, so a color already
 * chosen is kept.
 */
using System.Xml.Serialization;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public static class DefaultsExtension
    {
        public static void SetDefaultColor(this IQuataBex cmd, string colorName, System.Drawing.Color color)
        {
            // The stored value is cast straight to System.Drawing.Color, so the key has to hold a
            // Color.
            System.Drawing.Color test = (System.Drawing.Color)cmd.Get(colorName);
            if (test == System.Drawing.Color.Empty)
            {
                cmd.Set(colorName, color);
            }
        }
    }
}
