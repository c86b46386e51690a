// Stand-in for the ZenvoNia host SDK: the best fits, computed from the points handed in.
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Features;

namespace CytaVik.Toolkit.MathTools
{
    /// <summary>Plane: centroid and least-squares normal of the measured and of the nominal positions.</summary>
    class HostBestfitPlane : IBestfitPlane
    {
        List<IPoint> m_Points;
        Point3 m_TheoVector;

        public Point3 MeasCentroid { get; private set; }
        public Point3 MeasVector { get; private set; }
        public Point3 TheoCentroid { get; private set; }
        public Point3 TheoVector { get; private set; }

        public void Initialize(List<IPoint> points, MATHCALC calc, Point3 theoVector)
        {
            m_Points = points;
            m_TheoVector = theoVector;
        }

        public void DoMath()
        {
            List<Point3> meas = FitMath.MeasPositions(m_Points);
            List<Point3> theo = m_Points.Select(p => p.TheoCentroid).Where(p => p != null).ToList();
            if (meas.Count > 0)
            {
                MeasCentroid = FitMath.Centroid(meas);
                MeasVector = FitMath.PlaneNormal(meas, m_TheoVector);
            }
            if (theo.Count > 0)
            {
                TheoCentroid = FitMath.Centroid(theo);
                TheoVector = FitMath.PlaneNormal(theo, m_TheoVector);
            }
        }
    }

    /// <summary>Circle: least-squares circle of the measured positions projected into its plane.</summary>
    class HostBestfitCircle : IBestfitCircle
    {
        List<IPoint> m_Points;
        MATHTYPE m_Type;
        Point3 m_TheoVector;

        public Point3 MeasCentroid { get; private set; }
        public Point3 MeasVector { get; private set; }
        public double MeasDiameter { get; private set; }

        public void Initialize(List<IPoint> points, MATHCALC calc, bool option, MATHTYPE type, Point3 theoCoord, Point3 theoVector, double span)
        {
            m_Points = points;
            m_Type = type;
            m_TheoVector = theoVector;
        }

        public void DoMath()
        {
            List<Point3> pts = FitMath.MeasPositions(m_Points);
            Point3 n = m_Type == MATHTYPE.e3D || m_TheoVector == null ? FitMath.PlaneNormal(pts, m_TheoVector) : FitMath.Unit(m_TheoVector);
            Point3 c = FitMath.Centroid(pts);
            Point3 e1 = FitMath.Perpendicular(n);
            Point3 e2 = n.Cross(e1);
            double[] circle = FitMath.Circle2D(pts.Select(p => (p - c).Dot(e1)).ToList(), pts.Select(p => (p - c).Dot(e2)).ToList());
            if (circle == null)
                throw new InvalidOperationException("A circle needs three points that are not in line.");
            MeasCentroid = c + circle[0] * e1 + circle[1] * e2;
            MeasVector = n;
            MeasDiameter = 2.0 * circle[2];
        }
    }

    /// <summary>
    /// Slot: centre, axis, width and length minimising the distances of the points to its outline
    /// (round ends: the end arcs with radius width/2). A side or end without points fails the fit.
    /// </summary>
    class HostBestfitSlot : IBestfitSlot
    {
        List<IPoint> m_Points;
        SLOTTYPE m_Type;
        Point3 m_TheoVector, m_TheoAxis, m_TheoCenter;
        double m_TheoWidth, m_TheoLength;

        public Point3 MeasCenter { get; private set; }
        public Point3 MeasVector { get; private set; }
        public Point3 MeasLengthAxisVector { get; private set; }
        public double MeasWidth { get; private set; }
        public double MeasLength { get; private set; }

        public void Initialize(List<IPoint> points, MATHCALC calc, SLOTTYPE type, Point3 theoVector, Point3 theoAxisVector, Point3 theoCenter, double theoWidth, double theoLength)
        {
            m_Points = points;
            m_Type = type;
            m_TheoVector = theoVector;
            m_TheoAxis = theoAxisVector;
            m_TheoCenter = theoCenter;
            m_TheoWidth = theoWidth;
            m_TheoLength = theoLength;
        }

        public void DoMath()
        {
            List<Point3> pts = FitMath.MeasPositions(m_Points);
            Point3 n = FitMath.PlaneNormal(pts, m_TheoVector);
            Point3 u = FitMath.Unit(m_TheoAxis - m_TheoAxis.Dot(n) * n);
            Point3 v = n.Cross(u);
            bool round = m_Type == SLOTTYPE.ROUND || m_Type == SLOTTYPE.FlatSided;

            // Sides and ends from where the points lie about the nominal centre and axis (points
            // projected into the slot's plane all carry its normal): a round slot's points beyond
            // its straight part are on the end arcs, a square slot's point is on the nearer of its
            // side and end lines.
            double[] s0 = pts.Select(p => (p - m_TheoCenter).Dot(u)).ToArray();
            double[] t0 = pts.Select(p => (p - m_TheoCenter).Dot(v)).ToArray();
            double straight = (m_TheoLength - m_TheoWidth) / 2;
            bool[] side = s0.Select((s, i) => Math.Abs(s) - straight <= (round ? 0 : Math.Abs(t0[i]))).ToArray();
            foreach (int sign in new[] { 1, -1 })
                if (pts.Count < 5 || !Enumerable.Range(0, pts.Count).Any(i => !side[i] && Math.Sign(s0[i]) == sign)
                    || !Enumerable.Range(0, pts.Count).Any(i => (side[i] || round) && Math.Sign(t0[i]) == sign))
                    throw new InvalidOperationException("A slot needs five points, on both its sides and both its ends.");

            // Centre (along u and v), axis angle from u, half width and half length minimising the
            // distances of the points to the slot's outline.
            Func<double[], Point3> axis = x => Math.Cos(x[2]) * u + Math.Sin(x[2]) * v;
            double[] fit = FitMath.Minimize(x =>
            {
                Point3 a = axis(x), b = n.Cross(a), c = m_TheoCenter + x[0] * u + x[1] * v;
                return pts.Select((p, i) =>
                {
                    double s = Math.Abs((p - c).Dot(a)), t = Math.Abs((p - c).Dot(b));
                    if (round)
                        return Math.Sqrt(Math.Pow(Math.Max(0, s - (x[4] - x[3])), 2) + t * t) - x[3];
                    return side[i] ? t - x[3] : s - x[4];
                }).ToArray();
            }, new[] { 0, 0, 0, m_TheoWidth / 2, m_TheoLength / 2 });

            // The centre lies at the points' mean height along the normal.
            double midN = pts.Average(p => (p - m_TheoCenter).Dot(n));
            MeasCenter = m_TheoCenter + fit[0] * u + fit[1] * v + midN * n;
            MeasVector = n;
            MeasLengthAxisVector = axis(fit);
            MeasWidth = 2 * fit[3];
            MeasLength = 2 * fit[4];
        }
    }

    /// <summary>Cylinder: axis and radius minimising the distances of the points to the surface.</summary>
    class HostBestfitCylinder : IBestfitCylinder
    {
        List<IPoint> m_Points;
        Point3 m_TheoVector;

        public Point3 MeasMidPoint { get; private set; }
        public Point3 MeasAxisVector { get; private set; }
        public double MeasDiameter { get; private set; }

        public void Initialize(List<IPoint> points, MATHCALC calc, bool option, MATHTYPE type, Point3 theoCoord, Point3 theoVector, double theoDiameter)
        {
            m_Points = points;
            m_TheoVector = theoVector;
        }

        public void DoMath()
        {
            List<Point3> pts = FitMath.MeasPositions(m_Points);
            Point3 a0 = FitMath.Unit(m_TheoVector);
            Point3 e1 = FitMath.Perpendicular(a0);
            Point3 e2 = a0.Cross(e1);

            // Start from the circle of the points seen along the nominal axis.
            Point3 c = FitMath.Centroid(pts);
            double[] circle = FitMath.Circle2D(pts.Select(p => (p - c).Dot(e1)).ToList(), pts.Select(p => (p - c).Dot(e2)).ToList());
            if (circle == null)
                throw new InvalidOperationException("A cylinder needs points around its axis.");
            Point3 p0 = c + circle[0] * e1 + circle[1] * e2;

            Func<double[], Point3> axis = x => FitMath.Unit(a0 + x[0] * e1 + x[1] * e2);
            Func<double[], Point3> origin = x => p0 + x[2] * e1 + x[3] * e2;
            double[] fit = FitMath.Minimize(x =>
            {
                Point3 a = axis(x), o = origin(x);
                return pts.Select(p => { Point3 d = p - o; return (d - d.Dot(a) * a).Norm() - x[4]; }).ToArray();
            }, new[] { 0, 0, 0, 0, circle[2] });

            Point3 ax = axis(fit), org = origin(fit);
            double lo = pts.Min(p => (p - org).Dot(ax)), hi = pts.Max(p => (p - org).Dot(ax));
            MeasMidPoint = org + (lo + hi) / 2 * ax;
            MeasAxisVector = ax;
            MeasDiameter = 2 * Math.Abs(fit[4]);
        }
    }

    /// <summary>Cone: vertex, axis and angle minimising the distances of the points to the surface.</summary>
    class HostBestfitCone : IBestfitCone
    {
        List<IPoint> m_Points;
        Point3 m_TheoPoint, m_TheoVector;
        double m_TheoAngle;

        public Point3 MeasVertex { get; private set; }
        public Point3 MeasAxisVector { get; private set; }
        public double MeasAngle { get; private set; }

        public void Initialize(List<IPoint> points, MATHCALC calc, Point3 theoPoint, Point3 theoVector, double theoAngle, double theoDiameter)
        {
            m_Points = points;
            m_TheoPoint = theoPoint;
            m_TheoVector = theoVector;
            m_TheoAngle = theoAngle;
        }

        public void DoMath()
        {
            List<Point3> pts = FitMath.MeasPositions(m_Points);
            Point3 a0 = FitMath.Unit(m_TheoVector);

            // Start from the line radius = alpha + beta * height about the nominal axis.
            List<double> h = pts.Select(p => (p - m_TheoPoint).Dot(a0)).ToList();
            List<double> rho = pts.Select((p, i) => ((p - m_TheoPoint) - h[i] * a0).Norm()).ToList();
            double[] line = FitMath.LeastSquares(h.Select(x => new[] { 1.0, x }).ToList(), rho);
            double beta = line != null && Math.Abs(line[1]) > 1e-9 ? line[1] : Math.Tan(m_TheoAngle * Math.PI / 360.0);
            double alpha = line != null && Math.Abs(line[1]) > 1e-9 ? line[0] : rho.Average() - beta * h.Average();
            Point3 aStart = beta >= 0 ? a0 : -a0;
            Point3 vStart = m_TheoPoint - alpha / beta * a0;
            Point3 e1 = FitMath.Perpendicular(aStart);
            Point3 e2 = aStart.Cross(e1);

            Func<double[], Point3> axis = x => FitMath.Unit(aStart + x[3] * e1 + x[4] * e2);
            Func<double[], Point3> vertex = x => vStart + new Point3(x[0], x[1], x[2]);
            double[] fit = FitMath.Minimize(x =>
            {
                Point3 a = axis(x), v = vertex(x);
                double cos = Math.Cos(x[5]), sin = Math.Sin(x[5]);
                return pts.Select(p => { Point3 d = p - v; double hh = d.Dot(a); return (d - hh * a).Norm() * cos - hh * sin; }).ToArray();
            }, new[] { 0, 0, 0, 0, 0, Math.Atan(Math.Abs(beta)) });

            MeasVertex = vertex(fit);
            MeasAxisVector = axis(fit);
            MeasAngle = 2 * fit[5] * 180.0 / Math.PI;
        }
    }

    /// <summary>Sphere: least-squares sphere of the measured positions.</summary>
    class HostBestfitSphere : IBestfitSphere
    {
        List<IPoint> m_Points;

        public Point3 MeasCenter { get; private set; }
        public double MeasDiameter { get; private set; }

        public void Initialize(List<IPoint> points, MATHCALC calc)
        {
            m_Points = points;
        }

        public void DoMath(Point3 theoCoord, Point3 theoVector)
        {
            List<Point3> pts = FitMath.MeasPositions(m_Points);
            Point3 c = FitMath.Centroid(pts);
            // |p - c|^2 = 2 p.m + k with m the centre (relative to the centroid).
            double[] s = FitMath.LeastSquares(
                pts.Select(p => { Point3 d = p - c; return new[] { 2 * d.X, 2 * d.Y, 2 * d.Z, 1.0 }; }).ToList(),
                pts.Select(p => (p - c).Dot(p - c)).ToList());
            if (s != null)
            {
                Point3 m = new Point3(s[0], s[1], s[2]);
                MeasCenter = c + m;
                MeasDiameter = 2 * Math.Sqrt(s[3] + m.Dot(m));
            }
            else
            {
                MeasCenter = new Point3(theoCoord);
                MeasDiameter = 2 * pts.Average(p => p.DistanceTo(theoCoord));
            }
        }
    }

    /// <summary>Shared least-squares helpers of the best fits.</summary>
    static class FitMath
    {
        /// <summary>
        /// The measured position of each point: a contact point's ball centre moved back one ball
        /// radius against its vector onto the surface, otherwise its centroid. A ball centre the
        /// caller already moved onto the point touched (its measured centroid) is no ball centre:
        /// it is taken as it is.
        /// </summary>
        public static List<Point3> MeasPositions(List<IPoint> points)
        {
            return points.Select(p => p is IContactPoint c && c.MeasBallCenter != null ? SurfacePoint(c) : p.MeasCentroid).Where(p => p != null).ToList();
        }

        static Point3 SurfacePoint(IContactPoint point)
        {
            double radius = (point as HostContactPoint)?.BallRadius ?? 0;
            bool onPoint = point.MeasCentroid != null && point.MeasBallCenter.DistanceTo(point.MeasCentroid) < 1e-6;
            return point.MeasVector == null || radius == 0 || onPoint ? point.MeasBallCenter : point.MeasBallCenter - radius * Unit(point.MeasVector);
        }

        public static Point3 Centroid(List<Point3> points)
        {
            Point3 sum = new Point3();
            foreach (Point3 p in points)
                sum += p;
            return sum / points.Count;
        }

        public static Point3 Unit(Point3 v)
        {
            Point3 u = new Point3(v);
            u.Normalize();
            return u;
        }

        /// <summary>A unit vector normal to n.</summary>
        public static Point3 Perpendicular(Point3 n)
        {
            Point3 axis = Math.Abs(n.X) < 0.9 ? new Point3(1, 0, 0) : new Point3(0, 1, 0);
            return Unit(n.Cross(axis));
        }

        /// <summary>
        /// The least-squares plane normal (eigenvector of the smallest eigenvalue of the scatter
        /// matrix), oriented like hint; hint itself when the points do not fix a plane.
        /// </summary>
        public static Point3 PlaneNormal(List<Point3> points, Point3 hint)
        {
            Point3 c = Centroid(points);
            double[,] m = new double[3, 3];
            foreach (Point3 p in points)
            {
                Point3 d = p - c;
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++)
                        m[i, j] += d[i] * d[j];
            }
            double off = m[0, 1] * m[0, 1] + m[0, 2] * m[0, 2] + m[1, 2] * m[1, 2];
            double q = (m[0, 0] + m[1, 1] + m[2, 2]) / 3;
            double p2 = (m[0, 0] - q) * (m[0, 0] - q) + (m[1, 1] - q) * (m[1, 1] - q) + (m[2, 2] - q) * (m[2, 2] - q) + 2 * off;
            double scale = Math.Sqrt(p2 / 6);
            Point3 normal = null;
            if (scale > 1e-12)
            {
                // Smallest eigenvalue of a symmetric 3x3 matrix (trigonometric solution).
                double[,] b = new double[3, 3];
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++)
                        b[i, j] = (m[i, j] - (i == j ? q : 0)) / scale;
                double det = b[0, 0] * (b[1, 1] * b[2, 2] - b[1, 2] * b[2, 1])
                    - b[0, 1] * (b[1, 0] * b[2, 2] - b[1, 2] * b[2, 0])
                    + b[0, 2] * (b[1, 0] * b[2, 1] - b[1, 1] * b[2, 0]);
                double phi = Math.Acos(Math.Max(-1, Math.Min(1, det / 2))) / 3;
                double lambda = q + 2 * scale * Math.Cos(phi + 2 * Math.PI / 3);
                Point3[] rows = new Point3[3];
                for (int i = 0; i < 3; i++)
                    rows[i] = new Point3(m[i, 0] - (i == 0 ? lambda : 0), m[i, 1] - (i == 1 ? lambda : 0), m[i, 2] - (i == 2 ? lambda : 0));
                Point3 best = new[] { rows[0].Cross(rows[1]), rows[0].Cross(rows[2]), rows[1].Cross(rows[2]) }.OrderByDescending(x => x.Norm()).First();
                // A repeated smallest eigenvalue (points in a line) leaves the normal open.
                if (best.Norm() > 1e-9 * p2)
                    normal = Unit(best);
            }
            if (normal == null)
                return hint == null ? new Point3(0, 0, 1) : Unit(hint);
            if (hint != null && normal.Dot(hint) < 0)
                normal.Invert();
            return normal;
        }

        /// <summary>Least-squares circle (centre x, centre y, radius) of 2D points; null when they are in line.</summary>
        public static double[] Circle2D(List<double> xs, List<double> ys)
        {
            // x^2 + y^2 = 2 a x + 2 b y + k with (a, b) the centre.
            double[] s = LeastSquares(xs.Select((x, i) => new[] { 2 * x, 2 * ys[i], 1.0 }).ToList(), xs.Select((x, i) => x * x + ys[i] * ys[i]).ToList());
            if (s == null)
                return null;
            return new[] { s[0], s[1], Math.Sqrt(s[2] + s[0] * s[0] + s[1] * s[1]) };
        }

        /// <summary>Solves rows * x = rhs in the least-squares sense; null when x is not fixed.</summary>
        public static double[] LeastSquares(List<double[]> rows, List<double> rhs)
        {
            int n = rows[0].Length;
            double[,] a = new double[n, n];
            double[] b = new double[n];
            for (int r = 0; r < rows.Count; r++)
                for (int i = 0; i < n; i++)
                {
                    b[i] += rows[r][i] * rhs[r];
                    for (int j = 0; j < n; j++)
                        a[i, j] += rows[r][i] * rows[r][j];
                }
            return Solve(a, b) ? b : null;
        }

        /// <summary>Gaussian elimination with partial pivoting; the solution replaces b.</summary>
        public static bool Solve(double[,] a, double[] b)
        {
            int n = b.Length;
            double norm = 0;
            foreach (double x in a)
                norm = Math.Max(norm, Math.Abs(x));
            for (int col = 0; col < n; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < n; r++)
                    if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col]))
                        pivot = r;
                if (Math.Abs(a[pivot, col]) <= 1e-12 * norm)
                    return false;
                for (int j = 0; j < n; j++)
                {
                    double t = a[col, j];
                    a[col, j] = a[pivot, j];
                    a[pivot, j] = t;
                }
                double tb = b[col];
                b[col] = b[pivot];
                b[pivot] = tb;
                for (int r = col + 1; r < n; r++)
                {
                    double f = a[r, col] / a[col, col];
                    for (int j = col; j < n; j++)
                        a[r, j] -= f * a[col, j];
                    b[r] -= f * b[col];
                }
            }
            for (int r = n - 1; r >= 0; r--)
            {
                for (int j = r + 1; j < n; j++)
                    b[r] -= a[r, j] * b[j];
                b[r] /= a[r, r];
            }
            return true;
        }

        /// <summary>Levenberg-Marquardt: the x near x0 that minimises the sum of the squared residuals.</summary>
        public static double[] Minimize(Func<double[], double[]> residuals, double[] x0)
        {
            int n = x0.Length;
            double[] x = (double[])x0.Clone();
            double[] r = residuals(x);
            double cost = r.Sum(v => v * v);
            double lambda = 1e-3;
            for (int iteration = 0; iteration < 200 && cost > 0; iteration++)
            {
                double[][] jac = new double[n][];
                for (int k = 0; k < n; k++)
                {
                    double step = 1e-7 * Math.Max(1.0, Math.Abs(x[k]));
                    double[] xs = (double[])x.Clone();
                    xs[k] += step;
                    double[] rs = residuals(xs);
                    jac[k] = rs.Select((v, i) => (v - r[i]) / step).ToArray();
                }
                double[,] jtj = new double[n, n];
                double[] jtr = new double[n];
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++)
                        for (int m = 0; m < r.Length; m++)
                            jtj[i, j] += jac[i][m] * jac[j][m];
                    for (int m = 0; m < r.Length; m++)
                        jtr[i] -= jac[i][m] * r[m];
                }

                bool improved = false;
                double change = 0;
                while (!improved && lambda < 1e12)
                {
                    double[,] a = (double[,])jtj.Clone();
                    double[] d = (double[])jtr.Clone();
                    for (int i = 0; i < n; i++)
                        a[i, i] += lambda * Math.Max(jtj[i, i], 1e-9);
                    if (Solve(a, d))
                    {
                        double[] xn = x.Select((v, i) => v + d[i]).ToArray();
                        double[] rn = residuals(xn);
                        double cn = rn.Sum(v => v * v);
                        if (cn < cost)
                        {
                            change = cost - cn;
                            x = xn;
                            r = rn;
                            cost = cn;
                            lambda = Math.Max(lambda / 10, 1e-12);
                            improved = true;
                            continue;
                        }
                    }
                    lambda *= 10;
                }
                if (!improved || change <= 1e-15 * (1 + cost))
                    break;
            }
            return x;
        }
    }
}
