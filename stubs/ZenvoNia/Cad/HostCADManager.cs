// Stand-in for the ZenvoNia host SDK: a CAD engine over the few simple shapes a host put on the
// part. Every answer is computed from those shapes and the query.
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Command.Optional;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Cad
{
    /// <summary>
    /// The CAD model of the part: the shapes added with the Add methods, and the queries of
    /// ICADManager on them. A query that finds nothing answers CADReturn.NotFound (or false) and
    /// leaves its ref arguments as they were.
    /// </summary>
    public class HostCADManager : ICADManager
    {
        private ulong _nextId = 1;

        /// <summary>All shapes, in the order they were added.</summary>
        public List<HostCADShape> Objects { get; } = new List<HostCADShape>();

        /// <summary>Spacing of the CAD grid used by FindClosestGridIntersection.</summary>
        public double GridSpacing { get; set; } = 100.0;

        /// <summary>Largest distance between neighbouring points of a section.</summary>
        public double SliceStep { get; set; } = 1.0;

        /// <summary>Surface select mode (the default) or curve select mode, as SetSurfaceSelectMode left it.</summary>
        public bool IsSurfaceSelectMode { get; private set; } = true;

        #region Building the part

        /// <summary>A bounded planar face: its corners in order and its (outward) normal.</summary>
        public HostCADPlane AddPlane(IEnumerable<Point3> outline, Point3 normal) => Add(new HostCADPlane(outline, normal));

        /// <summary>
        /// A box-shaped plate whose top face is the parallelogram corner, corner + length,
        /// corner + length + width, corner + width; the material lies below it by thickness.
        /// Returns its faces: top, bottom, then the four sides.
        /// </summary>
        public List<HostCADPlane> AddPlate(Point3 corner, Point3 length, Point3 width, double thickness)
        {
            Point3 up = Geo.Unit(length.Cross(width));
            Point3 down = -thickness * up;
            Point3 a = corner, b = corner + length, c = corner + length + width, d = corner + width;
            List<HostCADPlane> faces = new List<HostCADPlane>
            {
                AddPlane(new[] { a, b, c, d }, up),
                AddPlane(new[] { a + down, d + down, c + down, b + down }, -up)
            };
            Point3[] top = { a, b, c, d };
            for (int i = 0; i < 4; i++)
            {
                Point3 p0 = top[i], p1 = top[(i + 1) % 4];
                Point3 outward = Geo.Unit((p1 - p0).Cross(up));
                faces.Add(AddPlane(new[] { p0, p0 + down, p1 + down, p1 }, outward));
            }
            return faces;
        }

        /// <summary>
        /// A sheet (faces without thickness): the flat face corner, corner + length, corner + length
        /// + width, corner + width, whose edge at corner + length bends down over radius by
        /// bendDegrees into a flange of flangeLength. Returns its faces: flat face, bend, flange.
        /// </summary>
        public List<HostCADShape> AddBentSheet(Point3 corner, Point3 length, Point3 width, double radius, double bendDegrees, double flangeLength)
        {
            Point3 up = Geo.Unit(length.Cross(width));
            Point3 along = Geo.Unit(length);
            Point3 edge = corner + length;
            Point3 axis = edge - radius * up;
            double angle = bendDegrees * Math.PI / 180.0;
            Point3 outward = Math.Sin(angle) * along + Math.Cos(angle) * up;
            Point3 start = axis + radius * outward;
            Point3 end = start + flangeLength * (Math.Cos(angle) * along - Math.Sin(angle) * up);
            return new List<HostCADShape>
            {
                AddPlane(new[] { corner, edge, edge + width, corner + width }, up),
                AddCylinder(axis, width, radius, width.Norm(), false, up, bendDegrees),
                AddPlane(new[] { start, end, end + width, start + width }, outward)
            };
        }

        /// <summary>A circle; on a face it is the rim of a hole cut out of that face.</summary>
        public HostCADCircle AddCircle(HostCADPlane face, Point3 center, Point3 normal, double radius) =>
            AddHole(face, new HostCADCircle(center, normal, radius));

        /// <summary>A slot with round ends (overall length along axis); on a face it is cut out of it.</summary>
        public HostCADRoundSlot AddRoundSlot(HostCADPlane face, Point3 center, Point3 normal, Point3 axis, double length, double width) =>
            AddHole(face, new HostCADRoundSlot(center, normal, axis, length, width));

        /// <summary>A slot with square ends; on a face it is cut out of it.</summary>
        public HostCADSquareSlot AddSquareSlot(HostCADPlane face, Point3 center, Point3 normal, Point3 axis, double length, double width) =>
            AddHole(face, new HostCADSquareSlot(center, normal, axis, length, width));

        /// <summary>A regular polygon (diameter across the flats, the middle of its first edge towards orientation); on a face it is cut out of it.</summary>
        public HostCADPolygon AddPolygon(HostCADPlane face, Point3 center, Point3 normal, Point3 orientation, double diameter, int numberOfEdges) =>
            AddHole(face, new HostCADPolygon(center, normal, orientation, diameter, numberOfEdges));

        /// <summary>
        /// A cylinder from center along axis; a hole's normals point to the axis. With start and
        /// sweepDegrees, the patch from the direction start round the axis (counter-clockwise). A
        /// whole cylinder has its end circles as edges.
        /// </summary>
        public HostCADCylinder AddCylinder(Point3 center, Point3 axis, double radius, double length, bool hole, Point3 start = null, double sweepDegrees = 360.0) =>
            AddEdges(Add(new HostCADCylinder(center, axis, radius, length, hole, start, sweepDegrees)), sweepDegrees);

        /// <summary>A cone (or frustum) from baseRadius at center to topRadius at center + length * axis, with its end circles as edges.</summary>
        public HostCADCone AddCone(Point3 center, Point3 axis, double baseRadius, double topRadius, double length, bool hole) =>
            AddEdges(Add(new HostCADCone(center, axis, baseRadius, topRadius, length, hole)), 360.0);

        /// <summary>
        /// The walls of a hole cut under its rim, depth deep, their normals into the hole: a hole
        /// cylinder under a circle, a flat face under each straight edge and a half cylinder under
        /// each round end of a slot.
        /// </summary>
        public List<HostCADShape> AddWalls(HostCADCurve rim, double depth)
        {
            Point3 down = -depth * rim.Normal;
            List<HostCADShape> walls = new List<HostCADShape>();
            switch (rim)
            {
                case HostCADCircle circle:
                    walls.Add(AddCylinder(circle.Center + down, circle.Normal, circle.Radius, depth, true));
                    break;
                case HostCADRoundSlot slot:
                    Point3 side = Geo.Unit(slot.Normal.Cross(slot.AxisVector));
                    Point3 half = Math.Max(0.0, (slot.Length - slot.Width) / 2.0) * slot.AxisVector;
                    foreach (double s in new[] { 1.0, -1.0 })
                    {
                        Point3 a = slot.Center - half + s * slot.Width / 2.0 * side, b = a + 2.0 * half;
                        walls.Add(AddPlane(new[] { a, b, b + down, a + down }, -s * side));
                        walls.Add(AddCylinder(slot.Center + s * half + down, slot.Normal, slot.Width / 2.0, depth, true, -s * side, 180.0));
                    }
                    break;
                case HostCADConvexCurve convex:
                    List<Point3> c = convex.Corners();
                    for (int i = 0; i < c.Count; i++)
                    {
                        Point3 a = c[i], b = c[(i + 1) % c.Count];
                        walls.Add(AddPlane(new[] { a, b, b + down, a + down }, convex.Normal.Cross(b - a)));
                    }
                    break;
            }
            return walls;
        }

        /// <summary>A flat round face: the cap of a pin or a cone.</summary>
        public HostCADDisc AddDisc(Point3 center, Point3 normal, double radius) => Add(new HostCADDisc(center, normal, radius));

        /// <summary>A sphere, made of two half spheres: its equator (across +Z) is an edge.</summary>
        public HostCADSphere AddSphere(Point3 center, double radius)
        {
            HostCADSphere sphere = Add(new HostCADSphere(center, radius));
            AddEdge(center, new Point3(0, 0, 1), radius);
            return sphere;
        }

        /// <summary>The end circles of a whole surface of revolution, as the edges a host picks in curve mode.</summary>
        private T AddEdges<T>(T revolved, double sweepDegrees) where T : HostCADRevolved
        {
            if (sweepDegrees >= 360.0)
            {
                AddEdge(revolved.Center, revolved.Axis, revolved.BaseRadius);
                AddEdge(revolved.Center + revolved.Length * revolved.Axis, revolved.Axis, revolved.TopRadius);
            }
            return revolved;
        }

        /// <summary>A circle edge, unless the part has that circle already (a hole rim where the surface starts).</summary>
        private void AddEdge(Point3 center, Point3 normal, double radius)
        {
            bool known = Objects.OfType<HostCADCircle>().Any(c => (c.Center - center).Norm() < 1e-9 && Math.Abs(Math.Abs(c.Normal.Dot(Geo.Unit(normal))) - 1) < 1e-9
                                                                 && Math.Abs(c.Radius - radius) < 1e-9);
            if (radius > 0 && !known)
            {
                Add(new HostCADCircle(center, normal, radius));
            }
        }

        private T Add<T>(T shape) where T : HostCADShape
        {
            shape.CADID = _nextId++;
            Objects.Add(shape);
            return shape;
        }

        private T AddHole<T>(HostCADPlane face, T curve) where T : HostCADCurve
        {
            face?.Holes.Add(curve);
            return Add(curve);
        }

        /// <summary>The shape behind a CAD object handle (by its id), or null.</summary>
        public HostCADShape Find(ICADObject cadObject)
        {
            if (cadObject == null)
            {
                return null;
            }
            return Objects.FirstOrDefault(o => ReferenceEquals(o, cadObject)) ?? Objects.FirstOrDefault(o => o.CADID == cadObject.CADID);
        }

        #endregion

        #region ICADManager

        public CADReturn DropAll(List<ICADObject> i_CADObjects, Point3 i_Point, Point3 i_Vector, ref Point3 o_Point, ref Point3 o_Vector, ref ICADObject o_CADObject, CADFlags i_Flags, double i_Tolerance)
        {
            if (i_Point == null)
            {
                return CADReturn.NotFound;
            }
            bool surfaces = i_Flags.HasFlag(CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT);
            bool curves = i_Flags.HasFlag(CADFlags.SEARCH_CURVE_IN_CAD_OBJECT);
            if (!surfaces && !curves)
            {
                surfaces = curves = true;
            }
            HostCADShape shape = Nearest(Candidates(i_CADObjects, surfaces, curves), i_Point, i_Vector, out HostCADHit hit);
            if (shape == null || (i_Tolerance > 0 && hit.Distance > i_Tolerance))
            {
                return CADReturn.NotFound;
            }
            o_Point = new Point3(hit.Point);
            if (i_Flags.HasFlag(CADFlags.FREE_SELECT_POINT) && !i_Flags.HasFlag(CADFlags.FREE_SELECT_POINT_VECTOR))
            {
                o_Vector = i_Vector == null ? new Point3(hit.Normal) : new Point3(i_Vector);
            }
            else if (shape.IsCurve && curves && !i_Flags.HasFlag(CADFlags.FREE_SELECT_POINT_TOLERANCE) && !i_Flags.HasFlag(CADFlags.FREE_SELECT_POINT_VECTOR))
            {
                o_Vector = new Point3(hit.Tangent);
            }
            else
            {
                o_Vector = new Point3(hit.Normal);
            }
            o_CADObject = shape;
            return CADReturn.OK;
        }

        public CADReturn PierceAll(List<ICADObject> i_CADObjects, Point3 i_Point, Point3 i_Vector, ref Point3 o_Point, ref Point3 o_Vector, ref ICADObject o_CADObject, CADFlags i_Flags)
        {
            if (i_Point == null || i_Vector == null || i_Vector.Norm() < 1e-12)
            {
                return CADReturn.NotFound;
            }
            HostCADShape shape = Pierce(Candidates(i_CADObjects, true, false), i_Point, Geo.Unit(i_Vector), i_Flags.HasFlag(CADFlags.SORT_BY_CAD_OBJECT_NORMAL), out HostCADHit hit);
            if (shape == null)
            {
                return CADReturn.NotFound;
            }
            o_Point = new Point3(hit.Point);
            o_Vector = new Point3(hit.Normal);
            o_CADObject = shape;
            return CADReturn.OK;
        }

        public CADReturn DropBoundaryAll(List<ICADObject> i_CADObjects, Point3 i_Point, Point3 i_Vector, ref Point3 o_Point, ref Point3 o_Vector, ref ICADObject o_CADObject, CADFlags i_Flags, int i_Tolerance)
        {
            if (i_Point == null)
            {
                return CADReturn.NotFound;
            }
            // The boundary of the surface the point lies on (the nearest one).
            List<HostCADShape> candidates = Candidates(i_CADObjects, true, false).Where(s => s.ClosestOnBoundary(i_Point) != null).ToList();
            HostCADShape shape = Nearest(candidates, i_Point, i_Vector, out HostCADHit _);
            if (shape == null)
            {
                return CADReturn.NotFound;
            }
            HostCADHit edge = shape.ClosestOnBoundary(i_Point);
            if (i_Tolerance > 0 && edge.Distance > i_Tolerance)
            {
                return CADReturn.NotFound;
            }
            o_Point = new Point3(edge.Point);
            o_Vector = new Point3(edge.Normal);
            o_CADObject = shape;
            return CADReturn.OK;
        }

        public bool CADProjectPointInPlane(ICADObject i_CADObject, ref Point3 io_Point, ref Point3 io_Vector, Point3 i_PlaneAnchor, Point3 i_PlaneVector)
        {
            HostCADShape shape = Find(i_CADObject);
            if (shape == null || io_Point == null || i_PlaneAnchor == null || i_PlaneVector == null || i_PlaneVector.Norm() < 1e-12)
            {
                return false;
            }
            Point3 p = new Point3(io_Point);
            Point3 n = io_Vector == null ? new Point3() : new Point3(io_Vector);
            if (!shape.ProjectInPlane(ref p, ref n, i_PlaneAnchor, Geo.Unit(i_PlaneVector)))
            {
                return false;
            }
            // The point must lie on the shape itself, not on its extension.
            if (shape.Closest(p).Distance > 0.01)
            {
                return false;
            }
            io_Point = p;
            io_Vector = n;
            return true;
        }

        /// <summary>
        /// The section points are computed on the surfaces themselves, so projecting them changes
        /// nothing. A cutoff distance above zero keeps only the points that near the anchor.
        /// </summary>
        public bool CADSliceAll(Point3 i_PlaneAnchor, Point3 i_PlaneVector, ref List<Point3> o_Points, ref List<Point3> o_Vectors, ref List<ICADObject> o_CADObjects, bool i_ProjectPoints, bool i_SortPolylines, double i_CutoffDistance)
        {
            o_Points = o_Points ?? new List<Point3>();
            o_Vectors = o_Vectors ?? new List<Point3>();
            o_CADObjects = o_CADObjects ?? new List<ICADObject>();
            o_Points.Clear();
            o_Vectors.Clear();
            o_CADObjects.Clear();
            if (i_PlaneAnchor == null || i_PlaneVector == null || i_PlaneVector.Norm() < 1e-12)
            {
                return false;
            }
            Point3 m = Geo.Unit(i_PlaneVector);

            // Section pieces of each surface, cut back to the cutoff distance around the anchor.
            List<Piece> pieces = new List<Piece>();
            foreach (HostCADShape shape in Objects.Where(o => !o.IsCurve))
            {
                foreach (List<HostCADHit> line in shape.Slice(i_PlaneAnchor, m, SliceStep))
                {
                    List<HostCADHit> part = new List<HostCADHit>();
                    foreach (HostCADHit h in line)
                    {
                        if (i_CutoffDistance > 0 && (h.Point - i_PlaneAnchor).Norm() > i_CutoffDistance)
                        {
                            if (part.Count > 1)
                            {
                                pieces.Add(new Piece(shape, part));
                            }
                            part = new List<HostCADHit>();
                            continue;
                        }
                        part.Add(h);
                    }
                    if (part.Count > 1)
                    {
                        pieces.Add(new Piece(shape, part));
                    }
                }
            }

            // Pieces meeting end to end are chained into polylines; where two surfaces meet the
            // shared point appears once for each.
            List<List<Piece>> chains = new List<List<Piece>>();
            while (pieces.Count > 0)
            {
                List<Piece> chain = new List<Piece> { pieces[0] };
                pieces.RemoveAt(0);
                bool grown = true;
                while (grown)
                {
                    grown = false;
                    for (int i = 0; i < pieces.Count && !grown; i++)
                    {
                        Piece first = chain[0], last = chain[chain.Count - 1], p = pieces[i];
                        if (Same(last.End, p.Start) || Same(last.End, p.End))
                        {
                            if (Same(last.End, p.End))
                            {
                                p.Reverse();
                            }
                            chain.Add(p);
                            grown = true;
                        }
                        else if (Same(first.Start, p.End) || Same(first.Start, p.Start))
                        {
                            if (Same(first.Start, p.Start))
                            {
                                p.Reverse();
                            }
                            chain.Insert(0, p);
                            grown = true;
                        }
                        if (grown)
                        {
                            pieces.RemoveAt(i);
                        }
                    }
                }
                chains.Add(chain);
            }
            if (i_SortPolylines)
            {
                // The polyline nearest to the anchor comes first.
                chains = chains.OrderBy(c => c.SelectMany(p => p.Hits).Min(h => (h.Point - i_PlaneAnchor).Norm())).ToList();
            }
            foreach (List<Piece> chain in chains)
            {
                foreach (Piece piece in chain)
                {
                    foreach (HostCADHit h in piece.Hits)
                    {
                        o_Points.Add(new Point3(h.Point));
                        o_Vectors.Add(new Point3(h.Normal));
                        o_CADObjects.Add(piece.Shape);
                    }
                }
            }
            return o_Points.Count > 0;
        }

        /// <summary>The stand-in has one grid (GridSpacing) and one way to follow the vector.</summary>
        public CADReturn FindClosestGridIntersection(Point3 i_Point, Point3 i_Vector, ref Point3 o_Point, ref Point3 o_Vector, ICADObject i_CADObject, ref ICADObject o_CADObject, int i_GridIndex, SnapToGridType i_SnapType)
        {
            if (i_Point == null || i_Vector == null || i_Vector.Norm() < 1e-12 || GridSpacing <= 0)
            {
                return CADReturn.NotFound;
            }
            // The grid lines across the major axis of the vector meet at the grid point nearest to
            // the point; it follows the vector onto the object (onto any surface without one).
            int axis = 0;
            for (int i = 1; i < 3; i++)
            {
                if (Math.Abs(i_Vector[i]) > Math.Abs(i_Vector[axis]))
                {
                    axis = i;
                }
            }
            Point3 grid = new Point3(i_Point);
            for (int i = 0; i < 3; i++)
            {
                if (i != axis)
                {
                    grid[i] = Math.Round(grid[i] / GridSpacing) * GridSpacing;
                }
            }
            HostCADShape target = Find(i_CADObject);
            List<HostCADShape> candidates = target != null && !target.IsCurve ? new List<HostCADShape> { target } : Candidates(null, true, false);
            HostCADShape shape = Pierce(candidates, grid, Geo.Unit(i_Vector), false, out HostCADHit hit);
            if (shape == null)
            {
                return CADReturn.NotFound;
            }
            o_Point = new Point3(hit.Point);
            o_Vector = new Point3(hit.Normal);
            o_CADObject = shape;
            return CADReturn.OK;
        }

        public void getMaxCurvaturePolyline(List<ICADObject> surfaces, Point3 startPoint, Point3 endPoint, double offset, ref List<Point3> designLinePolyline, ref List<Point3> borderUpper, ref List<Point3> borderLower)
        {
            designLinePolyline = designLinePolyline ?? new List<Point3>();
            borderUpper = borderUpper ?? new List<Point3>();
            borderLower = borderLower ?? new List<Point3>();
            designLinePolyline.Clear();
            borderUpper.Clear();
            borderLower.Clear();
            List<HostCADShape> candidates = Candidates(surfaces, true, false);
            if (startPoint == null || endPoint == null || offset <= 0 || candidates.Count == 0)
            {
                return;
            }
            // The line from start to end laid on the surfaces every offset; the borders run at
            // offset to each side of it on the surfaces.
            Point3 direction = endPoint - startPoint;
            int n = Math.Max(1, (int)Math.Ceiling(direction.Norm() / offset));
            direction.Normalize();
            for (int i = 0; i <= n; i++)
            {
                Point3 p = startPoint + (endPoint - startPoint) * ((double)i / n);
                if (Nearest(candidates, p, null, out HostCADHit hit) == null)
                {
                    continue;
                }
                Point3 side = Geo.Unit(direction.Cross(hit.Normal));
                designLinePolyline.Add(new Point3(hit.Point));
                if (Nearest(candidates, hit.Point + offset * side, null, out HostCADHit upper) != null)
                {
                    borderUpper.Add(new Point3(upper.Point));
                }
                if (Nearest(candidates, hit.Point - offset * side, null, out HostCADHit lower) != null)
                {
                    borderLower.Add(new Point3(lower.Point));
                }
            }
        }

        public void HighLightSurfaces(List<ICADObject> surfaces)
        {
            foreach (HostCADShape shape in Candidates(surfaces, true, true))
            {
                shape.Hilighted = true;
            }
        }

        public void CADElemsUnSelectAll(bool redraw)
        {
            foreach (HostCADShape shape in Objects)
            {
                shape.Hilighted = false;
            }
        }

        public void SetSurfaceSelectMode(bool isSurface)
        {
            IsSurfaceSelectMode = isSurface;
        }

        public bool HasCAD() => Objects.Count > 0;

        #endregion

        #region The machine's probe

        /// <summary>
        /// Where a probe body, its reference point moving from start along the unit direction for
        /// at most length, first touches a surface it moves against (a surface it only slides
        /// along does not stop it): the point touched, with the direction from it to the body's
        /// axis (a ball's centre) as normal and the distance travelled; null when it touches
        /// nothing. centre is where the reference point stopped. A body that overlaps the part at
        /// start touches it there, at the nearest surface point, the overlap as a negative distance.
        /// </summary>
        public HostCADHit Touch(Point3 start, Point3 direction, double length, IList<HostProbePart> body, out Point3 centre)
        {
            List<HostCADShape> surfaces = Objects.Where(o => !o.IsCurve).ToList();
            Point3 d = Geo.Unit(direction);
            double radius = body.Max(b => b.Radius);
            // The gap of each surface to each part of the body with its reference point at t.
            Func<double, List<Gap>> near = t => surfaces.SelectMany(shape => body.Select(part => Gap.Between(shape, part, start + t * d))).ToList();
            // A surface stops the body where the body reaches it moving against it.
            Func<Gap, bool> against = g => (g.Core - g.Hit.Point).Dot(d) < -1e-9 * radius;
            List<Gap> gaps = near(0);
            Gap overlap = gaps.Where(g => g.Hit != null && g.Size < -1e-6).OrderBy(g => g.Size).FirstOrDefault();
            if (overlap != null)
            {
                HostCADHit inside = Touched(start, 0, overlap, d, out centre);
                inside.Distance = overlap.Size;
                return inside;
            }
            double travelled = 0;
            for (int i = 0; i < 100000 && travelled <= length; i++)
            {
                Gap touching = gaps.Where(g => g.Hit != null && g.Size <= 1e-10 && against(g)).OrderBy(g => g.Size).FirstOrDefault();
                if (touching != null)
                {
                    return Touched(start, travelled, touching, d, out centre);
                }
                // Sphere tracing: the body moves by its gap to the nearest surface without touching
                // it; along a surface it slides on, by a small step at a time.
                double step = gaps.Count == 0 ? length + 1 : gaps.Min(g => g.Size > 1e-10 ? g.Size : 0.02);
                List<Gap> next = near(travelled + step);
                if (next.Any(g => g.Hit != null && g.Size < -1e-9 && against(g)))
                {
                    // It slid into a surface: the touch lies within the step.
                    double low = travelled, high = travelled + step;
                    for (int k = 0; k < 60; k++)
                    {
                        double mid = (low + high) / 2;
                        if (near(mid).Any(g => g.Hit != null && g.Size < -1e-12 && against(g)))
                            high = mid;
                        else
                            low = mid;
                    }
                    Gap hit = near(high).Where(g => g.Hit != null && against(g)).OrderBy(g => g.Size).First();
                    return high <= length ? Touched(start, high, hit, d, out centre) : Missed(out centre);
                }
                travelled += step;
                gaps = next;
            }
            return Missed(out centre);
        }

        private static HostCADHit Touched(Point3 start, double travelled, Gap gap, Point3 d, out Point3 centre)
        {
            centre = start + travelled * d;
            Point3 normal = gap.Core - gap.Hit.Point;
            normal = normal.Norm() > gap.Radius / 2 ? Geo.Unit(normal) : (gap.Hit.Normal.Dot(d) > 0 ? -gap.Hit.Normal : new Point3(gap.Hit.Normal));
            return new HostCADHit { Point = new Point3(gap.Hit.Point), Normal = normal, Distance = travelled };
        }

        private static HostCADHit Missed(out Point3 centre)
        {
            centre = null;
            return null;
        }

        /// <summary>
        /// How far a part of the probe body is off a surface: for a near surface, the point of it
        /// nearest to the part's axis and that axis point; for a far one only a lower bound.
        /// </summary>
        private class Gap
        {
            public HostCADHit Hit;
            public Point3 Core;
            public double Radius;
            public double Size;

            public static Gap Between(HostCADShape shape, HostProbePart part, Point3 at)
            {
                Point3 a = at + part.From, b = at + part.To;
                double half = (b - a).Norm() / 2;
                Gap gap = new Gap { Radius = part.Radius };
                HostCADHit middle = shape.Closest((a + b) / 2);
                gap.Size = middle.Distance - half - part.Radius;
                if (half < 1e-12)
                {
                    gap.Hit = middle;
                    gap.Core = (a + b) / 2;
                }
                else if (gap.Size < 1.0)
                {
                    // Alternating between the axis and the surface, from both ends and the middle.
                    foreach (Point3 seed in new[] { a, b, (a + b) / 2 })
                    {
                        Point3 p = seed;
                        HostCADHit q = shape.Closest(p);
                        for (int k = 0; k < 50; k++)
                        {
                            Point3 next = Geo.ClosestOnSegment(q.Point, a, b);
                            if ((next - p).Norm() < 1e-12)
                                break;
                            p = next;
                            q = shape.Closest(p);
                        }
                        if (gap.Hit == null || q.Distance < gap.Hit.Distance)
                        {
                            gap.Hit = q;
                            gap.Core = p;
                        }
                    }
                }
                if (gap.Hit != null)
                {
                    gap.Size = gap.Hit.Distance - part.Radius;
                }
                return gap;
            }
        }

        #endregion

        #region Helpers

        /// <summary>The shapes named in the list (all shapes when it is empty) of the kinds asked for.</summary>
        private List<HostCADShape> Candidates(List<ICADObject> cadObjects, bool surfaces, bool curves)
        {
            IEnumerable<HostCADShape> shapes = cadObjects == null || cadObjects.Count == 0
                ? Objects
                : cadObjects.Select(Find).Where(s => s != null).Distinct();
            return shapes.Where(s => s.IsCurve ? curves : surfaces).ToList();
        }

        /// <summary>
        /// The shape nearest to p; among shapes equally near, the one whose normal there is most
        /// along the given vector.
        /// </summary>
        private static HostCADShape Nearest(List<HostCADShape> shapes, Point3 p, Point3 vector, out HostCADHit best)
        {
            HostCADShape bestShape = null;
            best = null;
            foreach (HostCADShape shape in shapes)
            {
                HostCADHit hit = shape.Closest(p);
                bool better = best == null || hit.Distance < best.Distance - 1e-6;
                if (!better && vector != null && Math.Abs(hit.Distance - best.Distance) <= 1e-6)
                {
                    better = hit.Normal.Dot(vector) > best.Normal.Dot(vector) + 1e-9;
                }
                if (better)
                {
                    best = hit;
                    bestShape = shape;
                }
            }
            return bestShape;
        }

        /// <summary>
        /// The crossing of the line o + t d with the surfaces nearest to o; with byNormal, among
        /// crossings equally near, the one whose normal is most parallel to the line.
        /// </summary>
        private static HostCADShape Pierce(List<HostCADShape> shapes, Point3 o, Point3 d, bool byNormal, out HostCADHit best)
        {
            HostCADShape bestShape = null;
            best = null;
            foreach (HostCADShape shape in shapes)
            {
                foreach (HostCADHit hit in shape.Pierce(o, d))
                {
                    bool better = best == null || Math.Abs(hit.Distance) < Math.Abs(best.Distance) - 1e-6;
                    if (!better && byNormal && Math.Abs(Math.Abs(hit.Distance) - Math.Abs(best.Distance)) <= 1e-6)
                    {
                        better = Math.Abs(hit.Normal.Dot(d)) > Math.Abs(best.Normal.Dot(d)) + 1e-9;
                    }
                    if (better)
                    {
                        best = hit;
                        bestShape = shape;
                    }
                }
            }
            return bestShape;
        }

        private static bool Same(Point3 a, Point3 b) => (a - b).Norm() < 1e-5;

        /// <summary>A run of section points on one shape.</summary>
        private class Piece
        {
            public Piece(HostCADShape shape, List<HostCADHit> hits)
            {
                Shape = shape;
                Hits = hits;
            }

            public HostCADShape Shape { get; }

            public List<HostCADHit> Hits { get; }

            public Point3 Start => Hits[0].Point;

            public Point3 End => Hits[Hits.Count - 1].Point;

            public void Reverse() => Hits.Reverse();
        }

        #endregion
    }

    /// <summary>
    /// A part of a machine's probe: a ball (From and To the same) or a cylinder round the segment
    /// From-To (its ends rounded), of Radius, placed relative to the point the machine moves.
    /// </summary>
    public class HostProbePart
    {
        public HostProbePart(Point3 from, Point3 to, double radius)
        {
            From = new Point3(from);
            To = new Point3(to);
            Radius = radius;
        }

        public Point3 From { get; }

        public Point3 To { get; }

        public double Radius { get; }
    }
}
