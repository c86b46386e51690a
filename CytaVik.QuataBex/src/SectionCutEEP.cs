/*
 * Locates points on a planar cut section of CAD geometry relative to a run-out point: the highest
 * point reached by climbing the section from it, and the point reached after a given arc length
 * along it. FindRPPointOnCutSectionPolyline places the run-out point on the section polyline held
 * by SliceCAD and returns a start point, neighbouring vertex indices and two travel directions.
 * The two Calculate methods read that kind of data from the RunOutCutSectionData given to the
 * constructor. Each of them walks the section points in one direction into a list of CAD points,
 * moves the cut plane into the CAD frame through the feature alignment, refines on the CAD
 * surfaces (ComputeHighPoint by bisection, ComputeDistPoint by stepping) and moves the result
 * back. A section whose first and last points lie more than ten polyline tolerances apart is
 * walked as open and the walk stops at its ends; otherwise indices wrap around.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.Alignments;
using System.Diagnostics;

namespace CytaVik.QuataBex
{
    class SectionCutEEP: ISectionCutEEP
    {
        #region Member Propeties
        /// <summary>
        /// Start point, neighbouring vertex indices and the normalized plus and minus travel
        /// directions that both Calculate methods read to choose where and which way to walk the
        /// section.
        /// </summary>
        private RunOutCutSectionData _runOutCutSectionData;
        /// <summary>
        /// Source of the cut-section points, vectors and CAD objects (three lists read with the
        /// same index), the cut plane and the CAD manager; it is null when the constructor receives
        /// an ISliceCAD that is not a SliceCAD, because it is set with an as-cast.
        /// </summary>
        private SliceCAD SliceCAD { get; set; }
        /// <summary>
        /// Distance below which two section points count as coincident; used to skip duplicate
        /// vertices between CAD objects, to retry near-zero travel directions and to reject
        /// projection steps that barely move.
        /// </summary>
        private double m_CADToleranceMM = 0.0005;   //mm
        public virtual double CADToleranceMM
        {
            get { return m_CADToleranceMM; }
            set { m_CADToleranceMM = value; }
        }
        /// <summary>
        /// Used only scaled by ten to decide whether a section is open: with the default 0.005 the
        /// first and last points must be more than 0.05 apart for the walks to stop at the ends
        /// instead of wrapping.
        /// </summary>
        private double m_CADPolyLineTolMM = 0.005;
        public virtual double CADPolyLineTolMM
        {
            get { return m_CADPolyLineTolMM; }
            set { m_CADPolyLineTolMM = value; }
        }


        /// <summary>
        /// Shared small threshold: it decides equal heights in the climb and ends step halving in
        /// ComputeDistPoint, and its square root (0.001) is the minimum squared ray length in
        /// DropOntoRayParam.
        /// </summary>
        protected const double CADepsilon = 1e-6; //0.000001



        #endregion

        #region Constructors
        public SectionCutEEP(ISliceCAD sliceCAD, RunOutCutSectionData runOutCutSectionData)
        {
            SliceCAD = sliceCAD as SliceCAD;
            _runOutCutSectionData = runOutCutSectionData;
        }
        #endregion

        #region RP/RPP
        /// <summary>
        /// Replaces the surface and edge vectors by their major components from VectorMath; when
        /// both come out equal, the one whose major component value is smaller is switched to its
        /// middle component, and on equal values the edge vector is the one switched.
        /// </summary>
        public RunOut MajorRunout(RunOut RunOut)
        {
            RunOut HR = new RunOut();
            HR.EdgeVector = VectorMath.MajorVectorComponent(RunOut.EdgeVector);
            HR.Vector = VectorMath.MajorVectorComponent(RunOut.Vector);

            // If the Surface normal and Edge vector Major components are equal
            // then decide which one is bigger and assign the other to the Middle component

            if (HR.Vector == HR.EdgeVector)
            {
                if (VectorMath.MajorVectorComponentValue(RunOut.Vector) < VectorMath.MajorVectorComponentValue(RunOut.EdgeVector))
                {
                    HR.Vector = VectorMath.MiddleVectorComponent(RunOut.Vector);
                }
                else
                {
                    HR.EdgeVector = VectorMath.MiddleVectorComponent(RunOut.EdgeVector);
                }
            }
            return HR;
        }
        /// <summary>
        /// Takes the major surface component, removes its part along the cut-plane normal (an exact
        /// projection when that normal has unit length), normalizes it and flips it to the same
        /// side as the original surface vector; the edge vector is then its cross product with the
        /// plane normal, perpendicular to both.
        /// </summary>
        public RunOut HighRunout(RunOut RunOut)
        {
            RunOut High = MajorRunout(RunOut);

            RunOut SHigh = new RunOut(RunOut);
            SHigh.Vector = High.Vector - High.Vector.Dot(SliceCAD.CutPlaneVector) * SliceCAD.CutPlaneVector;
            SHigh.Vector.Normalize();
            if (SHigh.Vector.Dot(RunOut.Vector) < 0.0)
                SHigh.Vector *= -1.0;
            SHigh.EdgeVector = SHigh.Vector.Cross(SliceCAD.CutPlaneVector);

            return SHigh;
        }
        /// <summary>
        /// Same projection as HighRunout but starting from the major edge component; the result is
        /// still oriented by the original surface vector, not by the edge vector.
        /// </summary>
        public RunOut HighEdgeRunout(RunOut RunOut)
        {
            RunOut High = MajorRunout(RunOut);

            RunOut SHigh = new RunOut(RunOut);
            SHigh.Vector = High.EdgeVector - High.EdgeVector.Dot(SliceCAD.CutPlaneVector) * SliceCAD.CutPlaneVector;
            SHigh.Vector.Normalize();
            if (SHigh.Vector.Dot(RunOut.Vector) < 0.0)
                SHigh.Vector *= -1.0;
            SHigh.EdgeVector = SHigh.Vector.Cross(SliceCAD.CutPlaneVector);

            return SHigh;
        }

        /// <summary>
        /// True only when neither the cut-plane normal nor the run-out surface vector has all three
        /// coordinates equal; (0,0,1) passes, while any vector with X == Y == Z, the zero vector
        /// included, makes it false. The comparisons are exact, so nearly equal coordinates still
        /// pass.
        /// </summary>
        public bool EnabledSnapEdgeVector(RunOut RunOut)
        {
            return ((SliceCAD.CutPlaneVector.X != SliceCAD.CutPlaneVector.Y ||
                    SliceCAD.CutPlaneVector.Y != SliceCAD.CutPlaneVector.Z ||
                    SliceCAD.CutPlaneVector.Z != SliceCAD.CutPlaneVector.X) &&
                    (RunOut.Vector.X != RunOut.Vector.Y || RunOut.Vector.Y != RunOut.Vector.Z ||
                     RunOut.Vector.Z != RunOut.Vector.X));
        }
        #region Process CAD Data

        /// <summary>
        /// Climbs the cut section from the run-out point and returns in TheoPoint and TheoVect the
        /// highest point, taking height as the third coordinate in a frame built from
        /// RunOutEdgeVect at RunOutPoint. On entry io_CheckEdge asks the walk to stop at a sharp
        /// turn between different CAD objects; on exit it is true when the walk stopped at such an
        /// edge after a point was counted, or reached an open end before finishing, and then the
        /// surface refinement is skipped. The second outputs are filled only when both are non-null
        /// on entry; the method returns true on every path.
        /// </summary>
        public bool CalculateHighestPointFromRunOutPoint(Point3 RunOutPoint, Point3 RunOutSurfVect, Point3 RunOutEdgeVect, Point3 PolyLineDirection, ref bool io_CheckEdge, ref Point3 TheoPoint, ref Point3 TheoVect, ref Point3 TheoPoint2, ref Point3 TheoVect2, string Name, IAlignment featureAlignment)
        {
            RunOutCutSectionData data = _runOutCutSectionData;
            Point3 runOutPoint = RunOutPoint;
            Point3 runOutSurVect = RunOutSurfVect;
            ICADManager mgr = SliceCAD.ToolkitCADManager;
            Point3 lstVect = PolyLineDirection;

            // precalc stuff
            bool checkEdge = io_CheckEdge;
            // Reset here so every walk that ends neither at an edge nor at an open end reports
            // false.
            io_CheckEdge = false;

            int max = SliceCAD.m_CutSectionPoints.Count;
            // The travel direction follows how PolyLineDirection aligns with the stored plus and
            // minus directions: the larger absolute dot product wins and its sign picks the side;
            // otherwise minus is used only if its dot is positive. Example: plus (1,0,0), minus
            // (-1,0,0), direction (-0.8,0.6,0) give dot1 -0.8 and dot2 0.8; the magnitudes are
            // equal, so the second test applies, dot2 > 0, and the walk goes with dir -1 from
            // m_InxdMinus.
            double dot1 = data.m_PlusDir.Dot(lstVect);
            double dot2 = data.m_MinusDir.Dot(lstVect);

            int dir, myEdgeInx;
            if (Math.Abs(dot1) > Math.Abs(dot2))
            {
                if (dot1 > 0.0)
                {
                    dir = 1;
                    myEdgeInx = data.m_InxdPlus;
                }
                else
                {
                    dir = -1;
                    myEdgeInx = data.m_InxdMinus;
                }

            }
            else if (dot2 > 0.0)
            {
                dir = -1;
                myEdgeInx = data.m_InxdMinus;
            }
            else
            {
                dir = 1;
                myEdgeInx = data.m_InxdPlus;
            }

            // Frame in which the third coordinate of each point serves as its height; the start
            // point's own height seeds the running maximum.
            Transform transform = new Transform(RunOutEdgeVect, RunOutPoint, Transform.WorkPlanes.SameSampleFrame);

            bool bDone = false;

            Point3 CurPoint = new Point3(runOutPoint);
            Point3 CurVect = new Point3(runOutSurVect);

            Point3 CurPoint2 = new Point3();
            Point3 CurVect2 = new Point3();

            Point3 testPoint = new Point3();
            transform.TransformPointForward(Transform.TransformOptions.TransformAlignmentFrame, CurPoint,
                ref testPoint);
            double height = testPoint[2];
            // State of the previously accepted point; lastPoint and lastDir stay null until the
            // first point is handled, which the tests below use to recognise the first iteration.
            ICADObject lastObj = null;
            Point3 lastPoint = null;
            Point3 lastDir = null;
            bool firstPoint = true;
            // Accepted points in walk order, kept for the surface refinement in ComputeHighPoint.
            List<CadPoint3> PlineOnSurface = new List<CadPoint3>();
            do
            {
                Point3 pt = SliceCAD.m_CutSectionPoints[myEdgeInx];
                Point3 dr = new Point3(SliceCAD.m_CutSectionVectors[myEdgeInx]);
                // Section vectors are flipped to keep one orientation: against the previous
                // direction once there is one, otherwise against the run-out surface vector.
                if (lastDir != null)
                {
                    if (dr.Dot(lastDir) < 0.0)
                        dr *= -1.0;
                }
                else
                {
                    if (dr.Dot(RunOutSurfVect) < 0.0)
                        dr *= -1.0;
                }

                // Edge test between points of different CAD objects: a turn sharper than the dot
                // threshold ends the climb, and the turning point is still added so the refinement
                // can use it.
                if (checkEdge)
                {
                    if ((lastDir != null) &&
                        (lastObj.CADID != SliceCAD.m_CutSectionCADObjects[myEdgeInx].CADID))
                    {
                        if (Math.Abs(lastDir.Dot(dr)) < 0.9659258262890683)
                        {
                            bDone = true;
                            io_CheckEdge = !firstPoint;
                            CADPoint3PolylineExtension.AddCADPoint(PlineOnSurface, featureAlignment, pt, dr, SliceCAD.m_CutSectionCADObjects[myEdgeInx]);
                            break;
                        }
                    }
                }

                // Distance and direction agreement with the previous point; for the first point
                // they are the neutral 0 and 1.
                double distance = (lastPoint != null) ? (pt - lastPoint).Norm() : 0.0;
                double dot = ((lastDir != null) ? dr.Dot(lastDir) : 1.0);
                bool skipPoint = false;

                // A point that starts a new CAD object and nearly coincides with the previous one
                // (within tolerance, or within twice it while heading the same way) is not added;
                // only its direction and object are taken over so later edge tests compare against
                // the new object. Coincident points of the same object are still added.
                if (lastPoint != null && (distance < CADToleranceMM || distance < 2.0 * CADToleranceMM && dot > 0.9659258262890683))
                {
                    if (lastObj.CADID != SliceCAD.m_CutSectionCADObjects[myEdgeInx].CADID)
                    {
                        lastDir = new Point3(dr);
                        lastObj = SliceCAD.m_CutSectionCADObjects[myEdgeInx];
                        skipPoint = true;
                    }
                }

                if (!skipPoint)
                {
                    CADPoint3PolylineExtension.AddCADPoint(PlineOnSurface, featureAlignment, pt, dr, SliceCAD.m_CutSectionCADObjects[myEdgeInx]);

                    transform.TransformPointForward(Transform.TransformOptions.TransformAlignmentFrame, pt,
                        ref testPoint);
                    lastPoint = new Point3(pt);
                    lastDir = new Point3(dr);
                    lastObj = SliceCAD.m_CutSectionCADObjects[myEdgeInx];

                    // The first section point is counted only if it lies above the start in the
                    // transformed frame (positive Z). Once one point is counted, every later point
                    // is compared, because firstPoint is cleared once a point has been
                    // counted.
                    if (!firstPoint || testPoint[2] > 0.0)
                    {
                        firstPoint = false;
                        // A strictly higher point becomes the best; a point level within
                        // CADepsilon averages with the best and ends the climb; any lower point
                        // ends it and keeps the previous best. Example: start height 0, then 0.2,
                        // 0.5, 0.4: the best moves to the 0.5 point and the walk stops on 0.4.
                        if (height < testPoint[2])
                        {
                            height = testPoint[2];
                            CurPoint = new Point3(pt);
                            CurVect = new Point3(dr);
                        }
                        else if (Math.Abs(height - testPoint[2]) <= CADepsilon)
                        {
                            CurPoint = (CurPoint + new Point3(pt)) / 2.0;
                            bDone = true;
                        }
                        else
                        {
                            bDone = true;
                        }
                    }
                }

                // True when the first and last section points are far apart, i.e. the section is
                // open; the index wrap below is then replaced by ending the walk.
                bool lastIsFirst = (SliceCAD.m_CutSectionPoints[0] - SliceCAD.m_CutSectionPoints[SliceCAD.m_CutSectionPoints.Count - 1]).Norm() > 10.0 * CADPolyLineTolMM;

                myEdgeInx += dir;
                if (myEdgeInx < 0)
                {

                    // At an open end the walk ends; io_CheckEdge turns true only if the climb had
                    // not already finished in this iteration, so reaching the end while still
                    // rising skips the refinement.
                    if (lastIsFirst)
                    {
                        io_CheckEdge = !bDone;
                        bDone = true;
                    }
                    else
                    {
                        myEdgeInx = max - 1;
                    }

                }
                else if (myEdgeInx >= max)
                {
                    if (lastIsFirst)
                    {
                        io_CheckEdge = !bDone;
                        bDone = true;
                    }
                    else
                    {
                        myEdgeInx = 0;

                    }
                }
            } while (!bDone);
            // Better Projection
            if (bDone && !io_CheckEdge)
            {
                // Refinement: cut plane and edge direction go into the CAD frame, ComputeHighPoint
                // refines the walked polyline against the surfaces with tolerance 0.0001, and
                // results come back into the part frame with vectors flipped to agree with
                // RunOutEdgeVect. If it returns false the walked best point stays.
                Point3 partPlaneAnchor = new Point3();
                Point3 partPlaneVector = new Point3();
                Point3 partHighDirection = new Point3();

                featureAlignment.TransformPartToCAD(Transform.TransformOptions.TransformAlignmentFrame, SliceCAD.CutPlanePoint, out partPlaneAnchor);
                featureAlignment.TransformPartToCAD(Transform.TransformOptions.RotateOnlyAlignmentFrame, SliceCAD.CutPlaneVector, out partPlaneVector);
                featureAlignment.TransformPartToCAD(Transform.TransformOptions.RotateOnlyAlignmentFrame, RunOutEdgeVect, out partHighDirection);

                CadPoint3 highPoint = new CadPoint3();
                CadPoint3 highPoint2 = null;
                // highPoint2 is requested only when the caller supplied both second outputs;
                // otherwise it stays null and ComputeHighPoint skips it.
                if (TheoPoint2 != null && TheoVect2 != null)
                {
                    highPoint2 = new CadPoint3();
                }

                if (ComputeHighPoint(mgr, partPlaneAnchor, partPlaneVector, PlineOnSurface, partHighDirection, 0.0001, ref highPoint, ref highPoint2))
                {
                    Point3 correctedPoint = highPoint.Point;
                    Point3 correctedVector = highPoint.Vector;

                    featureAlignment.TransformCADToPart(Transform.TransformOptions.TransformAlignmentFrame, correctedPoint,
                        out CurPoint);
                    featureAlignment.TransformCADToPart(Transform.TransformOptions.RotateOnlyAlignmentFrame, correctedVector,
                        out CurVect);

                    if (CurVect.Dot(RunOutEdgeVect) < 0.0)
                        CurVect *= -1.0;

                    if (TheoPoint2 != null && TheoVect2 != null)
                    {
                        correctedPoint = highPoint2.Point;
                        correctedVector = highPoint2.Vector;

                        featureAlignment.TransformCADToPart(Transform.TransformOptions.TransformAlignmentFrame, correctedPoint,
                            out CurPoint2);
                        featureAlignment.TransformCADToPart(Transform.TransformOptions.RotateOnlyAlignmentFrame, correctedVector,
                            out CurVect2);

                        if (CurVect2.Dot(RunOutEdgeVect) < 0.0)
                            CurVect2 *= -1.0;
                    }
                }
            }
            // Better Projection
            TheoPoint = CurPoint;
            TheoVect = CurVect;

            // Without a successful refinement the second outputs receive the default-constructed
            // CurPoint2 and CurVect2, not the walked best point.
            if (TheoPoint2 != null && TheoVect2 != null)
            {
                TheoPoint2 = CurPoint2;
                TheoVect2 = CurVect2;
            }
            return true;

        }


        /// <summary>
        /// Returns the foot of the point on the ray in units of the ray vector: dot(v, p - o) /
        /// dot(v, v). Example: point (3,4,0), origin 0, vector (0,2,0) gives 8 / 4 = 2; for a unit
        /// vector it is the signed distance along the ray. Rays whose squared length is at most
        /// 0.001 give 0.
        /// </summary>
        public static double DropOntoRayParam(Point3 i_Point, Point3 i_RayOrigin, Point3 i_RayVector)
        {
            double param;
            double length = i_RayVector.Dot(i_RayVector);

            //
            // ^^0.5 to reduce calculation errors. otherwise parameter is inaccurate
            // 
            if (length <= Math.Sqrt(SectionCutEEP.CADepsilon))
            {
                param = 0.0;
            }
            else
            {
                param = i_RayVector.Dot(i_Point - i_RayOrigin) / length;
            }

            return param;
        }

        /// <summary>
        /// Linear blend: parameter 0 yields i_Point1, 1 yields i_Point2, 0.5 the midpoint; values
        /// outside 0..1 extrapolate.
        /// </summary>
        public static Point3 InterpolateValue(Point3 i_Point1, Point3 i_Point2, double parameter)
        {
            return i_Point1 * (1.0 - parameter) + i_Point2 * parameter;
        }

        /// <summary>
        /// Compares axis by axis, so the points may differ by up to tolerance on every axis at
        /// once, about 1.73 times tolerance in straight-line distance.
        /// </summary>
        public static bool PointIsEqual(Point3 i_Point1, Point3 i_Point2, double tolerance)
        {
            int idx = 0;
            for (idx = 0; idx < 3; ++idx)
            {
                if (Math.Abs(i_Point1[idx] - i_Point2[idx]) > tolerance)
                {
                    return false;
                }
            }
            return true;
        }



        /// <summary>
        /// Calculate the highest point and the vector in the given CAD points on poly line. 
        /// Finds the point on the polyline which is highest in the given direction and then projects it and iterates to find the actual solution. 
        /// For polylines with endpoints, the height direction must be set correctly, or else this function may find the highest point on top
        /// of a different surface than expected.   
        /// </summary>
        /// <param name="planeAnchor">Plane anchor point.</param>
        /// <param name="planeVector">Plane vector.</param>
        /// <param name="polylineOnSurface">Polyline points on surface.</param>
        /// <param name="highDirection">Direction of line.</param>
        /// <param name="highPoint">Output highest cad point.</param>
        /// <param name="highPoint2">If not null will be set to a point with the same z projection along the highDirection as highPoint.</param>
        private bool ComputeHighPoint(ICADManager CADMgr, Point3 planeAnchor, Point3 planeVector, List<CadPoint3> polylineOnSurface,
            Point3 highDirection, double tolerance, ref CadPoint3 highPoint, ref CadPoint3 highPoint2)
        {
            bool found = false;
            // Working copy of the input; at least two points are needed to form a bracket,
            // otherwise false.
            List<CadPoint3> polyline = new List<CadPoint3>(polylineOnSurface);
            int ptSize = polyline.Count;
            if (ptSize < 2)
            {
                return false;
            }

            // find index of max param
            int maxIdx = -1;
            // Highest vertex along highDirection from the origin; maxIdx2 records a vertex with
            // exactly the same parameter only when it directly follows maxIdx, and is cleared when
            // a strictly higher vertex appears.
            int maxIdx2 = -1;
            double bestParam = double.MinValue;
            int i = 0;
            Point3 rayOrigin = new Point3();
            for (i = 0; i < ptSize; ++i)
            {
                double param = DropOntoRayParam(polyline[i].Point, rayOrigin, highDirection);
                if (maxIdx == -1 || param > bestParam)
                {
                    bestParam = param;
                    maxIdx = i;
                    maxIdx2 = -1;
                }
                else if (param == bestParam && i - maxIdx == 1)
                {
                    maxIdx2 = i;
                }
            }
            if (maxIdx < 0)
            {
                maxIdx = 0;
            }

            //
            // pick up the next point above this point on polyline.
            // if the segments put polyline below assuming polyline along the path
            // is monotonically
            //
            int minIdx;
            // Brackets the highest vertex with one neighbour: at either end its only neighbour,
            // inside whichever neighbour is higher. Example: parameters 1.0, 1.2, 1.1 at indices
            // 3, 4, 5 give maxIdx 4; the right neighbour is higher, so the bracket runs from 4 to
            // 5.
            int maxIdx0;
            if (maxIdx == 0)
            {
                minIdx = maxIdx;
                maxIdx0 = maxIdx + 1;
            }
            else if (maxIdx == ptSize - 1)
            {
                minIdx = maxIdx - 1;
                maxIdx0 = maxIdx;
            }
            else
            {
                minIdx = maxIdx - 1;
                maxIdx0 = maxIdx + 1;

                var leftPt = polyline[minIdx].Point;
                var rightPt = polyline[maxIdx0].Point;

                double param1 = DropOntoRayParam(leftPt, rayOrigin, highDirection);
                double param2 = DropOntoRayParam(rightPt, rayOrigin, highDirection);

                if (param1 > param2)
                {
                    maxIdx0 = maxIdx;
                }
                else
                {
                    minIdx = maxIdx;
                }


            }

            Point3 minPoint = polyline[minIdx].Point;
            Point3 maxPoint = polyline[maxIdx0].Point;
            // The highest vertex's vector is the projection hint and, through ref, is updated by
            // each projection.
            Point3 minVector = polyline[maxIdx].Vector;

            highPoint.CadObject = polyline[maxIdx].CadObject;

            // Bisection narrowing
            int iterations = 50;
            // Bisection: the bracket midpoint is projected onto the current CAD object in the cut
            // plane, falling back to the objects of the bracket ends; the lower bracket end is
            // then replaced by the projected midpoint. At most 50 rounds, ending once the ends
            // agree within tolerance on each axis. A failed or throwing projection leaves the
            // plain midpoint as the result.
            for (int it2 = 0; it2 < iterations; ++it2)
            {
                Point3 midPoint = InterpolateValue(minPoint, maxPoint, 0.5);
                try
                {
                    bool projected = CADMgr.CADProjectPointInPlane(highPoint.CadObject, ref midPoint, ref minVector,
                                planeAnchor, planeVector);
                    if (!projected)
                    {
                        if (highPoint.CadObject.CADID != polyline[minIdx].CadObject.CADID)
                        {
                            projected = CADMgr.CADProjectPointInPlane(polyline[minIdx].CadObject, ref midPoint, ref minVector,
                                planeAnchor, planeVector);
                            if (projected)
                            {
                                highPoint.CadObject.CADID = polyline[minIdx].CadObject.CADID;
                            }
                        }
                    }

                    if (!projected)
                    {
                        if (highPoint.CadObject.CADID != polyline[maxIdx0].CadObject.CADID)
                        {
                            projected = CADMgr.CADProjectPointInPlane(polyline[maxIdx0].CadObject, ref midPoint, ref minVector,
                                planeAnchor, planeVector);
                            if (projected)
                            {
                                highPoint.CadObject.CADID = polyline[maxIdx0].CadObject.CADID;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    Trace.WriteLine("CADMgr.CADProjectPointInPlane raised an exception");
                }

                highPoint.Point = midPoint;
                highPoint.Vector = minVector;
                // Set in the first round, so with two or more points the method returns true.
                found = true;

                if (PointIsEqual(minPoint, maxPoint, tolerance))
                {
                    break;
                }

                double param1 = DropOntoRayParam(minPoint, rayOrigin, highDirection);
                double param2 = DropOntoRayParam(maxPoint, rayOrigin, highDirection);

                if (param1 > param2)
                {
                    maxPoint = midPoint;
                }
                else
                {
                    minPoint = midPoint;
                }
            }

            // Second output: when the refined point does not exceed the best vertex's parameter by
            // tolerance and an equal-height neighbour exists, both outputs become those two
            // vertices and share the vector pointing more along highDirection; otherwise
            // highPoint2 refers to the same object as highPoint.
            double highPointParam = DropOntoRayParam(highPoint.Point, rayOrigin, highDirection);
            if (highPoint2 != null)
            {
                bool eq = (highPointParam - bestParam) < tolerance;
                if (eq && maxIdx2 > -1)
                {
                    highPoint = polyline[maxIdx];
                    highPoint2 = polyline[maxIdx2];

                    double val1 = highDirection.Dot(highPoint.Vector);
                    double val2 = highDirection.Dot(highPoint2.Vector);

                    if (val1 > val2)
                    {
                        highPoint2.Vector = highPoint.Vector;
                    }
                    else
                    {
                        highPoint.Vector = highPoint2.Vector;
                    }
                }
                else
                {
                    highPoint2 = highPoint;
                }

            }

            return found;
        }

        /// <summary>
        /// Distance from point to the line through both points, with c the foot's parameter on the
        /// segment; o_MissedSegment is true when the foot lies at or before line_pnt1 or beyond
        /// line_pnt2, and o_DistFromPnt1 is the straight distance to line_pnt1. Example: point
        /// (1,1,0) against (0,0,0)-(2,0,0): c = 2/4 = 0.5, foot (1,0,0), returns 1, not missed,
        /// start distance about 1.414.
        /// </summary>
        public static double dist_pnt2LineSegment(Point3 point, Point3 line_pnt1, Point3 line_pnt2, out bool o_MissedSegment, out double o_DistFromPnt1)
        {
            Point3 w = new Point3(point - line_pnt1);
            Point3 v = new Point3(line_pnt2 - line_pnt1);

            double vnorm = v.Norm();
            double c = w.Dot(v) / (vnorm * vnorm);

            o_MissedSegment = c <= 0.0 || c > 1.0;

            Point3 vn = new Point3(v);
            vn.Normalize();

            Point3 Pb = line_pnt1 + vn * (c * vnorm);

            double norm = new Point3(point - Pb).Norm();

            o_DistFromPnt1 = new Point3(line_pnt1 - point).Norm();
            return norm;
        }

        /// <summary>
        /// Places the run-out point on the section polyline and records how to walk from there;
        /// returns null unless there are at least three section points. The result is returned, not
        /// stored on this instance.
        /// </summary>
        public RunOutCutSectionData FindRPPointOnCutSectionPolyline(Point3 i_RunOutPoint, IAlignment featureAlignment)
        {
            RunOutCutSectionData runoutdata = new RunOutCutSectionData();

            // Find the RPBar point on the polyline
            Point3 m_vector1, m_vector2, m_repMinDistVect;
            double minDist = -1.0;
            int iMinInxToUse = -1;
            int i;

            double distToPt;
            double min = 0.0;
            double minIntPntDist = -1.0;
            int iMinInx = -1;

            if (SliceCAD.m_CutSectionPoints == null || SliceCAD.m_CutSectionPoints.Count <= 2)
            {
                return null;
            }



            int max = SliceCAD.m_CutSectionPoints.Count;
            // Each segment offers two candidates: its perpendicular distance when the foot lies on
            // it, and the distance to its start vertex. Near-zero segments joining different CAD
            // objects are skipped.
            for (i = 0; i < max - 1; ++i)
            {
                m_vector1 = SliceCAD.m_CutSectionPoints[i];
                m_vector2 = SliceCAD.m_CutSectionPoints[i + 1];
                if ((m_vector1 - m_vector2).Norm() < CADToleranceMM &&
                    (SliceCAD.m_CutSectionCADObjects[i].CADID != SliceCAD.m_CutSectionCADObjects[i + 1].CADID))
                {
                    continue;
                }

                bool missedSegment = false;
                min = 0.0;
                distToPt = dist_pnt2LineSegment(i_RunOutPoint, m_vector1, m_vector2, out missedSegment, out min);

                if (!missedSegment)
                {
                    if (minDist < 0.0 || distToPt < minDist)
                    {
                        minDist = distToPt;
                        iMinInxToUse = i;
                    }

                }

                if (minIntPntDist < 0.0 || min < minIntPntDist)
                {
                    minIntPntDist = min;
                    iMinInx = i;
                }
            }
            // After the loop i equals max - 1, so this adds the last vertex, which no segment
            // start covers.
            distToPt = new Point3(i_RunOutPoint - SliceCAD.m_CutSectionPoints[i]).Norm();
            if (distToPt < minIntPntDist)
            {
                minIntPntDist = distToPt;
                iMinInx = i;
            }

            runoutdata.m_MinIndexToUse = iMinInxToUse;
            // The start is the nearest vertex when no perpendicular foot was found or some vertex
            // is closer than every foot; otherwise it is dropped onto the line through the nearest
            // segment, whose end index wraps to 0 past the last point.
            if (minDist < 0.0 || minDist > minIntPntDist)
            {
                runoutdata.m_MinIndexToUse = iMinInx;
                runoutdata.m_StartPoint = SliceCAD.m_CutSectionPoints[runoutdata.m_MinIndexToUse];
            }
            else
            {
                Point3 pt1 = SliceCAD.m_CutSectionPoints[runoutdata.m_MinIndexToUse];
                m_repMinDistVect = SliceCAD.m_CutSectionPoints[runoutdata.m_MinIndexToUse + 1 < max ? (runoutdata.m_MinIndexToUse + 1) : 0] - SliceCAD.m_CutSectionPoints[runoutdata.m_MinIndexToUse];
                m_repMinDistVect.Normalize();
                runoutdata.m_StartPoint = GeometryUtil.DropPointOnLine(i_RunOutPoint, pt1, m_repMinDistVect);
            }

            // The plus side begins at the vertex after m_MinIndexToUse, wrapping to 0, and
            // m_PlusDir points from the start point to it.
            runoutdata.m_InxdPlus = ((runoutdata.m_MinIndexToUse + 1) < max) ? (runoutdata.m_MinIndexToUse + 1) : 0;
            runoutdata.m_PlusDir = SliceCAD.m_CutSectionPoints[((runoutdata.m_MinIndexToUse + 1) < max) ? (runoutdata.m_MinIndexToUse + 1) : 0] - runoutdata.m_StartPoint;

            // Check to make sure that the calculated CPP is not within 0.0001 ( can happen when the rp bar point is 
            // exactly same as short vertix        
            // Look for other points.

            bool lastIsFirst = (SliceCAD.m_CutSectionPoints[0] - SliceCAD.m_CutSectionPoints[SliceCAD.m_CutSectionPoints.Count - 1]).Norm() > 10.0 * CADPolyLineTolMM;
            // If that vertex coincides with the start point, up to three further vertices are
            // tried; on an open section the search stops at the last vertex instead of wrapping.
            for (int k = 0; runoutdata.m_PlusDir.Norm() < CADToleranceMM && k < 3; k++)
            {

                if ((runoutdata.m_InxdPlus + 1) < max)
                {
                    runoutdata.m_InxdPlus++;
                }
                else
                {
                    if (lastIsFirst)
                        break;
                    runoutdata.m_InxdPlus = 0;
                }
                runoutdata.m_PlusDir = SliceCAD.m_CutSectionPoints[runoutdata.m_InxdPlus] - runoutdata.m_StartPoint;
            }

            // The minus side begins at m_MinIndexToUse itself, which equals the start when the
            // start was snapped to a vertex; the loop below then steps back up to three times.
            // Example: start equal to vertex 5 gives a zero m_MinusDir, so vertex 4 is used.
            runoutdata.m_MinusDir = SliceCAD.m_CutSectionPoints[runoutdata.m_MinIndexToUse] - runoutdata.m_StartPoint;
            runoutdata.m_InxdMinus = runoutdata.m_MinIndexToUse;

            for (int k = 0; runoutdata.m_MinusDir.Norm() < CADToleranceMM && k < 3; k++)
            {
                if ((runoutdata.m_InxdMinus - 1) >= 0)
                {
                    runoutdata.m_InxdMinus = runoutdata.m_InxdMinus - 1;
                }
                else
                {
                    if (lastIsFirst)
                        break;
                    runoutdata.m_InxdMinus = max - 1;
                }
                runoutdata.m_MinusDir = SliceCAD.m_CutSectionPoints[runoutdata.m_InxdMinus] - runoutdata.m_StartPoint;
            }

            // Normalized so that the dot products in the Calculate methods compare directions
            // only.
            runoutdata.m_PlusDir.Normalize();
            runoutdata.m_MinusDir.Normalize();
            return runoutdata;
        }

        /// <summary>
        /// Walks the polyline from its first point and returns in distancePoint the point reached
        /// after travelling distance along the surfaces: on each segment it steps along the
        /// in-plane tangent of the current surface vector and projects each step onto the current
        /// CAD object in the cut plane. Returns false for fewer than two points or when the
        /// polyline ends before the distance is covered.
        /// </summary>
        private bool ComputeDistPoint(ICADManager CADMgr, Point3 planeAnchor, Point3 planeVector, List<CadPoint3> polylineOnSurface,
            Point3 distDirection, double distance, double tolerance, double maxStep, ref CadPoint3 distancePoint)
        {
            // Slack for reaching the target distance, fixed and independent of tolerance.
            const double eps = 0.0001;

            List<CadPoint3> polyline = new List<CadPoint3>(polylineOnSurface);
            int ptSize = polyline.Count;
            if (ptSize < 2)
            {
                return false;
            }

            double currDistance = 0.0;
            int i = 0;
            CadPoint3 lastPnt = new CadPoint3(polyline[0]);
            Point3 lastVector = distDirection;
            ICADObject lastElem = lastPnt.CadObject;
            for (i = 1; i < ptSize; ++i)
            {
                CadPoint3 currPnt = new CadPoint3(polyline[i]);
                double deltaDist = (currPnt.Point - lastPnt.Point).Norm();
                // Coincident vertices of different objects are crossed without projection: the
                // target may be reached right there; otherwise the tiny gap is counted and the
                // vector aligned with the previous one.
                if ((currPnt.Point - lastPnt.Point).Norm() < CADToleranceMM && currPnt.CadObject.CADID != lastPnt.CadObject.CADID)
                {
                    if (currDistance + deltaDist + eps >= distance)
                    {
                        /// no need to do CAD call we are on line
                        distancePoint = new CadPoint3(currPnt);
                        return true;
                    }
                    currDistance += deltaDist;
                    if (lastPnt.Vector.Dot(currPnt.Vector) < 0.0)
                    {
                        currPnt.Vector *= -1.0;
                    }
                    lastPnt = currPnt;
                    continue;
                }
                double segmentLength = (currPnt.Point - lastPnt.Point).Norm();
                double cutLeftDistance = distance - currDistance;
                double maxSegmentLength = Math.Abs(segmentLength);
                // Step limit: the smaller of maxStep and half the segment, then capped by the
                // distance left. Example: maxStep 0.5 on a 0.6 segment gives 0.3; with only 0.2
                // left it becomes 0.2.
                double segmentMaxStep = (maxStep > maxSegmentLength / 2.0) ? maxSegmentLength / 2.0 : maxStep;
                if (cutLeftDistance < segmentMaxStep)
                {
                    segmentMaxStep = cutLeftDistance;
                }
                double maxStepLocal = segmentMaxStep;

                // go in the segment or initialize with point on segment

                Point3 segDir = new Point3(currPnt.Point - lastPnt.Point);
                segDir.Normalize();

                lastElem = lastPnt.CadObject;
                Point3 prevPnt = new Point3(lastPnt.Point);
                Point3 prevVect = new Point3(lastPnt.Vector);
                bool found = false;
                // Tangent in the cut plane perpendicular to the surface vector, pointed along the
                // segment.
                Point3 inPlaneDirection = prevVect.Cross(planeVector);
                inPlaneDirection.Normalize();
                if (inPlaneDirection.Dot(segDir) < 0.0)
                {
                    inPlaneDirection *= -1.0;
                }

                //
                // if the vector is too steep correct it based on the plane direction closest
                // to the distance direction

                if (Math.Abs(inPlaneDirection.Dot(segDir)) < 0.707)
                {

                    // When tangent and chord disagree beyond the 0.707 dot threshold, the
                    // orientation comes from the previous tangent, and lastPnt's vector is flipped
                    // depending on whether the segment heads along it; that vector then drives the
                    // steps.
                    if (inPlaneDirection.Dot(lastVector) < 0.0)
                    {
                        inPlaneDirection *= -1.0;
                    }
                    if (segDir.Dot(prevVect) > 0.0)
                    {
                        if (inPlaneDirection.Dot(lastPnt.Vector) > 0.0)
                        {
                            lastPnt.Vector *= -1.0;
                        }
                    }
                    else
                    {
                        if (inPlaneDirection.Dot(lastPnt.Vector) < 0.0)
                        {
                            lastPnt.Vector *= -1.0;
                        }
                    }

                    prevVect = lastPnt.Vector;
                }

                do
                {
                    Point3 projVect = new Point3(prevVect);
                    Point3 CurPoint = new Point3();
                    Point3 projPoint = new Point3();
                    inPlaneDirection = prevVect.Cross(planeVector);
                    inPlaneDirection.Normalize();
                    if (inPlaneDirection.Dot(segDir) < 0.0)
                    {
                        inPlaneDirection *= -1.0;
                    }

                    // Remaining distance to the segment end; when it is shorter than a step and
                    // the target lies further on, a jump straight to the end vertex is tried and,
                    // landing within tolerance, finishes this segment without a CAD call.
                    double epsPlus = Math.Abs((prevPnt - currPnt.Point).Norm());
                    bool projectPointInPlane = true;
                    double leftDistance = distance - currDistance;
                    if (epsPlus < segmentMaxStep && leftDistance > epsPlus)
                    {
                        // project one step forward along the segment

                        projPoint = new Point3(prevPnt + epsPlus * inPlaneDirection);
                        double testDist = Math.Abs((projPoint - currPnt.Point).Norm());
                        if (testDist < tolerance)
                        {
                            CurPoint = currPnt.Point;
                            projVect = currPnt.Vector;
                            if (projVect.Dot(prevVect) < 0.0)
                            {
                                projVect *= -1.0;
                            }
                            projectPointInPlane = false;
                            found = true;
                        }

                    }
                    if (leftDistance < maxStepLocal)
                    {
                        segmentMaxStep = maxStepLocal = leftDistance;
                    }
                    // Projection retries: the step point is projected onto lastElem; a projection
                    // that moved it by tolerance or more is retried with half the step, a close
                    // one doubles the next step up to segmentMaxStep. A result within
                    // CADToleranceMM of prevPnt falls back to the last proposed point and
                    // orthoDir. Steps below CADepsilon stop retrying and accept the current point.
                    int cycle = 10;
                    Point3 proposedPoint = new Point3(prevPnt) + maxStepLocal * segDir;
                    Point3 orthoDir = segDir.Cross(planeVector);
                    if (orthoDir.Dot(prevVect) < 0.0)
                    {
                        orthoDir *= -1.0;
                    }
                    while (projectPointInPlane && cycle > 0)
                    {
                        --cycle;
                        projPoint = prevPnt + maxStepLocal * inPlaneDirection;
                        CurPoint = new Point3(projPoint);
                        projVect = new Point3(prevVect);
                        try
                        {
                            if (CADMgr.CADProjectPointInPlane(lastElem, ref CurPoint, ref projVect,
                                planeAnchor, planeVector))
                            {
                                ///.........................stick vector to actual solution direction hint
                                if (prevVect.Dot(projVect) < 0.0)
                                {
                                    projVect *= -1.0;
                                }
                                ///.............................................................
                                projectPointInPlane = (Math.Abs((projPoint - CurPoint).Norm()) >= tolerance);
                                double distP2 = ((CurPoint - prevPnt).Normalize());
                                if (projectPointInPlane)
                                {
                                    if (distP2 > CADToleranceMM)
                                    {
                                        proposedPoint = CurPoint;
                                        orthoDir = projVect;
                                    }
                                    else
                                    {
                                        CurPoint = proposedPoint;
                                        projVect = orthoDir;
                                        projectPointInPlane = false;
                                    }
                                }
                            }
                            else
                            {
                                Trace.WriteLine("############## ComputeDistPoint()CADProjectPointInPlane Failed ##############");
                            }
                        }
                        catch (Exception)
                        {
                            Trace.WriteLine("############## ComputeDistPoint()CADProjectPointInPlane Exception ##############");
                        }
                        if (projectPointInPlane)
                        {
                            maxStepLocal /= 2.0;
                            if (maxStepLocal < SectionCutEEP.CADepsilon)
                            {
                                projectPointInPlane = false;
                                maxStepLocal = segmentMaxStep;
                            }
                        }
                        else
                        {
                            maxStepLocal *= 2.0;
                            if (maxStepLocal > segmentMaxStep)
                            {
                                maxStepLocal = segmentMaxStep;
                            }
                        }
                    }
                    // Arrival: when this step reaches the target within eps, an overshoot beyond
                    // eps is pulled back along the step to the exact remaining length and
                    // projected again, keeping the pulled-back point if that fails. Example: 1.8
                    // travelled, target 2.0, step 0.3: the point is placed 0.2 from prevPnt.
                    double dist = Math.Abs((CurPoint - prevPnt).Norm());
                    if (currDistance + dist + eps >= distance)
                    {
                        if ((currDistance + dist - distance) > eps)
                        {
                            Point3 projDir2 = (CurPoint - prevPnt);
                            projDir2.Normalize();
                            CurPoint = prevPnt + projDir2 * (distance - currDistance);
                            ///////estimate the point.........................
                            try
                            {
                                if (CADMgr.CADProjectPointInPlane(lastPnt.CadObject, ref CurPoint, ref projVect,
                                        planeAnchor, planeVector))
                                {
                                    ///.........................stick vector to actual solution direction hint
                                    if (prevVect.Dot(projVect) < 0.0)
                                    {
                                        projVect *= -1.0;
                                    }
                                    ///.............................................................
                                }
                                else
                                {
                                    CurPoint = prevPnt + projDir2 * (distance - currDistance);
                                }
                            }
                            catch (Exception)
                            {
                                CurPoint = prevPnt + projDir2 * (distance - currDistance);
                            }
                        }
                        distancePoint.Point = CurPoint;
                        distancePoint.Vector = projVect;
                        distancePoint.CadObject = lastElem;
                        return true;
                    }
                    // Otherwise the step is counted and becomes the start and orientation hint for
                    // the next one.
                    currDistance += dist;
                    prevPnt = new Point3(CurPoint);
                    prevVect = new Point3(projVect);
                    lastVector = new Point3(inPlaneDirection);
                } while (!found);

                // The segment's end vertex becomes the next start, with its vector aligned to the
                // last step's vector.
                lastPnt = currPnt;
                if (prevVect.Dot(lastPnt.Vector) < 0.0)
                {
                    lastPnt.Vector *= -1.0;
                }

            }

            return false;
        }
        /// <summary>
        /// Finds the point i_Offset along the section from the stored start point, travelling the
        /// way that best matches the reversed run-out edge vector, by the same choice rule as the
        /// climb. When ComputeDistPoint fails, the returned point and vector are
        /// default-constructed.
        /// </summary>
        public TargetPoint CalculatePointFromRunOutPoint(RunOut RP, double i_Offset, IAlignment featureAlignment)
        {
            RunOutCutSectionData data = _runOutCutSectionData;
            Point3 vec = RP.Vector;
            Point3 edgeVec = RP.EdgeVector;

            // Compute the point at Offset - Moving towards the CadObject
            Point3 PtToUse = new Point3();
            Point3 VectToUse = new Point3();

            Point3 lastDir = edgeVec * (-1);
            double dot1 = data.m_PlusDir.Dot(lastDir);
            double dot2 = data.m_MinusDir.Dot(lastDir);
            int dir, myEdgeInx;
            if (Math.Abs(dot1) > Math.Abs(dot2))
            {
                if (dot1 > 0.0)
                {
                    dir = 1;
                    myEdgeInx = data.m_InxdPlus;
                }
                else
                {
                    dir = -1;
                    myEdgeInx = data.m_InxdMinus;
                }

            }
            else if (dot2 > 0.0)
            {
                dir = -1;
                myEdgeInx = data.m_InxdMinus;
            }
            else
            {
                dir = 1;
                myEdgeInx = data.m_InxdPlus;
            }

            Point3 edgeStartPnt = data.m_StartPoint;
            ICADObject lastElem = SliceCAD.m_CutSectionCADObjects[myEdgeInx];
            // The first polyline point is the start point itself, carrying the run-out surface
            // vector and the object of the first vertex walked.
            Point3 lastDirection = new Point3(vec);

            // setup for polyline based calculation
            List<CadPoint3> PlineOnSurface = new List<CadPoint3>();
            CADPoint3PolylineExtension.AddCADPoint(PlineOnSurface, featureAlignment, edgeStartPnt, lastDirection, lastElem);
            int max = SliceCAD.m_CutSectionPoints.Count;

            // Adds section points in walk order, up to all of them, wrapping on closed sections
            // and stopping at the end of an open one.
            for (int i = 0; i < max; ++i)
            {
                CADPoint3PolylineExtension.AddCADPoint(PlineOnSurface, featureAlignment, SliceCAD.m_CutSectionPoints[myEdgeInx],
                    SliceCAD.m_CutSectionVectors[myEdgeInx], SliceCAD.m_CutSectionCADObjects[myEdgeInx]);

                myEdgeInx += dir;
                bool lastIsFirst = ((SliceCAD.m_CutSectionPoints[0] - SliceCAD.m_CutSectionPoints[SliceCAD.m_CutSectionPoints.Count - 1]).Norm() > 10.0 * CADPolyLineTolMM);
                if (myEdgeInx < 0)
                {
                    if (lastIsFirst)
                        break;
                    else
                        myEdgeInx = max - 1;
                }
                else if (myEdgeInx >= max)
                {
                    if (lastIsFirst)
                        break;
                    else
                        myEdgeInx = 0;
                }
            }

            Point3 partPlaneAnchor = new Point3();
            Point3 partPlaneVector = new Point3();
            Point3 partHighDirection = new Point3();
            CadPoint3 CurCadPoint = new CadPoint3();

            featureAlignment.TransformPartToCAD(Transform.TransformOptions.TransformAlignmentFrame, SliceCAD.CutPlanePoint, out partPlaneAnchor);
            featureAlignment.TransformPartToCAD(Transform.TransformOptions.RotateOnlyAlignmentFrame, SliceCAD.CutPlaneVector, out partPlaneVector);
            featureAlignment.TransformPartToCAD(Transform.TransformOptions.RotateOnlyAlignmentFrame, edgeVec * (-1), out partHighDirection);
            // Tolerance 0.005 and maximum step 0.5 in the CAD frame; the distance direction is the
            // reversed edge vector.
            if (ComputeDistPoint(SliceCAD.ToolkitCADManager, partPlaneAnchor, partPlaneVector, PlineOnSurface, partHighDirection, i_Offset, 0.005, 0.5, ref CurCadPoint))
            {
                featureAlignment.TransformCADToPart(Transform.TransformOptions.TransformAlignmentFrame, CurCadPoint.Point, out PtToUse);
                featureAlignment.TransformCADToPart(Transform.TransformOptions.RotateOnlyAlignmentFrame, CurCadPoint.Vector, out VectToUse);
            }
            return new TargetPoint(PtToUse, VectToUse);

        }


        #endregion



        #endregion
    }
}
