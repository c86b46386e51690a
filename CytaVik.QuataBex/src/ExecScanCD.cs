/*
 * Fits a constrained-center cylinder to a named point cloud for one circle feature and stores the
 * outcome as a measured center, vector and diameter. DoExecute resolves its settings through
 * Command, converts the theoretical center and normal to global target coordinates and shifts the
 * center by the thickness. It then fills a FIT_CYLINDER_CONSTRAINED_CENTER parameter set and calls
 * the math tools manager, which updates center, normal and radius by reference. DoAfterExecute
 * removes the thickness shift and stores the results, so it relies on a prior successful
 * DoExecute. AddCommandToInternalList reads the stored results back into an internal
 * measure-circle command with one hit per recorded hole hit.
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


namespace CytaVik.QuataBex
{
    /// <summary>
    /// The fit result lives in instance fields between DoExecute and DoAfterExecute, so those two
    /// calls must run in that order on the same object.
    /// </summary>
    public class ExecScanCD : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        private CircleInfo m_circle;
        private PlaneInfo m_plane_info;

        /// <summary>
        /// Each string names a value that DoExecute reads with Command.Get and converts to string,
        /// double or bool when the command runs.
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



        public IQuataBex Command { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }
        /// <summary>
        /// xyz, ijk and radius hold the starting guess and then the fitted result that
        /// DoAfterExecute stores; i2j2k2 is only the plane normal sent to the fit.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 i2j2k2 = new Point3();
        private double radius;

        public IExecutionManager ExecutionManager { private get; set; }

        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public IGraphicsManager GraphicsMgr { private get; set; }


        public ExecScanCD(CircleInfo circle, PlaneInfo plane_info, string PointCloudName, string SmoothingFactor, 
            string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2, 
            string FromAbove, string FromBelow)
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
            m_FromAbove = FromAbove;
            m_FromBelow = FromBelow;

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
            double FromAbove = Command.Get<double>(m_FromAbove);
            double FromBelow = Command.Get<double>(m_FromBelow);


            //the probing distance 
            //will always be less than the thickness
            double thk = Command.Get<double>(m_circle.ActualThickness.Id);

            // A positive thickness turns FromBelow into the distance left through the material.
            // For thk 6 and FromBelow 1.5, the value sent is 4.5. Zero or negative thickness
            // passes FromBelow through unchanged.
            if (thk > 0)
            {
                FromBelow = thk - FromBelow;
            }

            //get measured data
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            // Applies the thickness offset along the normal before fitting. RemoveThickness in
            // DoAfterExecute takes it off again, so the two calls must stay matched.
            xyz = m_circle.ApplyThickness(Command, xyz, ijk);

            // The plane normal is read the same way in both branches. The non-VWMP branch also
            // rotates it back through the machine-to-part transform, using the rotation part only.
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

            // Seeds the fit with half the theoretical diameter. A diameter of 12 starts the fit at
            // radius 6, and the fitted radius replaces it.
            radius = Command.Get<double>(m_circle.TheoDiameter) / 2.0;

            InputParameters inputParams = new InputParameters(ProcName.FIT_CYLINDER_CONSTRAINED_CENTER);
            inputParams.SetValue(ParameterId.CYLINDER1_RADIUS, Cylinder1);
            inputParams.SetValue(ParameterId.CYLINDER2_RADIUS, Cylinder2);
            inputParams.SetValue(ParameterId.BELOW_CYLINDER_HEIGHT, FromAbove);
            inputParams.SetValue(ParameterId.ABOVE_CYLINDER_HEIGHT, FromBelow);
            inputParams.SetValue(ParameterId.PLANE_MAX_DIST_MEAN, MaxAvgDistance);
            inputParams.SetValue(ParameterId.PLANE_MAX_DIST_BETW_PTS, MaxDistBetweenPoints);

            // ForceComputation is both a fit parameter and the second argument to IsResultValid,
            // so it also decides whether a non-clean exit code still counts as success.
            inputParams.SetValue(ParameterId.FORCE_COMPUTATION, ForceComputation);
            inputParams.SetValue(ParameterId.PIERCE_PT_MOTION_DIR_X, SmoothingFactor);
            inputParams.SetValue(ParameterId.SCAN_SURFACE_NORMAL_VECTOR, i2j2k2);

            //V3.6 EnableLoggingOpticalMeasurement
            if ((Command.AppDefaults.EnableLoggingOpticalMeasurement == true) &&
                            (System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath)))
            {
                // Sets the logging parameters only when logging is enabled in the defaults and the
                // target folder exists on disk.
                inputParams.SetValue(ParameterId.ENABLE_LOGGING_OPTICAL_MEASUREMENT, true);
                inputParams.SetValue(ParameterId.LOGGING_OPTICAL_MEASUREMENT_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // The first limit is Cylinder2 plus 5.0 and the second is a fixed 5.0, independent of
            // the radius. With Cylinder2 3 the limits are 8 and 5. Center, normal and radius come
            // back through the ref arguments.
            ExecCode result = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredCircleFeature(PointCloudName, inputParams, (Cylinder2 + 5.0),
            5.0, ref xyz, ref ijk, ref radius);

            // A rejected exit code raises an ExecutionException carrying the command id and the
            // library's error string, so DoExecute never returns false.
            if (!ResharperSDK.IsResultValid(result, ForceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(result));
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Takes the thickness offset back off the fitted center before storing it. The stored
            // diameter is twice the fitted radius.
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

            // Reads the measured center, vector and diameter that DoAfterExecute wrote to Command,
            // in local form, next to the theoretical values.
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

            // Adds every recorded hit of the hole after localizing it through TheoAlign, passing
            // the same point and vector twice. EndMeasureFeature closes the block that
            // AddMeasureCircle started.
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
            // Links the new internal command to the feature id added just before.
            Command.InternalAligns.AddCommand(id, InternalCommand);

            
        }

        public XmlAddToList ToSerializable()
        {
            // No serializable form is provided; callers receive null.
            return null;

        }
        public Point3 ProbePosition()
        {
            // The probe position is the raw theoretical center from Command, not the localized and
            // thickness-shifted point used for the fit.
            return Command.Get<Point3>(m_circle.TheoCoord);
        }


    }
}
