/*
 * Fits a measured inner cylinder to a named point cloud and writes the result back to the command.
 * DoExecute reads the parameter values, puts paired values in order, builds a reshaper parameter
 * set and calls the math tools manager, passing the shared xyz, ijk and radius fields by ref.
 * DoAfterExecute reads those same fields, so it depends on DoExecute having run first on the same
 * instance. AddCommandToInternalList separately builds an internal measure-cylinder command with
 * its stored hole hits and registers it with the internal alignments.
 */
using System;
using Command = CytaVik.Toolkit.Command;
using MathTools = CytaVik.Toolkit.MathTools;
using Exceptions = CytaVik.Toolkit.Exceptions;
using IO = System.IO;

namespace CytaVik.QuataBex
{
    public class ExecScanLE : IExecutionToolkitCommand, Scripting.IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        // Execution Variables   
        private CylinderInfo m_InnerCylinder = null;
        private CircleInfo m_TopCircle = null;

        // Command Parameters
        string m_PointCloudName = null;
        /// <summary>
        /// Each of these strings is a key passed to Command.Get when DoExecute runs, so the values
        /// are read at execution time rather than at construction.
        /// </summary>
        string m_SmoothingFactor = null;
        string m_MaxDistBetweenPoints = null;
        string m_MaxAvgDistance = null;
        string m_ForceComputation = null;
        string m_Cylinder1 = null;
        string m_Cylinder2 = null;
        string m_Depth2 = null;
        string m_Depth1 = null;

        /// <summary>
        /// Shared between the two execution phases: DoExecute seeds it with half the theoretical
        /// diameter and passes it by ref to the fit, and DoAfterExecute doubles it into the
        /// measured diameter.
        /// </summary>
        private double radius;

        /// <summary>
        /// Must be set before any method runs, since every method reads values through it.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public Toolkit.Graphics.IGraphicsManager GraphicsMgr { private get; set; }
        public Command.IToolkitCommand InternalCommand { get; private set; }

        public ExecScanLE(     CylinderInfo _innerCircle,
                                CircleInfo _topCircle,
                                                            string PointCloudName,
                                                            string SmoothingFactor,
                                                            string MaxDistBetweenPoints,
                                                            string MaxAvgDistance,
                                                            string ForceComputation,
                                                            string Cylinder1,
                                                            string Cylinder2,
                                                            string Depth2,
                                                            string Depth1)
                                                            

        {
            m_InnerCylinder = _innerCircle;
            m_TopCircle = _topCircle;
            m_PointCloudName = PointCloudName;   
            m_SmoothingFactor = SmoothingFactor;   
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;   
            m_MaxAvgDistance = MaxAvgDistance;   
            m_ForceComputation = ForceComputation;   
            m_Cylinder1 = Cylinder1;   
            m_Cylinder2 = Cylinder2;   
            m_Depth2 = Depth2;   
            m_Depth1 = Depth1;   
        }

        /// <summary>
        /// Carry position and direction from DoExecute to DoAfterExecute; if DoAfterExecute runs
        /// alone, it works on these initial default points.
        /// </summary>
        private MathTools.Point3 xyz = new MathTools.Point3();
        private MathTools.Point3 ijk = new MathTools.Point3();

        #region Execution
        public bool DoExecute()
        {
            string InputPointProducerName = Command.Get<string>(m_PointCloudName);
            double InputOutlierShift = Command.Get<double>(m_SmoothingFactor);
            double InputMaxDistBetweenReachablePoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double InputMaxAvgDist = Command.Get<double>(m_MaxAvgDistance);
            bool InputForceComputation = Command.Get<bool>(m_ForceComputation);
            double InputStandardDeviation = Command.Get<double>(m_Cylinder1);
            double InputCircsConsidered = Command.Get<double>(m_Cylinder2);
            double InputRefinements2 = Command.Get<double>(m_Depth2);
            double InputRefinements1 = Command.Get<double>(m_Depth1);

            // Puts the smaller value into STANDARD_DEVIATION and the larger into
            // NUMBER_CIR_CONSIDERED; for example Cylinder1 = 4 and Cylinder2 = 2 become 2 and 4.
            if (InputCircsConsidered < InputStandardDeviation)
            {
                double aux = InputStandardDeviation;
                InputStandardDeviation = InputCircsConsidered;
                InputCircsConsidered = aux;

            }

            // Both the start position and the vector come from global target coordinates.
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_InnerCylinder.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_InnerCylinder.TheoVector);

            // The top circle's thickness is applied along ijk before the fit; DoAfterExecute later
            // calls the inner cylinder's RemoveThickness on the result.
            xyz = m_TopCircle.ApplyThickness(Command, xyz, ijk);

            // For example, a theoretical diameter of 10 gives a starting radius of 5.
            radius = Command.Get<double>(m_InnerCylinder.TheoDiameter.Id) / 2;
            double LenghtToleranceProbeCylinder = Command.Get<double>(m_InnerCylinder.TheoLength.Id);

            MathTools.Reshaper.InputParameters parameters =
            new MathTools.Reshaper.InputParameters(MathTools.Reshaper.VWMM.ProcessingName.EXEC_SCAN_LE);

            // Defaults to false and is switched on only by the both-negative case below.
            parameters.SetValue
            (MathTools.Reshaper.VWMM.InputParameterId.TOLERANCE_ZMIN_ORBIT_MM,
            false);

            // When both depths are negative, the flag is set and both are made positive; for
            // example -3 and -8 become 3 and 8, and the swap below then gives ZMIN 3 and ZMAX 8.
            // If only one depth is negative, it is used unchanged and the flag stays false.
            if (InputRefinements2 < 0 && InputRefinements1 < 0)
            {

                parameters.SetValue
                (MathTools.Reshaper.VWMM.InputParameterId.TOLERANCE_ZMIN_ORBIT_MM,
                true);
                InputRefinements2 = Math.Abs(InputRefinements2);
                InputRefinements1 = Math.Abs(InputRefinements1);
            }

            // Ensures ZMIN_ORBIT_MM never exceeds ZMAX_ORBIT_MM, whichever order the depths were
            // given in.
            if (InputRefinements2 < InputRefinements1)
            {
                double auxiliar = InputRefinements2;
                InputRefinements2 = InputRefinements1;
                InputRefinements1 = auxiliar;
            }


            parameters.SetValue(MathTools.Reshaper.VWMM.InputParameterId.STANDARD_DEVIATION,
                InputStandardDeviation);
            parameters.SetValue(MathTools.Reshaper.VWMM.InputParameterId.NUMBER_CIR_CONSIDERED,
                InputCircsConsidered);
            parameters.SetValue(MathTools.Reshaper.VWMM.InputParameterId.ZMIN_ORBIT_MM,
                InputRefinements1);
            parameters.SetValue(MathTools.Reshaper.VWMM.InputParameterId.ZMAX_ORBIT_MM,
                InputRefinements2);
            parameters.SetValue(MathTools.Reshaper.VWMM.InputParameterId.MAX_AVG_DIST,
                InputMaxAvgDist);
            parameters.SetValue(MathTools.Reshaper.VWMM.InputParameterId.TOLERANCE_MAX_DIST,
                InputMaxDistBetweenReachablePoints);
            parameters.SetValue(MathTools.Reshaper.VWMM.InputParameterId.FORCE_COMPUTATION,
                InputForceComputation);
            parameters.SetValue(MathTools.Reshaper.VWMM.InputParameterId.OUTLIER_SHIFT,
                InputOutlierShift);

            // Logging parameters are set only when logging is enabled and the configured directory
            // already exists; otherwise they are left unset.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement &&
                IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                parameters.SetValue(MathTools.Reshaper.VWMM.InputParameterId.LOGGING_ENABLE, true);
                parameters.SetValue(
                    MathTools.Reshaper.VWMM.InputParameterId.LOGGING_PATH,
                    Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // The cast requires the math tools manager to implement IReshaperSDK, or an
            // InvalidCastException is thrown. The probe radius uses the larger of the two swapped
            // values plus 5, and the probe length is the theoretical length plus 5; for example
            // values 2 and 4 with a length of 20 give 9 and 25.
            MathTools.Reshaper.VWMM.ExitCode exitCode =
                ((MathTools.Reshaper.IReshaperSDK)Command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredCylinderFeature(InputPointProducerName,
                parameters,
                InputCircsConsidered + 5, //PROBE RADIUS
                LenghtToleranceProbeCylinder + 5, //PROBE Length
                ref xyz,  //Measured Position
                ref ijk, //Measured Vector
                ref radius, //Measured Radius
                LenghtToleranceProbeCylinder);

            // Validity depends on the force-computation flag too. Any rejected result throws with
            // the command ID as prefix, so DoExecute either returns true or throws.
            if (!ResharperSDK.IsResultValid(exitCode, InputForceComputation))
            {
                throw new Exceptions.ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(exitCode));
            }
            return true;
        }
        #endregion

        #region After Execution

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {

            // Thickness is removed from the fitted position before it is stored; the vector is
            // stored as the fit left it.
            xyz = m_InnerCylinder.RemoveThickness(Command, xyz, ijk);
            Command.Set(m_InnerCylinder.MeasCoord, xyz);
            Command.Set(m_InnerCylinder.MeasVector, ijk);
            // Converts the shared radius back to a diameter, for example 5.2 becomes 10.4.
            Command.Set(m_InnerCylinder.MeasDiameter.Id, radius * 2);
        }

        #endregion

        #region generation method

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex CommandNoIntf = Command;

            //variables

            string Id = CommandNoIntf.Get<string>(m_InnerCylinder.Id);
            // Theoretical values are localized from theoretical coordinates, while the measured
            // values below come from the target coordinates.
            MathTools.Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_InnerCylinder.TheoCoord);
            MathTools.Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_InnerCylinder.TheoVector);
            double theoDiameter = CommandNoIntf.Get<double>(m_InnerCylinder.TheoDiameter.Id);
            double theoLength = CommandNoIntf.Get<double>(m_InnerCylinder.TheoLength.Id);

            MathTools.Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_InnerCylinder.MeasCoord);
            MathTools.Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_InnerCylinder.MeasVector);
            double measDiameter = CommandNoIntf.Get<double>(m_InnerCylinder.MeasDiameter.Id);
            double measLength = CommandNoIntf.Get<double>(m_InnerCylinder.MeasLength.Id);

            // The product is 1 × 3 = 3, passed as the maximum number of points used.
            int maximumNumberOfPointsUsed1 = 1;
            int maximumNumberOfPointsUsed2 = 3;
            int maximumNumberOfPointsUsed = maximumNumberOfPointsUsed1 * maximumNumberOfPointsUsed2;

            // Opens the internal measure-cylinder feature; the hits below are added after it and
            // before EndMeasureFeature closes it.
            InternalCommand =
            InternalCommandCreator.AddMeasureCylinder(m_InnerCylinder.IsVisibleInDialog, Id, theoCoord, theoVector, theoDiameter, theoLength,
            measCoord, measVector, measDiameter, measLength, maximumNumberOfPointsUsed);

            /// Check existance of valid hit points

            BaseHoleHits baseHoleHits = new BaseHoleHits(Command, m_InnerCylinder.Id);

            // Each stored hit is localized through TheoAlign and passed as both its theoretical
            // and its measured point and vector. With no stored hits, the feature is closed with
            // none.
            foreach (BasicHit hit in baseHoleHits.Hits)
            {
                MathTools.Point3 hitCoordLocalized = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                MathTools.Point3 hitVectorLocalized = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                InternalCommandCreator.AddBasicHit(m_InnerCylinder.IsVisibleInDialog, hitCoordLocalized, hitVectorLocalized, hitCoordLocalized,
                    hitVectorLocalized);
            }

            InternalCommandCreator.EndMeasureFeature(m_InnerCylinder.IsVisibleInDialog);

            // The feature is added first and the command is then registered under the same Id.
            Command.InternalAligns.AddFeature(Id);
            Command.InternalAligns.AddCommand(Id, InternalCommand);
        }

        /// <summary>
        /// Produces no serializable form; callers always receive null.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return null;
        }

        #endregion

        #region Graphics

        /// <summary>
        /// Returns the stored theoretical coordinate as is, without the localizing used in the
        /// other methods.
        /// </summary>
        public MathTools.Point3 ProbePosition()
        {
            return Command.Get<MathTools.Point3>(m_InnerCylinder.TheoCoord);
        }

        #endregion
    }

}
