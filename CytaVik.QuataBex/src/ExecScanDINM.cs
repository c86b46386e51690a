/*
 * Fits a measured round slot to a named point cloud and adds the result to the internal command
 * list. DoExecute resolves the stored parameter keys through Command and converts the slot's
 * theoretical coordinate, vector and axis vector into global target values. It offsets the
 * coordinate for thickness and hands everything to computeMeasuredRoundslotFeature, which replaces
 * the fields by ref. DoAfterExecute removes the offset and writes those fields to the slot's
 * measured entries. AddCommandToInternalList reads them back in local coordinates and emits a
 * measure command, its hits and an end call under the slot id.
 */
using System.IO;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.QuataBex
{
    public class ExecScanDINM : IExecutionToolkitCommand
                            , IScriptingCommand
                            , IAfterExecutableToolkitCommand
                            , ICommandMoveProbe
    {
        /// <summary>
        /// Setter-only: every parameter lookup and result write goes through Command, so it has to
        /// be assigned before any of the methods below run.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Holds the command returned by AddMeasureRoundslot and stays null until
        /// AddCommandToInternalList has run.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        private RoundSlotInfo m_slot;

        /// <summary>
        /// These hold keys that Command.Get resolves on each DoExecute, not the values themselves,
        /// so later changes to the referenced values are picked up.
        /// </summary>
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        private string m_Cylinder1;
        private string m_Cylinder2;

        public ExecScanDINM(RoundSlotInfo slot, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
        {
            m_slot = slot;

            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
            m_Cylinder1 = Cylinder1;
            m_Cylinder2 = Cylinder2;
        }

        // Input
        Point3 xyz = new Point3();
        Point3 ijk = new Point3();

        // Output
        Point3 i2j2k2 = new Point3();
        /// <summary>
        /// xyz, ijk, i2j2k2, length and width carry state from DoExecute to DoAfterExecute: they
        /// start as theoretical values and are overwritten by ref with the fitted ones.
        /// </summary>
        double length;
        double width;
        public bool DoExecute()
        {
            string PointCloudName = Command.Get<string>(m_PointCloudName);
            double SmoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double MaxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double MaxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool ForceComputation = Command.Get<bool>(m_ForceComputation);
            double Cylinder1 = Command.Get<double>(m_Cylinder1);
            double Cylinder2 = Command.Get<double>(m_Cylinder2);

            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);

            // The thickness offset moves the coordinate along the theoretical ijk before fitting;
            // DoAfterExecute removes it again using ijk as returned by the fit.
            xyz = ActualThicknessExtension.ApplyThickness(m_slot, Command, xyz, ijk);

            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
            length = Command.Get<double>(m_slot.TheoLength);
            width = Command.Get<double>(m_slot.TheoWidth);

            InputParameters inp = new InputParameters(ProcessingName.PN_ROUNDSLOT_DINM);

            // Cylinder1 and Cylinder2 become the lower and upper outlier bounds.
            inp.SetValue(InputParameterId.PI_OUTLIER_LOWER_BOUND, Cylinder1);
            inp.SetValue(InputParameterId.PI_OUTLIER_UPPER_BOUND, Cylinder2);

            inp.SetValue(InputParameterId.PI_MAXIMUM_AVERAGE_DISTANCE, MaxAvgDistance);
            inp.SetValue(InputParameterId.PI_MAXIMUM_DISTANCE, MaxDistBetweenPoints);

            inp.SetValue(InputParameterId.PI_FORCE_COMPUTATION, ForceComputation);
            inp.SetValue(InputParameterId.PI_SMOOTHING_FACTOR, SmoothingFactor);
            // Logging is requested only when it is enabled and the folder already exists;
            // otherwise neither logging parameter is set.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement
                && Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inp.SetValue(InputParameterId.PI_ENABLE_LOGGING, true);
                inp.SetValue(InputParameterId.PI_LOGGING_FOLDER_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // Besides the parameter block, the call gets Cylinder2 + 5 and a fixed 5; with
            // Cylinder2 = 2 that is 7 and 5.
            ExitCode ret = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredRoundslotFeature(
                PointCloudName,
                inp,
                Cylinder2 + 5d,
                5d,
                ref xyz,
                ref ijk,
                ref i2j2k2,
                ref length,
                ref width);

            // ForceComputation feeds both the fit and this validity check; an invalid code throws
            // with Command.ID prefixed to the error text.
            if (!ResharperSDK.IsResultValid(ret, ForceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(ret));
            }
            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Removing the offset before the writes keeps the stored measured coordinate free of
            // thickness.
            xyz = ActualThicknessExtension.RemoveThickness(m_slot, Command, xyz, ijk);

            Command.Set(m_slot.MeasCoord, xyz);
            Command.Set(m_slot.MeasVector, ijk);
            Command.Set(m_slot.MeasAxisVector, i2j2k2);
            Command.Set(m_slot.MeasLength, length);
            Command.Set(m_slot.MeasWidth, width);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex Cmd = Command;

            string ID = Cmd.Get<string>(m_slot.Id);

            // Theoretical entries are localized with the theo helpers, measured entries with the
            // target helpers.
            Point3 transformedTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_slot.TheoCoord);
            Point3 transformedTheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoVector);
            Point3 transformedTheoAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoAxisVector);

            double theoLength = Cmd.Get<double>(m_slot.TheoLength);
            double theoWidth = Cmd.Get<double>(m_slot.TheoWidth);

            Point3 transformedMeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_slot.MeasCoord);
            Point3 transformedMeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
            Point3 transformedMeasAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasAxisVector);

            double measLength = Cmd.Get<double>(m_slot.MeasLength);
            double measWidth = Cmd.Get<double>(m_slot.MeasWidth);

            // The hit count comes from NumberOfPoints.Id and is passed on separately from the hits
            // the loop below adds.
            int numHits = Cmd.Get<int>(m_slot.NumberOfPoints.Id);

            // This starts the measure command; on the same creator it is followed by one
            // AddBasicHit per stored hit and then EndMeasureFeature, all with the slot's dialog
            // visibility.
            InternalCommand = InternalCommandCreator.AddMeasureRoundslot(
                          m_slot.IsVisibleInDialog
                        , ID
                        , transformedTheoCoord
                        , transformedTheoVector
                        , transformedTheoAxisVector
                        , theoLength
                        , theoWidth
                        , transformedMeasCoord
                        , transformedMeasVector
                        , transformedMeasAxisVector
                        , measLength
                        , measWidth
                        , numHits);

            BaseHoleHits baseHits = new BaseHoleHits(Command, m_slot.Id);

            foreach (BasicHit hit in baseHits.Hits)
            {
                // Each hit is localized through TheoAlign, and the same coordinate and vector are
                // passed as both pairs of AddBasicHit.
                Point3 localCoord = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 localVector = Command.TheoAlign.GetLocalizedVector(hit.Vector);

                InternalCommandCreator.AddBasicHit(m_slot.IsVisibleInDialog, localCoord, localVector, localCoord, localVector);
            }

            InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);

            // The feature is added under ID before its command is attached to it.
            Command.InternalAligns.AddFeature(ID);
            Command.InternalAligns.AddCommand(ID, InternalCommand);
        }
        public XmlAddToList ToSerializable() { return null; }

        /// <summary>
        /// Returns the stored theoretical coordinate, without the global transform or thickness
        /// offset used in DoExecute.
        /// </summary>
        public Point3 ProbePosition()
        {
            return Command.Get<Point3>(m_slot.TheoCoord);
        }
    }
}
