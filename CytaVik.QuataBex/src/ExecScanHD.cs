/*
 * Fits a measured circle to a named point cloud and stores the fitted centre, axis and diameter in
 * the circle's measured slots. DoExecute resolves each setting through Command from the
 * constructor's ids, builds the fit parameters and calls computeMeasuredCircleFeature, which
 * updates xyz, ijk and radius in place; DoAfterExecute removes the thickness offset and writes
 * them back, so it must follow a successful DoExecute. AddCommandToInternalList reads the stored
 * measured values to build the internal measure-circle entry. No probe direction is passed to the
 * fit, and the second window value comes from the larger scan height rather than the radius.
 */
namespace CytaVik.QuataBex
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using CytaVik.Scripting;
    using CytaVik.Toolkit.Command;
    using CytaVik.Toolkit.Command.CommandData;
    using CytaVik.Toolkit.Execution;
    using CytaVik.Toolkit.Exceptions;
    using CytaVik.Toolkit.Graphics;
    using CytaVik.Toolkit.Managers;
    using CytaVik.Toolkit.MathTools;
    using CytaVik.Toolkit.MathTools.Reshaper;
    using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
    using VWMM = CytaVik.Toolkit.MathTools.Reshaper.VWMM;
    using static ResharperSDK;

    public class ExecScanHD : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// Circle whose theoretical values seed the fit and whose measured coordinate, vector and
        /// diameter receive its result.
        /// </summary>
        private CircleInfo m_circle;

        /// <summary>
        /// These hold ids resolved to values through Command.Get when DoExecute runs, not the
        /// values themselves.
        /// </summary>
        string m_PointCloudName;
        string m_SmoothingFactor;
        string m_MaxDistBetweenPoints;
        string m_MaxAvgDistance;
        string m_ForceComputation;
        string m_Cylinder1;
        string m_Cylinder2;
        string m_FromAbove;
        string m_FromBelow;

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }

        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Shared between DoExecute, which fills them through the fit, and DoAfterExecute, which
        /// stores them; both must run on the same instance in that order.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        double radius;

        public ExecScanHD(CircleInfo circle,
            string PointCloudName, string SmoothingFactor,
            string MaxDistBetweenPoints, string MaxAvgDistance,
            string ForceComputation, string Cylinder1, string Cylinder2, 
            string FromAbove, string FromBelow)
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
            #region Retrieving data
            string point_cloud_name = Command.Get<string>(m_PointCloudName);
            double smoothing_factor = Command.Get<double>(m_SmoothingFactor);
            double max_dist = Command.Get<double>(m_MaxDistBetweenPoints);
            double max_avg_dist = Command.Get<double>(m_MaxAvgDistance);
            bool forceAccept = Command.Get<bool>(m_ForceComputation);
            double cylinder_1 = Command.Get<double>(m_Cylinder1);
            double cylinder_2 = Command.Get<double>(m_Cylinder2);
            double hA = Command.Get<double>(m_FromAbove);
            double hB = Command.Get<double>(m_FromBelow);
            double thick = Command.Get<double>(m_circle.ActualThickness.Id);
            #endregion

            // With a positive thickness the below height is taken from the other side, e.g. thick
            // 10 and hB 2 give 8; otherwise hB is used as entered.
            if (thick > 0)
                hB = thick - hB;
            //HOTFIX
            if (cylinder_2 < cylinder_1)
            {
                // Orders the lengths so cylinder_1 <= cylinder_2, e.g. 30 and 20 become 20 and 30;
                // the first window value uses cylinder_2.
                double h = cylinder_1;
                cylinder_1 = cylinder_2;
                cylinder_2 = h;
            }
            // Starting guesses: theoretical centre and axis made global and shifted by the
            // thickness, and half the theoretical diameter; the fit overwrites all three by ref.
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            xyz = ActualThicknessExtension.ApplyThickness(m_circle, Command, xyz, ijk);
            radius = Command.Get<double>(m_circle.TheoDiameter) / 2f;

            InputParameters parameters = new InputParameters(ProcessingName.processing_HolesRawData);
            // Only when both heights are negative is this flag set and their signs dropped, e.g.
            // -3 and -7 become 3 and 7; one negative height alone leaves both unchanged.
            parameters.SetValue(InputParameterId.incrementAroundNote, false);

            if (hA < 0 && hB < 0)
            {
                parameters.SetValue(InputParameterId.incrementAroundNote, true);
                hA = Math.Abs(hA);
                hB = Math.Abs(hB);
            }
            // Ensures hA >= hB, so hB goes to the first scan and hA to the second.
            if (hA < hB)
            {
                double h = hA;
                hA = hB;
                hB = h;
            }
            parameters.SetValue(InputParameterId.cylinderLength1, cylinder_1);
            parameters.SetValue(InputParameterId.cylinderLength2, cylinder_2);
            parameters.SetValue(InputParameterId.heightFirstScan, hB);
            parameters.SetValue(InputParameterId.heightSecondScan, hA);
            parameters.SetValue(InputParameterId.maxAvgDist, max_avg_dist);
            parameters.SetValue(InputParameterId.maxDist, max_dist);
            parameters.SetValue(InputParameterId.forceComputationEvenIfCylinderIsTooSmall, forceAccept);
            parameters.SetValue(InputParameterId.filteringCoef, smoothing_factor);
            // Logging parameters are added only when logging is enabled and its folder exists.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                parameters.SetValue(InputParameterId.EnableLoggingOpticalMeasurement, true);
                parameters.SetValue(InputParameterId.LoggingOpticalMeasurementPath, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // Window values come from the larger cylinder length plus radius and from the larger
            // height, e.g. cylinder_2 20, radius 5 and hA 7 give 30 and 17.
            VWMM.ExitCode computeError = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredCircleFeature(
                point_cloud_name,
                parameters,
                cylinder_2 + radius + 5, hA + 10,
                ref xyz,
                ref ijk,
                ref radius
                );

            // A code rejected by IsResultValid, with forceAccept considered, aborts execution with
            // the command id prefixed to its error text.
            if (!IsResultValid(computeError, forceAccept))
            {
                throw new ExecutionException(Command.ID + ": " + GetErrorString(computeError));
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Undoes the thickness shift applied before the fit, then stores the centre, axis and
            // the radius doubled back into a diameter.
            xyz = ActualThicknessExtension.RemoveThickness(m_circle, Command, xyz, ijk);
            Command.Set(m_circle.MeasCoord, xyz);
            Command.Set(m_circle.MeasVector, ijk);
            Command.Set(m_circle.MeasDiameter, radius * 2);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Uses the measured values stored by DoAfterExecute, localized, alongside the
            // theoretical ones.
            IQuataBex cmd = Command;
            string name = cmd.Get<string>(m_circle.Id);
            Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_circle.TheoCoord);
            Point3 theoVect = LocalizeCoordinates.GetLocalTheoVector(Command, m_circle.TheoVector);
            double theoDia = cmd.Get<double>(m_circle.TheoDiameter);
            Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_circle.MeasCoord);
            Point3 measVect = LocalizeCoordinates.GetLocalTargetVector(Command, m_circle.MeasVector);
            double measDia = cmd.Get<double>(m_circle.MeasDiameter);
            int numPoints = cmd.Get<int>(m_circle.NumberOfPoints.Id);

            InternalCommand = InternalCommandCreator.AddMeasureCircle(m_circle.IsVisibleInDialog, name,
                theoCoord, theoVect, theoDia,
                measCoord, measVect, measDia,
                numPoints);

            // Each recorded hit is localized through TheoAlign and added with identical coordinate
            // and vector pairs, then the feature is closed and registered with InternalAligns
            // under its name.
            BaseHoleHits hits = new BaseHoleHits(Command, m_circle.Id);
            foreach (BasicHit hit in hits.Hits)
            {
                Point3 rawCoord = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 rawVect = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                InternalCommandCreator.AddBasicHit(m_circle.IsVisibleInDialog, rawCoord, rawVect, rawCoord, rawVect);
            }

            InternalCommandCreator.EndMeasureFeature(m_circle.IsVisibleInDialog);
            Command.InternalAligns.AddFeature(name);
            Command.InternalAligns.AddCommand(name, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            return null;
        }

        public Point3 ProbePosition()
        {
            // Returns the stored theoretical centre without localization or thickness shift.
            return Command.Get<Toolkit.MathTools.Point3>(m_circle.TheoCoord);
        }
    }
}
