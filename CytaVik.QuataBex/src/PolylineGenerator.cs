/*
 * Generates evenly spaced points on the straight segment between two 3D points, using linear
 * interpolation; both end points are included.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.MathTools;
using Drawing = System.Drawing.Color;

namespace CytaVik.QuataBex
{
    public class PolylineGenerator
    {
        /// <summary>
        /// t = 0 returns start and t = 1 returns end; other values are not clamped, so they
        /// extrapolate along the line.
        /// </summary>
        public Point3 Lerp(Point3 start, Point3 end, double t)
        {
            return new Point3(
                start.X + (end.X - start.X) * t,
                start.Y + (end.Y - start.Y) * t,
                start.Z + (end.Z - start.Z) * t
            );
        }

        public List<Point3> GeneratePolylinePoints(Point3 start, Point3 end, double stepDistance)
        {
            var points = new List<Point3>();
            double length = Math.Sqrt(Math.Pow(end.X - start.X, 2) + Math.Pow(end.Y - start.Y, 2) + Math.Pow(end.Z - start.Z, 2));
            // Uses floor(length / stepDistance) segments with a minimum of one, so the spacing is
            // never below the step; for example, length 10 and step 3 give 3 segments, 4 points
            // and spacing 3.33, and zero length gives two equal points.
            int segments = Math.Max(1, (int)(length / stepDistance));

            for (int i = 0; i <= segments; i++)
            {
                double t = (double)i / segments;
                points.Add(Lerp(start, end, t));
            }

            return points;
        }
    }
}
