/*
 * Measures a circle by fitting it to a named point cloud through the math tools manager, then
 * writes the fitted center, normal and diameter back into the circle's measured fields. DoExecute
 * resolves every setting through Command, moves the nominal center and normal into global
 * coordinates with the thickness offset applied, and passes xyz, ijk and radius by ref, so the fit
 * overwrites them in place. DoAfterExecute reads those fields, so it only stores fitted values
 * once DoExecute has run. AddCommandToInternalList and Draw then read the stored measured values
 * back from Command.
 */
using System;
using System.Security.Permissions;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Common;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.MathTools.Reshaper;
using VWMM = CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Scripting;
using VwmmProcessingName = CytaVik.Toolkit.MathTools.Reshaper.VWMM.ProcessingName;

namespace CytaVik.QuataBex
{
    public class ExecScanHANM : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe, IDrawableToolkitCommand
    {
        private CircleInfo m_circle;
        /// <summary>
        /// Each string is a key that DoExecute resolves through Command.Get, so the values in
        /// effect when it runs are used, not those at construction.
        /// </summary>
        private string m_PointCloudName, m_SmoothingFactor, m_MaxDistBetweenPoints, m_MaxAvgDistance, m_ForceComputation, m_Cylinder1, m_Cylinder2;
        /// <summary>
        /// Holds half the nominal diameter going into the fit and the fitted radius afterwards;
        /// DoAfterExecute doubles it back into a diameter.
        /// </summary>
        private double radius;

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IToolkitCommand InternalCommand
        {
            get;
            private set;
        }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        /// <summary>
        /// xyz and ijk carry the center and normal from DoExecute, where the fit updates them by
        /// ref, to DoAfterExecute.
        /// </summary>
        Point3 xyz = new Point3();
        Point3 ijk = new Point3();

        public ExecScanHANM(CircleInfo circle, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints,
                            string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
        {
            this.m_circle = circle;
            this.m_PointCloudName = PointCloudName;
            this.m_SmoothingFactor = SmoothingFactor;
            this.m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            this.m_MaxAvgDistance = MaxAvgDistance;
            this.m_ForceComputation = ForceComputation;
            this.m_Cylinder1 = Cylinder1;
            this.m_Cylinder2 = Cylinder2;
        }

        public bool DoExecute()
        {
            string PointCloudName = Command.Get<string>(m_PointCloudName);
            double SmoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double MaxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double MaxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool AllowRecalc = Command.Get<bool>(m_ForceComputation);
            double Cylinder1 = Command.Get<double>(m_Cylinder1);
            double Cylinder2 = Command.Get<double>(m_Cylinder2);


            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            // The thickness offset is applied along the nominal normal before fitting;
            // DoAfterExecute reverses it with RemoveThickness.
            xyz = m_circle.ApplyThickness(Command, xyz, ijk);

            // For example, a nominal diameter of 12 starts the fit with a radius of 6.
            radius = Command.Get<double>(m_circle.TheoDiameter) / 2.0;

            InputParameters iParameters = new InputParameters(VwmmProcessingName.CIRCLE_SCANNING_HANM);

            // The two cut positions are passed as given; unlike the round slot command, they are
            // not put in order first.
            iParameters.SetValue(VWMM.InputParameterId.CIRCLE_3D_FIRST_CUT_POS, Cylinder1);
            iParameters.SetValue(VWMM.InputParameterId.CIRCLE_3D_LAST_CUT_POS, Cylinder2);
            iParameters.SetValue(VWMM.InputParameterId.CIRCLE_3D_MAX_NOMINAL_DEVIATION, MaxAvgDistance);
            iParameters.SetValue(VWMM.InputParameterId.CIRCLE_3D_MAX_DIST_BETWEEN_POINTS, MaxDistBetweenPoints);
            iParameters.SetValue(VWMM.InputParameterId.CIRCLE_3D_FORCE_COMPUTATION, AllowRecalc);
            iParameters.SetValue(VWMM.InputParameterId.CIRCLE_3D_SMOOTHING_FACTOR, SmoothingFactor);

            //VisionX3D integration - logging enabled
            if ((Command.AppDefaults.EnableLoggingOpticalMeasurement == true) && (System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath) == true))
            {
                // Logging is turned on only when it is enabled in the app defaults and the target
                // directory exists; otherwise these two parameters stay unset.
                iParameters.SetValue(VWMM.InputParameterId.ALWAYS_LOG_OPTICAL_MEASUREMENT, true);
                iParameters.SetValue(VWMM.InputParameterId.LOGGING_OPTICAL_MEASUREMENT_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // The third argument is the last cut position plus 5 (Cylinder2 = 3 gives 8) and the
            // fourth is a fixed 5; on return xyz, ijk and radius hold the fitted values.
            VWMM.ExitCode exitCode = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredCircleFeature(
                PointCloudName, iParameters, Cylinder2 + 5, 5, ref xyz, ref ijk, ref radius);


            // Whether the result counts as valid depends on both the exit code and AllowRecalc; a
            // failing result throws with the command ID as prefix, so this method never returns
            // false.
            if (!(ResharperSDK.IsResultValid(exitCode, AllowRecalc)))
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(exitCode));

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // The offset is removed along the fitted normal, undoing what DoExecute applied before
            // the fit.
            xyz = m_circle.RemoveThickness(Command, xyz, ijk);
            Command.Set(m_circle.MeasCoord, xyz);
            Command.Set(m_circle.MeasVector, ijk);
            Command.Set(m_circle.MeasDiameter, radius * 2.0);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex cmd = Command;
            String circleld = cmd.Get<string>(m_circle.Id);
            Point3 theo = LocalizeCoordinates.GetLocalTheoCoord(Command, m_circle.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_circle.TheoVector);
            double theod = cmd.Get<double>(m_circle.TheoDiameter);
            // Reads back the measured values stored by DoAfterExecute, in local coordinates,
            // whereas DoExecute worked in global ones.
            Point3 meas = LocalizeCoordinates.GetLocalTargetCoord(Command, m_circle.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_circle.MeasVector);
            double measd = cmd.Get<double>(m_circle.MeasDiameter);
            int iNumberOfPoints = cmd.Get<int>(m_circle.NumberOfPoints.Id);

            // Opens a measure-circle entry; the hits below belong to it until EndMeasureFeature
            // closes it, so the order of these calls matters.
            InternalCommand = InternalCommandCreator.AddMeasureCircle(m_circle.IsVisibleInDialog, circleld, theo, theoVector, theod,
                                                                      meas, measVector, measd, iNumberOfPoints);
            BaseHoleHits BasicHits = new BaseHoleHits(Command, m_circle.Id);
            for (int index = 0; index < BasicHits.Hits.Count; index++)
            {
                Point3 theoHit = Command.TheoAlign.GetLocalizedPoint(BasicHits.Hits[index].Coord);
                Point3 theoHitVector = Command.TheoAlign.GetLocalizedVector(BasicHits.Hits[index].Vector);

                // Each hit is passed as both its nominal and its measured point and vector.
                InternalCommandCreator.AddBasicHit(m_circle.IsVisibleInDialog, theoHit, theoHitVector, theoHit, theoHitVector);
            }
            InternalCommandCreator.EndMeasureFeature(m_circle.IsVisibleInDialog);
            // The feature id is registered first, then the internal command is attached under that
            // id.
            Command.InternalAligns.AddFeature(circleld);
            Command.InternalAligns.AddCommand(circleld, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            return null;
        }

        public Point3 ProbePosition()
        {
            // The probe target is the nominal center read directly, without localization or the
            // thickness offset.
            return Command.Get<Point3>(m_circle.TheoCoord);
        }

        void IDrawableToolkitCommand.Draw()
        {
            if (m_circle.IsDrawable)
            {
                DrawParams param = new DrawParams();
                param.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(param);

                IQuataBex cmd = Command;
                Point3 meas = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.MeasCoord);
                Point3 measVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.MeasVector);
                double measd = cmd.Get<double>(m_circle.MeasDiameter);
                String circleId = cmd.Get<string>(m_circle.Id);

                GraphicsMgr.DrawFeatureLabel(Command, meas, circleId, meas);
                // The id is taken right after the label is drawn and before the circle, so the
                // label's graphic element is the one linked to InternalCommand.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                // Draws the full circle, from 0 to 360 degrees.
                GraphicsMgr.DrawCircle(Command, meas, measVector, measd, 0, 360);
            }
        }
    }
}
