using System;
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
using static CytaVik.Toolkit.MathTools.Transform;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Computes a measured round slot from a scanned point cloud,
    /// limited by a height interval along a plane direction
    /// </summary>
    public class ExecScanIH : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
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
        /// <summary>
        /// Plane direction, converted from global into the part's local frame before it is handed
        /// to the computation as the normal vector.
        /// </summary>
        Point3 dir = new Point3();

        RoundSlotInfo m_slot;
        PlaneInfo m_plane;

        /// <summary>
        /// These hold names of command values, not the values themselves. They are resolved through
        /// Command.Get on every DoExecute, so edits made between runs take effect.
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

        /// <summary>
        /// Nominal length and width before the computation, measured length and width after it.
        /// </summary>
        double length;
        double width;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// The plane supplies only the direction that bounds the height interval. The slot supplies
        /// nominal values and receives the measured ones.
        /// </summary>
        public ExecScanIH(RoundSlotInfo slot, PlaneInfo plane, string PointCloudName, string SmoothingFactor,
                        string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation,
                        string Cylinder1, string Cylinder2, string FromAbove, string FromBelow)
        {
            m_slot = slot;

            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
            m_Cylinder1 = Cylinder1;
            m_Cylinder2 = Cylinder2;
            m_FromAbove = FromAbove;
            m_FromBelow = FromBelow;
            m_plane = plane;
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
            double fromAbove = Command.Get<double>(m_FromAbove);
            double fromBelow = Command.Get<double>(m_FromBelow);
            double actualThickness = Command.Get<double>(m_slot.ActualThickness.Id);
            // With a known thickness, the lower bound is measured from the opposite face. For
            // example, thickness 2 and fromBelow 0.5 give a bound of 1.5. A thickness of zero or
            // less leaves the value unchanged.
            if (actualThickness > 0)
            {
                fromBelow = actualThickness - fromBelow;
            }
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
            // Thickness is applied along the surface vector before the computation and removed
            // again in DoAfterExecute, so the stored measured coordinate stays on the same
            // reference surface as the nominal one.
            xyz = m_slot.ApplyThickness(Command, xyz, ijk);
            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
            dir = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane.TheoVector); // Get direction in global CS
            // A rotation-only transform is used because dir is a direction, and a translation
            // would distort it. The source and target are the same instance, so the conversion
            // happens in place.
            UpdateAlignmentExtensions.GetMachineToPartTransform(Command).TransformPointBack(TransformOptions.RotationOnly, dir, ref dir); // Go from global PQR CS  to local i_C0RB CS
            length = Command.Get<double>(m_slot.TheoLength);
            width = Command.Get<double>(m_slot.TheoWidth);
            InputParameters inputParameters = new InputParameters(ProcessingName.IGHProcessing);
            inputParameters.SetValue(InputParameterId.FeatureProcessing, false);
            // When both bounds are negative, feature processing is switched on and the magnitudes
            // are used. For example, -3 and -1 become 3 and 1, and the swap below then puts them
            // in order. A single negative bound keeps its sign.
            if (fromAbove < 0 && fromBelow < 0)                                                 // From negative to 0
            {                                                                                   
                inputParameters.SetValue(InputParameterId.FeatureProcessing, true);
                fromAbove = Math.Abs(fromAbove);
                fromBelow = Math.Abs(fromBelow);
            }
            // The computation expects MinInterval to be no greater than MaxInterval, whichever
            // side each user value came from.
            if (fromAbove < fromBelow)                                                           // Make sure fromAbove>fromBelow
            {
                double swap = fromAbove;
                fromAbove = fromBelow;
                fromBelow = swap;
            }                            
            inputParameters.SetValue(InputParameterId.MinDistance, cylinder1);                  // Filter cylinder 1
            inputParameters.SetValue(InputParameterId.MaxDistance, cylinder2);                  // Filter cylinder 2
            inputParameters.SetValue(InputParameterId.MinInterval, fromBelow);                  // From Below
            inputParameters.SetValue(InputParameterId.MaxInterval, fromAbove);                  // From Above
            inputParameters.SetValue(InputParameterId.AvgDistance, maxAverageDist);             // Max Avg Distance
            inputParameters.SetValue(InputParameterId.NearestNeighbor, maxDistBetweenPoints);   // Max Dist Between Points
            inputParameters.SetValue(InputParameterId.Force, forceComputation);                 // Force Converty
            inputParameters.SetValue(InputParameterId.SmoothingFactor, smoothingFactor);        // Smoothing Factor
            inputParameters.SetValue(InputParameterId.NormalVector, dir);                       // Plane Direction
            // Logging is switched on only when the configured folder already exists, so a missing
            // path disables it instead of failing the measurement.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement &&
                System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inputParameters.SetValue(InputParameterId.EnableLogging, true);
                inputParameters.SetValue(InputParameterId.Logging_path, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }
            // The two limits are the outer filter radius plus the nominal length or width plus a 5
            // margin. For example, cylinder2 2, length 20 and width 8 give 27 and 15. The ref
            // arguments go in as nominal values and come back as measured values.
            ExitCode exitCode = ((IReshaperSDK)(object)Command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredRoundslotFeature(
                                    pointCloudId, inputParameters, cylinder2 + length + 5, cylinder2 + width + 5, // 5 => Safety margin for radius
                                        ref xyz, ref ijk, ref i2j2k2, ref length, ref width);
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
            // in DoExecute using the measured vector.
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
            // after execution. Both nominal and measured values are converted to local coordinates
            // for the saved file.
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
            // belong to this slot. With no hits, the feature is still created and closed.
            InternalCommand = InternalCommandCreator.AddMeasureRoundslot(m_slot.IsVisibleInDialog, id, theoCoord, theoVector, theoAxisVector,
                                        theoLength, theoWidth, measCoord, measVector, measAxisVector, measLength, measWidth, numberOfPts);
            BaseHoleHits baseHits = new BaseHoleHits(Command, m_slot.Id);
            foreach (BasicHit hit in baseHits.Hits)
            {
                // Expressed in local
                Point3 coordHit = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 vectorHit = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                // The same local point and vector are passed for both the nominal and measured
                // positions of each hit.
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
            // Returns the stored nominal coordinate directly, without the thickness offset or the
            // frame conversion used in DoExecute.
            return Command.Get<Point3>(m_slot.TheoCoord);
        }
        #endregion Methods
    }
}
