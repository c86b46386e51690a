/*
 * Measures a circle from a point cloud through the Reshaper SDK math tools manager. DoExecute
 * reads the scan settings from the command data, using the keys given to the constructor. It
 * starts from the theoretical centre, axis and radius and lets computeMeasuredCircleFeature
 * overwrite them through ref arguments. DoAfterExecute then writes those fields out as the
 * measured values, so the two must run in that order on one instance. AddCommandToInternalList
 * emits a measure-circle block from the stored theoretical and measured data and the planned hits.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Scripting;
using System.IO;
using ExitCode = CytaVik.Toolkit.MathTools.Reshaper.VWMM.ExitCode;
using InputParameterId = CytaVik.Toolkit.MathTools.Reshaper.VWMM.InputParameterId;
using ProcessingName = CytaVik.Toolkit.MathTools.Reshaper.VWMM.ProcessingName;

namespace CytaVik.QuataBex
{
    public class ExecScanCircle : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        private CircleInfo m_circle;
        /// <summary>
        /// These constructor strings are keys into the command data, not values; DoExecute resolves
        /// each one with Command.Get.
        /// </summary>
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        private string m_Cylinder1;
        private string m_Cylinder2;
        private string m_FromAbove;
        private string m_FromBelow;

        /// <summary>
        /// radius, xyz and ijk carry state from DoExecute to DoAfterExecute: they first hold the
        /// start values, then the SDK's results.
        /// </summary>
        private double radius;
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();

        public ExecScanCircle(CircleInfo circle, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints,
                string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2, string FromAbove, string FromBelow)
        {
            m_circle = circle;
            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
            m_Cylinder1 = Cylinder1;
            m_Cylinder2 = Cylinder2;
            m_FromAbove = FromAbove;
            m_FromBelow = FromBelow;
        }

        public bool DoExecute()
        {
            string pointCloudName = Command.Get<string>(m_PointCloudName);
            double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double MaxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double MaxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool ForceComputation = Command.Get<bool>(m_ForceComputation);
            double cylinderOD = Command.Get<double>(m_Cylinder1);
            double cylinderID = Command.Get<double>(m_Cylinder2);
            double FromAbove = Command.Get<double>(m_FromAbove);
            double FromBelow = Command.Get<double>(m_FromBelow);

            double actualThickness = Command.Get<double>(m_circle.ActualThickness.Id);
            // With a positive thickness, FromBelow is re-based against it; for example, thickness
            // 3 and FromBelow 1 give 2. Zero or negative thickness leaves FromBelow as read.
            if (actualThickness > 0)
            {
                FromBelow = actualThickness - FromBelow;
            }

            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            // The start centre is shifted by the thickness here and shifted back by
            // RemoveThickness in DoAfterExecute.
            xyz = m_circle.ApplyThickness(Command, xyz, ijk);
            // The start radius is half the theoretical diameter; the SDK replaces it with the
            // fitted radius.
            radius = Command.Get<double>(m_circle.TheoDiameter) / 2;

            InputParameters resharperInputParameters = new InputParameters(ProcessingName.VWMM_PROC_ND__OPTICAL_MEASUREMENT);
            resharperInputParameters.SetValue(InputParameterId.VWMM_INPUT_PARAM_ID_CYLINDER_INNER_DIAMETER, cylinderOD);
            resharperInputParameters.SetValue(InputParameterId.VWMM_INPUT_PARAM_ID_CYLINDER_OUTER_DIAMETER, cylinderID);
            resharperInputParameters.SetValue(InputParameterId.VWMM_INPUT_PARAM_ID_FROM_ABOVE, FromAbove);
            resharperInputParameters.SetValue(InputParameterId.VWMM_INPUT_PARAM_ID_FROM_BELOW, FromBelow);
            resharperInputParameters.SetValue(InputParameterId.VWMM_INPUT_PARAM_ID_MAX_AVG_DISTANCE, MaxAvgDistance);
            resharperInputParameters.SetValue(InputParameterId.VWMM_INPUT_PARAM_ID_MAX_DIST_BETWEEN_POINTS, MaxDistBetweenPoints);
            resharperInputParameters.SetValue(InputParameterId.VWMM_INPUT_PARAM_ID_PCLOUD_FORCE_COMPUTATION, ForceComputation);
            resharperInputParameters.SetValue(InputParameterId.VWMM_INPUT_PARAM_ID_PCLOUD_SMOOTHING_FACTOR, smoothingFactor);

            // Logging is switched on only when the defaults enable it and the folder already
            // exists; otherwise neither logging parameter is set.
            bool isLoggingEnabled = Command.AppDefaults.EnableLoggingOpticalMeasurement && Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath);
            if (isLoggingEnabled)
            {
                // Inside this branch isLoggingEnabled is true, so 1.0 is always written.
                resharperInputParameters.SetValue(InputParameterId.VWMM_INPUT_PARAM_ID_LOGGING_ENABLED, isLoggingEnabled ? 1.0d : 0.0);
                resharperInputParameters.SetValue(InputParameterId.VWMM_INPUT_PARAM_ID_LOGGING_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            ExitCode result;
            // The cast throws InvalidCastException when the math tools manager does not implement
            // IReshaperSDK. The ref arguments go in as the theoretical start and come out as the
            // measured circle.
            result = ((IReshaperSDK)Command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredCircleFeature(
                    pointCloudName, resharperInputParameters, cylinderID + 5, 5,
                    ref xyz, ref ijk, ref radius);
            // Validity depends on both the exit code and ForceComputation. When the result is
            // rejected, an ExecutionException carries the command ID and the error string for that
            // code.
            if (!ResharperSDK.IsResultValid(result, ForceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(result));
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Undoes the thickness shift applied in DoExecute before storing; the measured
            // diameter is twice the fitted radius.
            xyz = m_circle.RemoveThickness(Command, xyz, ijk);
            Command.Set(m_circle.MeasCoord, xyz);
            Command.Set(m_circle.MeasVector, ijk);
            Command.Set(m_circle.MeasDiameter, radius * 2);
        }

        /// <summary>
        /// The CreatePCDCommand argument is not consulted, so the block is built on every call.
        /// Unlike the cone command, InternalCommand is also registered with the internal alignments
        /// under the feature name.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex cmd = Command;
            string descriptiveID = cmd.Get<string>(m_circle.Id);

            Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_circle.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_circle.TheoVector);
            double theoDiameter = cmd.Get<double>(m_circle.TheoDiameter);

            Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_circle.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_circle.MeasVector);
            double measDiameter = cmd.Get<double>(m_circle.MeasDiameter);

            // The declared hit count is read from NumberOfPoints, separately from the hit list
            // built below.
            int numberOfHits = cmd.Get<int>(m_circle.NumberOfPoints.Id);

            InternalCommand = InternalCommandCreator.AddMeasureCircle(m_circle.IsVisibleInDialog, descriptiveID, theoCoord, theoVector,
                    theoDiameter, measCoord, measVector, measDiameter, numberOfHits);

            BaseHoleHits holeHits = new BaseHoleHits(Command, m_circle.Id);
            foreach (BasicHit hit in holeHits.Hits)
            {
                Point3 hitCoord = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 hitVector = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                // Each nominal hit, localized to the theoretical alignment, is given as both the
                // theoretical and the measured hit.
                InternalCommandCreator.AddBasicHit(m_circle.IsVisibleInDialog, hitCoord, hitVector, hitCoord, hitVector);
            }
            InternalCommandCreator.EndMeasureFeature(m_circle.IsVisibleInDialog);

            Command.InternalAligns.AddFeature(descriptiveID);
            Command.InternalAligns.AddCommand(descriptiveID, InternalCommand);
        }

        // IScriptingCommand
        public XmlAddToList ToSerializable() { return null; }

        // ICommandMoveProbe
        public Point3 ProbePosition()
        {
            // The theoretical coordinate is returned as stored, with no localization or retract
            // offset.
            return Command.Get<Point3>(m_circle.TheoCoord);
        }
    }
}
