/*
 * Default clipping sizes for flush and gap: height and width share one value, and length is twice
 * that value.
 */
using CytaVik.Toolkit.MathTools;
using System.Windows;

namespace QuataBex.Utils
{
    public static class FGDefaultClippingParams
    {
        public const double HEIGHTCLIPPINGVALUE = 5;
        public const double WIDTHCLIPPINGVALUE = 5;
        public const double LENGTHCLIPPINGVALUE = 10;
    }
}
