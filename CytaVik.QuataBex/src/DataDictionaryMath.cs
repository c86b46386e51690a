using System.Collections.Concurrent;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// This contains extension methods for data dictionaries.
    /// </summary>
    public static class DataDictionaryMath
    {
        /// <summary>
        /// Returns Intersection of two planes. Planes are defined in DataDictionary  by coordinates of its point and its normal.
        /// </summary>
        public static bool CalculatePlanePlaneIntersection(this IDataDictionaryBase iDataDictionary, string Coord1, string Vector1, string Coord2, string Vector2, string ResultCoord, string ResultVector)
        {
            Point3 pt = new Point3();
            Point3 dir = new Point3();

            Point3 pt1 = iDataDictionary.Get<Point3>(Coord1);
            Point3 dir1 = iDataDictionary.Get<Point3>(Vector1);
            Point3 pt2 = iDataDictionary.Get<Point3>(Coord2);
            Point3 dir2 = iDataDictionary.Get<Point3>(Vector2);

            // The result entries are written even when no intersection is found, so callers must
            // check the return value before using them. The dictionary must also implement
            // IDataDictionary, or the cast throws.
            bool calc = GeometryUtil.IntersectPlanePlane(pt1, dir1, pt2, dir2, out pt, out dir);

            ((IDataDictionary)iDataDictionary).Set(ResultCoord, pt);
            ((IDataDictionary)iDataDictionary).Set(ResultVector, dir);
            return calc;
        }
    }
}
