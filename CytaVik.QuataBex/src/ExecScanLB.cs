/*
 * Measures a cylinder from a named point cloud through the math-tools cylinder computation, then
 * writes the fitted result back into the command and builds an internal measure-cylinder command
 * from it. The constructor stores only parameter ids, and DoExecute resolves them through
 * Command.Get. DoExecute seeds the shared xyz, ijk and radius fields from the theoretical cylinder
 * and lets the computation refine them by reference. DoAfterExecute must follow, because it reads
 * those same fields to store the measured centre, axis and diameter. AddCommandToInternalList
 * reads the measured values back through the same ids and registers the resulting command with the
 * internal alignments.
 */
using System.IO;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.QuataBex
{
    public class ExecScanLB : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Working centre and axis shared by DoExecute and DoAfterExecute; both are replaced before
        /// the computation uses them.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();

        /// <summary>
        /// Each string below is a key, not a value: DoExecute passes it to Command.Get, so the
        /// numbers are read only when the command runs.
        /// </summary>
        private CylinderInfo m_Cylinder;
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
        /// Filled by DoExecute and refined by the computation through ref; DoAfterExecute turns it
        /// back into a diameter.
        /// </summary>
        private double radius;

        /// <summary>
        /// Stores ids only and reads nothing from Command, so Command and the other properties need
        /// only be assigned before DoExecute runs.
        /// </summary>
        public ExecScanLB(CylinderInfo cylinder,
            string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints,
            string MaxAvgDistance, string ForceComputation, string Cylinder1,
            string Cylinder2, string FromBelow, string FromAbove)
        {
            m_Cylinder = cylinder;
            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
            m_Cylinder1 = Cylinder1;
            m_Cylinder2 = Cylinder2;
            m_FromBelow = FromBelow;
            m_FromAbove = FromAbove;
        }

        /// <summary>
        /// Resolves every parameter, runs the computation and throws on an invalid result; it
        /// returns true whenever it does not throw.
        /// </summary>
        public bool DoExecute()
        {
            string PointCloudName = Command.Get<string>(m_PointCloudName);
            double SmoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double MaxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double MaxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool ComputeOutsideLayers = Command.Get<bool>(m_ForceComputation);
            double Cylinder1 = Command.Get<double>(m_Cylinder1);
            double Cylinder2 = Command.Get<double>(m_Cylinder2);
            // FromAbove feeds OutsideDistance2 and FromBelow feeds OutsideDistance1, and the
            // parameter block below keeps that pairing.
            double OutsideDistance2 = Command.Get<double>(m_FromAbove);
            double OutsideDistance1 = Command.Get<double>(m_FromBelow);

            // Converts the theoretical centre and axis to global target values, then offsets the
            // centre by the feature's thickness along ijk; DoAfterExecute undoes this with
            // RemoveThickness.
            this.xyz = LocalizeCoordinates.GetGlobalTargetCoord(this.Command, m_Cylinder.TheoCoord);
            this.ijk = LocalizeCoordinates.GetGlobalTargetVector(this.Command, m_Cylinder.TheoVector);
            this.xyz = m_Cylinder.ApplyThickness(this.Command, this.xyz, this.ijk);

            // Starting radius from the theoretical diameter: a diameter of 10.0 gives 5.0.
            this.radius = this.Command.Get<double>(m_Cylinder.TheoDiameter.Id) / 2;
            double height = this.Command.Get<double>(m_Cylinder.TheoLength.Id);

            // Uses the plain ScanCylinder processing.
            InputParameters processingParams = new InputParameters(CytaVik.Toolkit.MathTools.Reshaper.VWMM.ProcessingName.ScanCylinder);
            processingParams.SetValue(InputParameterId.SupportPlane1, Cylinder1);
            processingParams.SetValue(InputParameterId.SupportPlane2, Cylinder2);
            processingParams.SetValue(InputParameterId.OutsideDistance1, OutsideDistance1);
            processingParams.SetValue(InputParameterId.OutsideDistance2, OutsideDistance2);
            processingParams.SetValue(InputParameterId.MaxAverageDistance, MaxAvgDistance);
            processingParams.SetValue(InputParameterId.MaxDistBetweenPoints, MaxDistBetweenPoints);
            processingParams.SetValue(InputParameterId.ComputeOutsideLayers, ComputeOutsideLayers);
            processingParams.SetValue(InputParameterId.SmoothingFactor, SmoothingFactor);

            // The logging parameters are set only when logging is enabled and the folder already
            // exists; otherwise they are left out.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement &&
                Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                processingParams.SetValue(InputParameterId.EnableLoggingOpticalMeasurement,
                    true);
                processingParams.SetValue(InputParameterId.LoggingOpticalMeasurementPath,
                  Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // The cast goes through object, so the compiler does not check it and a
            // MathToolsManager that lacks IReshaperSDK fails at run time. The lengths are widened
            // by 5.0, so Cylinder2 20 and height 40 pass 25 and 45, while the unwidened height is
            // also passed as the last argument.
            ExitCode exitCode = ((IReshaperSDK)(object)this.Command.CommandManager.PartProgramManager.MathToolsManager)
             .computeMeasuredCylinderFeature(
                PointCloudName,
                processingParams,
                Cylinder2 + 5.0,
                height + 5.0,
                ref this.xyz,
                ref this.ijk,
                ref this.radius,
                height
            );

            // Validity depends on ComputeOutsideLayers as well as on the exit code; a failure
            // yields a message of the form "ID: error text".
            if (!ResharperSDK.IsResultValid(exitCode, ComputeOutsideLayers))
            {
                throw new ExecutionException(this.Command.ID + ": " +
                    ResharperSDK.GetErrorString(exitCode));
            }
            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Removes the thickness offset from the refined centre, using the refined axis.
            this.xyz = m_Cylinder.RemoveThickness(Command, xyz, ijk);
            this.Command.Set(m_Cylinder.MeasCoord, this.xyz);
            this.Command.Set(m_Cylinder.MeasVector, this.ijk);
            // Stores a diameter again: a fitted radius of 5.02 is stored as 10.04.
            this.Command.Set(m_Cylinder.MeasDiameter.Id, this.radius * 2);
        }

        /// <summary>
        /// Builds the internal measure-cylinder command from theoretical and measured values read
        /// through Command.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            var Command = this.Command;
            var nameLfsFeat = Command.Get<string>(m_Cylinder.Id);

            var theoCoords = LocalizeCoordinates.GetLocalTheoCoord(this.Command, m_Cylinder.TheoCoord);
            var theoVector = LocalizeCoordinates.GetLocalTheoVector(this.Command, m_Cylinder.TheoVector);
            var dimensionA = Command.Get<double>(m_Cylinder.TheoDiameter.Id);
            var dimensionB = Command.Get<double>(m_Cylinder.TheoLength.Id);
            var measCoords = LocalizeCoordinates.GetLocalTargetCoord(this.Command, m_Cylinder.MeasCoord);
            var measVector = LocalizeCoordinates.GetLocalTargetVector(this.Command, m_Cylinder.MeasVector);
            var dimensionA1 = Command.Get<double>(m_Cylinder.MeasDiameter.Id);
            var dimensionB1 = Command.Get<double>(m_Cylinder.MeasLength.Id);
            int explicitNOL = Command.Get<int>(m_Cylinder.NumberOfLevels.Id);
            int explicitPPL = Command.Get<int>(m_Cylinder.NumberOfPointsPerLevel.Id);
            // Total point count is levels times points per level, so 3 levels of 8 points give 24.
            int explicitNOP = explicitNOL * explicitPPL;

            // Kept in InternalCommand so that it can be attached to the internal alignments below.
            InternalCommand = this.InternalCommandCreator.AddMeasureCylinder(m_Cylinder.IsVisibleInDialog,
                nameLfsFeat, theoCoords, theoVector, dimensionA, dimensionB, measCoords, measVector,
                dimensionA1, dimensionB1, explicitNOP);

            // Add hits 
            BaseHoleHits hits = new BaseHoleHits(this.Command, m_Cylinder.Id);
            // Each stored hit is localized through TheoAlign.
            foreach (BasicHit hit in hits.Hits)
            {
                var xyz = this.Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                var ijk = this.Command.TheoAlign.GetLocalizedVector(hit.Vector);
                // The same localized point and vector fill both pairs of the hit.
                this.InternalCommandCreator.AddBasicHit(m_Cylinder.IsVisibleInDialog, xyz, ijk, xyz, ijk);
            }

            // Closes the measure feature only after all hits are added.
            this.InternalCommandCreator.EndMeasureFeature(m_Cylinder.IsVisibleInDialog);
            // The feature is registered by name before its command is attached under that name.
            this.Command.InternalAligns.AddFeature(nameLfsFeat);
            this.Command.InternalAligns.AddCommand(nameLfsFeat, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            return null;
        }

        /// <summary>
        /// Returns the raw theoretical coordinate, with no localization and no thickness offset.
        /// </summary>
        public Point3 ProbePosition()
        {
            return this.Command.Get<Point3>(m_Cylinder.TheoCoord);
        }
    }
}
