// Stand-in for the ZenvoNia host SDK: the math tools manager (shape-fitting half).
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.Toolkit.MathTools
{
    /// <summary>
    /// Shape fitting on the point clouds of HostPointClouds: a computation takes the cloud points
    /// within its windows round the nominal feature and fits the feature to them (the cloud is
    /// read as points on the feature's surface; a hole, slot or polygon is fitted to the rim of
    /// the scanned face round it, in the plane of that rim). A missing cloud or argument answers
    /// VwmmExitCode_badInput, too few points or a fit that does not converge
    /// VwmmExitCode_FailedToCompute.
    /// </summary>
    public partial class HostMathTools : IReshaperSDK
    {
        private const ExitCode Success = ExitCode.VwmmExitCode_Success;
        private const ExitCode BadInput = ExitCode.VwmmExitCode_badInput;
        private const ExitCode Failed = ExitCode.VwmmExitCode_FailedToCompute;

        /// <summary>Drops xyz on the plane fitted to the cloud points within searchRadius; ijk becomes the plane normal.</summary>
        public ExitCode computeMeasuredPointFeature(string pointCloudName, InputParameters parameters, double searchRadius, double maxDistance,
            ref Point3 xyz, ref Point3 ijk)
        {
            List<Point3> cloud = Cloud(pointCloudName);
            if (cloud == null || parameters == null || xyz == null || !IsVector(ijk))
                return BadInput;
            return SurfacePoint(cloud, searchRadius, ref xyz, ref ijk) ? Success : Failed;
        }

        /// <summary>The corner points: the two surface points whose planes meet in each.</summary>
        private static readonly Dictionary<SurfacePointTypeId, SurfacePointTypeId[]> Corners = new Dictionary<SurfacePointTypeId, SurfacePointTypeId[]>
        {
            { SurfacePointTypeId.GeometricCenterPoint, new[] { SurfacePointTypeId.ScanningFormPoint, SurfacePointTypeId.ProbingPoint } },
            { SurfacePointTypeId.EdgePoint, new[] { SurfacePointTypeId.ScanningFormPoint, SurfacePointTypeId.ProbingPoint } },
            { SurfacePointTypeId.CornerIntersection, new[] { SurfacePointTypeId.FirstForm, SurfacePointTypeId.SecondForm } },
            { SurfacePointTypeId.SidePoint, new[] { SurfacePointTypeId.FirstForm, SurfacePointTypeId.SecondForm } },
            { SurfacePointTypeId.TargetApproachPoint, new[] { SurfacePointTypeId.PositioningPoint, SurfacePointTypeId.Predefined_Surface_Point4 } },
            { SurfacePointTypeId.IntersectionPoint, new[] { SurfacePointTypeId.PositioningPoint, SurfacePointTypeId.Predefined_Surface_Point4 } },
        };

        /// <summary>
        /// Each input point (type, point, vector) dropped on the cloud as in
        /// computeMeasuredPointFeature; a LINEAR_POINT, whose vector is the normal of the slice
        /// through it, is dropped on the scanned surface in that slice; a corner point is the point
        /// nearest to it where the planes of its two measured surface points meet, with the
        /// direction of that edge.
        /// </summary>
        public ExitCode computeExtendedSurfacePointFeature(string pointCloudName, InputParameters parameters, double searchRadius, double maxDistance,
            List<Tuple<SurfacePointTypeId, Point3, Point3>> inputPoints, ref List<Tuple<SurfacePointTypeId, Point3, Point3>> outputPoints)
        {
            List<Point3> cloud = Cloud(pointCloudName);
            if (cloud == null || parameters == null || inputPoints == null || inputPoints.Count == 0
                || inputPoints.Any(t => t == null || t.Item2 == null || !IsVector(t.Item3)))
                return BadInput;

            outputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();
            foreach (Tuple<SurfacePointTypeId, Point3, Point3> input in inputPoints.Where(t => !Corners.ContainsKey(t.Item1)))
            {
                Point3 point = new Point3(input.Item2);
                Point3 vector = FitMath.Unit(input.Item3);
                if (input.Item1 == SurfacePointTypeId.LINEAR_POINT ? SlicePoint(pointCloudName, cloud, searchRadius, ref point, ref vector)
                    : SurfacePoint(cloud, searchRadius, ref point, ref vector))
                    outputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(input.Item1, point, vector));
            }
            List<Tuple<SurfacePointTypeId, Point3, Point3>> measured = outputPoints; // (no ref parameter in a lambda)
            foreach (Tuple<SurfacePointTypeId, Point3, Point3> input in inputPoints.Where(t => Corners.ContainsKey(t.Item1)))
            {
                var a = measured.Find(t => t.Item1 == Corners[input.Item1][0]);
                var b = measured.Find(t => t.Item1 == Corners[input.Item1][1]);
                Point3 edge = a == null || b == null ? null : a.Item3.Cross(b.Item3);
                if (!IsVector(edge))
                    continue;
                // p0 + s na + t nb on both planes.
                Point3 p0 = input.Item2, na = a.Item3, nb = b.Item3;
                double cos = na.Dot(nb), da = na.Dot(a.Item2 - p0), db = nb.Dot(b.Item2 - p0), det = 1 - cos * cos;
                edge = FitMath.Unit(edge);
                outputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(input.Item1,
                    p0 + (da - cos * db) / det * na + (db - cos * da) / det * nb, edge.Dot(input.Item3) < 0 ? -edge : edge));
            }
            return outputPoints.Count == inputPoints.Count ? Success : Failed;
        }

        public ExitCode computeMeasuredCircleFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref double radius)
        {
            List<Point3> cloud = Cloud(pointCloudName);
            if (cloud == null || parameters == null || xyz == null || !IsVector(ijk) || radius <= 0)
                return BadInput;

            Point3 c = xyz, n = FitMath.Unit(ijk);
            double r = radius, window = Math.Max(window1, window2);
            List<Point3> near = cloud.Where(p =>
            {
                double h = (p - c).Dot(n);
                double rho = (p - c - h * n).Norm();
                return Math.Sqrt(h * h + (rho - r) * (rho - r)) <= window;
            }).ToList();
            if (near.Count < 3)
                return Failed;

            List<Point3> rim = Rim(near, c, n, p => Radial(p, c, n));
            Point3 normal = FitMath.PlaneNormal(rim, n);
            if (rim.Count < 3 || !FitCircle(rim, FitMath.Centroid(rim), normal, out Point3 centre, out double fitted))
                return Failed;
            xyz = centre;
            ijk = normal;
            radius = fitted;
            return Success;
        }

        /// <summary>
        /// The sphere through the cloud points within window1 of the nominal sphere and within
        /// window2 of its centre along ijk (which stays as given); points off the fitted sphere are
        /// dropped and the fit repeated.
        /// </summary>
        public ExitCode computeMeasuredSphereFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref double radius)
        {
            List<Point3> cloud = Cloud(pointCloudName);
            if (cloud == null || parameters == null || xyz == null || !IsVector(ijk) || radius <= 0)
                return BadInput;

            Point3 c = xyz, a = FitMath.Unit(ijk);
            double r = radius;
            List<Point3> near = cloud.Where(p => Math.Abs(p.DistanceTo(c) - r) <= window1 && Math.Abs((p - c).Dot(a)) <= window2).ToList();
            // x^2 + y^2 + z^2 = 2 a x + 2 b y + 2 c z + k with (a, b, c) the centre.
            Func<List<Point3>, double[]> fit = points => points.Count < 4 ? null
                : FitMath.LeastSquares(points.Select(p => new[] { 2 * p.X, 2 * p.Y, 2 * p.Z, 1.0 }).ToList(), points.Select(p => p.Dot(p)).ToList());
            double[] s = Robust(near, fit, (x, p) => Math.Abs(p.DistanceTo(new Point3(x[0], x[1], x[2])) - Math.Sqrt(x[3] + x[0] * x[0] + x[1] * x[1] + x[2] * x[2])));
            if (s == null)
                return Failed;
            xyz = new Point3(s[0], s[1], s[2]);
            radius = Math.Sqrt(s[3] + xyz.Dot(xyz));
            return Success;
        }

        /// <summary>
        /// The cylinder through the cloud points within window1 of the nominal surface and within
        /// window2 of xyz along the axis; of those, only the heights above xyz from
        /// OutsideDistance1 to OutsideDistance2, or the orbits from ZMIN_ORBIT_MM to ZMAX_ORBIT_MM
        /// below it (give or take TOLERANCE_MAX_DIST), where they are given. Its axis is fitted as
        /// the touch fit does (HostBestfitCylinder, from the given one); xyz becomes the axis
        /// point nearest to it. Points off the fitted cylinder are dropped and the fit repeated.
        /// </summary>
        public ExitCode computeMeasuredCylinderFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref double radius, double length)
        {
            List<Point3> cloud = Cloud(pointCloudName);
            if (cloud == null || parameters == null || xyz == null || !IsVector(ijk) || radius <= 0)
                return BadInput;

            Point3 c = xyz, a = FitMath.Unit(ijk);
            double r = radius, low = -window2, high = window2;
            double? from = parameters.GetDouble(InputParameterId.OutsideDistance1), to = parameters.GetDouble(InputParameterId.OutsideDistance2);
            double? zmin = parameters.GetDouble(InputParameterId.ZMIN_ORBIT_MM), zmax = parameters.GetDouble(InputParameterId.ZMAX_ORBIT_MM);
            if (from != null && to != null)
            {
                low = Math.Min(from.Value, to.Value);
                high = Math.Max(from.Value, to.Value);
            }
            else if (zmin != null && zmax != null)
            {
                double tolerance = parameters.GetDouble(InputParameterId.TOLERANCE_MAX_DIST) ?? 0;
                low = -Math.Max(zmin.Value, zmax.Value) - tolerance;
                high = -Math.Min(zmin.Value, zmax.Value) + tolerance;
            }
            List<Point3> near = cloud.Where(p =>
            {
                double h = (p - c).Dot(a);
                return Math.Abs(Radial(p, c, a) - r) <= window1 && Math.Abs(h) <= window2 && h >= low && h <= high;
            }).ToList();
            // x holds a point on the axis, the axis and the radius.
            Func<List<Point3>, double[]> fit = points =>
            {
                if (points.Count < 3)
                    return null;
                var cylinder = new HostBestfitCylinder();
                cylinder.Initialize(points.Select(p => (IPoint)new HostPoint { MeasCentroid = p }).ToList(), MATHCALC.BESTFIT, false, MATHTYPE.e3D, c, a, 2 * r);
                cylinder.DoMath();
                Point3 o = cylinder.MeasMidPoint, axis = cylinder.MeasAxisVector;
                return new[] { o.X, o.Y, o.Z, axis.X, axis.Y, axis.Z, cylinder.MeasDiameter / 2 };
            };
            double[] x = Robust(near, fit, (y, p) => Math.Abs(Radial(p, new Point3(y[0], y[1], y[2]), new Point3(y[3], y[4], y[5])) - y[6]));
            if (x == null)
                return Failed;
            Point3 origin = new Point3(x[0], x[1], x[2]);
            ijk = new Point3(x[3], x[4], x[5]);
            xyz = origin + (c - origin).Dot(ijk) * ijk;
            radius = x[6];
            return Success;
        }

        /// <summary>
        /// The cone through the cloud points around the given axis, its axis fitted as the touch
        /// fit does (HostBestfitCone, from the given one): xyz becomes the axis point nearest to
        /// it, the radius there (base) and at height along the axis (top). Only points between the
        /// focus heights along the given axis (ConeFocusMinHeight, ConeFocusMaxHeight) count where
        /// they are given.
        /// </summary>
        public ExitCode computeMeasuredConeFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref double baseRadius, ref double topRadius, double height)
        {
            List<Point3> cloud = Cloud(pointCloudName);
            if (cloud == null || parameters == null || xyz == null || !IsVector(ijk) || height == 0)
                return BadInput;

            Point3 c = xyz, a = FitMath.Unit(ijk);
            double r0 = baseRadius, slope = (topRadius - baseRadius) / height, window = Math.Max(window1, window2);
            double low = parameters.GetDouble(InputParameterId.ConeFocusMinHeight) ?? double.MinValue;
            double high = parameters.GetDouble(InputParameterId.ConeFocusMaxHeight) ?? double.MaxValue;
            List<Point3> near = cloud.Where(p => Math.Abs(Radial(p, c, a) - (r0 + slope * (p - c).Dot(a))) <= window
                                                 && (p - c).Dot(a) >= low && (p - c).Dot(a) <= high).ToList();
            if (near.Count < 5)
                return Failed;

            var cone = new HostBestfitCone();
            cone.Initialize(near.Select(p => (IPoint)new HostPoint { MeasCentroid = p }).ToList(), MATHCALC.BESTFIT, c, a, 2 * Math.Atan(Math.Abs(slope)) * 180 / Math.PI, 2 * r0);
            cone.DoMath();
            // The fitted axis runs from the vertex towards the wider end; the radius grows with the height on it.
            Point3 vertex = cone.MeasVertex, axis = cone.MeasAxisVector;
            double tan = Math.Tan(cone.MeasAngle * Math.PI / 360), t = (c - vertex).Dot(axis);
            if (!(t * tan > 0))
                return Failed;
            xyz = vertex + t * axis;
            ijk = axis.Dot(a) < 0 ? -axis : axis;
            baseRadius = t * tan;
            topRadius = (t + height * ijk.Dot(axis)) * tan;
            return Success;
        }

        public ExitCode computeMeasuredRoundslotFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref Point3 i2j2k2, ref double length, ref double width)
        {
            return MeasureSlot(pointCloudName, parameters, Math.Max(window1, window2), true, ref xyz, ref ijk, ref i2j2k2, ref length, ref width);
        }

        public ExitCode computeMeasuredSquareslotFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref Point3 i2j2k2, ref double length, ref double width)
        {
            return MeasureSlot(pointCloudName, parameters, Math.Max(window1, window2), false, ref xyz, ref ijk, ref i2j2k2, ref length, ref width);
        }

        public ExitCode computeMeasuredPolygonFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref Point3 dir, int numberOfEdges, ref double radius)
        {
            return MeasurePolygon(pointCloudName, parameters, Math.Max(window1, window2), ref xyz, ref ijk, ref dir, numberOfEdges, ref radius);
        }

        /// <summary>
        /// Sections at every sampling distance (DistanceAlongRefLine, else DMLPOINTSDISTANCE, else a
        /// tenth of the main line) along the main line. The nominal section runs from the nearest
        /// point of the lower border through the main line to the nearest point of the upper border;
        /// the measured one runs the same way through those three points moved onto the scanned
        /// surface along its normal there (as in computeMeasuredPointFeature, the normal found from
        /// the direction across the line from the lower to the upper point). A section where one of
        /// them is not found is in error.
        /// </summary>
        public ExitCode computeDesignLineVWFeature(List<ICADObject> surfaces, string pointCloudName, InputParameters parameters,
            List<Point3> mainLine, List<Point3> upperBorder, List<Point3> lowerBorder, ref DesignLineResults results)
        {
            if (parameters == null || mainLine == null || mainLine.Count < 2 || upperBorder == null || upperBorder.Count == 0
                || lowerBorder == null || lowerBorder.Count == 0)
                return BadInput;
            List<Point3> cloud = null;
            if (!string.IsNullOrEmpty(pointCloudName))
            {
                cloud = Cloud(pointCloudName);
                if (cloud == null)
                    return ExitCode.VwmmExitCode_badElement;
            }

            List<double> stations = new List<double> { 0 };
            for (int i = 1; i < mainLine.Count; i++)
                stations.Add(stations[i - 1] + mainLine[i].DistanceTo(mainLine[i - 1]));
            double total = stations[stations.Count - 1];
            if (total <= 0)
                return BadInput;
            double spacing = parameters.GetDouble(InputParameterId.DistanceAlongRefLine) ?? parameters.GetDouble(InputParameterId.DMLPOINTSDISTANCE) ?? 0;
            if (spacing <= 0)
                spacing = total / 10;

            results = new DesignLineResults();
            for (double at = 0; at <= total + 1e-9; at += spacing)
            {
                int seg = 1;
                while (seg < mainLine.Count - 1 && stations[seg] < at)
                    seg++;
                Point3 direction = FitMath.Unit(mainLine[seg] - mainLine[seg - 1]);
                Point3 refPoint = mainLine[seg - 1] + (at - stations[seg - 1]) * direction;
                Point3 lower = ClosestOnPolyline(lowerBorder, refPoint);
                Point3 upper = ClosestOnPolyline(upperBorder, refPoint);
                List<Point3> nominal = Subdivide(lower, refPoint, 10);
                nominal.AddRange(Subdivide(refPoint, upper, 10).Skip(1));

                results.SamplingPositions.Add(new DesignLineSamplingPosition { refPoint = refPoint, direction = direction });
                results.SectionsInCAD.Add(nominal);
                results.SectionResultsNom.Add(Section(nominal, direction, spacing, null));
                if (cloud == null)
                {
                    results.IsPositionComputationInError.Add(false);
                    continue;
                }

                Point3 across = direction.Cross(upper - lower);
                List<Point3> found = new[] { lower, refPoint, upper }.Select(p =>
                {
                    Point3 point = new Point3(p), vector = new Point3(across);
                    if (!IsVector(across) || !SurfacePoint(cloud, spacing, ref point, ref vector))
                        return null;
                    point = new Point3(p);
                    return SurfacePoint(cloud, spacing, ref point, ref vector) ? point : null;
                }).ToList();
                bool inError = found.Contains(null);
                List<Point3> measured = inError ? new List<Point3>() : Subdivide(found[0], found[1], 10).Concat(Subdivide(found[1], found[2], 10).Skip(1)).ToList();
                results.IsPositionComputationInError.Add(inError);
                results.SectionsInMeas.Add(measured);
                results.SectionResultsMeas.Add(Section(inError ? nominal : measured, direction, spacing, nominal));
            }

            int errors = results.IsPositionComputationInError.Count(e => e);
            return errors == 0 ? Success : errors < results.IsPositionComputationInError.Count ? ExitCode.VwmmExitCode_Info : Failed;
        }

        /// <summary>
        /// The gap in the section through the clicked point across the slice vector. The nominal
        /// contours handed over are cut to the segregation box; with a point cloud named, each
        /// side's contour is then the cloud's section (its points within their spacing of the
        /// section plane, moved into it, in the box) nearest to that side's nominal contour, in its
        /// order; a named cloud that does not exist answers VwmmExitCode_badElement. Each side's
        /// edge is its contour point farthest towards the other side (of equally far ones, the
        /// highest along the click normal), and the gap is the distance between the edges across
        /// the section (square to the click normal). masterGaugeEdgePoints holds, for the master
        /// then the gauge side, the edge, the middle and the far end of the contour with their
        /// normals.
        /// </summary>
        public ExitCode computeFlushOrGapVWFeature(string pointCloudName, InputParameters parameters, Tuple<Point3, Point3, Point3> pointsVectors,
            ref List<Point3> masterContour, ref List<Point3> gaugeContour, ref double gap,
            ref List<Tuple<Point3, Point3>> masterGaugeEdgePoints, Tuple<Point3, Point3, Point3, Point3> segregationBox,
            ref List<Point3> masterContourVectors2d, ref List<Point3> masterContourVectors3d,
            ref List<Point3> gaugeContourVectors2d, ref List<Point3> gaugeContourVectors3d,
            ref List<Point3> masterContourGeos, ref List<Point3> gaugeContourGeos, ref List<Point3> segregationGeos)
        {
            if (parameters == null || pointsVectors == null || pointsVectors.Item1 == null || !IsVector(pointsVectors.Item2) || !IsVector(pointsVectors.Item3)
                || masterContour == null || gaugeContour == null)
                return BadInput;

            Point3 click = pointsVectors.Item1;
            Point3 normal = FitMath.Unit(pointsVectors.Item2);
            Point3 slice = FitMath.Unit(pointsVectors.Item3);
            Tuple<Point3, Point3, Point3, Point3> box = segregationBox;
            if (box != null)
            {
                masterContour = masterContour.Where(p => InBox(p, box)).ToList();
                gaugeContour = gaugeContour.Where(p => InBox(p, box)).ToList();
                segregationGeos = BoxCorners(box);
            }
            if (masterContour.Count < 2 || gaugeContour.Count < 2)
                return ExitCode.VwmmExitCode_badElement;
            if (!string.IsNullOrEmpty(pointCloudName))
            {
                List<Point3> cloud = Cloud(pointCloudName);
                if (cloud == null)
                    return ExitCode.VwmmExitCode_badElement;
                List<Point3> nominalMaster = masterContour, nominalGauge = gaugeContour;
                double reach = Math.Max(1, new[] { nominalMaster, nominalGauge }.Max(c => Enumerable.Range(1, c.Count - 1).Max(i => c[i].DistanceTo(c[i - 1]))));
                double spacing = Spacing(cloud.Where(p => p.DistanceTo(click) <= 1).ToList());
                List<Point3> section = cloud.Where(p => Math.Abs((p - click).Dot(slice)) <= spacing && (box == null || InBox(p, box)))
                    .Select(p => p - (p - click).Dot(slice) * slice)
                    .Where(p => Math.Min(Nearest(nominalMaster, p), Nearest(nominalGauge, p)) <= reach).ToList();
                masterContour = InOrder(section.Where(p => Nearest(nominalMaster, p) <= Nearest(nominalGauge, p)).ToList(), nominalMaster);
                gaugeContour = InOrder(section.Where(p => Nearest(nominalMaster, p) > Nearest(nominalGauge, p)).ToList(), nominalGauge);
                if (masterContour.Count < 2 || gaugeContour.Count < 2)
                    return Failed;
            }

            Point3 towards = FitMath.Centroid(gaugeContour) - FitMath.Centroid(masterContour);
            towards = towards - towards.Dot(slice) * slice;
            towards = towards - towards.Dot(normal) * normal;
            if (!IsVector(towards))
                return ExitCode.VwmmExitCode_badElement;
            towards = FitMath.Unit(towards);
            Point3 masterEdge = Edge(masterContour, towards, normal);
            Point3 gaugeEdge = Edge(gaugeContour, -towards, normal);
            Point3 d = gaugeEdge - masterEdge;
            d = d - d.Dot(slice) * slice;
            gap = (d - d.Dot(normal) * normal).Norm();

            Point3 across = FitMath.Unit(normal.Cross(slice));
            masterContourVectors3d = ContourNormals(masterContour, slice, normal);
            gaugeContourVectors3d = ContourNormals(gaugeContour, slice, normal);
            masterContourVectors2d = masterContourVectors3d.Select(v => new Point3(v.Dot(across), v.Dot(normal), 0)).ToList();
            gaugeContourVectors2d = gaugeContourVectors3d.Select(v => new Point3(v.Dot(across), v.Dot(normal), 0)).ToList();
            masterContourGeos = EdgeGeos(masterContour, masterEdge);
            gaugeContourGeos = EdgeGeos(gaugeContour, gaugeEdge);

            masterGaugeEdgePoints = new List<Tuple<Point3, Point3>>();
            foreach (var side in new[] { Tuple.Create(masterContour, masterContourVectors3d, masterContourGeos), Tuple.Create(gaugeContour, gaugeContourVectors3d, gaugeContourGeos) })
                foreach (Point3 geo in side.Item3)
                    masterGaugeEdgePoints.Add(new Tuple<Point3, Point3>(geo, side.Item2[side.Item1.IndexOf(geo)]));
            return Success;
        }

        /// <summary>The contour point farthest along towards; of those as far to a micrometre, the highest along up.</summary>
        private static Point3 Edge(List<Point3> contour, Point3 towards, Point3 up)
        {
            double farthest = contour.Max(p => p.Dot(towards));
            return contour.Where(p => p.Dot(towards) >= farthest - 1e-3).OrderByDescending(p => p.Dot(up)).First();
        }

        /// <summary>The distance from p to the nearest point of points.</summary>
        private static double Nearest(List<Point3> points, Point3 p)
        {
            return points.Min(q => q.DistanceTo(p));
        }

        /// <summary>The points in the order of the contour: by the nearest contour point, then along the contour there.</summary>
        private static List<Point3> InOrder(List<Point3> points, List<Point3> contour)
        {
            return points.Select(p =>
            {
                int i = Enumerable.Range(0, contour.Count).OrderBy(k => contour[k].DistanceTo(p)).First();
                Point3 along = contour[Math.Min(i + 1, contour.Count - 1)] - contour[Math.Max(i - 1, 0)];
                return new { p, i, t = (p - contour[i]).Dot(along) };
            }).OrderBy(x => x.i).ThenBy(x => x.t).Select(x => x.p).ToList();
        }

        /// <summary>The median distance from each point to its nearest neighbour (0.1 for fewer than two points).</summary>
        private static double Spacing(List<Point3> points)
        {
            if (points.Count < 2)
                return 0.1;
            List<double> nearest = points.Select(p => points.Where(q => !ReferenceEquals(q, p)).Min(q => q.DistanceTo(p))).OrderBy(x => x).ToList();
            return nearest[nearest.Count / 2];
        }

        /// <summary>The polygon through the cloud points: its centre, the radius across the flats, dir laid in the fitted plane.</summary>
        internal static ExitCode MeasurePolygon(string pointCloudName, InputParameters parameters, double window,
            ref Point3 xyz, ref Point3 ijk, ref Point3 dir, int numberOfEdges, ref double radius)
        {
            List<Point3> cloud = Cloud(pointCloudName);
            if (cloud == null || parameters == null || xyz == null || !IsVector(ijk) || !IsVector(dir) || numberOfEdges < 3 || radius <= 0)
                return BadInput;

            Point3 c = xyz, n = FitMath.Unit(ijk);
            double corner = radius / Math.Cos(Math.PI / numberOfEdges);
            List<Point3> near = cloud.Where(p => Math.Abs((p - c).Dot(n)) <= window && Radial(p, c, n) <= corner + window).ToList();
            if (near.Count < 3)
                return Failed;

            List<Point3> rim = Rim(near, c, n, p => Radial(p, c, n));
            Point3 normal = FitMath.PlaneNormal(rim, n);
            Point3 inPlane = dir - dir.Dot(normal) * normal;
            if (rim.Count < 3 || !IsVector(inPlane))
                return Failed;
            // The regular polygon through the rim points: x holds the shift of the centre, the
            // turn of its first flat from dir and its radius across the flats. It starts with a
            // corner at the rim point farthest from the rim's centroid.
            Point3 start = FitMath.Centroid(rim), d0 = FitMath.Unit(inPlane), side = normal.Cross(d0);
            Point3 far = rim.OrderByDescending(p => Radial(p, start, normal)).First() - start;
            double step = 2 * Math.PI / numberOfEdges;
            Func<double[], Point3> flat = x => Math.Cos(x[2]) * d0 + Math.Sin(x[2]) * side;
            Func<double[], Point3, double> outside = (x, p) =>
            {
                Point3 q = p - start - x[0] * d0 - x[1] * side, f = flat(x), g = normal.Cross(f);
                double k = Math.Round(Math.Atan2(q.Dot(g), q.Dot(f)) / step);
                return q.Dot(Math.Cos(k * step) * f + Math.Sin(k * step) * g) - x[3];
            };
            double[] fit = FitRim(near, c, normal, rim, outside, new[] { 0, 0, Math.Atan2(far.Dot(side), far.Dot(d0)) - step / 2, rim.Min(p => Radial(p, start, normal)) });
            if (fit == null)
                return Failed;
            // dir keeps its place on the polygon (a flat or a corner) and turns with it.
            double turn = fit[2] - Math.Round(fit[2] / (step / 2)) * step / 2;
            xyz = start + fit[0] * d0 + fit[1] * side;
            ijk = normal;
            dir = Math.Cos(turn) * d0 + Math.Sin(turn) * side;
            radius = fit[3];
            return Success;
        }

        /// <summary>
        /// The slot (round or square ends) fitted to the rim points, starting from their extent
        /// along and across the direction in which they spread most.
        /// </summary>
        private static ExitCode MeasureSlot(string pointCloudName, InputParameters parameters, double window, bool round,
            ref Point3 xyz, ref Point3 ijk, ref Point3 i2j2k2, ref double length, ref double width)
        {
            List<Point3> cloud = Cloud(pointCloudName);
            if (cloud == null || parameters == null || xyz == null || !IsVector(ijk) || !IsVector(i2j2k2) || length <= 0 || width <= 0)
                return BadInput;

            Point3 c = xyz, n = FitMath.Unit(ijk);
            Point3 axis = i2j2k2 - i2j2k2.Dot(n) * n;
            if (!IsVector(axis))
                return BadInput;
            axis = FitMath.Unit(axis);
            Point3 across = n.Cross(axis);
            double halfLength = length / 2 + window, halfWidth = width / 2 + window;
            List<Point3> near = cloud.Where(p =>
            {
                Point3 d = p - c;
                return Math.Abs(d.Dot(n)) <= window && Math.Abs(d.Dot(axis)) <= halfLength && Math.Abs(d.Dot(across)) <= halfWidth;
            }).ToList();
            if (near.Count < 3)
                return Failed;

            List<Point3> rim = Rim(near, c, n, p => Radial(p, c, n));
            Point3 normal = FitMath.PlaneNormal(rim, n);
            Point3 centroid = FitMath.Centroid(rim);
            axis = FitMath.Unit(axis - axis.Dot(normal) * normal);
            across = normal.Cross(axis);
            // The slot's axis is the direction in which the rim points spread most.
            double sxx = rim.Sum(p => Math.Pow((p - centroid).Dot(axis), 2));
            double syy = rim.Sum(p => Math.Pow((p - centroid).Dot(across), 2));
            double sxy = rim.Sum(p => (p - centroid).Dot(axis) * (p - centroid).Dot(across));
            double angle = 0.5 * Math.Atan2(2 * sxy, sxx - syy);
            axis = Math.Cos(angle) * axis + Math.Sin(angle) * across;
            across = normal.Cross(axis);
            List<double> s = rim.Select(p => (p - centroid).Dot(axis)).ToList();
            List<double> t = rim.Select(p => (p - centroid).Dot(across)).ToList();
            Point3 start = centroid + (s.Max() + s.Min()) / 2 * axis + (t.Max() + t.Min()) / 2 * across, a0 = axis, b0 = across;
            Func<double[], Point3> along = x => Math.Cos(x[2]) * a0 + Math.Sin(x[2]) * b0;
            // A point's distance outside the outline: x holds the shift of the centre, the turn of
            // the axis and the half length and half width.
            Func<double[], Point3, double> outside = (x, p) =>
            {
                Point3 q = p - start - x[0] * a0 - x[1] * b0, a = along(x);
                double u = Math.Abs(q.Dot(a)), v = Math.Abs(q.Dot(normal.Cross(a)));
                return round ? Math.Sqrt(Math.Pow(Math.Max(u - x[3] + x[4], 0), 2) + v * v) - x[4] : Math.Max(u - x[3], v - x[4]);
            };
            double[] fit = FitRim(near, c, normal, rim, outside, new[] { 0, 0, 0, (s.Max() - s.Min()) / 2, (t.Max() - t.Min()) / 2 });
            if (fit == null)
                return Failed;
            xyz = start + fit[0] * a0 + fit[1] * b0;
            ijk = normal;
            i2j2k2 = along(fit);
            length = 2 * fit[3];
            width = 2 * fit[4];
            return Success;
        }

        /// <summary>The named cloud, or null when there is none or it is empty.</summary>
        private static List<Point3> Cloud(string name)
        {
            return name != null && HostPointClouds.Clouds.TryGetValue(name, out List<Point3> cloud) && cloud != null && cloud.Count > 0 ? cloud : null;
        }

        private static bool IsVector(Point3 v)
        {
            return v != null && v.Norm() > 1e-12;
        }

        /// <summary>Distance of p from the axis through c along the unit vector a.</summary>
        private static double Radial(Point3 p, Point3 c, Point3 a)
        {
            Point3 d = p - c;
            return (d - d.Dot(a) * a).Norm();
        }

        /// <summary>
        /// fit of the points, fitted again without the points farther off it (distance) than twice
        /// their root mean square distance and 0.05, until none is dropped (at most 20 times);
        /// null when a fit fails.
        /// </summary>
        private static double[] Robust(List<Point3> points, Func<List<Point3>, double[]> fit, Func<double[], Point3, double> distance)
        {
            double[] x = fit(points);
            for (int pass = 0; pass < 20 && x != null; pass++)
            {
                double[] current = x;
                double limit = Math.Max(0.05, 2 * Math.Sqrt(points.Average(p => Math.Pow(distance(current, p), 2))));
                List<Point3> kept = points.Where(p => distance(current, p) <= limit).ToList();
                if (kept.Count == points.Count)
                    break;
                points = kept;
                x = fit(points);
            }
            return x;
        }

        /// <summary>
        /// The rim of the hole round the axis (c, n) in the scanned face round it: the face is the
        /// plane through the highest point along n of each 2-degree sector round the axis (a wall
        /// lies under the face's edge); of the points on it (to a micrometre) in each sector, the
        /// one deepest into the hole (smallest depth).
        /// </summary>
        private static List<Point3> Rim(List<Point3> points, Point3 c, Point3 n, Func<Point3, double> depth)
        {
            Point3 e1 = FitMath.Perpendicular(n), e2 = n.Cross(e1);
            var sectors = points.GroupBy(p => (int)Math.Floor((Math.Atan2((p - c).Dot(e2), (p - c).Dot(e1)) + Math.PI) * 90 / Math.PI) % 180).ToList();
            List<Point3> tops = sectors.Select(sector => sector.OrderByDescending(p => (p - c).Dot(n)).First()).ToList();
            Point3 origin = FitMath.Centroid(tops), normal = FitMath.PlaneNormal(tops, n);
            return sectors.Select(sector => sector.Where(p => Math.Abs((p - origin).Dot(normal)) <= 1e-3).OrderBy(depth).FirstOrDefault())
                .Where(p => p != null).ToList();
        }

        /// <summary>
        /// The parameters x of an outline (outside(x, p): how far p lies outside it) fitted to the
        /// rim, from start: the rim is taken again as the points deepest into the fitted outline
        /// until it stays the same (at most 5 times). Null when the fit has not converged: that
        /// rim lies off the outline (root mean square distance over 0.05).
        /// </summary>
        private static double[] FitRim(List<Point3> points, Point3 c, Point3 n, List<Point3> rim, Func<double[], Point3, double> outside, double[] start)
        {
            double[] fit = start;
            for (int pass = 0; pass < 5; pass++)
            {
                List<Point3> taken = rim;
                fit = FitMath.Minimize(x => taken.Select(p => outside(x, p)).ToArray(), fit);
                rim = Rim(points, c, n, p => outside(fit, p));
                if (rim.SequenceEqual(taken))
                    break;
            }
            return Math.Sqrt(rim.Average(p => Math.Pow(outside(fit, p), 2))) <= 0.05 ? fit : null;
        }

        /// <summary>
        /// Moves point along vector onto the scanned surface: the height over the plane across
        /// vector, fitted as a quadric to the cloud points within radius nearest to the point (6
        /// from each quarter round it); vector becomes the surface normal there.
        /// </summary>
        private static bool SurfacePoint(List<Point3> cloud, double radius, ref Point3 point, ref Point3 vector)
        {
            Point3 p0 = point, n = FitMath.Unit(vector), e1 = FitMath.Perpendicular(n), e2 = n.Cross(e1);
            List<Point3> near = cloud.Where(p => p.DistanceTo(p0) <= radius).OrderBy(p => p.DistanceTo(p0))
                .GroupBy(p => ((p - p0).Dot(e1) >= 0 ? 1 : 0) + ((p - p0).Dot(e2) >= 0 ? 2 : 0)).SelectMany(q => q.Take(6)).ToList();
            if (near.Count < 6)
                return false;
            double[] q = FitMath.LeastSquares(near.Select(p =>
            {
                double x = (p - p0).Dot(e1), y = (p - p0).Dot(e2);
                return new[] { 1, x, y, x * x, x * y, y * y };
            }).ToList(), near.Select(p => (p - p0).Dot(n)).ToList());
            if (q == null)
                return false;
            point = p0 + q[0] * n;
            vector = FitMath.Unit(n - q[1] * e1 - q[2] * e2);
            return true;
        }

        /// <summary>
        /// Moves point, in the slice through it across slice, onto the scanned surface along the
        /// surface normal there (the normal of the plane through the cloud points within radius,
        /// facing the laser); slice becomes that normal, in the slice.
        /// </summary>
        private static bool SlicePoint(string pointCloudName, List<Point3> cloud, double radius, ref Point3 point, ref Point3 slice)
        {
            Point3 p0 = point, m = FitMath.Unit(slice);
            List<Point3> near = cloud.Where(p => p.DistanceTo(p0) <= radius).ToList();
            HostPointClouds.Views.TryGetValue(pointCloudName, out Point3 towardsLaser);
            if (near.Count < 6)
                return false;
            Point3 n = FitMath.PlaneNormal(near, towardsLaser);
            n = n - n.Dot(m) * m;
            if (!IsVector(n))
                return false;
            n = FitMath.Unit(n);
            if (!SurfacePoint(cloud, radius, ref p0, ref n))
                return false;
            n = n - n.Dot(m) * m;
            if (!IsVector(n))
                return false;
            point = p0 - (p0 - point).Dot(m) * m;
            slice = FitMath.Unit(n);
            return true;
        }

        /// <summary>The least-squares circle of the points dropped on the plane through origin across normal.</summary>
        private static bool FitCircle(List<Point3> points, Point3 origin, Point3 normal, out Point3 centre, out double radius)
        {
            Point3 e1 = FitMath.Perpendicular(normal), e2 = normal.Cross(e1);
            double[] circle = FitMath.Circle2D(points.Select(p => (p - origin).Dot(e1)).ToList(), points.Select(p => (p - origin).Dot(e2)).ToList());
            centre = circle == null ? null : origin + circle[0] * e1 + circle[1] * e2;
            radius = circle == null ? 0 : circle[2];
            return circle != null;
        }

        private static Point3 ClosestOnSegment(Point3 a, Point3 b, Point3 p)
        {
            Point3 ab = b - a;
            double len2 = ab.Dot(ab);
            double t = len2 > 0 ? Math.Max(0, Math.Min(1, (p - a).Dot(ab) / len2)) : 0;
            return a + t * ab;
        }

        private static Point3 ClosestOnPolyline(List<Point3> line, Point3 p)
        {
            if (line.Count == 1)
                return new Point3(line[0]);
            return Enumerable.Range(1, line.Count - 1).Select(i => ClosestOnSegment(line[i - 1], line[i], p)).OrderBy(q => q.DistanceTo(p)).First();
        }

        /// <summary>from, to and the points between them at parts equal steps.</summary>
        private static List<Point3> Subdivide(Point3 from, Point3 to, int parts)
        {
            return Enumerable.Range(0, parts + 1).Select(i => from + (double)i / parts * (to - from)).ToList();
        }

        /// <summary>The radius of the circle through a, b and c; 0 when they are in line.</summary>
        private static double Circumradius(Point3 a, Point3 b, Point3 c)
        {
            double area2 = (b - a).Cross(c - a).Norm();
            return area2 > 1e-12 ? a.DistanceTo(b) * b.DistanceTo(c) * c.DistanceTo(a) / (2 * area2) : 0;
        }

        /// <summary>The results of one design-line section made of points (in order across the line).</summary>
        private static DesignLineSectionResult Section(List<Point3> points, Point3 direction, double spacing, List<Point3> nominal)
        {
            int last = points.Count - 1;
            Point3 first = points[0], end = points[last];
            Point3 chord = FitMath.Unit(end - first);
            Point3 maxPoint = points.OrderByDescending(p => (p - first - (p - first).Dot(chord) * chord).Norm()).First();
            Point3 projPoint = first + (maxPoint - first).Dot(chord) * chord;
            Point3 up = maxPoint.DistanceTo(projPoint) > 1e-12 ? FitMath.Unit(maxPoint - projPoint) : direction.Cross(chord);
            List<Point3> normals = points.Select((p, i) =>
            {
                Point3 n = FitMath.Unit(direction.Cross(points[Math.Min(i + 1, last)] - points[Math.Max(i - 1, 0)]));
                return n.Dot(up) < 0 ? -n : n;
            }).ToList();

            // Where the lines through the first and the last two points come closest.
            Point3 d1 = points[1] - first, d2 = points[last - 1] - end, w = first - end;
            double a = d1.Dot(d1), b = d1.Dot(d2), c = d2.Dot(d2), den = a * c - b * b;
            Point3 virtPoint = den > 1e-12 * a * c
                ? ((first + (b * d2.Dot(w) - c * d1.Dot(w)) / den * d1) + (end + (a * d2.Dot(w) - b * d1.Dot(w)) / den * d2)) / 2
                : new Point3(maxPoint);
            Point3 toFirst = FitMath.Unit(first - virtPoint), toEnd = FitMath.Unit(end - virtPoint);

            int maxIndex = points.IndexOf(maxPoint);
            return new DesignLineSectionResult
            {
                Fitted = points,
                Normals = normals,
                Deviations = points.Select(p => nominal == null ? 0 : p.DistanceTo(ClosestOnPolyline(nominal, p))).ToList(),
                REPs = new List<Point3> { first, maxPoint, end },
                REPNormals = new List<Point3> { normals[0], normals[maxIndex], normals[last] },
                MaxPoint = maxPoint,
                ProjPoint = projPoint,
                VirtPoint = virtPoint,
                Angle = Math.Acos(Math.Max(-1, Math.Min(1, toFirst.Dot(toEnd)))) * 180 / Math.PI,
                MaxRadius = Circumradius(first, maxPoint, end),
                VirtRadius = Circumradius(first, virtPoint, end),
                ArcLength = Enumerable.Range(1, last).Sum(i => points[i].DistanceTo(points[i - 1])),
                ChordLength = first.DistanceTo(end),
                Height = maxPoint.DistanceTo(projPoint),
                DLM = maxPoint.DistanceTo(virtPoint),
                SamplingDistance = spacing,
            };
        }

        /// <summary>
        /// Box: centre, size (length, width, height), height direction, length direction; the width
        /// runs across both.
        /// </summary>
        private static bool InBox(Point3 p, Tuple<Point3, Point3, Point3, Point3> box)
        {
            Point3 d = p - box.Item1, up = FitMath.Unit(box.Item3), along = FitMath.Unit(box.Item4), across = up.Cross(along);
            return Math.Abs(d.Dot(along)) <= box.Item2.X / 2 && Math.Abs(d.Dot(across)) <= box.Item2.Y / 2 && Math.Abs(d.Dot(up)) <= box.Item2.Z / 2;
        }

        private static List<Point3> BoxCorners(Tuple<Point3, Point3, Point3, Point3> box)
        {
            Point3 up = FitMath.Unit(box.Item3), along = FitMath.Unit(box.Item4), across = up.Cross(along);
            List<Point3> corners = new List<Point3>();
            foreach (int i in new[] { -1, 1 })
                foreach (int j in new[] { -1, 1 })
                    foreach (int k in new[] { -1, 1 })
                        corners.Add(box.Item1 + i * box.Item2.X / 2 * along + j * box.Item2.Y / 2 * across + k * box.Item2.Z / 2 * up);
            return corners;
        }

        /// <summary>Normal of the contour at each point, in the section plane and on the side of normal.</summary>
        private static List<Point3> ContourNormals(List<Point3> contour, Point3 slice, Point3 normal)
        {
            int last = contour.Count - 1;
            return contour.Select((p, i) =>
            {
                // Neighbours on the point itself (where two surfaces meet) are stepped over.
                int before = Math.Max(i - 1, 0), after = Math.Min(i + 1, last);
                while (before > 0 && contour[before].DistanceTo(p) < 1e-9)
                    before--;
                while (after < last && contour[after].DistanceTo(p) < 1e-9)
                    after++;
                Point3 n = FitMath.Unit((contour[after] - contour[before]).Cross(slice));
                return n.Dot(normal) < 0 ? -n : n;
            }).ToList();
        }

        /// <summary>The edge, the middle and the far end of the contour (by distance from the edge).</summary>
        private static List<Point3> EdgeGeos(List<Point3> contour, Point3 edge)
        {
            List<Point3> byDistance = contour.OrderBy(p => p.DistanceTo(edge)).ToList();
            return new List<Point3> { edge, byDistance[byDistance.Count / 2], byDistance[byDistance.Count - 1] };
        }
    }

    /// <summary>
    /// The shape-fitting engine's static entry points.
    /// </summary>
    public static class ResharperMath
    {
        public static ExitCode computeMeasuredPolygonFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref Point3 dir, int numberOfEdges, ref double radius)
        {
            return HostMathTools.MeasurePolygon(pointCloudName, parameters, Math.Max(window1, window2), ref xyz, ref ijk, ref dir, numberOfEdges, ref radius);
        }
    }
}
