/*
 * Measures a cone from an optical point cloud in two phases that share instance state. DoExecute
 * resolves the scan settings from variable ids and offsets the theoretical position by thickness.
 * It also turns the distance from the top into a height measured from the base. The math tools
 * manager then fits the cone, overwriting the position, normal and both radii in place.
 * DoAfterExecute removes the thickness offset and stores the position, normal and both diameters
 * as measured values, so it must follow a successful DoExecute. AddCommandToInternalList builds
 * the internal measure-cone command with the feature's hits and registers it.
 */
using System;
using System.Windows;

using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command;

namespace CytaVik.QuataBex
{
    public class ExecScanLA : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        #region fields
        //Execution part
        private ConeInfo m_Cone;
        /// <summary>
        /// Each string field holds a variable id that DoExecute resolves through Command.Get at
        /// execution time.
        /// </summary>
        private String m_PointCloudName;
        private String m_SmoothingFactor;
        private String m_MaxDistBetweenPoints;
        private String m_MaxAvgDistance;
        private String m_ForceComputation;
        private String m_Cylinder1;
        private String m_Cylinder2;
        private String m_FromAbove;
        private String m_FromBelow;

        /// <summary>
        /// These hold radii, not diameters: DoExecute halves the theoretical diameters, the fit
        /// updates them by ref, and DoAfterExecute doubles them back. A theoretical diameter of 10
        /// starts the fit at radius 5.
        /// </summary>
        private double baseRadius;
        private double topRadius;
        
        #endregion

        #region fields
        //Generation part
        #endregion

        #region properties
        public IQuataBex Command
        {
            // Command must be assigned before any method runs, because every method reads its
            // variables through it.
            private get;
            set;
        }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        #endregion

        /// <summary>
        /// Shared between phases: filled by DoExecute and the fit, then written out by
        /// DoAfterExecute.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();

        /// <summary>
        /// The constructor takes FromBelow before FromAbove, the reverse of the field order, so
        /// callers must pass the ids in the constructor's order.
        /// </summary>
        public ExecScanLA(ConeInfo cone, String PointCloudName, String SmoothingFactor, String MaxDistBetweenPoints, String MaxAvgDistance, String ForceComputation, String Cylinder1, String Cylinder2, String FromBelow, String FromAbove)
        {
            m_Cone = cone;
            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
            m_Cylinder1 = Cylinder1;
            m_Cylinder2 = Cylinder2;
            m_FromBelow = FromBelow;
            m_FromAbove = FromAbove;
        }

        /// <summary>
        /// Takes the nine variable ids as one array, in the order of the constructor above.
        /// </summary>
        public ExecScanLA(ConeInfo cone, String[] arguments)
            : this(cone, arguments[0], arguments[1], arguments[2], arguments[3], arguments[4], arguments[5], arguments[6], arguments[7], arguments[8])
        {
        }

        #region execution methods

        public bool DoExecute()
        {
            String pointCloudName = Command.Get<string>(m_PointCloudName);
            double tensionFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAverageDist = Command.Get<double>(m_MaxAvgDistance);
            bool forceComputation = Command.Get<bool>(m_ForceComputation);
            double height1 = Command.Get<double>(m_Cylinder1);
            double height2 = Command.Get<double>(m_Cylinder2);
            double fromAbove = Command.Get<double>(m_FromAbove);
            double fromBelow = Command.Get<double>(m_FromBelow);

            xyz = m_Cone.TheoCoord.GetGlobalTargetCoord(Command);
            ijk = m_Cone.TheoVector.GetGlobalTargetVector(Command);

            // Offsets the theoretical position along the normal by the cone's thickness before
            // fitting. DoAfterExecute reverses this on the fitted result.
            xyz = m_Cone.ApplyThickness(Command, xyz, ijk);

            baseRadius = Command.Get<double>(m_Cone.TheoDiameter.Id) / 2.0;
            topRadius = Command.Get<double>(m_Cone.TheoTopDiameter.Id) / 2.0;
            double height = Command.Get<double>(m_Cone.TheoLength.Id);

            // Converts the distance measured down from the top into a height from the base. For
            // height 20 and fromAbove 3, the focus zone tops out at 17, while fromBelow is used
            // as-is for the lower bound.
            fromAbove = height - fromAbove;

            InputParameters inputParams = new InputParameters(ProcessingName.LA_CONE);

            // The two cylinder heights are passed unchanged as height limits for the fit.
            inputParams.SetValue(InputParameterId.CylinderMaxHeight1, height1);
            inputParams.SetValue(InputParameterId.CylinderMaxHeight2, height2);
            inputParams.SetValue(InputParameterId.ConeFocusMaxHeight, fromAbove);
            inputParams.SetValue(InputParameterId.ConeFocusMinHeight, fromBelow);
            inputParams.SetValue(InputParameterId.MaxAverange3DDistance, maxAverageDist);
            inputParams.SetValue(InputParameterId.MaxDistanceBetweenPoints, maxDistBetweenPoints);
            inputParams.SetValue(InputParameterId.ForceMathComputation, forceComputation);
            inputParams.SetValue(InputParameterId.SmoothingFactor, tensionFactor);

            // Scan logging is added only when it is enabled and the logging folder already exists.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement)
            {
                if (System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
                {
                    inputParams.SetValue(InputParameterId.SaveScanAsPoultryTextFile, true);
                    inputParams.SetValue(InputParameterId.LoggingPath1, Command.AppDefaults.LoggingOpticalMeasurementPath);
                }
            }

            // The extents passed are height2 and the cone height, each plus 5.0, so a height2 of 4
            // gives 9. xyz, ijk and both radii come back by ref, while height is passed by value
            // and is not updated.
            ExitCode lcode = ((IReshaperSDK)((IToolkitManager)Command.CommandManager).PartProgramManager.MathToolsManager).computeMeasuredConeFeature(pointCloudName, inputParams,
                                 height2 + 5.0, height + 5.0,
                                 ref xyz, ref ijk, ref baseRadius, ref topRadius, height);


            // Validity depends on forceComputation. An invalid code throws with the command id and
            // the SDK's error text; otherwise the method returns true.
            if (!ResharperSDK.IsResultValid(lcode, forceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(lcode));
            }
            return true;
        }

        
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Removes the thickness offset applied before the fit, using the fitted normal.
            xyz = m_Cone.RemoveThickness(Command, xyz, ijk);

            Command.Set(m_Cone.MeasCoord, xyz);
            Command.Set(m_Cone.MeasVector, ijk);
            // Converts the fitted radii back to diameters; a fitted radius of 5 is stored as 10.
            Command.Set(m_Cone.MeasDiameter.Id, baseRadius * 2.0);
            Command.Set(m_Cone.MeasTopDiameter.Id, topRadius * 2.0);

        }
        #endregion

        #region generation method
        /// <summary>
        /// Builds in a fixed order: the cone measure command, one basic hit per stored hit,
        /// EndMeasureFeature to close the feature, and finally registration with InternalAligns
        /// under the cone's id.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex vc = Command;

            String id = vc.Get<String>(m_Cone.Id);

            //args for CommandCreator:
            Point3 theoCoord = m_Cone.TheoCoord.GetLocalTheoCoord(Command);
            Point3 theoVect = m_Cone.TheoVector.GetLocalTheoVector(Command);
            double theoDiameter = Command.Get<double>(m_Cone.TheoDiameter.Id);            
            double theoLength = Command.Get<double>(m_Cone.TheoLength.Id);

            // Measured values are read in local coordinates, so they reflect what DoAfterExecute
            // last stored.
            Point3 targCoord = m_Cone.MeasCoord.GetLocalTargetCoord(Command);
            Point3 targVect = m_Cone.MeasVector.GetLocalTargetVector(Command);
            double measDiameter = Command.Get<double>(m_Cone.MeasDiameter.Id);
            double measTopDiameter = Command.Get<double>(m_Cone.MeasTopDiameter.Id);

            // Rotation angle and measured length are sent as 0.0. The point count is levels times
            // points per level, so 4 levels of 12 points give 48.
            double rotationAngle = 0.0;
            double measLength = 0.0;
            int nbrlevels = vc.Get<int>(m_Cone.NumberOfLevels.Id);
            int nptperlevel = vc.Get<int>(m_Cone.NumberOfPointsPerLevel.Id);
            int npts = nbrlevels * nptperlevel;

            InternalCommand = InternalCommandCreator.AddMeasureCone(m_Cone.IsVisibleInDialog, id, theoCoord, theoVect, rotationAngle,
                                    targCoord, targVect, measLength, npts);

            //Les points permettant de calculer le vecteur
            BaseHoleHits bhh = new BaseHoleHits(Command, m_Cone.Id);
            foreach (BasicHit h in bhh.Hits)
            {
                // Each hit is localized through the theoretical alignment and used as both the
                // theoretical and the target point and vector.
                Point3 hitCoord = Command.TheoAlign.GetLocalizedPoint(h.Coord);
                Point3 hitVector = Command.TheoAlign.GetLocalizedVector(h.Vector);
                InternalCommandCreator.AddBasicHit(m_Cone.IsVisibleInDialog, hitCoord, hitVector, hitCoord, hitVector);
            }

            InternalCommandCreator.EndMeasureFeature(m_Cone.IsVisibleInDialog);

            // The feature is added before its command is attached under the same id.
            Command.InternalAligns.AddFeature(id);
            Command.InternalAligns.AddCommand(id, InternalCommand);           
        }

        public XmlAddToList ToSerializable()
        {
            return null;
        }

        #endregion

        #region Probe Pos

        /// <summary>
        /// Returns the theoretical coordinate as stored, without the thickness offset or global
        /// conversion used in DoExecute.
        /// </summary>
        public Point3 ProbePosition()
        {
            return this.Command.Get<Point3>(this.m_Cone.TheoCoord);
        }

        #endregion
    }
}
