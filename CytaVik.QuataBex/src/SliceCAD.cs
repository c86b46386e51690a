using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// One CAD cross-section: the CAD cut by a plane through the selected point. It keeps the
    /// section polyline that passes the cut plane point (points, surface normals and the CAD object
    /// of each point, in CAD coordinates, as the host's CAD manager gives them) and runs the
    /// run-out, perimeter and depth searches of the CAD selection steps on it.
    /// </summary>
    public class SliceCAD : ISliceCAD
    {
        /// <summary>
        /// Section points closer than this are one point (SectionCutEEP.CADToleranceMM).
        /// </summary>
        private const double PointTolerance = 0.0005;

        /// <summary>
        /// A cut plane whose normal lies within 45 degrees of the surface normal does not cut across
        /// the surface.
        /// </summary>
        private const double MaxCosCutPlaneToSurface = 0.7071067811865476;

        /// <summary>
        /// A point within this of the section lies on it (the CAD selection manager's projection
        /// tolerance).
        /// </summary>
        private const double SelectionTolerance = 0.1;

        public List<Point3> m_CutSectionPoints = new List<Point3>();
        public List<Point3> m_CutSectionVectors = new List<Point3>();
        public List<ICADObject> m_CutSectionCADObjects = new List<ICADObject>();

        /// <summary>
        /// A slice for the selected point; CalculateSliceCAD or CalculateSliceCADPlane cuts it.
        /// </summary>
        public SliceCAD(IQuataBex command, Point3 point, Point3 vector, ICADObject cadObject)
        {
            Command = command;
            m_Click = new CadPoint3(point, vector, cadObject);
        }

        public IQuataBex Command { private get; set; }

        public bool Calculated => m_SliceCalculated;

        public bool m_SliceCalculated { get; set; }

        public CadPoint3 m_Click { get; }

        public List<Point3> RawCutSectionPoints { get => m_CutSectionPoints; set => m_CutSectionPoints = value; }

        public List<Point3> RawCutSectionVectors => m_CutSectionVectors;

        public List<ICADObject> CutSectionCADObjects => m_CutSectionCADObjects;

        public List<Point3> FilteredCutSectionPoints { get; set; } = new List<Point3>();

        public List<Point3> FilteredCutSectionVectors { get; private set; } = new List<Point3>();

        public List<Point3> LowerBorderPoints { get; set; } = new List<Point3>();

        public List<Point3> UpperBorderPoints { get; set; } = new List<Point3>();

        public List<Point3> MainLinePoints { get; set; } = new List<Point3>();

        public Point3 CutPlanePoint { get; private set; } = new Point3();

        public Point3 CutPlaneVector { get; private set; } = new Point3();

        public VectorMath.eAxis CutPlaneMajorAxis => VectorMath.GetMajorAxis(CutPlaneVector);

        /// <summary>
        /// Section normals of two CAD objects that meet with a smaller |cos| meet at an edge (15
        /// degrees, as in SectionCutEEP).
        /// </summary>
        public double CosinusContinuityThreshold => 0.9659258262890683;

        public ICADManager ToolkitCADManager => Command.CommandManager.PartProgramManager.CADManager;

        public object Clone()
        {
            SliceCAD clone = (SliceCAD)MemberwiseClone();
            clone.m_CutSectionPoints = new List<Point3>(m_CutSectionPoints);
            clone.m_CutSectionVectors = new List<Point3>(m_CutSectionVectors);
            clone.m_CutSectionCADObjects = new List<ICADObject>(m_CutSectionCADObjects);
            clone.FilteredCutSectionPoints = new List<Point3>(FilteredCutSectionPoints);
            clone.FilteredCutSectionVectors = new List<Point3>(FilteredCutSectionVectors);
            clone.LowerBorderPoints = new List<Point3>(LowerBorderPoints);
            clone.UpperBorderPoints = new List<Point3>(UpperBorderPoints);
            clone.MainLinePoints = new List<Point3>(MainLinePoints);
            return clone;
        }

        #region Cutting

        /// <summary>
        /// The cut plane passes the click and holds its surface normal and the direction to the
        /// nearest edge of the clicked surface, so it cuts across that edge. SliceRotationAngle
        /// (degrees) turns it about the normal; with sliceCADInWorkplane set it is the work plane
        /// nearest to it instead. The plane found is handed back in the two refs.
        /// </summary>
        public ReturnCode CalculateSliceCAD(ref Point3 cutPlanePoint, ref Point3 cutPlaneVect, int sliceCADInWorkplane)
        {
            Point3 normal = m_Click.Vector.Unity();
            Point3 edge = new Point3();
            Point3 edgeVector = new Point3();
            ICADObject edgeObject = new CADObject();
            Point3 toEdge = new Point3();
            if (ToolkitCADManager.DropBoundaryAll(new List<ICADObject> { m_Click.CadObject }, m_Click.Point, normal,
                ref edge, ref edgeVector, ref edgeObject, CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 0) == CADReturn.OK)
            {
                toEdge = VectorMath.ProjectVectorOnPlane(edge - m_Click.Point, normal);
            }
            // A click on the edge itself gives no direction; the work plane across the normal is used.
            Point3 vector = toEdge.Norm() > PointTolerance ? normal.Cross(toEdge).Unity() : VectorMath.GetClosestWorkPlaneVector(normal);
            if (sliceCADInWorkplane != 0)
            {
                vector = VectorMath.GetVectorWithCoordinateBasedOnMajorAxis(vector, vector);
            }
            else
            {
                double angle = Command.Get<double>("SliceRotationAngle", 0.0);
                if (angle != 0.0)
                {
                    vector = RotationAround3DAxis.Rotate(angle * Math.PI / 180.0, normal, vector);
                }
            }

            cutPlanePoint = new Point3(m_Click.Point);
            cutPlaneVect = vector;
            return CalculateSliceCADPlane(cutPlanePoint, cutPlaneVect);
        }

        /// <summary>
        /// Cuts with the plane given; fails when the plane does not cut across the selected surface.
        /// </summary>
        public ReturnCode CalculateSliceCADPlane(Point3 planePoint, Point3 planeVector)
        {
            if (Math.Abs(planeVector.Unity().Dot(m_Click.Vector.Unity())) > MaxCosCutPlaneToSurface)
            {
                m_SliceCalculated = false;
                return new ReturnCode(false, "cut plane not orthogonal to the surface");
            }
            SetSliceCAD(planePoint, planeVector);
            return m_SliceCalculated ? new ReturnCode(true) : new ReturnCode(false, "the CAD section does not pass the selected point");
        }

        /// <summary>
        /// The cut plane normal becomes the axis given; the plane passes io_Point.
        /// </summary>
        public ReturnCode RecalculateSliceCAD(ref Point3 io_Point, VectorMath.eAxis eAxis, out Point3 o_Vector)
        {
            o_Vector = VectorMath.GetVectorWithCoordinateBasedOnAxis(eAxis, new Point3(1, 1, 1));
            return CalculateSliceCADPlane(io_Point, o_Vector);
        }

        /// <summary>
        /// Cuts with the plane given and keeps the section polyline that passes i_Point (the gauge
        /// side of a flush and gap).
        /// </summary>
        public ReturnCode CalculateSliceCADNearSurfaces(Point3 i_Point, Point3 i_Vector, ICADObject i_CADObject, Point3 i_CutPlanePoint, Point3 i_CutPlaneVect)
        {
            CutPlaneVector = i_CutPlaneVect.Unity();
            CutPlanePoint = new Point3(i_CutPlanePoint);
            m_SliceCalculated = Cut(i_Point);
            return m_SliceCalculated ? new ReturnCode(true) : new ReturnCode(false, "the CAD section does not pass the selected point");
        }

        public void SetSliceCAD(Point3 coord, Point3 vector)
        {
            CutPlanePoint = new Point3(coord);
            CutPlaneVector = vector.Unity();
            m_SliceCalculated = Cut(CutPlanePoint);
        }

        public void InvertCutPlaneVector()
        {
            CutPlaneVector = -CutPlaneVector;
        }

        /// <summary>
        /// Cuts the CAD with the cut plane and keeps the polyline of the section that passes the
        /// anchor (within SelectionTolerance); false when none does. The section breaks where two neighbouring points of different CAD objects
        /// lie farther apart than SliceCADToleranceMergingPolylines. A closed polyline starts over
        /// at the object change farthest round from the anchor, so that the run of points of the
        /// anchor's object does not wrap round the ends of the lists.
        /// </summary>
        private bool Cut(Point3 anchor)
        {
            List<Point3> points = new List<Point3>();
            List<Point3> vectors = new List<Point3>();
            List<ICADObject> objects = new List<ICADObject>();
            m_CutSectionPoints = new List<Point3>();
            m_CutSectionVectors = new List<Point3>();
            m_CutSectionCADObjects = new List<ICADObject>();
            if (!ToolkitCADManager.CADSliceAll(CutPlanePoint, CutPlaneVector, ref points, ref vectors, ref objects,
                Command.CADSettings.SliceCADProjectPoints, true, Command.Get<int>("CADCutoffDistance", 0)))
            {
                return false;
            }

            double gap = Math.Max(Command.CADSettings.SliceCADToleranceMergingPolylines, PointTolerance);
            int first = 0, bestFirst = 0, bestLast = 0, nearest = 0;
            double best = double.MaxValue;
            for (int i = 1; i <= points.Count; i++)
            {
                if (i < points.Count && (objects[i].CADID == objects[i - 1].CADID || (points[i] - points[i - 1]).Norm() <= gap))
                {
                    continue;
                }
                for (int k = first; k < i; k++)
                {
                    double distance = (points[k] - anchor).Norm();
                    if (distance < best)
                    {
                        best = distance;
                        bestFirst = first;
                        bestLast = i - 1;
                        nearest = k;
                    }
                }
                first = i;
            }

            int count = bestLast - bestFirst + 1;
            int start = 0;
            if (count > 2 && (points[bestFirst] - points[bestLast]).Norm() <= gap)
            {
                // Both ends on one object: the last point repeats the first and goes.
                int cycle = objects[bestFirst].CADID == objects[bestLast].CADID ? count - 1 : count;
                int farthest = -1;
                for (int k = 0; k < cycle; k++)
                {
                    int around = Math.Abs(k - (nearest - bestFirst));
                    around = Math.Min(around, cycle - around);
                    if (objects[bestFirst + k].CADID != objects[bestFirst + (k + cycle - 1) % cycle].CADID
                        && (farthest < 0 || around > farthest))
                    {
                        farthest = around;
                        start = k;
                    }
                }
                if (farthest >= 0)
                {
                    count = cycle;
                }
            }
            for (int k = 0; k < count; k++)
            {
                int i = bestFirst + (start + k) % count;
                m_CutSectionPoints.Add(points[i]);
                m_CutSectionVectors.Add(vectors[i]);
                m_CutSectionCADObjects.Add(objects[i]);
            }
            // The polyline must pass the anchor (a point beside the CAD has no section).
            return (NearestOnSection(anchor, out int _) - anchor).Norm() <= SelectionTolerance;
        }

        #endregion

        #region Searches on the section

        /// <summary>
        /// The section point nearest to p (on a segment between two points of one CAD object), with
        /// the index of the segment's first point; null on an empty section.
        /// </summary>
        private Point3 NearestOnSection(Point3 p, out int index)
        {
            Point3 nearest = null;
            index = -1;
            double best = double.MaxValue;
            for (int k = 0; k < m_CutSectionPoints.Count; k++)
            {
                Point3 a = m_CutSectionPoints[k];
                Point3 q = a;
                if (k + 1 < m_CutSectionPoints.Count && m_CutSectionCADObjects[k].CADID == m_CutSectionCADObjects[k + 1].CADID)
                {
                    Point3 ab = m_CutSectionPoints[k + 1] - a;
                    double t = ab.NormSquared() > 0.0 ? Math.Max(0.0, Math.Min(1.0, (p - a).Dot(ab) / ab.NormSquared())) : 0.0;
                    q = a + t * ab;
                }
                double distance = (q - p).Norm();
                if (distance < best)
                {
                    best = distance;
                    nearest = q;
                    index = k;
                }
            }
            return nearest;
        }

        /// <summary>
        /// The last index of the run of points of one CAD object from index i in direction dir.
        /// </summary>
        private int RunEnd(int i, int dir)
        {
            while (i + dir >= 0 && i + dir < m_CutSectionPoints.Count && m_CutSectionCADObjects[i + dir].CADID == m_CutSectionCADObjects[i].CADID)
            {
                i += dir;
            }
            return i;
        }

        private double ArcLength(int from, int to)
        {
            double length = 0.0;
            for (int k = Math.Min(from, to); k < Math.Max(from, to); k++)
            {
                length += (m_CutSectionPoints[k + 1] - m_CutSectionPoints[k]).Norm();
            }
            return length;
        }

        /// <summary>
        /// The run-out at section index j, where the surface ends going in direction dir: its normal
        /// (on the side of normalHint) and the edge vector, the surface's direction at j pointing
        /// on over the edge.
        /// </summary>
        private RunOut RunOutAt(int j, int dir, Point3 normalHint)
        {
            Point3 vector = m_CutSectionVectors[j].Unity();
            if (vector.Dot(normalHint) < 0.0)
            {
                vector = -vector;
            }
            int back = Math.Max(0, Math.Min(j - dir, m_CutSectionPoints.Count - 1));
            while (back - dir >= 0 && back - dir < m_CutSectionPoints.Count && (m_CutSectionPoints[j] - m_CutSectionPoints[back]).Norm() <= PointTolerance)
            {
                back -= dir;
            }
            Point3 edgeVector = VectorMath.ProjectVectorOnPlane(m_CutSectionPoints[j] - m_CutSectionPoints[back], vector).Unity();
            return new RunOut(new Point3(m_CutSectionPoints[j]), vector, edgeVector);
        }

        /// <summary>
        /// The section point of a run-out on its own surface (the point at the run-out whose
        /// neighbour on the same CAD object lies behind it, against the edge vector), and the
        /// direction along the section that leads on over the edge; -1 on an empty section.
        /// </summary>
        private int RunOutIndex(RunOut runOut, out int dir)
        {
            int count = m_CutSectionPoints.Count;
            double best = double.MaxValue;
            foreach (Point3 p in m_CutSectionPoints)
            {
                best = Math.Min(best, (p - runOut.Point).Norm());
            }
            for (int k = 0; k < count; k++)
            {
                if ((m_CutSectionPoints[k] - runOut.Point).Norm() > best + PointTolerance)
                {
                    continue;
                }
                for (dir = 1; dir >= -1; dir -= 2)
                {
                    int back = k - dir;
                    if (back >= 0 && back < count && m_CutSectionCADObjects[back].CADID == m_CutSectionCADObjects[k].CADID
                        && (m_CutSectionPoints[k] - m_CutSectionPoints[back]).Dot(runOut.EdgeVector) > 0.0)
                    {
                        return k;
                    }
                }
            }
            dir = 1;
            NearestOnSection(runOut.Point, out int index);
            return index;
        }

        /// <summary>
        /// The range of section indices of the surface over the edge of a run-out: it starts next to
        /// the run-out and runs, in the direction that leads over the edge, to the end of that
        /// surface's CAD object.
        /// </summary>
        public void GetAdjacentRange(RunOut runOut, out int indexStart, out int indexEnd)
        {
            int j = RunOutIndex(runOut, out int dir);
            indexStart = Math.Max(0, Math.Min(j + dir, m_CutSectionPoints.Count - 1));
            indexEnd = RunEnd(indexStart, dir);
        }

        /// <summary>
        /// The run-out of the clicked surface: from the section point nearest to the click the
        /// section is followed both ways to where the clicked CAD object ends (another object starts
        /// or the section ends); the nearer end along the section is the run-out.
        /// </summary>
        public RunOut GetRunOutPointOnSurface(CadPoint3 cadPoint)
        {
            if (NearestOnSection(cadPoint.Point, out int i) == null)
            {
                return null;
            }
            int up = RunEnd(i, 1);
            int down = RunEnd(i, -1);
            return ArcLength(i, up) <= ArcLength(i, down) ? RunOutAt(up, 1, cadPoint.Vector) : RunOutAt(down, -1, cadPoint.Vector);
        }

        public RunOut GetRunOutPointOnSurfaceForFlushAndGap()
        {
            return GetRunOutPointOnSurface(m_Click);
        }

        /// <summary>
        /// The run-out of the surface on the other side of the edge of runOut2: across a sharp edge
        /// that surface starts at the run-out itself, across a smooth one (a radius) where the
        /// radius ends. Its edge vector points back over the edge.
        /// </summary>
        public RunOut GetRunOutPointOnSurface2(CadPoint3 cadPoint, RunOut runOut2)
        {
            int j = RunOutIndex(runOut2, out int dir);
            int k = j + dir;
            if (j < 0 || k < 0 || k >= m_CutSectionPoints.Count)
            {
                return null;
            }
            if (Math.Abs(m_CutSectionVectors[j].Unity().Dot(m_CutSectionVectors[k].Unity())) >= CosinusContinuityThreshold)
            {
                k = RunEnd(k, dir) + dir;
                if (k < 0 || k >= m_CutSectionPoints.Count)
                {
                    return null;
                }
            }
            return RunOutAt(k, -dir, m_CutSectionVectors[k]);
        }

        /// <summary>
        /// The run-out of the clicked surface with its normal turned to the coordinate axis nearest
        /// to it within the cut plane (SectionCutEEP.HighRunout).
        /// </summary>
        public RunOut GetRunOutNormalVectorParallelToVcs(CadPoint3 cadPoint)
        {
            RunOut runOut = GetRunOutPointOnSurface(cadPoint);
            if (runOut == null)
            {
                return null;
            }
            RunOut high = new SectionCutEEP(this, null).HighRunout(runOut);
            if (high.EdgeVector.Dot(runOut.EdgeVector) < 0.0)
            {
                high.EdgeVector = -high.EdgeVector;
            }
            return high;
        }

        public RunOut SearchRunOutPointOnCutPlane(CadPoint3 cadPoint)
        {
            return GetRunOutPointOnSurface(cadPoint);
        }

        /// <summary>
        /// The section point nearest to the point given, with the surface normal there.
        /// </summary>
        public TargetPoint SearchPointOnCutPlane(CadPoint3 cadPoint)
        {
            Point3 point = NearestOnSection(cadPoint.Point, out int index);
            return point == null ? null : new TargetPoint(point, new Point3(m_CutSectionVectors[index]));
        }

        /// <summary>
        /// Projects the point onto the section, as the CAD selection manager projects onto the CAD:
        /// it succeeds within SelectionTolerance (and within the tolerance when one is given).
        /// </summary>
        public bool SetSelectionPointByProjectiontOnCAD(Point3 i_Point, Point3 i_Vector, out Point3 selectionPoint, out Point3 selectionVector, out ICADObject selectionObject, double tolerance = 0.0)
        {
            selectionPoint = NearestOnSection(i_Point, out int index);
            if (selectionPoint == null)
            {
                selectionPoint = new Point3();
                selectionVector = new Point3();
                selectionObject = new CADObject();
                return false;
            }
            selectionVector = new Point3(m_CutSectionVectors[index]);
            selectionObject = m_CutSectionCADObjects[index];
            double distance = (selectionPoint - i_Point).Norm();
            return distance <= SelectionTolerance && (tolerance <= 0.0 || distance <= tolerance);
        }

        /// <summary>
        /// Makes the run-out point, its vector and the CAD object of its surface the selection.
        /// </summary>
        public bool SetSelectionFromRunout(RunOut runOut)
        {
            int j = RunOutIndex(runOut, out int _);
            return j >= 0 && Command.CADSelectionManager.SetSelection(runOut.Point, runOut.Vector, m_CutSectionCADObjects[j]);
        }

        /// <summary>
        /// The point at the distance along the surface from the run-out, against its edge vector
        /// (SectionCutEEP); null when the section is too short.
        /// </summary>
        public Point3 GetPerimeterPoint(RunOut runOut, double distance)
        {
            IAlignment alignment = AlignmentUtilities.CurrentAlignment(Command);
            RunOutCutSectionData data = new SectionCutEEP(this, null).FindRPPointOnCutSectionPolyline(runOut.Point, alignment);
            if (data == null)
            {
                return null;
            }
            // A point not found keeps the zero default, vector included.
            TargetPoint target = new SectionCutEEP(this, data).CalculatePointFromRunOutPoint(runOut, distance, alignment);
            return target.Vector.Norm() > 0.0 ? target.Point : null;
        }

        /// <summary>
        /// The point of the CAD in the cut plane at the distance along the run-out's normal
        /// (negative: below its surface), reached from there along the edge vector, with the
        /// surface normal turned to the edge vector.
        /// </summary>
        public TargetPoint GetDepthPointOnPlane(RunOut runOut, double distance)
        {
            Point3 point = new Point3();
            Point3 vector = new Point3();
            ICADObject cadObject = new CADObject();
            CADFlags flags = CADFlags.FREE_SELECT_POINT | CADFlags.FREE_SELECT_POINT_VECTOR | CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT;
            if (ToolkitCADManager.PierceAll(new List<ICADObject>(), runOut.Point + distance * runOut.Vector, runOut.EdgeVector,
                ref point, ref vector, ref cadObject, flags) != CADReturn.OK)
            {
                return null;
            }
            return new TargetPoint(point, vector.Dot(runOut.EdgeVector) < 0.0 ? -vector : vector);
        }

        /// <summary>
        /// Moves the point onto whichever of the two CAD objects takes it in the cut plane with the
        /// smaller move; the normal keeps the side of the one passed in.
        /// </summary>
        public bool CADProjectPointInPlane(ref Point3 midPoint, ref Point3 normal, ref ICADObject hCadObj, ICADObject hCadObjLower, ICADObject hCadObjUpper)
        {
            Point3 bestPoint = null;
            Point3 bestNormal = null;
            ICADObject bestObject = null;
            foreach (ICADObject cadObject in new[] { hCadObjLower, hCadObjUpper })
            {
                Point3 point = new Point3(midPoint);
                Point3 vector = new Point3(normal);
                if (ToolkitCADManager.CADProjectPointInPlane(cadObject, ref point, ref vector, CutPlanePoint, CutPlaneVector)
                    && (bestPoint == null || (point - midPoint).Norm() < (bestPoint - midPoint).Norm()))
                {
                    bestPoint = point;
                    bestNormal = vector;
                    bestObject = cadObject;
                }
            }
            if (bestPoint == null)
            {
                return false;
            }
            midPoint = bestPoint;
            normal = bestNormal.Dot(normal) < 0.0 ? -bestNormal : bestNormal;
            hCadObj = bestObject;
            return true;
        }

        #endregion
    }
}
