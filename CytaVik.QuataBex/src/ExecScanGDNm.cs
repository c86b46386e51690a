/*
 * Fits a regular polygon to a named point cloud through the reshaper math tools and records the
 * result as a measured circle-type feature. The constructor stores only keys, and DoExecute
 * resolves them through Command.Get and LocalizeCoordinates. It then widens both search radii by a
 * corner allowance that depends on the edge count, runs the fit, and leaves the fitted position,
 * vector, direction and radius in fields. DoAfterExecute reads those fields, so it must run after
 * DoExecute; it strips the thickness offset and writes the measured values back.
 * AddCommandToInternalList turns the measured values and stored hits into an internal
 * measure-circle command registered with the internal alignments.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using VWMM = CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.QuataBex
{
    public class ExecScanGDNm :
      IExecutionToolkitCommand,
      IScriptingCommand,
      IAfterExecutableToolkitCommand,
      ICommandMoveProbe
    {
        /// <summary>
        /// The members of this feature description are keys into Command, not values, so every read
        /// goes through Command.Get or LocalizeCoordinates.
        /// </summary>
        private CircleInfo m_polygon;
        /// <summary>
        /// Key of the orientation vector, converted to the global target frame and passed to the
        /// fit as dir.
        /// </summary>
        private string m_Orientation;
        private string m_NumberOfEdges;
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        private string m_Cylinder1;
        private string m_Cylinder2;
        /// <summary>
        /// Starts as half the theoretical diameter in DoExecute, is overwritten by the fit through
        /// ref, and is doubled back into a diameter in DoAfterExecute.
        /// </summary>
        private double radius;
        public IQuataBex Command { private get; set; }

        public IExecutionManager ExecutionManager { private get; set; }

        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public IGraphicsManager GraphicsMgr { private get; set; }

        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Working vectors shared between DoExecute and DoAfterExecute, in the global target frame;
        /// xyz carries the thickness offset until DoAfterExecute removes it.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 dir = new Point3();

        public ExecScanGDNm(
          CircleInfo polygon,
          string orientation,
          string numberOfEdges,
          string PointCloudName,
          string SmoothingFactor,
          string MaxDistBetweenPoints,
          string MaxAvgDistance,
          string ForceComputation,
          string Cylinder1,
          string Cylinder2)
        {
            m_polygon = polygon;
            m_Orientation = orientation;
            m_NumberOfEdges = numberOfEdges;

            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
            m_Cylinder1 = Cylinder1;
            m_Cylinder2 = Cylinder2;
        }

        public bool DoExecute()
        {
            IQuataBex
              command = Command;
            string ptsCloud = command.Get<string>(m_PointCloudName);
            double num1 = command.Get<double>(m_SmoothingFactor);
            double num2 = command.Get<double>(m_MaxDistBetweenPoints);
            double num3 = command.Get<double>(m_MaxAvgDistance);
            bool ForceComputation = command.Get<bool>(m_ForceComputation);
            double num4 = command.Get<double>(m_Cylinder1);
            double num5 = command.Get<double>(m_Cylinder2);
            // The theoretical vector is loaded before ApplyThickness, which shifts along it.
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_polygon.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_polygon.TheoVector);

            // The offset point replaces xyz, and DoAfterExecute reverses it with RemoveThickness
            // using the fitted ijk.
            xyz = ActualThicknessExtension.ApplyThickness(m_polygon, Command, xyz, ijk);

            dir = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Orientation);

            int num6 = command.Get<int>(m_NumberOfEdges);
            double diameter = command.Get<double>(m_polygon.TheoDiameter);
            radius = diameter / 2.0;
            // The allowance equals radius × (1/cos(π/n) − 1), because sqrt(1 + tan²) is 1/cos;
            // e.g. diameter 10 and 6 edges give tan(30°)² ≈ 0.3333, sqrt(1.3333) ≈ 1.1547, (11.547
            // − 10) × 0.5 ≈ 0.7735; with 0 edges the division gives infinity and the allowance
            // becomes NaN.
            double num7 = (diameter * Math.Sqrt(1.0 + Math.Tan(Math.PI / num6) * Math.Tan(Math.PI / num6)) - diameter) * 0.5;
            // Both radius limits grow by the same allowance, so the gap between them is unchanged.
            num4 += num7;
            num5 += num7;

            InputParameters inputParameters = new InputParameters(VWMM.ProcessingName.VWMM_Circle_Multistep);

            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_MinimumRadius, num4);
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_MaximumRadius, num5);
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_CylinderSize, num3);
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_ReducePointsInsideCylinder, num2);
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_ForceComputation, ForceComputation);
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_Smoothing, num1);
            // Debug output is switched on only when logging is enabled and the configured folder
            // already exists, so a missing folder silently turns it off.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_DisplayDebugInformation, true);
                inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_DebugDestinationDirectory, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // xyz, ijk, dir and radius go in by ref so the fit can overwrite them; the first
            // extent uses the already widened maximum radius, e.g. 12.77 + 5.0.
            VWMM.ExitCode exitCode = ((IReshaperSDK)command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredPolygonFeature(ptsCloud, inputParameters,
              num5 + 5.0, 5.0, ref xyz, ref ijk, ref dir, num6, ref radius);

            // Whether a non-success exit code still counts as valid depends on ForceComputation;
            // otherwise the command ID is prefixed to the SDK's error text.
            if (!ResharperSDK.IsResultValid(exitCode, ForceComputation))
                throw new ExecutionException(string.Format("{0}: {1}", (object)command.ID, (object)ResharperSDK.GetErrorString(exitCode)));

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // The thickness offset is removed along the fitted normal before anything is stored,
            // so measured values match the untouched theoretical frame.
            xyz = ActualThicknessExtension.RemoveThickness(m_polygon, Command, xyz, ijk);

            Command.Set(m_polygon.MeasCoord, (object)xyz);
            Command.Set(m_polygon.MeasVector, (object)ijk);
            Command.Set(m_polygon.MeasDiameter, (object)(radius * 2.0));
        }

        /// <summary>
        /// Reads the measured values that DoAfterExecute stored, so it is meaningful only after
        /// that step; every coordinate and vector is converted to the local frame.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex
              command = Command;
            string inID = command.Get<string>(m_polygon.Id);
            Point3
              theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_polygon.TheoCoord);
            Point3
              axis1 = LocalizeCoordinates.GetLocalTheoVector(Command, m_polygon.TheoVector);
            double
              num1 = command.Get<double>(m_polygon.TheoDiameter);
            Point3
              measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_polygon.MeasCoord);
            Point3
              axis2 = LocalizeCoordinates.GetLocalTargetVector(Command, m_polygon.MeasVector);
            double
              num2 = command.Get<double>(m_polygon.MeasDiameter);
            int
              num3 = command.Get<int>(m_polygon.NumberOfPoints.Id);
            InternalCommand = InternalCommandCreator.AddMeasureCircle(m_polygon.IsVisibleInDialog, inID, theoCoord, axis1, num1, measCoord, axis2, num2, num3);
            BaseHoleHits
              baseHoleHits = new BaseHoleHits(Command, m_polygon.Id);
            // Each stored hit is localized through TheoAlign and passed twice, as both the
            // point/vector pairs the creator takes.
            foreach (BasicHit
                         allHit in baseHoleHits.Hits)
            {
                Point3
                  inMeasuredPoint = Command.TheoAlign.GetLocalizedPoint(allHit.Coord);
                Point3
                  inMeasuredVector = Command.TheoAlign.GetLocalizedVector(allHit.Vector);
                InternalCommandCreator.AddBasicHit(m_polygon.IsVisibleInDialog, inMeasuredPoint, inMeasuredVector, inMeasuredPoint, inMeasuredVector);
            }
            InternalCommandCreator.EndMeasureFeature(m_polygon.IsVisibleInDialog);
            // The feature and its command are registered only after EndMeasureFeature has closed
            // the internal command list entry.
            Command.InternalAligns.AddFeature(inID);
            Command.InternalAligns.AddCommand(inID, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            return (XmlAddToList)null;
        }

        /// <summary>
        /// Returns the stored theoretical coordinate as read, without the global conversion or
        /// thickness offset that DoExecute applies.
        /// </summary>
        public Point3 ProbePosition()
        {
            return Command.Get<Point3>(m_polygon.TheoCoord);
        }
    }
}
