// Stand-in for the ZenvoNia host SDK: a 3D point or vector.
using System;

namespace CytaVik.Toolkit.MathTools
{
    /// <summary>
    /// A 3D point or vector (a class: callers compare it with null and change it in place).
    /// </summary>
    public class Point3
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point3()
        {
        }

        public Point3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point3(Point3 other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        /// <summary>Component 0, 1 or 2 (X, Y, Z).</summary>
        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return X;
                    case 1: return Y;
                    case 2: return Z;
                    default: throw new IndexOutOfRangeException();
                }
            }
            set
            {
                switch (index)
                {
                    case 0: X = value; break;
                    case 1: Y = value; break;
                    case 2: Z = value; break;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }

        public static Point3 operator +(Point3 a, Point3 b) => new Point3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Point3 operator -(Point3 a, Point3 b) => new Point3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Point3 operator -(Point3 a) => new Point3(-a.X, -a.Y, -a.Z);

        public static Point3 operator *(Point3 a, double s) => new Point3(a.X * s, a.Y * s, a.Z * s);

        public static Point3 operator *(double s, Point3 a) => new Point3(a.X * s, a.Y * s, a.Z * s);

        public static Point3 operator /(Point3 a, double s) => new Point3(a.X / s, a.Y / s, a.Z / s);

        /// <summary>Length of the vector.</summary>
        public double Norm() => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>Scales the vector to unit length in place and returns its former length (a zero vector stays zero).</summary>
        public double Normalize()
        {
            double n = Norm();
            if (n > 0)
            {
                X /= n;
                Y /= n;
                Z /= n;
            }
            return n;
        }

        public double Dot(Point3 other) => X * other.X + Y * other.Y + Z * other.Z;

        public Point3 Cross(Point3 other) => new Point3(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);

        public static double DotProduct(Point3 a, Point3 b) => a.Dot(b);

        public static Point3 CrossProduct(Point3 a, Point3 b) => a.Cross(b);

        /// <summary>Reverses the vector in place.</summary>
        public void Invert()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
        }

        public double DistanceTo(Point3 other) => (this - other).Norm();

        /// <summary>Takes over the components of other.</summary>
        public void Copy(Point3 other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        /// <summary>A unit-length copy used as a direction (this point is left unchanged).</summary>
        public Point3 ToVector()
        {
            Point3 v = new Point3(this);
            v.Normalize();
            return v;
        }

        /// <summary>Equal when all three components are equal (callers compare with a literal point and with null).</summary>
        public static bool operator ==(Point3 a, Point3 b) => ReferenceEquals(a, b) || (a is object && a.Equals(b));

        public static bool operator !=(Point3 a, Point3 b) => !(a == b);

        public override bool Equals(object obj) => obj is Point3 p && p.X == X && p.Y == Y && p.Z == Z;

        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);

        public override string ToString() => $"{X}, {Y}, {Z}";
    }
}
