using System.Linq;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.Exceptions;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Computes a measured round slot from a scanned point cloud
    /// </summary>
    public class ExecScanIGNM : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        #region Properties
        /// <summary>
        /// Command interface accessed only through IExecuteCommand
        /// </summary>
        public IQuataBex Command { private get; set; }

        /// <summary>
        /// AF_DMIS ExecutionManager accessed only through IExecuteCommand
        /// </summary>
        public IExecutionManager ExecutionManager { private get; set; }

        /// <summary>
        /// Used for creating sub-commands, e.g. elements of a Sheetmetal strategy
        /// </summary>
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        /// <summary>
        /// AF_DMIS GraphicsManager accessed only through IExecuteCommand
        /// </summary>
        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Set by AddCommandToInternalList to the round slot sub-command it creates, and stays null
        /// until that method runs.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Working slot values passed by ref to the round slot computation. They are seeded with
        /// nominal values in DoExecute and hold the measured result afterwards, so DoAfterExecute
        /// must run after DoExecute on the same instance.
        /// </summary>
        Point3 xyz = new Point3();
        Point3 ijk = new Point3();
        Point3 i2j2k2 = new Point3();

        RoundSlotInfo m_slot;

        /// <summary>
        /// These hold names of command values, resolved through Command.Get on every DoExecute.
        /// Unlike ExecScanIH, this command has no height interval or plane direction.
        /// </summary>
        string m_PointCloudName;
        string m_SmoothingFactor;
        string m_MaxDistBetweenPoints;
        string m_MaxAvgDistance;
        string m_ForceComputation;
        string m_Cylinder1;
        string m_Cylinder2;

        double length;
        double width;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Only radial filtering is configured here. There are no interval bounds and no plane.
        /// </summary>
        public ExecScanIGNM(RoundSlotInfo slot, string PointCloudName, string SmoothingFactor,
                        string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation,
            string Cylinder1, string Cylinder2)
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

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Executes during Teach or Using mode
        /// Places results back into the AF_DMIS
        /// </summary>
        public bool DoExecute()
        {
            string pointCloudId = Command.Get<string>(m_PointCloudName);
            double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAverageDist = Command.Get<double>(m_MaxAvgDistance);
            bool forceComputation = Command.Get<bool>(m_ForceComputation);
            double cylinder1 = Command.Get<double>(m_Cylinder1);
            double cylinder2 = Command.Get<double>(m_Cylinder2);
            // The filter cylinders are accepted in either order. After the swap, cylinder1 is the
            // inner bound and cylinder2 the outer bound.
            if (cylinder2 < cylinder1)
            {
                double swap = cylinder1;
                cylinder1 = cylinder2;
                cylinder2 = swap;
            }
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);
            // Thickness is applied along the surface vector here and removed again in
            // DoAfterExecute, keeping the stored coordinate on the nominal reference surface.
            xyz = m_slot.ApplyThickness(Command, xyz, ijk);
            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
            length = Command.Get<double>(m_slot.TheoLength);
            width = Command.Get<double>(m_slot.TheoWidth);
            InputParameters inputParameters = new InputParameters(ProcessingName.IGNMProcessing);
            inputParameters.SetValue(InputParameterId.MinDistance, cylinder1);                  // Filter cylinder 1
            inputParameters.SetValue(InputParameterId.MaxDistance, cylinder2);                  // Filter cylinder 2
            inputParameters.SetValue(InputParameterId.AvgDistance, maxAverageDist);             // Max Avg Distance
            inputParameters.SetValue(InputParameterId.NearestNeighbor, maxDistBetweenPoints);   // Max Dist Between Points
            inputParameters.SetValue(InputParameterId.Force, forceComputation);                 // Force Converty
            inputParameters.SetValue(InputParameterId.SmoothingFactor, smoothingFactor);        // Smoothing Factor
            // Logging is switched on only when the configured folder already exists, so a missing
            // path disables it instead of failing the measurement.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement &&
                System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inputParameters.SetValue(InputParameterId.EnableLogging, true);
                inputParameters.SetValue(InputParameterId.Logging_path, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }
            // The first limit is the outer filter radius plus the nominal length plus a 5 margin.
            // For example, cylinder2 2 and length 20 give 27. The second limit is the constant 10,
            // not derived from the width as in ExecScanIH.
            ExitCode exitCode = ((IReshaperSDK)(object)Command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredRoundslotFeature(
                                    pointCloudId, inputParameters, cylinder2 + length + 5, 10,                    // 5 => Safety margin for radius
                                        ref xyz, ref ijk, ref i2j2k2, ref length, ref width);
            // A rejected result throws before any measured value is stored.
            if (!ResharperSDK.IsResultValid(exitCode, forceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(exitCode));
            }
            return true;
        }

        /// <summary>
        /// Executes after DoExecute is run
        /// Stores the measured results of the slot
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // This must run before the coordinate is stored, to undo the thickness offset applied
            // in DoExecute.
            xyz = m_slot.RemoveThickness(Command, xyz, ijk);
            Command.Set(m_slot.MeasCoord, xyz);
            Command.Set(m_slot.MeasVector, ijk);
            Command.Set(m_slot.MeasAxisVector, i2j2k2);
            Command.Set(m_slot.MeasLength, length);
            Command.Set(m_slot.MeasWidth, width);
        }

        /// <summary>
        /// Create and fill up the InternalCommand 
        /// This command will get saved to the VWMP file
        /// When a VWMP is loaded, it will use the PartProgramManager as it's factory,
        ///     and create an instance of IToolkitCommand
        /// </summary>
        /// <param name="CreatePCDCommand">
        ///                 true - creates the Probe, RTD 903, and other low-level commands
        ///                 false - the Command is an high-level Command, Probe and such
        ///                           are already added outside of the routine
        /// </param>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Reads back the measured values stored by DoAfterExecute, so this is only meaningful
            // after execution.
            IQuataBex command = Command;
            string id = command.Get<string>(m_slot.Id);
            Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_slot.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoVector);
            Point3 theoAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoAxisVector);
            double theoLength = command.Get<double>(m_slot.TheoLength);
            double theoWidth = command.Get<double>(m_slot.TheoWidth);
            Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_slot.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
            Point3 measAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasAxisVector);
            double measLength = command.Get<double>(m_slot.MeasLength);
            double measWidth = command.Get<double>(m_slot.MeasWidth);
            int numberOfPts = command.Get<int>(m_slot.NumberOfPoints.Id);

            // Hits must be added between AddMeasureRoundslot and EndMeasureFeature so that they
            // belong to this slot.
            InternalCommand = InternalCommandCreator.AddMeasureRoundslot(m_slot.IsVisibleInDialog, id, theoCoord, theoVector, theoAxisVector,
                                        theoLength, theoWidth, measCoord, measVector, measAxisVector, measLength, measWidth, numberOfPts);
            BaseHoleHits baseHits = new BaseHoleHits(Command, m_slot.Id);
            foreach (BasicHit hit in baseHits.Hits)
            {
                // Expressed in local
                Point3 coordHit = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 vectorHit = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                InternalCommandCreator.AddBasicHit(m_slot.IsVisibleInDialog, coordHit, vectorHit, coordHit, vectorHit);
            }
            InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);
            // Registers the feature ID before attaching the command under it.
            Command.InternalAligns.AddFeature(id);
            Command.InternalAligns.AddCommand(id, InternalCommand);
        }

        /// <summary>
        /// Used to serialize a command to disk
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return null;
        }

        /// <summary>
        /// Returns the global CMM coordinate of the probe for this command
        /// Used to simulate where the machine will probe on this command implementation
        /// </summary>
        public Point3 ProbePosition()
        {
            // Returns the stored nominal coordinate directly, without the thickness offset applied
            // in DoExecute.
            return Command.Get<Point3>(m_slot.TheoCoord);
        }
        #endregion Methods
    }
}
