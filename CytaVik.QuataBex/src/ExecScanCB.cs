/*
 * Fits a circle to a named point cloud for one circle feature and writes the fitted result back to
 * that feature. DoExecute resolves its settings through Command and moves the theoretical center
 * and normal into global target coordinates. It shifts the center by the feature thickness, builds
 * a circle-fit InputParameters set and hands it to the math tools manager, which updates center,
 * normal and radius in place. DoAfterExecute then undoes the thickness shift and stores the
 * measured values, so it must follow a successful DoExecute on the same instance.
 * AddCommandToInternalList reads those stored values back to build an internal measure-circle
 * command with its hits.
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
    /// Keeps the fit state in instance fields between DoExecute and DoAfterExecute, so each run of
    /// the pair depends on the values the previous step left behind.
    /// </summary>
    public class ExecScanCB : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        private CircleInfo m_circle;
        private PlaneInfo m_plane_info;


        /// <summary>
        /// These strings are keys, not values: DoExecute resolves each one through Command.Get into
        /// a typed value at execution time, so changes to the referenced values before execution
        /// are picked up.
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
        /// xyz, ijk and radius are seeded by DoExecute, overwritten by the fit through ref
        /// arguments and read by DoAfterExecute; i2j2k2 only carries the plane normal into the fit
        /// parameters.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 i2j2k2 = new Point3();
        private double radius;

        public IExecutionManager ExecutionManager { private get; set; }

        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public IGraphicsManager GraphicsMgr { private get; set; }


        public ExecScanCB(CircleInfo circle, PlaneInfo plane_info, string PointCloudName, string SmoothingFactor, 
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

            // When a thickness is set, FromBelow is turned into the remaining distance through the
            // material. With thk 10 and FromBelow 2, the value passed on is 8. A thickness of zero
            // or less leaves FromBelow unchanged.
            if (thk > 0)
            {
                FromBelow = thk - FromBelow;
            }




            //get measured data
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            // Offsets the global center along ijk by the feature thickness before fitting.
            // DoAfterExecute reverses this with RemoveThickness, so the two calls must stay
            // paired.
            xyz = m_circle.ApplyThickness(Command, xyz, ijk);

            // Both branches read the plane normal the same way. For part programs other than VWMP,
            // the vector is also rotated back through the machine-to-part transform, using the
            // ROTATE option so only its direction changes.
            if(this.Command.PartProgramType == PartProgramType.VWMP)
            {
                // PLANE
                i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane_info.TheoVector);
            }
            else //CMM
            {
                i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane_info.TheoVector);
                Command.GetMachineToPartTransform().TransformPointBack(Transform.TransformOptions.ROTATE, i2j2k2, ref i2j2k2);
            }         

            // The fit starts from the theoretical radius. A theoretical diameter of 20 gives an
            // initial radius of 10, which the fit then replaces through the ref argument.
            radius = Command.Get<double>(m_circle.TheoDiameter) / 2.0;

            InputParameters inputParams = new InputParameters(ProcName.FIT_CIRCLE);
            inputParams.SetValue(ParameterId.PLANE_MAX_DIST_BETW_PTS, MaxDistBetweenPoints);
            inputParams.SetValue(ParameterId.PLANE_MAX_DIST_MEAN, MaxAvgDistance);
            inputParams.SetValue(ParameterId.CYLINDER1_RADIUS, Cylinder1);
            inputParams.SetValue(ParameterId.CYLINDER2_RADIUS, Cylinder2);
            inputParams.SetValue(ParameterId.BELOW_CYLINDER_HEIGHT, FromAbove);
            inputParams.SetValue(ParameterId.ABOVE_CYLINDER_HEIGHT, FromBelow);

            // The same ForceComputation flag goes into the fit parameters and into IsResultValid
            // below, so it controls both how the fit runs and whether its exit code is accepted.
            inputParams.SetValue(ParameterId.FORCE_COMPUTATION, ForceComputation);
            inputParams.SetValue(ParameterId.PIERCE_PT_MOTION_DIR_X, SmoothingFactor);
            inputParams.SetValue(ParameterId.SCAN_SURFACE_NORMAL_VECTOR, i2j2k2);

            //V3.6 EnableLoggingOpticalMeasurement
            if ((Command.AppDefaults.EnableLoggingOpticalMeasurement == true) &&
                            (System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath)))
            {
                // Logging parameters are set only when the defaults enable logging and the
                // configured folder already exists. Otherwise the fit runs without them.
                inputParams.SetValue(ParameterId.ENABLE_LOGGING_OPTICAL_MEASUREMENT, true);
                inputParams.SetValue(ParameterId.LOGGING_OPTICAL_MEASUREMENT_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // Two limits are derived from Cylinder2 and the theoretical size. With Cylinder2 3 and
            // radius 10 they are 8 and 28. xyz, ijk and radius go in as the starting guess and
            // come back as the fitted result.
            ExecCode result = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredCircleFeature(PointCloudName, inputParams, (Cylinder2 + 5.0),
                  (Cylinder2 + radius * 2.0 + 5.0), ref xyz, ref ijk, ref radius);
            // An exit code that IsResultValid rejects stops the command with an ExecutionException
            // whose message is the command id followed by the library's error text.
            if (!ResharperSDK.IsResultValid(result, ForceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(result));
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Removes the thickness offset added before the fit, so the stored center is back in
            // the unshifted position. The diameter is stored as twice the fitted radius.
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

            // Gathers theoretical values and the measured ones that DoAfterExecute stored on
            // Command, converting coordinates and vectors to local form, to build the internal
            // measure-circle command.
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

            // Each recorded hit of the hole is localized through TheoAlign and added with the same
            // point and vector passed for both argument pairs. EndMeasureFeature then closes the
            // block that AddMeasureCircle opened.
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
            // Registers the internal command under the same id that AddFeature registered on the
            // line before.
            Command.InternalAligns.AddCommand(id, InternalCommand);

            
        }

        public XmlAddToList ToSerializable()
        {
            // Returns null, so this command supplies no serializable form.
            return null;
        }
        public Point3 ProbePosition()
        {
            // Reports the theoretical center exactly as stored, without the localization or
            // thickness offset that DoExecute applies before fitting.
            return Command.Get<Point3>(m_circle.TheoCoord);
        }


    }
}
