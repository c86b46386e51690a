/*
 * Internal clipping constants for each optical feature kind: point and circle each get a radius
 * extension plus a height, and slot gets only a height.
 */
using CytaVik.Toolkit.MathTools;
using System.Windows;

namespace QuataBex.Utils
{
    static class OpticalClippingParams
    {
        public const double PointRadiusClippingExtension = 4.0;
        public const double PointClippingHeight = 2.0;
        public const double CircleClippingHeight = 5.0;
        public const double CircleRadiusClippingExtension = 5;
        public const double SlotClippingHeight = 10.0;
    }
}
