/*
 * Fits a measured square slot to a named point cloud, using a plane's vector as an extra
 * direction, and adds the result to the internal command list. DoExecute resolves the stored
 * parameter keys and converts the slot's theoretical coordinate, vector and axis vector, plus the
 * plane vector, into global target values. It offsets the coordinate for thickness and calls
 * computeMeasuredSquareslotFeature, which replaces the slot fields by ref. DoAfterExecute removes
 * the offset and writes the fields to the slot's measured entries. AddCommandToInternalList reads
 * them back in local coordinates and emits a measure command, its hits and an end call under the
 * slot id.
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
    public class ExecScanEHNM : IExecutionToolkitCommand
                            , IScriptingCommand
                            , IAfterExecutableToolkitCommand
                            , ICommandMoveProbe
    {
        /// <summary>
        /// Setter-only: all lookups and result writes go through Command, so it must be assigned
        /// before any method below runs.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Set by AddCommandToInternalList to the command from AddMeasureSquareslot; null before
        /// that.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        private SquareSlotInfo m_slot;
        /// <summary>
        /// m_plane is read only in DoExecute, to build the vector passed as PI_ZVECTOR.
        /// </summary>
        private PlaneInfo m_plane;

        /// <summary>
        /// These are keys resolved by Command.Get at each DoExecute, not the values.
        /// </summary>
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        private string m_Cylinder1;
        private string m_Cylinder2;

        public ExecScanEHNM(SquareSlotInfo slot, PlaneInfo plane, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
        {
            m_slot = slot;
            m_plane = plane;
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
        /// i3j3k3 is input only: it goes into the parameter block and is neither passed by ref nor
        /// written back in DoAfterExecute.
        /// </summary>
        Point3 i3j3k3 = new Point3();
        /// <summary>
        /// length and width start as theoretical values and are overwritten by ref with the fitted
        /// ones; xyz, ijk and i2j2k2 likewise carry results to DoAfterExecute.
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

            // The coordinate is offset along the theoretical ijk here; DoAfterExecute removes the
            // offset using the fitted ijk.
            xyz = ActualThicknessExtension.ApplyThickness(m_slot, Command, xyz, ijk);

            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);

            i3j3k3 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane.TheoVector);
            // The plane vector is transformed back through the machine-to-part transform with the
            // vector option, in place, before it is stored as PI_ZVECTOR.
            Command.GetMachineToPartTransform().TransformPointBack(Toolkit.MathTools.Transform.TransformOptions.Vector, i3j3k3, ref i3j3k3);

            length = Command.Get<double>(m_slot.TheoLength);
            // width is read here, before the call, so the width term in the fourth argument is the
            // theoretical width.
            width = Command.Get<double>(m_slot.TheoWidth);

            InputParameters inp = new InputParameters(ProcessingName.PN_ROUNDSLOT_DIOM);

            // Cylinder1 and Cylinder2 become the lower and upper outlier bounds.
            inp.SetValue(InputParameterId.PI_OUTLIER_LOWER_BOUND, Cylinder1);
            inp.SetValue(InputParameterId.PI_OUTLIER_UPPER_BOUND, Cylinder2);

            inp.SetValue(InputParameterId.PI_MAXIMUM_AVERAGE_DISTANCE, MaxAvgDistance);
            inp.SetValue(InputParameterId.PI_MAXIMUM_DISTANCE, MaxDistBetweenPoints);

            inp.SetValue(InputParameterId.PI_FORCE_COMPUTATION, ForceComputation);
            inp.SetValue(InputParameterId.PI_SMOOTHING_FACTOR, SmoothingFactor);
            inp.SetValue(InputParameterId.PI_ZVECTOR, i3j3k3);
            // Both logging parameters are set only when logging is enabled and the folder already
            // exists.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement
                && Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inp.SetValue(InputParameterId.PI_ENABLE_LOGGING, true);
                inp.SetValue(InputParameterId.PI_LOGGING_FOLDER_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // With Cylinder2 = 2 and a theoretical width of 10, the two numeric arguments are 2 +
            // 5 = 7 and 2 + 10 + 5 = 17.
            ExitCode ret = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredSquareslotFeature(
                PointCloudName,
                inp,
                Cylinder2 + 5d,
                Cylinder2 + width + 5d,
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

            // These measured entries are what AddCommandToInternalList later reads back in local
            // coordinates.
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

            // The hit count comes from NumberOfPoints.Id, separate from the hits the loop below
            // adds.
            int numHits = Cmd.Get<int>(m_slot.NumberOfPoints.Id);

            // This starts the measure command; the AddBasicHit calls and EndMeasureFeature follow
            // on the same creator in that order, with the slot's dialog visibility.
            InternalCommand = InternalCommandCreator.AddMeasureSquareslot(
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
        /// offset applied in DoExecute.
        /// </summary>
        public Point3 ProbePosition()
        {
            return Command.Get<Point3>(m_slot.TheoCoord);
        }
    }
}
