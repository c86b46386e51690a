// Stand-in for the ZenvoNia host SDK: a laser scan of the perfect part, sampled from the CAD shapes.
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Cad
{
    /// <summary>
    /// What a laser sweeping a cube round a centre sees of the CAD shapes: from its aim, from four
    /// directions tilted by 45 degrees round it and from the four sides, on a grid of lines along
    /// each direction, the first surface each line meets where it faces the laser, and the edges
    /// of the planar faces that face it (outlines and hole rims) where nothing lies in front of
    /// them; all points at most spacing apart and inside the cube.
    /// </summary>
    public static class HostCADScan
    {
        /// <summary>The points seen by a laser aimed against towardsLaser at the cube of side size round centre.</summary>
        public static List<Point3> Scan(IList<HostCADShape> shapes, Point3 centre, Point3 towardsLaser, double size, double spacing)
        {
            Point3 d = -Geo.Unit(towardsLaser);
            Point3 e1 = Geo.AnyPerpendicular(d), e2 = d.Cross(e1);
            double half = size / 2.0;
            Func<Point3, bool> inCube = p => Math.Abs((p - centre).Dot(e1)) <= half && Math.Abs((p - centre).Dot(e2)) <= half
                                             && Math.Abs((p - centre).Dot(d)) <= half;
            // Only the surfaces whose bounding sphere reaches the cube can be met.
            List<HostCADShape> near = shapes.Where(s => !s.IsCurve && Bounds(s, out Point3 c, out double r) && (c - centre).Norm() <= half * Math.Sqrt(3) + r).ToList();
            List<Point3> cloud = new List<Point3>();
            int n = (int)Math.Floor(half / spacing);
            foreach (Point3 view in new[] { d, Geo.Unit(d + e1), Geo.Unit(d - e1), Geo.Unit(d + e2), Geo.Unit(d - e2), e1, -e1, e2, -e2 })
            {
                Point3 f1 = Geo.AnyPerpendicular(view), f2 = view.Cross(f1);
                for (int i = -n; i <= n; i++)
                {
                    for (int j = -n; j <= n; j++)
                    {
                        HostCADHit hit = First(near, centre + i * spacing * f1 + j * spacing * f2, view);
                        if (hit != null && hit.Normal.Dot(view) < -1e-9 && inCube(hit.Point))
                        {
                            cloud.Add(hit.Point);
                        }
                    }
                }
                foreach (HostCADPlane face in near.OfType<HostCADPlane>().Where(f => f.Normal.Dot(view) < -1e-9))
                {
                    foreach (Point3 p in Edges(face, spacing).Where(inCube))
                    {
                        HostCADHit hit = First(near, p, view);
                        if (hit == null || hit.Distance >= -1e-6)
                        {
                            cloud.Add(p);
                        }
                    }
                }
            }
            return cloud;
        }

        /// <summary>A sphere round the surface: false for a shape the scan does not know.</summary>
        private static bool Bounds(HostCADShape shape, out Point3 centre, out double radius)
        {
            switch (shape)
            {
                case HostCADPlane plane:
                    centre = plane.Outline.Aggregate(new Point3(), (sum, p) => sum + p) / plane.Outline.Count;
                    Point3 c = centre;
                    radius = plane.Outline.Max(p => (p - c).Norm());
                    return true;
                case HostCADRevolved revolved:
                    centre = revolved.Center + revolved.Length / 2.0 * revolved.Axis;
                    radius = Math.Sqrt(revolved.Length * revolved.Length / 4.0 + Math.Pow(Math.Max(revolved.BaseRadius, revolved.TopRadius), 2));
                    return true;
                case HostCADDisc disc:
                    centre = disc.Center;
                    radius = disc.Radius;
                    return true;
                case HostCADSphere sphere:
                    centre = sphere.Center;
                    radius = sphere.Radius;
                    return true;
                default:
                    centre = null;
                    radius = 0;
                    return false;
            }
        }

        /// <summary>Where the line o + t d meets the shapes first (smallest t), or null.</summary>
        private static HostCADHit First(IEnumerable<HostCADShape> shapes, Point3 o, Point3 d)
        {
            HostCADHit first = null;
            foreach (HostCADShape shape in shapes)
            {
                foreach (HostCADHit hit in shape.Pierce(o, d))
                {
                    if (first == null || hit.Distance < first.Distance)
                    {
                        first = hit;
                    }
                }
            }
            return first;
        }

        /// <summary>Points along the outline and the hole rims of a face, at most spacing apart.</summary>
        private static IEnumerable<Point3> Edges(HostCADPlane face, double spacing)
        {
            for (int k = 0; k < face.Outline.Count; k++)
            {
                Point3 a = face.Outline[k], b = face.Outline[(k + 1) % face.Outline.Count];
                int steps = Math.Max(1, (int)Math.Ceiling((b - a).Norm() / spacing));
                for (int s = 0; s < steps; s++)
                {
                    yield return a + (double)s / steps * (b - a);
                }
            }
            foreach (HostCADCurve hole in face.Holes)
            {
                // Rays from the centre of the (convex) rim, where each leaves it; twice as many
                // rays as the farthest rim point needs, for the flanks the rays cross at a slant.
                Point3 u1 = Geo.AnyPerpendicular(hole.Normal), u2 = hole.Normal.Cross(u1);
                Func<double, Point3> ray = angle => Math.Cos(angle) * u1 + Math.Sin(angle) * u2;
                double reach = Enumerable.Range(0, 8).Max(k => hole.LineInterval(hole.Center, ray(k * Math.PI / 4), out _, out double t) ? t : 0);
                int steps = Math.Max(8, (int)Math.Ceiling(4 * Math.PI * reach / spacing));
                for (int s = 0; s < steps; s++)
                {
                    if (hole.LineInterval(hole.Center, ray(2 * Math.PI * s / steps), out _, out double t1))
                    {
                        yield return hole.Center + t1 * ray(2 * Math.PI * s / steps);
                    }
                }
            }
        }
    }
}
