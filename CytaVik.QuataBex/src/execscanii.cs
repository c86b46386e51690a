/*
 * Measures a round slot from a named point cloud and writes the fitted centre, normal, axis
 * direction, length and width into the slot's measured fields. Keys are stored at construction and
 * resolved through Command.Get when DoExecute runs. DoExecute normalises the slot-distance and
 * from-above/from-below bands, runs the math tools round-slot fit and keeps the result in the
 * shared fields. DoAfterExecute then stores those fields. AddCommandToInternalList builds the
 * internal measure-roundslot command together with its hits.
 */
#pragma warning disable CA1810
#pragma warning disable CA1303
#pragma warning disable CA1822
#pragma warning disable CA5394
#pragma warning disable CA5350

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Scripting;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools.Reshaper;
using System.Drawing;
using System.Windows;
using System;
using System.IO;
using Microsoft.Win32;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Covers the same execution flow as the circle scan, but this class has no drawing step.
    /// </summary>
    public class ExecScanII :
        IExecutionToolkitCommand,
        CytaVik.Scripting.IScriptingCommand,
        IAfterExecutableToolkitCommand,
        ICommandMoveProbe
    {
        /// <summary>
        /// Fixed upper cut passed to the fit. Unlike the circle scan, it does not depend on
        /// fromAbove.
        /// </summary>
        private const double HeightClipping = 10;
        private RoundSlotInfo m_slot;
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        /// <summary>
        /// Keys for the two slot distances, which bound the band passed as PID_START_Z and
        /// PID_END_Z.
        /// </summary>
        private string m_SlotDistance1;
        private string m_SlotDistance2;
        private string m_FromAbove;
        private string m_FromBelow;
        /// <summary>
        /// length, width, xyz, ijk and i2j2k2 are seeded with theoretical values, overwritten by
        /// reference in the fit, and read afterwards by DoAfterExecute. dir is not used in the code
        /// shown.
        /// </summary>
        private double length;
        private double width;
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 i2j2k2 = new Point3();
        private Point3 dir = new Point3();

        public IQuataBex Command { private get; set; }

        public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public CytaVik.Toolkit.Graphics.IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Stays null until AddCommandToInternalList runs.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Only stores keys; no value is read until DoExecute.
        /// </summary>
        public ExecScanII(
            RoundSlotInfo slot,
            string PointCloudName,
            string SmoothingFactor,
            string MaxDistBetweenPoints,
            string MaxAvgDistance,
            string ForceComputation,
            string SlotDistance1,
            string SlotDistance2,
            string FromAbove,
            string FromBelow)
        {
            m_slot = slot;
            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
            m_SlotDistance1 = SlotDistance1;
            m_SlotDistance2 = SlotDistance2;
            m_FromAbove = FromAbove;
            m_FromBelow = FromBelow;
        }

        public bool DoExecute()
        {
            string pointCloudSetName = Command.Get<string>(m_PointCloudName);
            double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool forceComputation = Command.Get<bool>(m_ForceComputation);
            double slotDistance1 = Command.Get<double>(m_SlotDistance1);
            double slotDistance2 = Command.Get<double>(m_SlotDistance2);
            double fromAbove = Command.Get<double>(m_FromAbove);
            double fromBelow = Command.Get<double>(m_FromBelow);
            double actualThickness = Command.Get<double>(m_slot.ActualThickness.Id);
            // With a positive thickness, fromBelow is taken from the other face. For example,
            // thickness 5 and fromBelow 2 give 3.
            if(actualThickness > 0.0)
            {
                fromBelow = actualThickness - fromBelow;
            }
            // Ensures slotDistance1 ≤ slotDistance2. For example, 12 and 4 become 4 and 12, so the
            // lower cut uses the larger value.
            if (slotDistance2 < slotDistance1) {
                double aux = slotDistance1;
                slotDistance1 = slotDistance2;
                slotDistance2 = aux;
            }
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);
            // The thickness offset added here is removed in DoAfterExecute, after the fit.
            xyz = m_slot.ApplyThickness(Command, xyz, ijk);

            // The axis vector, length and width also seed the fit and are replaced by its output.
            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
            length = Command.Get<double>(m_slot.TheoLength);
            width = Command.Get<double>(m_slot.TheoWidth);
            InputParameters parameters = new InputParameters(ProcessingName.PN_MEASSURE_ROUND_SLOT);

            parameters.SetValue(InputParameterId.PID_PART_LEVEL, false); // by default there are no part level files

            // Part-level mode is set only when both distances are negative. For example, -6 and -2
            // become 6 and 2. A single negative value leaves both unchanged and keeps the flag
            // false.
            if (fromAbove < 0 && fromBelow < 0) {
                parameters.SetValue(InputParameterId.PID_PART_LEVEL, true);
                fromAbove = Math.Abs(fromAbove);
                fromBelow = Math.Abs(fromBelow);
            }
            // Keeps fromAbove ≥ fromBelow. For example, 2 and 6 are swapped to 6 and 2.
            if (fromAbove < fromBelow) {
                double aux = fromAbove;
                fromAbove = fromBelow;
                fromBelow = aux;
            }
            parameters.SetValue(InputParameterId.PID_START_Z, slotDistance1);
            parameters.SetValue(InputParameterId.PID_END_Z, slotDistance2);
            parameters.SetValue(InputParameterId.PID_STARTING_HEIGHT, fromBelow);
            parameters.SetValue(InputParameterId.PID_STARTING_DISTANCE, fromAbove);
            parameters.SetValue(InputParameterId.PID_MAX_AVERAGE_DISTANCE, maxAvgDistance);
            parameters.SetValue(InputParameterId.PID_MAX_DIST_BETWEEN_POINTS, maxDistBetweenPoints);
            parameters.SetValue(InputParameterId.PID_FORCE_COMPUTATION, forceComputation);
            parameters.SetValue(InputParameterId.PID_SMOOTHING_FACTOR, smoothingFactor);

            // Saving the cloud needs both the setting and an existing folder.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement &&
                Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                parameters.SetValue(InputParameterId.PID_SAVE_CLOUD_POINT, true);  
                parameters.SetValue(InputParameterId.PID_SAVE_CLOUD_POINT_PATH, 
                    (string)Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // The lower cut adds 5 to the larger slot distance, with no width or length term. For
            // example, slotDistance2 12 gives 17, while the upper cut is always HeightClipping.
            var code = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredRoundslotFeature(
                pointCloudSetName, parameters,
                slotDistance2 + 5, // cut lower plane
                HeightClipping, // cut from above
                ref xyz, ref ijk, ref i2j2k2, ref length, ref width);
            // Whether a code counts as valid also depends on forceComputation. An invalid result
            // raises an ExecutionException that carries the command ID.
            if (!ResharperSDK.IsResultValid(code, forceComputation))
            {
#pragma warning disable CA1305
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(code));
#pragma warning restore CA1305
            }

            return true;
        }

        /// <summary>
        /// Strips the thickness offset from the fitted centre, then writes all five measured
        /// values.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData) {            
            xyz = m_slot.RemoveThickness(Command, xyz, ijk);
            Command.Set(m_slot.MeasCoord, xyz);
            Command.Set(m_slot.MeasVector, ijk);
            Command.Set(m_slot.MeasAxisVector, i2j2k2);
            Command.Set(m_slot.MeasLength, length);
            Command.Set(m_slot.MeasWidth, width);
        }

        /// <summary>
        /// Builds the header from both the theoretical and the measured slot values, adds localised
        /// hits, closes the feature and registers it under the slot id. CreatePCDCommand is
        /// ignored.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand) {
            var basecmd = Command;
            var theoId = basecmd.Get<string>(m_slot.Id);
            var theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_slot.TheoCoord);
            var theoVect = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoVector);
            var theoAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoAxisVector);
            var theoLength = basecmd.Get<double>(m_slot.TheoLength);
            var theoWidth = basecmd.Get<double>(m_slot.TheoWidth);
            var measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_slot.MeasCoord);
            var measVect = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
            var measAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasAxisVector);
            var measLength = basecmd.Get<double>(m_slot.MeasLength);
            var measWidth = basecmd.Get<double>(m_slot.MeasWidth);
            int measNumberOfPoints = basecmd.Get<int>(m_slot.NumberOfPoints.Id);
#pragma warning disable CA1305
            InternalCommand = InternalCommandCreator.AddMeasureRoundslot(
                m_slot.IsVisibleInDialog, theoId, theoCoord, theoVect, theoAxisVector, theoLength, theoWidth, measCoord, measVect,
                measAxisVector, measLength, measWidth, measNumberOfPoints);
#pragma warning restore CA1305
            // Hits are read with the slot's id. Each localised hit is passed as both its
            // theoretical and its measured value.
            var circleHits = new BaseHoleHits(Command, m_slot.Id);
            foreach (var v in circleHits.Hits) {
                var localTheoCoord = Command.TheoAlign.GetLocalizedPoint(v.Coord);
                var localTheoVector = Command.TheoAlign.GetLocalizedVector(v.Vector);
                InternalCommandCreator.AddBasicHit(
                    m_slot.IsVisibleInDialog, localTheoCoord, localTheoVector,
                    localTheoCoord, localTheoVector);
            }
            InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);
            // Feature registration comes first, then the command is attached under the same id.
            Command.InternalAligns.AddFeature(theoId);
            Command.InternalAligns.AddCommand(theoId, InternalCommand);
        }

        /// <summary>
        /// No serialisable form is produced.
        /// </summary>
        public XmlAddToList ToSerializable() {
            return null;
        }

        /// <summary>
        /// Gives the stored theoretical slot coordinate as the probe position, without localising
        /// it.
        /// </summary>
        public Point3 ProbePosition() {
            return (Command.Get<Point3>(m_slot.TheoCoord));
        }
    }
}
