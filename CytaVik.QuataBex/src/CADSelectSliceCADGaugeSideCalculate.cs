/*
 * Computes the gauge-side slice of a flush-and-gap feature and derives the gap and the edge points
 * on both sides from it. It first intersects Point2's plane with the slice plane, projects Point2
 * onto that geometry, and lets the selection manager cut the gauge-side section there. It then
 * hands both raw cut sections, Point1, the computation parameters and a segregation box to the
 * reshaper SDK's computeFlushOrGapVWFeature. That call reduces the contours and returns the gap
 * and pairs of edge coordinates and vectors. The reduced contours become the filtered cut
 * sections. On success, edge points and the gap go into the two runouts and the gap info; on
 * failure, those values are zeroed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.Cad;

using QuataBex.Properties;
using QuataBex.Utils;

namespace CytaVik.QuataBex
{
    class CADSelectSliceCADGaugeSideCalculate : CADSelectionCommand, IInteractiveCAD
    {
        /// <summary>
        /// These are the dictionary keys for the slice plane's coordinate, vector and validity;
        /// nothing is computed unless its Valid flag is already true.
        /// </summary>
        private BasicPoint Slice { get; set; }

        private EdgePoint RunoutMasterSide { get; set; }

        /// <summary>
        /// Point1 supplies the coordinate and vector sent to the SDK, while Point2 supplies the
        /// plane that is intersected with the slice.
        /// </summary>
        private MeasurePointInfo Point1 { get; set; }

        private MeasurePointInfo Point2 { get; set; }

        private EdgePoint RunoutGaugeSide { get; set; }
        
        /// <summary>
        /// Only Gap.Id is used, to look up the gap info whose TheoGap and MeasGap receive the
        /// computed gap.
        /// </summary>
        private FlushAndGapInfo Gap { get; set; }

        /// <summary>
        /// When this is false, theoretical coordinates, vectors and TheoGap are left unchanged;
        /// measured values are still written outside edit mode.
        /// </summary>
        private bool updateNominals;

        public CADSelectSliceCADGaugeSideCalculate(BasicPoint Slice, EdgePoint RunoutMasterSide, MeasurePointInfo Point1, MeasurePointInfo Point2, 
                                                    EdgePoint RunoutGaugeSide, FlushAndGapInfo Gap,
                                                    string errorMessage, bool updateNominals = true)
            : base(errorMessage)
        {
            this.Slice = Slice;
            this.Point1 = Point1;
            this.Point2 = Point2;
            this.RunoutMasterSide = RunoutMasterSide;
            this.RunoutGaugeSide = RunoutGaugeSide;
            this.Gap = Gap;
            this.updateNominals = updateNominals;
        }

        /// <summary>
        /// Reaches the CAD manager through the command manager cast to IToolkitManager; the cast
        /// throws InvalidCastException if the manager is not one.
        /// </summary>
        public ICADManager ToolkitCADManager
        {
            get
            {
                return ((IToolkitManager)Command.CommandManager).PartProgramManager.CADManager;
            }
        }

        public override bool DoExecute()
        {
            Point3 intersectionCoordSliceAux = CADSelectionManager.GetDictionaryValue<Point3>(Slice.Coord);
            Point3 intersectionVectorSliceAux = CADSelectionManager.GetDictionaryValue<Point3>(Slice.Vector);

            Point3 measPointCoordAux = CADSelectionManager.GetDictionaryValue<Point3>(Point2.TheoCoord);
            Point3 measPointVectorAux = CADSelectionManager.GetDictionaryValue<Point3>(Point2.TheoVector);

            // Valid starts as false, so every path that does not reach a successful SDK call
            // returns false: an invalid slice, a failed plane intersection, or a failed gauge-side
            // calculation.
            Valid = false;
            if (CADSelectionManager.GetDictionaryValue<bool>(Slice.Valid))
            {
                Point3 intersectionPointAux;
                Point3 intersectionDirectionAux;

                // Each coordinate and vector pair is treated as a plane (point and normal); on
                // success, the out values give a point and direction for the intersection of the
                // two planes.
                if (GeometryUtil.IntersectPlanePlane(measPointCoordAux, measPointVectorAux, 
                                                     intersectionCoordSliceAux, intersectionVectorSliceAux, 
                                                    out intersectionPointAux, out intersectionDirectionAux))
                {
                    Point3 measPointAuxAux = new Point3(measPointCoordAux);

                    // The cross product of the two plane normals is parallel to the planes'
                    // intersection. A line through Point2's coordinate along it is intersected
                    // with the plane given by the intersection point and direction, and the
                    // gauge-side slice is cut at that result.
                    Point3 measPointVectorTemp = Point3.CrossProduct(measPointVectorAux, intersectionVectorSliceAux);

                    Point3 intersectionPointAuxTemp = GeometryUtil.IntersectLinePlane(measPointAuxAux, measPointVectorTemp, 
                                                                                    intersectionPointAux, intersectionDirectionAux);
                    ReturnCode result = CADSelectionManager.CalculateSliceCADGaugeSide(intersectionPointAuxTemp, measPointVectorAux, intersectionVectorSliceAux);
                    if (result.Successful)
                    {
                        Valid = true;

                        // The as-cast yields null if the id does not resolve to a BasicPoint, and
                        // the next line would then throw.
                        BasicPoint internalDatatypeSliceCADGaugeSide = Command.GetBaseDatatypeFromID("SliceCADGaugeSide_ID") as BasicPoint;

                        CADSelectionManager.SetDictionaryValue(internalDatatypeSliceCADGaugeSide.Valid, Valid);
                        // Both the dictionary flag and the manager's m_SliceCalculated are set, so
                        // code reading either one sees the gauge-side slice as calculated.
                        Command.CADSelectionManager.SliceCADGaugeSide.m_SliceCalculated = Valid;

                        string comment = string.Empty;
                        // SdkParams keeps its defaults unless the command dictionary holds
                        // ComputationStrategy or ComputationDistance.
                        SdkParams sdkParams = new SdkParams();

                        if (((IDataDictionary)Command).Contains("ComputationStrategy"))
                        {
                            sdkParams.Strategy = Command.Get<int>("ComputationStrategy");
                        }

                        if (((IDataDictionary)Command).Contains("ComputationDistance"))
                        {
                            sdkParams.Distance = Command.Get<double>("ComputationDistance");
                        }

                        Point3 TheoCoord = CADSelectionManager.GetDictionaryValue<Point3>(Point1.TheoCoord);
                        Point3 TheoVector = CADSelectionManager.GetDictionaryValue<Point3>(Point1.TheoVector);
                        Point3 TheoSliceVector = intersectionVectorSliceAux;

                        // Point2's target coordinate is converted to global coordinates; together
                        // with Point1's coordinate it bounds the maximum distance given to the
                        // SDK.
                        Point3 coordTo = LocalizeCoordinates.GetGlobalTargetCoord(Command, Point2.TheoCoord);

                        // The tuple order is Point1's coordinate, Point1's vector, then the slice
                        // vector taken from Slice.Vector.
                        Tuple<Point3, Point3, Point3> pointsVectors = new Tuple<Point3, Point3, Point3>(TheoCoord, TheoVector, TheoSliceVector);

                        double fgSdkMaxDistance = FGSdkParams.Instance.obtainGapToContourMaxDistanceExplode(Command,  Gap, TheoCoord, coordTo);

                        InputParameters inputParameters = FGSdkParams.Instance.obtainInputParameters(Command, sdkParams, fgSdkMaxDistance);

                        double gap = 0.0;
                        List<Tuple<Point3, Point3>> masterGaugeEdgePoints = new List<Tuple<Point3, Point3>>();
                        // These locals start as the managers' raw sections and are passed by ref.
                        // After the call they hold whatever the SDK returns, which the trace lines
                        // log as the reduced counts.
                        List<Point3> nominalMasterContourPoints = Command.CADSelectionManager.SliceCAD.RawCutSectionPoints;
                        List<Point3> nominalMasterContourVectors = Command.CADSelectionManager.SliceCAD.RawCutSectionVectors;
                        List<Point3> nominalSliceGaugeSidePoints = Command.CADSelectionManager.SliceCADGaugeSide.RawCutSectionPoints;
                        List<Point3> nominalSliceGaugeSideVectors = Command.CADSelectionManager.SliceCADGaugeSide.RawCutSectionVectors;

                        Trace.WriteLine(string.Format("### NominalMasterContour  {0}", nominalMasterContourPoints.Count));
                        Trace.WriteLine(string.Format("### NominalGaugeContour  {0}", nominalSliceGaugeSidePoints.Count));

                        BasicPoint sliceCAD = Command.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
                        bool updatePoint1 = true;
                        Point3 sliceVector = Command.Get<Point3>(sliceCAD.Vector);

                        // The segregation box is derived from the four coordinate keys and the
                        // main slice's vector; only its Box is passed on to the SDK.
                        SegregationBox segregationBox = FGClippingParams.Instance.obtainSegregationBox(Command, Point1.TheoCoord, Point2.TheoCoord, RunoutMasterSide.TheoCoord, RunoutGaugeSide.TheoCoord, ref updatePoint1, sliceVector);

                        List<Point3> masterContourVectors2d = new List<Point3>();
                        List<Point3> masterContourVectors3d = new List<Point3>();
                        List<Point3> gaugeContourVectors2d = new List<Point3>();
                        List<Point3> gaugeContourVectors3d = new List<Point3>();
                        List<Point3> masterContourGeos = new List<Point3>();
                        List<Point3> gaugeContourGeos = new List<Point3>();
                        List<Point3> segregationGeos = new List<Point3>();

                        bool successful = ResharperSDK.IsResultValid(
                            ((IReshaperSDK)((IToolkitManager)Command.CommandManager).PartProgramManager.MathToolsManager).computeFlushOrGapVWFeature(comment, inputParameters, pointsVectors,
                                                                                                         ref nominalMasterContourPoints,
                                                                                                         ref nominalSliceGaugeSidePoints,
                                                                                                         ref gap,
                                                                                                         ref masterGaugeEdgePoints,
                                                                                                         segregationBox.Box,
                                                                                                         ref masterContourVectors2d,
                                                                                                         ref masterContourVectors3d,
                                                                                                         ref gaugeContourVectors2d,
                                                                                                         ref gaugeContourVectors3d,
                                                                                                         ref masterContourGeos,
                                                                                                         ref gaugeContourGeos,
                                                                                                         ref segregationGeos),
                            false);

                        Trace.WriteLine(string.Format("### computeFlushOrGapVWFeature() return {0} ", successful));
                        Trace.WriteLine(string.Format("### NominalMasterContour reduced {0}", nominalMasterContourPoints.Count));
                        Trace.WriteLine(string.Format("### NominalGaugeContour reduced {0}", nominalSliceGaugeSidePoints.Count));

                        // The filtered points are rebuilt from the reduced contour even when the
                        // computation failed. The vector lists are emptied first, so they stay
                        // aligned with the rebuilt points.
                        Command.CADSelectionManager.SliceCAD.FilteredCutSectionPoints = new List<Point3>();
                        Command.CADSelectionManager.SliceCAD.FilteredCutSectionVectors.Clear();

                        // Reduced point i is paired with raw vector i. The raw vector list must
                        // have at least as many entries as the reduced points, or indexing throws
                        // ArgumentOutOfRangeException.
                        for (int curPuntoIndex = 0; curPuntoIndex < nominalMasterContourPoints.Count; curPuntoIndex++)
                        {
                            Command.CADSelectionManager.SliceCAD.FilteredCutSectionPoints.Add(nominalMasterContourPoints[curPuntoIndex]);
                            Command.CADSelectionManager.SliceCAD.FilteredCutSectionVectors.Add(nominalMasterContourVectors[curPuntoIndex]);
                        }

                        Command.CADSelectionManager.SliceCADGaugeSide.FilteredCutSectionPoints = new List<Point3>();
                        Command.CADSelectionManager.SliceCADGaugeSide.FilteredCutSectionVectors.Clear();

                        // The same index pairing applies to the gauge side, using the raw
                        // gauge-side vectors.
                        for (int curPuntoIndex = 0; curPuntoIndex < nominalSliceGaugeSidePoints.Count; curPuntoIndex++)
                        {
                            Command.CADSelectionManager.SliceCADGaugeSide.FilteredCutSectionPoints.Add(nominalSliceGaugeSidePoints[curPuntoIndex]);
                            Command.CADSelectionManager.SliceCADGaugeSide.FilteredCutSectionVectors.Add(nominalSliceGaugeSideVectors[curPuntoIndex]);
                        }

                        if (successful)
                        {
                            // Selects which entries of masterGaugeEdgePoints are used: 0 and 3 by
                            // default, or 2 and 5 when VWMP contains "VWMD". The SDK result must
                            // therefore hold at least 4 or 6 pairs respectively.
                            int masterIndex = 0;
                            int gaugeIndex = 3;
                            if (Command.VWMP.Contains("VWMD"))
                            {
                                masterIndex = 2;
                                gaugeIndex = 5;
                            }
                            Point3 masterEdgePoint = Command.Get<Point3>(RunoutMasterSide.TheoCoord);
                            Point3 gaugeEdgePoint = Command.Get<Point3>(RunoutGaugeSide.TheoCoord);

                            FlushAndGapInfo gap_info = Command.GetFlushAndGapInfoFromId(Gap.Id);

                            if (updateNominals)
                            {
                                // Positions are transformed with PositionOnly and vectors with
                                // DirectionOnly, so translation is applied to coordinates only.
                                Command.Set(RunoutMasterSide.TheoCoord, CADSelectionManager.TransformToPart(masterGaugeEdgePoints[masterIndex].Item1, Transform.TransformOptions.PositionOnly));
                                Command.Set(RunoutMasterSide.TheoVector, CADSelectionManager.TransformToPart(masterGaugeEdgePoints[masterIndex].Item2, Transform.TransformOptions.DirectionOnly));

                                Command.Set(RunoutGaugeSide.TheoCoord, CADSelectionManager.TransformToPart(masterGaugeEdgePoints[gaugeIndex].Item1, Transform.TransformOptions.PositionOnly));
                                Command.Set(RunoutGaugeSide.TheoVector, CADSelectionManager.TransformToPart(masterGaugeEdgePoints[gaugeIndex].Item2, Transform.TransformOptions.DirectionOnly));


                                Point3 newMasterVector = Command.Get<Point3>(RunoutMasterSide.TheoEdgeVector);
                                // This reads the master's stored edge vector to choose the
                                // orientation, so it must run before the next line overwrites that
                                // key.
                                Point3 newMasterVector2 = obtainMasterEdgeVector(masterGaugeEdgePoints[masterIndex].Item2, intersectionVectorSliceAux);
                                Command.Set(RunoutMasterSide.TheoEdgeVector, CADSelectionManager.TransformToPart(newMasterVector2, Transform.TransformOptions.DirectionOnly));

                                CADSelectionManager.SetDictionaryValue(RunoutGaugeSide.Valid, true);
                                // obtainGaugeEdgeVector reads the master edge vector that was just
                                // written, so the gauge vector is oriented against the new value,
                                // not the old one.
                                Point3 newGaugerVector = obtainGaugeEdgeVector(masterGaugeEdgePoints[gaugeIndex].Item2, intersectionVectorSliceAux);
                                Command.Set(RunoutGaugeSide.TheoEdgeVector, CADSelectionManager.TransformToPart(newGaugerVector, Transform.TransformOptions.DirectionOnly));

                                if (Command.VWMP.Contains("VWMD"))
                                {
                                    // In this mode the gauge vector is flipped to the same side as
                                    // the master edge vector read back here, which overrides the
                                    // opposing orientation chosen above. For example, master
                                    // (1,0,0) and gauge (-1,0,0) give a dot of -1, so the gauge
                                    // vector becomes (1,0,0).
                                    Point3 newMasterVectorX = CADSelectionManager.GetDictionaryValue<Point3>(RunoutMasterSide.TheoEdgeVector);
                                    Point3 newGaugeVector2 = adjustGaugeVectorMD(newMasterVectorX, newGaugerVector);
                                    Command.Set(RunoutGaugeSide.TheoEdgeVector, CADSelectionManager.TransformToPart(newGaugeVector2, Transform.TransformOptions.DirectionOnly));
                                }

                                Command.Set(gap_info.TheoGap, gap);
                            }

                            // Measured values are written whenever the command is not being
                            // edited, independently of updateNominals.
                            if (!Command.IsEdit)
                            {
                                Command.Set(RunoutMasterSide.MeasCoord, CADSelectionManager.TransformToPart(masterGaugeEdgePoints[masterIndex].Item1, Transform.TransformOptions.PositionOnly));
                                Command.Set(RunoutMasterSide.MeasVector, CADSelectionManager.TransformToPart(masterGaugeEdgePoints[masterIndex].Item2, Transform.TransformOptions.DirectionOnly));

                                Command.Set(RunoutGaugeSide.MeasCoord, CADSelectionManager.TransformToPart(masterGaugeEdgePoints[gaugeIndex].Item1, Transform.TransformOptions.PositionOnly));
                                Command.Set(RunoutGaugeSide.MeasVector, CADSelectionManager.TransformToPart(masterGaugeEdgePoints[gaugeIndex].Item2, Transform.TransformOptions.DirectionOnly));

                                Command.Set(gap_info.MeasGap, gap);
                            }
                        }
                        else
                        {
                            //   Report Error
                            FlushAndGapInfo gap_info = Command.GetFlushAndGapInfoFromId(Gap.Id);
                            // On failure, both gaps and every theoretical coordinate, vector and
                            // edge vector of both runouts are zeroed; the measured coordinates and
                            // vectors keep their previous values.
                            Command.Set(gap_info.TheoGap, 0.0);

                            Command.Set(gap_info.MeasGap, 0.0);

                            Point3 default_zero = new Point3();

                            Command.Set(RunoutMasterSide.TheoCoord, default_zero);
                            Command.Set(RunoutMasterSide.TheoVector, default_zero);

                            Command.Set(RunoutGaugeSide.TheoCoord, default_zero);
                            Command.Set(RunoutGaugeSide.TheoVector, default_zero);
                            Command.Set(RunoutGaugeSide.TheoEdgeVector, default_zero);
                            Command.Set(RunoutMasterSide.TheoEdgeVector, default_zero);
                            // The message is replaced, not appended to, so any earlier text in
                            // ErrorMessage is lost.
                            ErrorMessage = "ReshaperSDK error: please adjust the clipping values (Heigth, Width) or select again the feature on CAD";
                            Valid = false;
                        }
                    }
                }
            }

            return Valid;
        }

        /// <summary>
        /// Builds the gauge edge vector as the SDK vector crossed with the slice vector, flipped so
        /// that its dot with the stored master edge vector is never positive. For example, master
        /// (0,1,0) and cross (0,1,0) give a dot of 1, so the result is (0,-1,0).
        /// </summary>
        private Point3 obtainGaugeEdgeVector(Point3 sdkEdgeVector, Point3 sliceVector)
        {
            Point3 gaugeEdgeVector = sdkEdgeVector.Cross(sliceVector);
            Point3 masterEdgeVector = CADSelectionManager.GetDictionaryValue<Point3>(RunoutMasterSide.TheoEdgeVector);
            if (masterEdgeVector.Dot(gaugeEdgeVector) > 0)
            {
                gaugeEdgeVector *= -1;
            }

            return gaugeEdgeVector;
        }

        /// <summary>
        /// Builds the cross product and flips it when it points against the master edge vector
        /// currently stored, keeping that vector's side. For example, stored (0,0,1) and cross
        /// (0,0,-1) give (0,0,1). A zeroed stored vector gives a dot of 0, so no flip happens.
        /// </summary>
        private Point3 obtainMasterEdgeVector(Point3 sdkMasterVector, Point3 sliceVector)
        {
            Point3 masterEdgeVector = sdkMasterVector.Cross(sliceVector);
            Point3 gaugerVector = CADSelectionManager.GetDictionaryValue<Point3>(RunoutMasterSide.TheoEdgeVector);
            if (gaugerVector.Dot(masterEdgeVector) < 0)
            {
                masterEdgeVector *= -1;
            }

            return masterEdgeVector;
        }

        /// <summary>
        /// Returns the gauge vector unchanged, or negated when its dot with the master vector is
        /// negative, so the result never points away from the master.
        /// </summary>
        private Point3 adjustGaugeVectorMD(Point3 edgeVectorMasterSide, Point3 edgeVectorGaugeSide)
        {
            Point3 gaugeEdgeVector = edgeVectorGaugeSide;
            if (edgeVectorMasterSide.Dot(edgeVectorGaugeSide) < 0)
            {
                gaugeEdgeVector *= -1;
            }

            return gaugeEdgeVector;
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
