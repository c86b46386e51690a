/*
 * Fits a circle to a named point cloud while holding its base direction fixed to a plane's normal,
 * then records and draws the result as a measured circle. DoExecute resolves the stored keys
 * through Command.Get. It derives the base direction from the plane vector with clamping removed,
 * orders the two radius limits, applies the thickness offset and runs the fit, leaving the fitted
 * position, vector and radius in fields. DoAfterExecute reads those fields, so it must follow
 * DoExecute; it removes the offset and stores the measured values. AddCommandToInternalList builds
 * an internal measure-circle command from them and the stored hits, and Draw renders the measured
 * circle with its label, linking a graphic element to that command.
 */
using System.Drawing;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using VWMM = CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using static CytaVik.Toolkit.MathTools.Transform;

namespace CytaVik.QuataBex
{
    public class ExecScanHBNM :
      IExecutionToolkitCommand,
      IScriptingCommand,
      IAfterExecutableToolkitCommand,
      ICommandMoveProbe,
      IDrawableToolkitCommand
    {
        /// <summary>
        /// Both feature descriptions hold keys into Command; the circle supplies position, vector
        /// and diameter, the plane only its theoretical vector.
        /// </summary>
        private CircleInfo m_circle;
        private PlaneInfo m_plane;
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        private string m_Cylinder1;
        private string m_Cylinder2;
        /// <summary>
        /// Half the theoretical diameter before the fit, replaced through ref by the fitted radius,
        /// and doubled back into a diameter in DoAfterExecute.
        /// </summary>
        private double radius;

        public IQuataBex Command { private get; set; }

        public IExecutionManager ExecutionManager { private get; set; }

        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public IGraphicsManager GraphicsMgr { private get; set; }

        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Working vectors in the global target frame shared by DoExecute and DoAfterExecute; dir
        /// is only an input here and is not passed by ref.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 dir = new Point3();

        public ExecScanHBNM(
          CircleInfo circle,
          PlaneInfo plane,
          string PointCloudName,
          string SmoothingFactor,
          string MaxDistBetweenPoints,
          string MaxAvgDistance,
          string ForceComputation,
          string Cylinder1,
          string Cylinder2)
        {
            m_circle = circle;
            m_plane = plane;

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
            bool num4 = command.Get<bool>(m_ForceComputation);
            double num5 = command.Get<double>(m_Cylinder1);
            double num6 = command.Get<double>(m_Cylinder2);
            double num7 = command.Get<double>(m_circle.ActualThickness.Id);

            // The plane normal becomes the fixed base direction, first in the global target frame,
            // then carried back through the machine-to-part transform with clamping removed,
            // written in place into dir.
            dir = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane.TheoVector);

            UpdateAlignmentExtensions.GetMachineToPartTransform(Command)
              .TransformPointBack(TransformOptions.RemoveClamping, this.dir, ref this.dir);

            // The two cylinder values may arrive in either order; swapping keeps MinimumRadius ≤
            // MaximumRadius, e.g. 12 and 8 become 8 and 12.
            if (num6 < num5)
            {
                double num8 = num5;
                num5 = num6;
                num6 = num8;
            }
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);

            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);

            // ApplyThickness needs the theoretical normal, so ijk is loaded first; DoAfterExecute
            // undoes the offset with RemoveThickness.
            xyz = ActualThicknessExtension.ApplyThickness(m_circle, Command, xyz, ijk);

            double num9 = command.Get<double>(m_circle.TheoDiameter);

            radius = num9 / 2.0;

            // Unlike the polygon variant, no edge allowance is added, and the radius limits are
            // passed exactly as read after ordering.
            InputParameters inputParameters = new InputParameters(VWMM.ProcessingName.VWMM_Circle_Multistep_FixedBase);

            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_MinimumRadius, num5);
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_MaximumRadius, num6);
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_CylinderSize, num3);
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_ReducePointsInsideCylinder, num2);
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_ForceComputation, num4);
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_Smoothing, num1);
            // The base direction is the only extra input of the fixed-base processing beyond the
            // shared multistep settings.
            inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultistepFixedBase_BaseDirection, dir);

            // Debug output is requested only when logging is enabled and the configured folder
            // exists.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_DisplayDebugInformation, true);
                inputParameters.SetValue(VWMM.InputParameterId.VWMM_CircleMultiStep_DebugDestinationDirectory, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // The extents derive from the larger limit and the theoretical radius, e.g. limit 12
            // and diameter 10 give 12 + 5 + 5 = 22 and 10 + 5 = 15; xyz, ijk and radius are
            // overwritten by the fit.
            VWMM.ExitCode exitCode = ((IReshaperSDK)command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredCircleFeature(ptsCloud, inputParameters,
              num6 + radius + 5.0, radius * 2.0 + 5.0, ref this.xyz, ref this.ijk, ref this.radius);

            // ForceComputation decides whether a non-success exit code is still accepted; a
            // rejection is reported with the command ID in front of the SDK error text.
            if (!ResharperSDK.IsResultValid(exitCode, num4))
                throw new ExecutionException(string.Format("{0}: {1}", (object)command.ID, (object)ResharperSDK.GetErrorString(exitCode)));

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // The offset is removed along the fitted normal, so the stored coordinate sits in the
            // same frame as the theoretical one.
            xyz = ActualThicknessExtension.RemoveThickness(m_circle, Command, xyz, ijk);

            Command.Set(m_circle.MeasCoord, (object)xyz);
            Command.Set(m_circle.MeasVector, (object)ijk);
            Command.Set(m_circle.MeasDiameter, (object)(radius * 2.0));
        }

        /// <summary>
        /// Depends on DoAfterExecute having stored the measured values; all coordinates and vectors
        /// are converted to the local frame before the internal command is built.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex
              command = Command;
            string inID = command.Get<string>(m_circle.Id);
            Point3
              theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_circle.TheoCoord);
            Point3
              axis1 = LocalizeCoordinates.GetLocalTheoVector(Command, m_circle.TheoVector);
            double
              num1 = command.Get<double>(m_circle.TheoDiameter);
            Point3
              measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_circle.MeasCoord);
            Point3
              axis2 = LocalizeCoordinates.GetLocalTargetVector(Command, m_circle.MeasVector);
            double
              num2 = command.Get<double>(m_circle.MeasDiameter);
            int
              num3 = command.Get<int>(m_circle.NumberOfPoints.Id);
            InternalCommand = InternalCommandCreator.AddMeasureCircle(m_circle.IsVisibleInDialog, inID, theoCoord, axis1, num1, measCoord, axis2, num2, num3);
            BaseHoleHits
              baseHoleHits = new BaseHoleHits(Command, m_circle.Id);
            // Each stored hit is localized through TheoAlign and supplied twice, as both
            // point/vector pairs AddBasicHit takes.
            foreach (BasicHit
                         allHit in baseHoleHits.Hits)
            {
                Point3
                  inMeasuredPoint = Command.TheoAlign.GetLocalizedPoint(allHit.Coord);
                Point3
                  inMeasuredVector = Command.TheoAlign.GetLocalizedVector(allHit.Vector);
                InternalCommandCreator.AddBasicHit(m_circle.IsVisibleInDialog, inMeasuredPoint, inMeasuredVector, inMeasuredPoint, inMeasuredVector);
            }
            InternalCommandCreator.EndMeasureFeature(m_circle.IsVisibleInDialog);
            // Registration happens only after EndMeasureFeature closes the internal feature.
            Command.InternalAligns.AddFeature(inID);
            Command.InternalAligns.AddCommand(inID, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            return (XmlAddToList)null;
        }

        /// <summary>
        /// Returns the stored theoretical coordinate directly, with no global conversion or
        /// thickness offset.
        /// </summary>
        public Point3 ProbePosition()
        {
            return Command.Get<Point3>(m_circle.TheoCoord);
        }

        /// <summary>
        /// Uses the measured values in the global target frame and the InternalCommand created by
        /// AddCommandToInternalList.
        /// </summary>
        void IDrawableToolkitCommand.Draw()
        {
            if (!m_circle.IsDrawable)
                return;
            DrawParams
              drawParams = new DrawParams();
            drawParams.Color = Color.Black;
            GraphicsMgr.SetDrawParams(drawParams);
            IQuataBex
              command = Command;
            Point3
              coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.MeasCoord);
            Point3
              axis = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.MeasVector);
            double
              num = command.Get<double>(m_circle.MeasDiameter);
            string
              inText = command.Get<string>(m_circle.Id);
            GraphicsMgr.DrawFeatureLabel(Command, coord, inText, coord);
            // The id is read after DrawFeatureLabel and before DrawCircle, so reordering these
            // calls changes which element GetLastGraphicElementId reports for InternalCommand.
            GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
            // The arc runs from 0 to 360 degrees, drawing the full measured circle at the label's
            // position.
            GraphicsMgr.DrawCircle(Command, coord, axis, num, 0.0, 360.0);
        }
    }
}
