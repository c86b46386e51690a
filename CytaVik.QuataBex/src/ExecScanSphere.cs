/*
 * Measures a sphere from a point cloud. DoExecute resolves the parameter strings and builds the
 * global position and vector. It takes the radius from the theoretical diameter and calls the math
 * tools sphere computation, which overwrites position, vector and radius by ref. DoAfterExecute
 * removes thickness and stores those fields as measured coordinate, vector and diameter, so it
 * depends on DoExecute having run. AddCommandToInternalList rebuilds an internal measure-sphere
 * command with one basic hit per stored hit and registers it under the sphere id.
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
using CytaVik.QuataBex.Attributes;

namespace CytaVik.QuataBex
{
    [RentedorToolkitVersion("21.1.3.0")]
    public class ExecScanSphere : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// All parameter lookups and result writes go through Command, so it must be assigned
        /// before use.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        /// <summary>
        /// Null until AddCommandToInternalList assigns it.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Sphere position with thickness applied during computation; DoAfterExecute removes it
        /// before storing.
        /// </summary>
        Point3 xyz = new Point3();
        /// <summary>
        /// Sphere vector, replaced by the one the computation returns.
        /// </summary>
        Point3 ijk = new Point3();

        private SphereInfo m_Sphere;
        /// <summary>
        /// Raw form strings, converted to typed values only when DoExecute calls Command.Get.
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
        /// Half the theoretical diameter on input, the measured radius after the computation,
        /// doubled back when stored.
        /// </summary>
        double radius;

        /// <summary>
        /// Only stores its arguments; the FromAbove and FromBelow defaults here are 0.002 and
        /// 0.008.
        /// </summary>
        public ExecScanSphere(SphereInfo sphere,
            [TranslatableParameterDescription("Scanning|PointCloudName"),
            ProcedureEdit.FormFieldType(typeof(FormFieldPointCloud)),
            ProcedureEdit.FormFieldParameters(ProcedureEdit.FormFieldParameterKeys.Name, ProcedureEdit.FormFieldParameterKeys.Alias)]
            [TranslatableDescription("Scanning|PointCloudNameDescription")] string PointCloudName,
            [TranslatableParameterDescription("Scanning|SmoothingFactor"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter), MinValue = 0, MaxValue = 10)]
            [DefaultValue("0.5")]
            [TranslatableDescription("Scanning|SmoothingFactorDescription")] string SmoothingFactor,

            [TranslatableParameterDescription("Scanning|MaxDistBetweenPoints"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter)), DefaultValue("0.015")]
            [TranslatableDescription("Scanning|MaxDistBetweenPointsDescription")] string MaxDistBetweenPoints,

            [TranslatableParameterDescription("Scanning|MaxAvgDistance"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter)), DefaultValue("0.002")]
            [TranslatableDescription("Scanning|MaxAvgDistanceDescription")] string MaxAvgDistance,

            [TranslatableParameterDescription("Scanning|ForceComputation"),
            ProcedureEdit.FormFieldType(typeof(FormFieldBoolOrParameter)), DefaultValue("True")]
            [TranslatableDescription("Scanning|ForceComputationDescription")] string ForceComputation,

            [TranslatableParameterDescription("Scanning|Cylinder1"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter)), DefaultValue("0")]
            [TranslatableDescription("Scanning|Cylinder1Description")] string Cylinder1,

            [TranslatableParameterDescription("Scanning|Cylinder2"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter)), DefaultValue("0")]
            [TranslatableDescription("Scanning|Cylinder2Description")] string Cylinder2,

            [TranslatableParameterDescription("Scanning|FromAbove"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter)), ProcedureEdit.FormFieldUnit((int)UnitType.Length), DefaultValue("0.002")]
            [TranslatableDescription("Scanning|FromAboveDescription")] string FromAbove,

            [TranslatableParameterDescription("Scanning|FromBelow"),
            ProcedureEdit.FormFieldType(typeof(FormFieldDoubleOrParameter)), ProcedureEdit.FormFieldUnit((int)UnitType.Length), DefaultValue("0.008")]
            [TranslatableDescription("Scanning|FromBelowDescription")] string FromBelow)
        {
            m_Sphere = sphere;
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
            // Cylinder1 and Cylinder2 fill the cylinder nominal inputs; Cylinder1 also sets the
            // first size argument of the computation.
            double ExcludeFromNominalDiameter = Command.Get<double>(m_Cylinder1);
            double ExcludeFromNominalLength = Command.Get<double>(m_Cylinder2);
            double FromAbove = Command.Get<double>(m_FromAbove);
            double FromBelow = Command.Get<double>(m_FromBelow);

            // Find the coordinates of the bounding box
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Sphere.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Sphere.TheoVector);
            // Thickness is applied along ijk before the computation and removed in DoAfterExecute.
            xyz = ActualThicknessExtension.ApplyThickness(m_Sphere, Command, xyz, ijk);
            // A theoretical diameter of 20 gives a starting radius of 10.
            radius = Command.Get<double>(m_Sphere.TheoDiameter.Id) / 2;

            InputParameters inputParameters = new InputParameters(ProcessingName.SphereComputation);
            inputParameters.SetValue(InputParameterId.CylinderNominalDiameter, ExcludeFromNominalDiameter);
            inputParameters.SetValue(InputParameterId.CylinderNominalLength, ExcludeFromNominalLength);
            // FromBelow fills the top distance and the radius minus FromAbove fills the bottom
            // one, e.g. radius 10 and FromAbove 0.002 give 9.998.
            inputParameters.SetValue(InputParameterId.ProbeDistFromSlotTop, FromBelow);
            inputParameters.SetValue(InputParameterId.ProbeDistFromSlotBottom, radius - FromAbove);
            inputParameters.SetValue(InputParameterId.MaxAverageDistance, maxAverageDistance);
            inputParameters.SetValue(InputParameterId.MaxDistBetweenPoints, maxDistBetweenPoints);
            inputParameters.SetValue(InputParameterId.ForceScanning, forceComputation);
            inputParameters.SetValue(InputParameterId.SmoothingFactor, smoothingFactor);
            // Besides the SphereComputation processing name, the SphereComputation input is also
            // set true.
            inputParameters.SetValue(InputParameterId.SphereComputation, true);
            // Logging keys are added only when logging is enabled and its directory exists.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inputParameters.SetValue(InputParameterId.LoggingBool, true);
                inputParameters.SetValue(InputParameterId.LoggingDirectory, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }
            // Size arguments are Cylinder1 plus 5 and a fixed 5, e.g. Cylinder1 0 gives 5 and 5;
            // xyz, ijk and radius return overwritten.
            ExitCode exitCode = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredSphereFeature
                (pCFileName, inputParameters, ExcludeFromNominalDiameter + 5, 5, ref xyz, ref ijk, ref radius);

            // Validity depends on both the exit code and forceComputation; on failure it throws
            // with the command ID and the fields are not stored.
            if (!ResharperSDK.IsResultValid(exitCode, forceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(exitCode));
            }

            return true;
        }

        /// <summary>
        /// The diameter is stored as twice the computed radius, e.g. 9.99 becomes 19.98.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            xyz = ActualThicknessExtension.RemoveThickness(m_Sphere, Command, xyz, ijk);
            Command.Set(m_Sphere.MeasCoord, xyz);
            Command.Set(m_Sphere.MeasVector, ijk);
            Command.Set(m_Sphere.MeasDiameter.Id, radius * 2);
        }

        /// <summary>
        /// Theoretical values are localized with the Theo methods and measured ones with the Target
        /// methods.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex command = Command;
            string id = command.Get<string>(m_Sphere.Id);
            Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Sphere.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Sphere.TheoVector);
            double theoDiameter = command.Get<double>(m_Sphere.TheoDiameter.Id);
            Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Sphere.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Sphere.MeasVector);
            double measDiameter = command.Get<double>(m_Sphere.MeasDiameter.Id);
            int levelCount = command.Get<int>(m_Sphere.NumberOfLevels.Id);
            int pointsPerCount = command.Get<int>(m_Sphere.NumberOfPointsPerLevel.Id);
            // The expected point count is levels times points per level, e.g. 4 levels of 8 give
            // 32.
            int numberOfPoints = levelCount * pointsPerCount;

            InternalCommand = InternalCommandCreator.AddMeasureSphere(m_Sphere.IsVisibleInDialog,
                                                                        id,
                                                                        theoCoord,
                                                                        theoVector,
                                                                        theoDiameter,
                                                                        measCoord,
                                                                        measVector,
                                                                        measDiameter,
                                                                        numberOfPoints);

            // Hits are looked up by the sphere id; none stored means none added.
            BaseHoleHits Hits = new BaseHoleHits(Command, m_Sphere.Id);

            foreach (BasicHit hit in Hits.Hits)
            {
                Point3 measPt = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 measPtVect = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                // Unlike the slot, hits are not shifted by a depth; each point and vector is
                // passed as both measured and theoretical.
                InternalCommandCreator.AddBasicHit(m_Sphere.IsVisibleInDialog, measPt, measPtVect, measPt, measPtVect);
            }

            // Ends the feature opened by AddMeasureSphere, after all its hits.
            InternalCommandCreator.EndMeasureFeature(m_Sphere.IsVisibleInDialog);

            // Registers the sphere id and its internal command with the internal alignments.
            Command.InternalAligns.AddFeature(id);
            Command.InternalAligns.AddCommand(id, InternalCommand);
        }

        /// <summary>
        /// Returns null, so no serializable list entry is produced.
        /// </summary>
        public XmlAddToList ToSerializable() => null;

        /// <summary>
        /// Returns the stored theoretical coordinate without localizing it.
        /// </summary>
        public Point3 ProbePosition() => Command.Get<Point3>(m_Sphere.TheoCoord);
    }
}
