/*
 * Vector helpers for Point3: extension methods for a normalized vector, the squared length and a
 * per-component tolerance test, plus a plain static subtraction.
 */
using System;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public static class Point3Extensions
    {
        public static Point3 Unity(this Point3 vector)
        {
            Point3 unity_vector = new Point3(vector);
            unity_vector.Normalize();
            return unity_vector;
        }
        //Calculate norm Squared
        public static double NormSquared(this Point3 v)
        {
            // Squared length without a square root: (1, 2, 2) gives 9.
            return (v.X * v.X + v.Y * v.Y + v.Z * v.Z);
        }
        public static Boolean Equal(this Point3 point1, Point3 point2, double tolerance)
        {
            for (int i = 0; i < 3; ++i)
            {
                // Each of the three components may differ by at most the tolerance; a difference
                // exactly equal to the tolerance still counts as equal.
                if (Math.Abs(point1[i] - point2[i]) > tolerance)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Difference point1 - point2, as a new point.
        /// </summary>
        public static Point3 Subtract(Point3 point1, Point3 point2)
        {
            return point1 - point2;
        }
    }
}
