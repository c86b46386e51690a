/*
 * Fits a measured circle to a named point cloud and stores the result in the circle's measured
 * coordinate, vector and diameter. DoExecute resolves each setting through Command from the ids
 * given to the constructor, builds the fit parameters (including a probe direction taken from the
 * plane) and calls computeMeasuredCircleFeature, which updates the xyz, ijk and radius fields in
 * place. DoAfterExecute then strips the thickness offset and writes those fields back, so it must
 * follow a successful DoExecute. AddCommandToInternalList and Draw read the stored measured
 * values, and Draw tags its graphic with the InternalCommand that AddCommandToInternalList
 * creates.
 */
namespace CytaVik.QuataBex
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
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

    public class ExecScanHB : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe, IDrawableToolkitCommand
    {
        /// <summary>
        /// Circle whose theoretical values seed the fit and whose measured slots receive its
        /// result; the plane below only supplies the probe direction.
        /// </summary>
        private CircleInfo m_circle;
        private PlaneInfo m_plane;

        /// <summary>
        /// These hold ids that are resolved to values through Command.Get at execution time, so
        /// changes to the referenced values between construction and execution are picked up.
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
        /// Working state shared across calls: DoExecute fills xyz, ijk and radius via the fit, and
        /// DoAfterExecute reads them, so the two must run in that order on the same instance.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        Point3 dir = new Point3();
        double radius;

        public ExecScanHB(CircleInfo circle, PlaneInfo plane, 
            string PointCloudName, string SmoothingFactor,
            string MaxDistBetweenPoints, string MaxAvgDistance,
            string ForceComputation, string Cylinder1, string Cylinder2, 
            string FromAbove, string FromBelow)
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

            // The plane's theoretical vector, made global and then mapped back through the
            // machine-to-part transform, becomes the probe direction for the fit; the result
            // overwrites dir in place.
            dir = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane.TheoVector);

            UpdateAlignmentExtensions.GetMachineToPartTransform(Command).TransformPointBack
                (Toolkit.MathTools.Transform.TransformOptions.ProbeRadiusCompensationParamsIncluded, dir, ref dir);
            // With a positive thickness the below height is measured from the other side, e.g.
            // thick 10 and hB 2 give hB 8; a zero or negative thickness leaves hB as entered.
            if (thick > 0)
                hB = thick - hB;
            //HOTFIX
            if (cylinder_2 < cylinder_1)
            {
                // Orders the lengths so cylinder_1 <= cylinder_2, e.g. 30 and 20 become 20 and 30;
                // the window sizes passed to the fit are built from cylinder_2.
                double h = cylinder_1;
                cylinder_1 = cylinder_2;
                cylinder_2 = h;
            }
            // Starting guesses for the fit: the theoretical centre and axis, shifted by the
            // thickness, and half the theoretical diameter; all three are passed by ref and
            // overwritten with the fitted values.
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            xyz = ActualThicknessExtension.ApplyThickness(m_circle, Command, xyz, ijk);
            radius = Command.Get<double>(m_circle.TheoDiameter) / 2f;

            InputParameters parameters = new InputParameters(ProcessingName.processing_HolesRawData);
            // Only when both heights are negative is this flag turned on and their signs dropped,
            // e.g. -3 and -7 become 3 and 7; a single negative height is kept as is and the flag
            // stays false.
            parameters.SetValue(InputParameterId.incrementAroundNote, false);

            if (hA < 0 && hB < 0)
            {
                parameters.SetValue(InputParameterId.incrementAroundNote, true);
                hA = Math.Abs(hA);
                hB = Math.Abs(hB);
            }
            // Ensures hA >= hB so the smaller height goes to the first scan and the larger to the
            // second, e.g. hA 3 and hB 7 are swapped to send 3 then 7.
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
            parameters.SetValue(InputParameterId.probeDirection, dir);
            // Logging is passed to the fit only when it is enabled and its folder already exists;
            // otherwise no logging parameters are set.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                parameters.SetValue(InputParameterId.EnableLoggingOpticalMeasurement, true);
                parameters.SetValue(InputParameterId.LoggingOpticalMeasurementPath, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // The two window values are derived from the larger cylinder length and the start
            // radius, e.g. cylinder_2 20 and radius 5 give 30 and 35.
            VWMM.ExitCode computeError = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredCircleFeature(
                point_cloud_name,
                parameters,
                cylinder_2+radius+5,cylinder_2+radius*2+5,
                ref xyz,
                ref ijk,
                ref radius
                );

            // The statically imported IsResultValid decides acceptance with forceAccept taken into
            // account; a rejected code aborts execution with the command id prefixed to its error
            // text.
            if (!IsResultValid(computeError, forceAccept))
            {
                throw new ExecutionException(Command.ID + ": " + GetErrorString(computeError));
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Reverses the thickness shift applied before the fit, so the stored centre matches
            // the unshifted circle, then the radius is doubled back into a diameter.
            xyz = ActualThicknessExtension.RemoveThickness(m_circle, Command, xyz, ijk);
            Command.Set(m_circle.MeasCoord, xyz);
            Command.Set(m_circle.MeasVector, ijk);
            Command.Set(m_circle.MeasDiameter, radius * 2);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Reads the measured values written by DoAfterExecute, localized, together with the
            // theoretical ones to build the internal measure-circle entry.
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

            // Each recorded hit is localized through TheoAlign and added with the same coordinate
            // and vector in both pairs of slots, before the feature is closed and its name and
            // command are registered with InternalAligns.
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
            // Yields null instead of a serializable entry.
            return null;
        }

        public Point3 ProbePosition()
        {
            // Returns the stored theoretical centre directly, without the localization or
            // thickness shift used during execution.
            return Command.Get<Toolkit.MathTools.Point3>(m_circle.TheoCoord);
        }

        void IDrawableToolkitCommand.Draw()
        {
            // Draws only when the circle is drawable: a black label at the measured centre, whose
            // graphic element id is attached to InternalCommand, then a full 0 to 360 degree
            // circle of the measured diameter.
            if (m_circle.IsDrawable)
            {
                DrawParams parameters = new DrawParams();
                parameters.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(parameters);

                IQuataBex cmd = Command;
                Point3 coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.MeasCoord);
                Point3 vec = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.MeasVector);
                double dia = cmd.Get<double>(m_circle.MeasDiameter);
                string name = cmd.Get<string>(m_circle.Id);

                GraphicsMgr.DrawFeatureLabel(Command, coord, name, coord);
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                GraphicsMgr.DrawCircle(Command, coord, vec, dia, 0, 360);
            }
        }
    }
}
