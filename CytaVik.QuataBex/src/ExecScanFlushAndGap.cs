/*
 * Measures flush and gap by passing a named point cloud, the master and gauge sections of the CAD
 * slice, and a clipping box to the math tools' flush-or-gap computation. DoExecute gathers the
 * settings, runs the computation and keeps the gap and the edge-point pairs in fields.
 * DoAfterExecute later reads those fields, so it depends on a prior DoExecute of the same
 * instance. AddCommandToInternalList only turns the runouts' stored values into measure points and
 * runs no computation.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using QuataBex.Utils;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Optical flush and gap: fits the named point cloud against the master and gauge sections
    /// of the CAD slice, within the clipping box, and stores the measured runouts and gap. The
    /// fit runs in DoExecute, the values are stored in DoAfterExecute.
    /// </summary>
    public class ExecScanFlushAndGap : IExecutionToolkitCommand, IAfterExecutableToolkitCommand
    {
        /// <summary>
        /// The nominal points of Point1 and Point2 place the slice, the explode distance and the
        /// clipping box.
        /// </summary>
        private MeasurePointInfo m_Point1;
        private MeasurePointInfo m_Point2;
        private EdgePoint m_Runout1;
        private EdgePoint m_Runout2;
        private FlushAndGapInfo m_Gap;
        /// <summary>
        /// These three are keys. Their values are read from the command each time DoExecute runs.
        /// </summary>
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_ForceComputation;

        /// <summary>
        /// Results of the fit, kept from DoExecute for DoAfterExecute.
        /// </summary>
        private double gap;
        /// <summary>
        /// Each pair is a point and a vector in the computation's frame. DoAfterExecute converts
        /// them to part coordinates.
        /// </summary>
        private List<Tuple<Point3, Point3>> masterGaugeEdgePoints = new List<Tuple<Point3, Point3>>();

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        public ExecScanFlushAndGap(MeasurePointInfo Point1, MeasurePointInfo Point2, EdgePoint Runout1, EdgePoint Runout2,
            FlushAndGapInfo Gap, string PointCloudName, string SmoothingFactor, string ForceComputation)
        {
            m_Point1 = Point1;
            m_Point2 = Point2;
            m_Runout1 = Runout1;
            m_Runout2 = Runout2;
            m_Gap = Gap;
            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
            m_ForceComputation = ForceComputation;
        }

        /// <summary>
        /// Throws ExecutionException when the fit result is not accepted.
        /// </summary>
        public bool DoExecute()
        {
            string pointCloudName = Command.Get<string>(m_PointCloudName);
            bool forceComputation = Command.Get<bool>(m_ForceComputation);

            // Smoothing and forced computation always come from the feature. The other settings
            // keep their SdkParams defaults unless overridden below.
            SdkParams sdkParams = new SdkParams();
            sdkParams.SmoothingFactor = Command.Get<double>(m_SmoothingFactor);
            sdkParams.ForceComputation = forceComputation;
            // The feature's own settings replace the defaults where it holds them.
            if (Command.Contains("ComputeActualOnMesh"))
            {
                sdkParams.ComputeActualOnMesh = Command.Get<bool>("ComputeActualOnMesh");
            }
            if (Command.Contains("ComputationStrategy"))
            {
                sdkParams.Strategy = Command.Get<int>("ComputationStrategy");
            }
            if (Command.Contains("ComputationDistance"))
            {
                sdkParams.Distance = Command.Get<double>("ComputationDistance");
            }

            // The slice vector comes from the BasicPoint registered under
            // CommonDefinitions.SliceCAD_ID's value.
            BasicPoint sliceCAD = Command.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            Point3 sliceVector = Command.Get<Point3>(sliceCAD.Vector);
            // Point1 is read from the CAD selection's data, while Point2 is converted to the
            // global target system.
            Point3 theoCoord = Command.CADSelectionManager.GetDictionaryValue<Point3>(m_Point1.TheoCoord);
            Point3 theoVector = Command.CADSelectionManager.GetDictionaryValue<Point3>(m_Point1.TheoVector);
            Point3 coordTo = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Point2.TheoCoord);

            // The explode distance is computed from the gap info and the two points, and then goes
            // into the input parameters.
            double maxDistanceExplode = FGSdkParams.Instance.obtainGapToContourMaxDistanceExplode(Command, m_Gap, theoCoord, coordTo);
            InputParameters inputParameters = FGSdkParams.Instance.obtainInputParameters(Command, sdkParams, maxDistanceExplode);

            // The box is laid on the runout points found in the CAD selection.
            bool boxOnClick = false;
            SegregationBox segregationBox = FGClippingParams.Instance.obtainSegregationBox(Command, m_Point1.TheoCoord, m_Point2.TheoCoord,
                m_Runout1.TheoCoord, m_Runout2.TheoCoord, ref boxOnClick, sliceVector);

            // Both contours come from the CAD selection's current slices. They and the empty lists
            // below are handed to the computation by ref.
            List<Point3> masterContour = Command.CADSelectionManager.SliceCAD.RawCutSectionPoints;
            List<Point3> gaugeContour = Command.CADSelectionManager.SliceCADGaugeSide.RawCutSectionPoints;
            List<Point3> masterContourVectors2d = new List<Point3>();
            List<Point3> masterContourVectors3d = new List<Point3>();
            List<Point3> gaugeContourVectors2d = new List<Point3>();
            List<Point3> gaugeContourVectors3d = new List<Point3>();
            List<Point3> masterContourGeos = new List<Point3>();
            List<Point3> gaugeContourGeos = new List<Point3>();
            List<Point3> segregationGeos = new List<Point3>();

            // Reset before each run, so values from an earlier run do not carry over.
            gap = 0.0;
            masterGaugeEdgePoints = new List<Tuple<Point3, Point3>>();
            var result = ((IReshaperSDK)((IToolkitManager)Command.CommandManager).PartProgramManager.MathToolsManager).computeFlushOrGapVWFeature(
                pointCloudName, inputParameters, new Tuple<Point3, Point3, Point3>(theoCoord, theoVector, sliceVector),
                ref masterContour, ref gaugeContour, ref gap, ref masterGaugeEdgePoints, segregationBox.Box,
                ref masterContourVectors2d, ref masterContourVectors3d, ref gaugeContourVectors2d, ref gaugeContourVectors3d,
                ref masterContourGeos, ref gaugeContourGeos, ref segregationGeos);

            // The result is accepted according to forceComputation. Otherwise the thrown message
            // carries the command ID and the error text.
            if (!ResharperSDK.IsResultValid(result, forceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(result));
            }
            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Same slots of the edge-point list as in the CAD selection: master 0 and gauge 3, or
            // 2 and 5 for VWMD.
            int masterIndex = 0;
            // Example: in the VWMD case, runout 1 takes pair 2 and runout 2 takes pair 5.
            int gaugeIndex = 3;
            if (Command.VWMP.Contains("VWMD"))
            {
                masterIndex = 2;
                gaugeIndex = 5;
            }
            // A forced computation may be accepted without edge points; nothing is stored then.
            if (masterGaugeEdgePoints.Count <= gaugeIndex)
            {
                return;
            }
            // Positions convert with PositionOnly and vectors with DirectionOnly, so vectors are
            // only turned, not shifted.
            Command.Set(m_Runout1.MeasCoord, Command.CADSelectionManager.TransformToPart(masterGaugeEdgePoints[masterIndex].Item1, Transform.TransformOptions.PositionOnly));
            Command.Set(m_Runout1.MeasVector, Command.CADSelectionManager.TransformToPart(masterGaugeEdgePoints[masterIndex].Item2, Transform.TransformOptions.DirectionOnly));
            Command.Set(m_Runout2.MeasCoord, Command.CADSelectionManager.TransformToPart(masterGaugeEdgePoints[gaugeIndex].Item1, Transform.TransformOptions.PositionOnly));
            Command.Set(m_Runout2.MeasVector, Command.CADSelectionManager.TransformToPart(masterGaugeEdgePoints[gaugeIndex].Item2, Transform.TransformOptions.DirectionOnly));
            // On the early return above, the gap key keeps its earlier value along with the
            // runouts.
            Command.Set(m_Gap.MeasGap, gap);
        }

        /// <summary>
        /// The two measured runouts become point features, which the casts of DP1 and DP2 refer
        /// to.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Without CreatePCDCommand nothing is added and InternalCommand is left unchanged.
            if (CreatePCDCommand)
            {
                AddRunout(m_Runout1);
                // InternalCommand refers only to the second runout's command.
                InternalCommand = AddRunout(m_Runout2);
            }
        }

        /// <summary>
        /// Builds the command from the local nominal and measured values. The nominal vector is
        /// passed twice and the last argument is 0.0.
        /// </summary>
        private IToolkitCommand AddRunout(EdgePoint runout)
        {
            string name = Command.Get<string>(runout.Id);
            Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, runout.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, runout.TheoVector);
            Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, runout.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, runout.MeasVector);
            IToolkitCommand internalCommand = InternalCommandCreator.AddMeasurePoint(runout.IsVisibleInDialog, name,
                theoCoord, theoVector, theoVector, measCoord, measVector, 0.0);
            // Feature first, then command, under the runout's name.
            Command.InternalAligns.AddFeature(name);
            Command.InternalAligns.AddCommand(name, internalCommand);
            return internalCommand;
        }

        /// <summary>
        /// Returns null: the command has no XML form.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
