/*
 * Measures a round slot by fitting it to a named point cloud through the math tools manager and
 * stores the fitted center, normal, axis, length and width in the slot's measured fields.
 * DoExecute resolves the settings through Command, then normalizes them: a positive actual
 * thickness re-bases FromBelow, the two section positions are put in ascending order, a pair of
 * negative offsets switches on the inside setup, and the two offsets are ordered so FromAbove is
 * the larger. The fit updates xyz, ijk, i2j2k2, length and width by ref, and DoAfterExecute writes
 * those fields back after removing the thickness offset. AddCommandToInternalList then registers
 * an internal measure-roundslot command built from the stored nominal and measured values.
 */
using System;
using System.Security.Permissions;
using CytaVik.Toolkit.Common;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using VWMM = CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public class ExecScanIG : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        private RoundSlotInfo m_slot;
        /// <summary>
        /// Each string is a key resolved through Command.Get when DoExecute runs, not the value
        /// itself.
        /// </summary>
        private string m_PointCloudName, m_SmoothingFactor, m_MaxDistBetweenPoints, m_MaxAvgDistance, m_ForceComputation, m_Cylinder1, m_Cylinder2, m_FromAbove, m_FromBelow;
        /// <summary>
        /// Nominal length and width go into the fit and come back as fitted values, which
        /// DoAfterExecute stores.
        /// </summary>
        private double length, width;

        public IQuataBex Command { private get; set; }

        public IExecutionManager ExecutionManager { private get; set; }

        public IToolkitCommand InternalCommand { get; private set; }

        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public IGraphicsManager GraphicsMgr { private get; set; }

        Point3 xyz = new Point3();
        Point3 ijk = new Point3();
        /// <summary>
        /// Carries the slot's axis vector, nominal before the fit and fitted after it, alongside
        /// the normal in ijk.
        /// </summary>
        Point3 i2j2k2 = new Point3();


        public ExecScanIG(RoundSlotInfo slot, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints,
                          string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2, string FromAbove, string FromBelow)
        {
            this.m_slot = slot;
            this.m_PointCloudName = PointCloudName;
            this.m_SmoothingFactor = SmoothingFactor;
            this.m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            this.m_MaxAvgDistance = MaxAvgDistance;
            this.m_ForceComputation = ForceComputation;
            this.m_Cylinder1 = Cylinder1;
            this.m_Cylinder2 = Cylinder2;
            this.m_FromAbove = FromAbove;
            this.m_FromBelow = FromBelow;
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
            double FromAbove = Command.Get<double>(m_FromAbove);
            double FromBelow = Command.Get<double>(m_FromBelow);

            double ActualThickness = Command.Get<double>(m_slot.ActualThickness.Id);
            // Only a positive actual thickness re-bases FromBelow to be counted from the other
            // side; thickness 10 with FromBelow 2 gives 8, while zero or a negative thickness
            // leaves it as given.
            if (ActualThickness > 0)
            {
                FromBelow = ActualThickness - FromBelow;
            }

            // Keeps Cylinder1 no greater than Cylinder2; for example 7 and 3 become 3 and 7, so
            // Cylinder2 is the upper section used in the fit bound below.
            if (Cylinder2 < Cylinder1)
            {
                double temp = Cylinder1;
                Cylinder1 = Cylinder2;
                Cylinder2 = temp;
            }

            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);
            // The thickness offset is applied along the nominal normal before fitting and removed
            // again in DoAfterExecute.
            xyz = m_slot.ApplyThickness(Command, xyz, ijk);

            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
            length = Command.Get<double>(m_slot.TheoLength);
            width = Command.Get<double>(m_slot.TheoWidth);

            InputParameters iParameters = new InputParameters(VWMM.ProcessingName.ROUNDSLOT_SCANNING_IG);
            // The inside setup defaults to off and is switched on below only when both offsets are
            // negative.
            iParameters.SetValue(VWMM.InputParameterId.ROUNDSLOT_3D_USE_INSIDE_SETUP, false);
            // This test sees FromBelow after the thickness re-base; -2 and -5 turn on the inside
            // setup and become 2 and 5, while a single negative offset keeps its sign.
            if (FromAbove < 0 && FromBelow < 0)
            {
                iParameters.SetValue(VWMM.InputParameterId.ROUNDSLOT_3D_USE_INSIDE_SETUP, true);
                FromAbove = Math.Abs(FromAbove);
                FromBelow = Math.Abs(FromBelow);
            }

            // After this FromAbove is never less than FromBelow; for example 2 and 5 are swapped
            // to 5 and 2.
            if (FromAbove < FromBelow)
            {
                double temp = FromAbove;
                FromAbove = FromBelow;
                FromBelow = temp;
            }

            iParameters.SetValue(VWMM.InputParameterId.ROUNDSLOT_3D_LOWER_FROM_SECTION, Cylinder1);
            iParameters.SetValue(VWMM.InputParameterId.ROUNDSLOT_3D_UPPER_FROM_SECTION, Cylinder2);
            // The smaller offset is sent as the lower value and the larger as the upper one.
            iParameters.SetValue(VWMM.InputParameterId.ROUNDSLOT_3D_LOWER_FROM_ABOVE, FromBelow);
            iParameters.SetValue(VWMM.InputParameterId.ROUNDSLOT_3D_UPPER_FROM_ABOVE, FromAbove);
            iParameters.SetValue(VWMM.InputParameterId.ROUNDSLOT_3D_MAX_NOMINAL_DEVIATION, MaxAvgDistance);
            iParameters.SetValue(VWMM.InputParameterId.ROUNDSLOT_3D_MAX_DIST_BETWEEN_POINTS, MaxDistBetweenPoints);
            iParameters.SetValue(VWMM.InputParameterId.ROUNDSLOT_3D_FORCE_COMPUTATION, AllowRecalc);
            iParameters.SetValue(VWMM.InputParameterId.ROUNDSLOT_3D_SMOOTHING_FACTOR, SmoothingFactor);

            //VisionX3D integration - logging enabled
            if ((Command.AppDefaults.EnableLoggingOpticalMeasurement == true) && (System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath) == true))
            {
                iParameters.SetValue(VWMM.InputParameterId.ALWAYS_LOG_OPTICAL_MEASUREMENT, true);
                iParameters.SetValue(VWMM.InputParameterId.LOGGING_OPTICAL_MEASUREMENT_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // Arguments are evaluated before the call, so the nominal length is used: Cylinder2 7,
            // length 20 and FromAbove 5 give 32 and 15; on return the five ref values hold the
            // fitted results.
            VWMM.ExitCode exitCode = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredRoundslotFeature(
                PointCloudName, iParameters, Cylinder2 + length + 5, FromAbove + 10, ref xyz, ref ijk, ref i2j2k2, ref length, ref width);


            // A result failing the check for this exit code and AllowRecalc throws with the
            // command ID as prefix, so the method never returns false.
            if (!(ResharperSDK.IsResultValid(exitCode, AllowRecalc)))
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(exitCode));

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Removes the offset along the fitted normal, undoing the step applied before the fit.
            xyz = m_slot.RemoveThickness(Command, xyz, ijk);
            Command.Set(m_slot.MeasCoord, xyz);
            Command.Set(m_slot.MeasVector, ijk);
            Command.Set(m_slot.MeasAxisVector, i2j2k2);
            Command.Set(m_slot.MeasLength, length);
            Command.Set(m_slot.MeasWidth, width);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex cmd = Command;
            String slotid = cmd.Get<string>(m_slot.Id);
            Point3 theo = LocalizeCoordinates.GetLocalTheoCoord(Command, m_slot.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoVector);
            Point3 theoAxis = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoAxisVector);
            double theol = cmd.Get<double>(m_slot.TheoLength);
            double theow = cmd.Get<double>(m_slot.TheoWidth);
            // Reads back the measured values stored by DoAfterExecute, in local coordinates.
            Point3 meas = LocalizeCoordinates.GetLocalTargetCoord(Command, m_slot.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
            Point3 measAxis = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasAxisVector);
            double measl = cmd.Get<double>(m_slot.MeasLength);
            double measw = cmd.Get<double>(m_slot.MeasWidth);
            int iNumberOfPoints = cmd.Get<int>(m_slot.NumberOfPoints.Id);


            // Opens a measure-roundslot entry; the hits that follow belong to it until
            // EndMeasureFeature closes it.
            InternalCommand = InternalCommandCreator.AddMeasureRoundslot(m_slot.IsVisibleInDialog, slotid,
                                                                         theo, theoVector, theoAxis, theol, theow,
                                                                         meas, measVector, measAxis, measl, measw, iNumberOfPoints);
            BaseHoleHits BasicHits = new BaseHoleHits(Command, m_slot.Id);
            for (int index = 0; index < BasicHits.Hits.Count; index++)
            {
                Point3 theoHit = Command.TheoAlign.GetLocalizedPoint(BasicHits.Hits[index].Coord);
                Point3 theoHitVector = Command.TheoAlign.GetLocalizedVector(BasicHits.Hits[index].Vector);

                // Each hit is passed as both its nominal and its measured point and vector.
                InternalCommandCreator.AddBasicHit(m_slot.IsVisibleInDialog, theoHit, theoHitVector, theoHit, theoHitVector);
            }
            InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);
            // The feature id is registered before the internal command is attached under it.
            Command.InternalAligns.AddFeature(slotid);
            Command.InternalAligns.AddCommand(slotid, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            return null;
        }

        public Point3 ProbePosition()
        {
            // The probe target is the nominal center read directly, without localization or the
            // thickness offset.
            return Command.Get<Point3>(m_slot.TheoCoord);
        }
    }
}
