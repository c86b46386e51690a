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
    /// Slot: the axis is turned to fit the side points, the width is the distance between the two
    /// sides and the length the distance between the two ends (round ends: the end arcs with
    /// radius width/2). A side or end without points keeps the nominal value.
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
            List<Point3> dirs = m_Points.Select(p => p.MeasVector != null && p.MeasVector.Norm() > 1e-9 ? p.MeasVector : p.TheoVector).ToList();
            Point3 n = FitMath.PlaneNormal(pts, m_TheoVector);
            Point3 u = m_TheoAxis - m_TheoAxis.Dot(n) * n;
            u.Normalize();
            Point3 v = n.Cross(u);

            // Side points have their vector across the slot, end points along it.
            bool[] side = dirs.Select(d => Math.Abs(d.Dot(v)) >= Math.Abs(d.Dot(u))).ToArray();

            // Turn the axis to the common direction of the points on each side.
            double sxx = 0, syy = 0, sxy = 0;
            foreach (int sign in new[] { 1, -1 })
            {
                List<int> group = Enumerable.Range(0, pts.Count).Where(i => side[i] && Math.Sign((pts[i] - m_TheoCenter).Dot(v)) == sign).ToList();
                if (group.Count < 2)
                    continue;
                double ms = group.Average(i => (pts[i] - m_TheoCenter).Dot(u));
                double mt = group.Average(i => (pts[i] - m_TheoCenter).Dot(v));
                foreach (int i in group)
                {
                    double s = (pts[i] - m_TheoCenter).Dot(u) - ms, t = (pts[i] - m_TheoCenter).Dot(v) - mt;
                    sxx += s * s;
                    syy += t * t;
                    sxy += s * t;
                }
            }
            if (sxx > 0)
            {
                double angle = 0.5 * Math.Atan2(2 * sxy, sxx - syy);
                u = Math.Cos(angle) * u + Math.Sin(angle) * v;
                v = n.Cross(u);
            }

            double[] sc = pts.Select(p => (p - m_TheoCenter).Dot(u)).ToArray();
            double[] tc = pts.Select(p => (p - m_TheoCenter).Dot(v)).ToArray();

            // Width and centre line from the two sides.
            double[] plus = Enumerable.Range(0, pts.Count).Where(i => side[i] && tc[i] >= 0).Select(i => tc[i]).ToArray();
            double[] minus = Enumerable.Range(0, pts.Count).Where(i => side[i] && tc[i] < 0).Select(i => tc[i]).ToArray();
            double width = m_TheoWidth, midT = 0;
            if (plus.Length > 0 && minus.Length > 0)
            {
                width = plus.Average() - minus.Average();
                midT = (plus.Average() + minus.Average()) / 2;
            }
            else if (plus.Length > 0)
                midT = plus.Average() - width / 2;
            else if (minus.Length > 0)
                midT = minus.Average() + width / 2;

            // Length and centre along the axis from the two ends.
            bool round = m_Type == SLOTTYPE.ROUND || m_Type == SLOTTYPE.FlatSided;
            double radius = width / 2;
            List<double> endPlus = new List<double>(), endMinus = new List<double>();
            for (int i = 0; i < pts.Count; i++)
            {
                if (side[i])
                    continue;
                double end = sc[i];
                if (round)
                {
                    // The end arc's centre lies on the centre line, one radius inside the end.
                    double dt = tc[i] - midT;
                    double arc = Math.Sqrt(Math.Max(0, radius * radius - dt * dt));
                    end = sc[i] - Math.Sign(sc[i]) * arc + Math.Sign(sc[i]) * radius;
                }
                (end >= 0 ? endPlus : endMinus).Add(end);
            }
            double length = m_TheoLength, midS = 0;
            if (endPlus.Count > 0 && endMinus.Count > 0)
            {
                length = endPlus.Average() - endMinus.Average();
                midS = (endPlus.Average() + endMinus.Average()) / 2;
            }
            else if (endPlus.Count > 0)
                midS = endPlus.Average() - length / 2;
            else if (endMinus.Count > 0)
                midS = endMinus.Average() + length / 2;

            // The centre lies at the points' mean height along the normal.
            double midN = pts.Count > 0 ? pts.Average(p => (p - m_TheoCenter).Dot(n)) : 0;
            MeasCenter = m_TheoCenter + midS * u + midT * v + midN * n;
            MeasVector = n;
            MeasLengthAxisVector = u;
            MeasWidth = width;
            MeasLength = length;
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
