/*
 * Fits an unconstrained cylinder to a named point cloud for one circle feature and records the
 * fitted center, vector and diameter. DoExecute reads its settings through Command, moves the
 * theoretical center and normal to global target coordinates and offsets the center by the
 * thickness. It builds a FIT_CYLINDER_NO_CONSTRAINT parameter set, including the subsample method
 * from the application defaults, and calls the math tools manager, which refines center, normal
 * and radius by reference. DoAfterExecute removes the offset and stores the results, and
 * AddCommandToInternalList turns the stored results and the hole hits into an internal
 * measure-circle command.
 */
using System.IO;

using CytaVik.Scripting;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Mathematics;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.Execution;
using ParameterId = CytaVik.Toolkit.MathTools.Reshaper.VWMM.InputParameterId;
using ExecCode = CytaVik.Toolkit.MathTools.Reshaper.VWMM.ExitCode;
using ProcName = CytaVik.Toolkit.MathTools.Reshaper.VWMM.ProcessingName;
using ComputationMode = CytaVik.Toolkit.MathTools.Reshaper.VWMM.ComputationMode;


namespace CytaVik.QuataBex
{
    /// <summary>
    /// Fit results are carried from DoExecute to DoAfterExecute in instance fields, so the two must
    /// be called in that order on one object.
    /// </summary>
    public class ExecScanCDNM : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        private CircleInfo m_circle;
        private PlaneInfo m_plane_info;


        /// <summary>
        /// Seven keys only: this variant has no height settings, so no thickness adjustment of a
        /// height happens in DoExecute. Each key is resolved with Command.Get when the command
        /// runs.
        /// </summary>
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        private string m_Cylinder1;
        private string m_Cylinder2;


        public IQuataBex Command { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }
        /// <summary>
        /// xyz, ijk and radius are the starting guess and then the fitted result; i2j2k2 is the
        /// plane normal passed as a fit parameter.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 i2j2k2 = new Point3();
        private double radius;

        public IExecutionManager ExecutionManager { private get; set; }

        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public IGraphicsManager GraphicsMgr { private get; set; }


        public ExecScanCDNM(CircleInfo circle, PlaneInfo plane_info, string PointCloudName, string SmoothingFactor, 
            string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2
            )
        {
            m_circle = circle;
            m_plane_info = plane_info;
            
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

           
            string PointCloudName = Command.Get<string>(m_PointCloudName);
            double SmoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double MaxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double MaxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool ForceComputation = Command.Get<bool>(m_ForceComputation);
            double Cylinder1 = Command.Get<double>(m_Cylinder1);
            double Cylinder2 = Command.Get<double>(m_Cylinder2);


            //get measured data
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            // Shifts the center along the normal by the feature thickness before the fit.
            // DoAfterExecute removes the same shift, so these calls must stay paired.
            xyz = m_circle.ApplyThickness(Command, xyz, ijk);

            // The normal is read identically in both branches. Outside VWMP it is also rotated
            // back through the machine-to-part transform, with rotation only.
            if (this.Command.PartProgramType == PartProgramType.VWMP)
            {
                // PLANE
                i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane_info.TheoVector);
            }
            else //CMM
            {
                i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane_info.TheoVector);
                Command.GetMachineToPartTransform().TransformPointBack(Transform.TransformOptions.ROTATE, i2j2k2, ref i2j2k2);
            }

            // Initial radius for the fit. A theoretical diameter of 8 starts at 4, and the fit
            // overwrites the value.
            radius = Command.Get<double>(m_circle.TheoDiameter) / 2.0;

            // Unlike the constrained variant, no height parameters are set here; only the two
            // cylinder radii and the plane distance limits bound the fit.
            InputParameters inputParams = new InputParameters(ProcName.FIT_CYLINDER_NO_CONSTRAINT);
            inputParams.SetValue(ParameterId.CYLINDER1_RADIUS, Cylinder1);
            inputParams.SetValue(ParameterId.CYLINDER2_RADIUS, Cylinder2);

            inputParams.SetValue(ParameterId.PLANE_MAX_DIST_MEAN, MaxAvgDistance);
            inputParams.SetValue(ParameterId.PLANE_MAX_DIST_BETW_PTS, MaxDistBetweenPoints);

            // ForceComputation is also passed to IsResultValid below, so it governs both the fit
            // and the acceptance of its exit code.
            inputParams.SetValue(ParameterId.FORCE_COMPUTATION, ForceComputation);
            inputParams.SetValue(ParameterId.PIERCE_PT_MOTION_DIR_X, SmoothingFactor);
            inputParams.SetValue(ParameterId.SCAN_SURFACE_NORMAL_VECTOR, i2j2k2);

            //V3.10 - CYLINDER SUBSAMPLE METHOD
            inputParams.SetValue(ParameterId.CYLINDER_SUBSAMPLE_METHOD, Command.AppDefaults.CylinderSubsampleMethod);
            // Logging is switched on only when the defaults enable it and the configured folder
            // exists. Otherwise neither logging parameter is set.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inputParams.SetValue(ParameterId.ENABLE_LOGGING_OPTICAL_MEASUREMENT, true);
                inputParams.SetValue(ParameterId.LOGGING_OPTICAL_MEASUREMENT_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }
            // The limits are Cylinder2 plus 5.0 and a fixed 5.0. With Cylinder2 2 they are 7 and
            // 5. xyz, ijk and radius are overwritten with the fitted values.
            ExecCode result = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredCircleFeature(PointCloudName, inputParams, (Cylinder2 + 5.0),
            5.0, ref xyz, ref ijk, ref radius);

            // A rejected exit code ends the command with an ExecutionException that prefixes the
            // command id to the library's error text.
            if (!ResharperSDK.IsResultValid(result, ForceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(result));
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Removes the thickness offset before storing the center, then stores the diameter as
            // twice the fitted radius.
            xyz = m_circle.RemoveThickness(Command, xyz, ijk);
            Command.Set(m_circle.MeasCoord, xyz);
            Command.Set(m_circle.MeasVector, ijk);
            Command.Set(m_circle.MeasDiameter, radius * 2.0);
            
        }


        /// <inheritdoc/>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            //VWM command
            IQuataBex command = Command;

            // Collects theoretical values and the measured values stored by DoAfterExecute,
            // localized, for the internal measure-circle command.
            string id = command.Get<string>(m_circle.Id);
            Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_circle.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_circle.TheoVector);
            double theoDiameter = command.Get<double>(m_circle.TheoDiameter);
            Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_circle.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_circle.MeasVector);
            double measDiameter = command.Get<double>(m_circle.MeasDiameter);
            int numPoints = command.Get<int>(m_circle.NumberOfPoints.Id);
            InternalCommand = InternalCommandCreator.AddMeasureCircle(m_circle.IsVisibleInDialog, id,
                theoCoord, theoVector, theoDiameter,
                measCoord, measVector, measDiameter,
                numPoints);

            // Every recorded hole hit is localized through TheoAlign and added with identical
            // point and vector pairs. EndMeasureFeature closes the block that AddMeasureCircle
            // opened.
            BaseHoleHits holeHitsInfo = new BaseHoleHits(Command, m_circle.Id);
            foreach (BasicHit hit in holeHitsInfo.Hits)
            {
                Point3 hitCoord = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 hitVector = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                InternalCommandCreator.AddBasicHit(m_circle.IsVisibleInDialog, hitCoord, hitVector, hitCoord, hitVector);
            }

            InternalCommandCreator.EndMeasureFeature(m_circle.IsVisibleInDialog);

            //add command to internal align
            Command.InternalAligns.AddFeature(id);
            // Associates the internal command with the feature id registered on the line before.
            Command.InternalAligns.AddCommand(id, InternalCommand);

            
        }

        public XmlAddToList ToSerializable()
        {
            // Returns null; this command has no serializable form.
            return null;
        }
        public Point3 ProbePosition()
        {
            // Gives the theoretical center as stored, without the localization or thickness offset
            // used in DoExecute.
            return Command.Get<Point3>(m_circle.TheoCoord);
        }


    }
}
