/*
 * Measures a round slot from a point cloud. DoExecute resolves the stored parameter strings
 * through Command and builds the slot's global position, normal, axis and plane direction. It
 * passes these with an InputParameters set to the math tools round-slot computation, which
 * overwrites the position, vectors and sizes by ref. The fields xyz, ijk, i2j2k2, length and width
 * carry those results to DoAfterExecute, which writes them to the slot's measured fields, so
 * DoExecute has to run first or the initial defaults are stored. AddCommandToInternalList reads
 * theoretical and measured values back and builds an internal measure-roundslot command with its
 * hits.
 */
using System.ComponentModel;
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CommandFactory.Internal;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using static CytaVik.Toolkit.MathTools.Transform;
using CytaVik.QuataBex.Attributes;

namespace CytaVik.QuataBex
{
    [RentedorToolkitVersion("21.1.3.0")]
    public class ExecScanDH : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// Every parameter is resolved and every result stored through Command, so it must be
        /// assigned before any method here runs.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        /// <summary>
        /// Stays null until AddCommandToInternalList assigns the command built for the slot.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Slot position in global target coordinates; holds thickness applied during computation
        /// and has it removed in DoAfterExecute.
        /// </summary>
        Point3 xyz = new Point3();
        /// <summary>
        /// Slot normal vector, replaced by the measured one when the computation returns.
        /// </summary>
        Point3 ijk = new Point3();
        /// <summary>
        /// Axis vector along the slot length, refined by the computation and stored as the measured
        /// axis vector.
        /// </summary>
        Point3 i2j2k2 = new Point3();
        /// <summary>
        /// Plane vector after the rotation-only back transform; it goes in as an input value, not
        /// by ref, so the computation does not return it.
        /// </summary>
        Point3 i3j3k3 = new Point3();

        private RoundSlotInfo m_slot;
        private PlaneInfo m_plane;
        /// <summary>
        /// These fields keep the raw form strings, which are only turned into typed values by
        /// Command.Get inside DoExecute.
        /// </summary>
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        private string m_Cylinder1;
        private string m_Cylinder2;
        private string m_FromAbove;
        private string m_FromBelow;
        /// <summary>
        /// Seeded with the theoretical length and width in DoExecute, then overwritten by ref with
        /// the measured sizes.
        /// </summary>
        double length;
        double width;

        /// <summary>
        /// Only stores its arguments; the attributes define the form fields, their defaults and,
        /// for SmoothingFactor, the 0 to 10 range.
        /// </summary>
        public ExecScanDH(RoundSlotInfo slot,
            PlaneInfo plane,
            [TranslatableParameterDescription("Scanning|PointCloudName"),
            ProcedureEdit.FormFieldType(typeof(FormFieldPointCloud)),
            ProcedureEdit.FormFieldParameters(ProcedureEdit.FormFieldParameterKeys.Name, ProcedureEdit.FormFieldParameterKeys.Alias)]
            [TranslatableDescription("Scanning|PointCloudNameDescription")] string PointCloudName,
            [TranslatableParameterDescription("Scanning|SmoothingFactor"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter), MinValue = 0, MaxValue = 10)]
            [DefaultValue("0.5")]
            [TranslatableDescription("Scanning|SmoothingFactorDescription")] string SmoothingFactor,
            [TranslatableParameterDescription("Scanning|MaxDistBetweenPoints"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter))]
            [DefaultValue("0.015")]
            [TranslatableDescription("Scanning|MaxDistBetweenPointsDescription")] string MaxDistBetweenPoints,
            [TranslatableParameterDescription("Scanning|MaxAvgDistance"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter)),
            DefaultValue("0.002")]
            [TranslatableDescription("Scanning|MaxAvgDistanceDescription")] string MaxAvgDistance,
            [TranslatableParameterDescription("Scanning|ForceComputation"),
            ProcedureEdit.FormFieldType(typeof(FormFieldBoolOrParameter)),
            DefaultValue("True")]
            [TranslatableDescription("Scanning|ForceComputationDescription")] string ForceComputation,
            [TranslatableParameterDescription("Scanning|Cylinder1"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter))]
            [DefaultValue("0")]
            [TranslatableDescription("Scanning|Cylinder1Description")] string Cylinder1,
            [TranslatableParameterDescription("Scanning|Cylinder2"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter))]
            [DefaultValue("0")]
            [TranslatableDescription("Scanning|Cylinder2Description")] string Cylinder2,
            [TranslatableParameterDescription("Scanning|FromAbove"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter)), ProcedureEdit.FormFieldUnit((int)UnitType.Length)]
            [DefaultValue("0.001")]
            [TranslatableDescription("Scanning|FromAboveDescription")] string FromAbove,
            [TranslatableParameterDescription("Scanning|FromBelow"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter)), ProcedureEdit.FormFieldUnit((int)UnitType.Length)]
            [DefaultValue("0.003")]
            [TranslatableDescription("Scanning|FromBelowDescription")] string FromBelow)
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
            m_FromAbove = FromAbove;
            m_FromBelow = FromBelow;
        }

        public bool DoExecute()
        {
            // Gather parameters
            string pCFileName = Command.Get<string>(m_PointCloudName);
            double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAverageDistance = Command.Get<double>(m_MaxAvgDistance);
            bool forceComputation = Command.Get<bool>(m_ForceComputation);
            // Cylinder1 and Cylinder2 become the cylinder nominal diameter and length inputs; the
            // diameter also feeds both size arguments of the computation call.
            double ExcludeFromNominalDiameter = Command.Get<double>(m_Cylinder1);
            double ExcludeFromNominalLength = Command.Get<double>(m_Cylinder2);
            double FromAbove = Command.Get<double>(m_FromAbove);
            double FromBelow = Command.Get<double>(m_FromBelow);

            // Find the coordinates of the bounding box
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);
            // Thickness is applied along ijk after localizing, so the computation starts from the
            // offset position; DoAfterExecute removes it again using the returned ijk.
            xyz = ActualThicknessExtension.ApplyThickness(m_slot, Command, xyz, ijk);

            // Vector axis along longueur
            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);

            // Vector axis along width
            i3j3k3 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane.TheoVector);
            // Only the rotation is undone, since a direction vector must not be translated; the
            // result is written back into i3j3k3 through ref.
            MachineAlignment._Machines.activeProgram().getCurrentMachine().getPartProgram().getAlignment().getCurrentTransform().TransformPointBack(TransformOptions.Rotation, i3j3k3, ref i3j3k3);

            // temporay variable for width and length
            length = Command.Get<double>(m_slot.TheoLength);
            width = Command.Get<double>(m_slot.TheoWidth);

            // DoubleSlotComputation selects the processing; FromAbove and FromBelow map directly
            // to the top and bottom probe distances.
            InputParameters inputParameters = new InputParameters(ProcessingName.DoubleSlotComputation);
            inputParameters.SetValue(InputParameterId.CylinderNominalDiameter, ExcludeFromNominalDiameter);
            inputParameters.SetValue(InputParameterId.CylinderNominalLength, ExcludeFromNominalLength);
            inputParameters.SetValue(InputParameterId.ProbeDistFromSlotTop, FromAbove);
            inputParameters.SetValue(InputParameterId.ProbeDistFromSlotBottom, FromBelow);
            inputParameters.SetValue(InputParameterId.MaxAverageDistance, maxAverageDistance);
            inputParameters.SetValue(InputParameterId.MaxDistBetweenPoints, maxDistBetweenPoints);
            inputParameters.SetValue(InputParameterId.ForceScanning, forceComputation);
            inputParameters.SetValue(InputParameterId.SmoothingFactor, smoothingFactor);
            inputParameters.SetValue(InputParameterId.DirectionVector, i3j3k3);

            // Logging keys are added only when logging is enabled and the directory exists;
            // otherwise the inputs carry none.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inputParameters.SetValue(InputParameterId.LoggingBool, true);
                inputParameters.SetValue(InputParameterId.LoggingDirectory, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }
            // The two size arguments are the diameter plus 5 and the diameter plus width plus 5,
            // e.g. Cylinder1 0 and width 10 give 5 and 15; xyz, ijk, i2j2k2, length and width come
            // back overwritten.
            ExitCode exitCode = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredRoundslotFeature(pCFileName,
                inputParameters, ExcludeFromNominalDiameter + 5, ExcludeFromNominalDiameter + width + 5, ref xyz, ref ijk, ref i2j2k2, ref length, ref width);

            // Validity is judged from both the exit code and forceComputation; on failure the
            // error text is prefixed with the command ID and nothing is stored.
            if (!ResharperSDK.IsResultValid(exitCode, forceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(exitCode));
            }

            return true;
        }

        /// <summary>
        /// Stores the values left in the fields by DoExecute; thickness is removed before the
        /// position is written, matching its application before the computation.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            xyz = ActualThicknessExtension.RemoveThickness(m_slot, Command, xyz, ijk);
            Command.Set(m_slot.MeasCoord, xyz);
            Command.Set(m_slot.MeasVector, ijk);
            // set length and angle from answer
            Command.Set(m_slot.MeasAxisVector, i2j2k2);
            Command.Set(m_slot.MeasLength, length);
            Command.Set(m_slot.MeasWidth, width);
        }

        /// <summary>
        /// Localizes theoretical values with the Theo methods and measured ones with the Target
        /// methods before passing both to the internal command.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex command = Command;
            string id = command.Get<string>(m_slot.Id);
            Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_slot.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoVector);
            Point3 theoAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoAxisVector);
            double theoWidth = command.Get<double>(m_slot.TheoWidth);
            double theoLength = command.Get<double>(m_slot.TheoLength);
            Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_slot.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
            Point3 measAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasAxisVector);
            double measWidth = command.Get<double>(m_slot.MeasWidth);
            double measLength = command.Get<double>(m_slot.MeasLength);

            // Depth is read once and used below to shift every hit.
            double depth = command.Get<double>(m_slot.Depth.Id);
            int numberOfPoint = command.Get<int>(m_slot.NumberOfPoints.Id);

            InternalCommand = InternalCommandCreator.AddMeasureRoundslot(m_slot.IsVisibleInDialog,
                                                                        id,
                                                                        theoCoord,
                                                                        theoVector,
                                                                        theoAxisVector,
                                                                        theoLength,
                                                                        theoWidth,
                                                                        measCoord,
                                                                        measVector,
                                                                        measAxisVector,
                                                                        measLength,
                                                                        measWidth,
                                                                        numberOfPoint);

            // Hits are looked up by the slot id, so the loop adds nothing if none are stored for
            // it.
            BaseHoleHits Hits = new BaseHoleHits(Command, m_slot.Id);

            foreach (BasicHit hit in Hits.Hits)
            {
                Point3 measPt = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 measPtVect = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                // Each hit moves along its own vector by depth, e.g. a hit at z 0 with vector
                // (0,0,1) and depth 2 ends at z 2.
                measPt += measPtVect * depth;
                InternalCommandCreator.AddBasicHit(m_slot.IsVisibleInDialog,
                                                    measPt,
                                                    measPtVect,
                                                    measPt, // same as measured point
                                                    measPtVect); // same as measured point
            }

            // Closes the feature opened by AddMeasureRoundslot; the hits must be added between
            // these two calls.
            InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);

            // Registers the slot id and its internal command with the internal alignments.
            Command.InternalAligns.AddFeature(id);
            Command.InternalAligns.AddCommand(id, InternalCommand);
        }

        /// <summary>
        /// Returns null, so this command yields no serializable list entry.
        /// </summary>
        public XmlAddToList ToSerializable() => null;

        /// <summary>
        /// Returns the theoretical coordinate as stored, without localizing it.
        /// </summary>
        public Point3 ProbePosition() => Command.Get<Point3>(m_slot.TheoCoord);
    }
}
