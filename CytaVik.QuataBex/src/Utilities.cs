using System.Drawing;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Helpers for the view models.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// The brush of the point's colour, or of the default colour when the point has none.
        /// </summary>
        public static System.Windows.Media.Brush GetColor(QuataBex command, BasicPointInfo pi, Color defaultColor)
        {
            return GetColor(command, pi?.Color, defaultColor);
        }

        /// <summary>
        /// The brush of the colour stored under colorName, or of the default colour when the
        /// command holds no such colour.
        /// </summary>
        public static System.Windows.Media.Brush GetColor(QuataBex command, string colorName, Color defaultColor)
        {
            Color color = defaultColor;
            if (colorName != null && command.Contains(colorName))
                color = command.Get<Color>(colorName);
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
        }
    }
}
