/*
 * Measures a round slot from a scanned point cloud and writes the result back into the command
 * data. DoExecute resolves the stored parameter keys through Command and seeds the slot position,
 * direction, axis, length and width from theoretical values in global coordinates. It passes them
 * by reference to the math tools round-slot computation, which overwrites them. DoAfterExecute
 * takes those same fields, removes the thickness offset and writes them to the measured slot
 * entries, so it depends on DoExecute having run first. AddCommandToInternalList reads the
 * theoretical and measured entries back in local coordinates to build an internal measure command
 * and its hits.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command;
using System.Xml.Serialization;
using static CytaVik.Toolkit.MathTools.Transform;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// The working geometry lives in instance fields that DoExecute fills and DoAfterExecute reads;
    /// it is not passed between the two calls.
    /// </summary>
    public class ExecScanDHNM : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// These services can only be set from outside. Command must be assigned before DoExecute,
        /// DoAfterExecute, AddCommandToInternalList or ProbePosition runs, because each of them
        /// reads through it.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Set by AddCommandToInternalList to the measure command it creates, which is also
        /// registered in InternalAligns under the slot Id.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Slot position: seeded in DoExecute with the global theoretical coordinate plus
        /// thickness, replaced by the computed value, then stripped of thickness in DoAfterExecute.
        /// </summary>
        private Point3 xyz = new Point3();
        /// <summary>
        /// Slot direction, seeded from the theoretical vector and refined by the computation; it is
        /// also the direction along which thickness is added and removed.
        /// </summary>
        private Point3 ijk = new Point3();
        /// <summary>
        /// Slot axis direction, seeded from the theoretical axis vector and refined by the
        /// computation.
        /// </summary>
        private Point3 i2j2k2 = new Point3();
        /// <summary>
        /// Plane direction, moved back through the machine-to-part transform and given as the
        /// edMtoPMatrix input; it is never written to a measured entry.
        /// </summary>
        private Point3 i3j3k3 = new Point3();
        private RoundSlotInfo m_slot;
        private PlaneInfo m_plane;

        /// <summary>
        /// These strings are keys, not values. DoExecute resolves each one through Command.Get at
        /// execution time, so it uses whatever the referenced data holds then.
        /// </summary>
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        private string m_Cylinder1;
        private string m_Cylinder2;
        /// <summary>
        /// Seeded from the theoretical length and width, then overwritten by the computation. Width
        /// is still the theoretical value when it sizes the range arguments.
        /// </summary>
        private double length;
        private double width;
        /// <summary>
        /// Only stores the slot, the plane and the keys; nothing is resolved until DoExecute.
        /// </summary>
        public ExecScanDHNM(RoundSlotInfo slot, PlaneInfo plane, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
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
            // Offsets the seed position by the thickness along ijk, so ijk must be set first.
            // DoAfterExecute reverses this on the computed result.
            xyz = ActualThicknessExtension.ApplyThickness(m_slot, Command, xyz, ijk);
            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
            i3j3k3 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane.TheoVector);
            // Transforms the plane vector in place with TransformPointBack before it reaches the
            // computation.
            Command.GetMachineToPartTransform().TransformPointBack(TransformOptions.eTransform, i3j3k3, ref i3j3k3);
            length = Command.Get<double>(m_slot.TheoLength);
            width = Command.Get<double>(m_slot.TheoWidth);
            // Parameters for the eFindRoundslot processing; the resolved values are attached by id
            // below.
            var parameters = new InputParameters(Toolkit.MathTools.Reshaper.VWMM.ProcessingName.eFindRoundslot);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edCylinder1Diameter, Cylinder1);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edCylinder2Diameter, Cylinder2);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edDist, MaxAvgDistance);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edMaxVectorsAngle, MaxDistBetweenPoints);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edForceComputation, ForceComputation);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edSmoothingFactor, SmoothingFactor);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edMtoPMatrix, i3j3k3);
            // Logging is turned on only when it is enabled and its folder already exists; if the
            // folder is missing, logging stays off without an error.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.eFlagLogMode, true);
                parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.eLogFolderMode, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }
            // All five geometry values go in by reference as seeds and come back as the measured
            // result. The two numeric arguments come from the second cylinder diameter and the
            // theoretical width: Cylinder2 = 10 and width = 8 give 15 and 23.
            var err = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredRoundslotFeature(PointCloudName, parameters, Cylinder2 + 5, Cylinder2 + width + 5, ref xyz, ref ijk, ref i2j2k2, ref length, ref width);
            // ForceComputation is passed in as well, so whether an error code counts as a failure
            // depends on that flag. A failure aborts with the command Id and the error text.
            if (!ResharperSDK.IsResultValid(err, ForceComputation))
            {
                throw new Toolkit.Exceptions.ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(err));
            }
            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Works on the values left by DoExecute; without this step the stored measured
            // coordinate would still carry the thickness offset.
            xyz = ActualThicknessExtension.RemoveThickness(m_slot, Command, xyz, ijk);
            Command.Set(m_slot.MeasCoord, xyz);
            Command.Set(m_slot.MeasVector, ijk);
            Command.Set(m_slot.MeasAxisVector, i2j2k2);
            Command.Set(m_slot.MeasLength, length);
            Command.Set(m_slot.MeasWidth, width);
        }

        /// <summary>
        /// Reads theoretical entries through the LocalTheo helpers and the measured entries written
        /// by DoAfterExecute through the LocalTarget helpers, so everything is given in local
        /// coordinates.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            var Cmd = Command;
            string Id = Cmd.Get<string>(m_slot.Id);
            Point3 TheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_slot.TheoCoord);
            Point3 TheoVect = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoVector);
            Point3 TheoVectAxis = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoAxisVector);
            double TheoLength = Cmd.Get<double>(m_slot.TheoLength);
            double TheoWidth = Cmd.Get<double>(m_slot.TheoWidth);
            Point3 MeasuredCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_slot.MeasCoord);
            Point3 MeasuredVect = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
            Point3 MeasuredVectAxis = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasAxisVector);
            double MeasuredLength = Cmd.Get<double>(m_slot.MeasLength);
            double MeasuredWidth = Cmd.Get<double>(m_slot.MeasWidth);
            int NumberOfPoints = Cmd.Get<int>(m_slot.NumberOfPoints.Id);
            InternalCommand = InternalCommandCreator.AddMeasureRoundslot(m_slot.IsVisibleInDialog, Id, TheoCoord, TheoVect, TheoVectAxis, TheoLength, TheoWidth, MeasuredCoord, MeasuredVect, MeasuredVectAxis, MeasuredLength, MeasuredWidth, NumberOfPoints);
            // Each stored hit of the slot becomes one basic hit under the new measure command,
            // localized with TheoAlign. The same coordinate and vector are passed for both pairs.
            var basicHitData = new BaseHoleHits(Command, m_slot.Id);
            foreach (BasicHit hit in basicHitData.Hits)
            {
                Point3 localizedCoord = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 localizedVect = Command.TheoAlign.GetLocalizedVector(hit.Vector);

                InternalCommandCreator.AddBasicHit(m_slot.IsVisibleInDialog, localizedCoord, localizedVect, localizedCoord, localizedVect);
            }

            // Closes the feature opened by AddMeasureRoundslot, then registers the slot Id and its
            // command in InternalAligns.
            InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);
            Command.InternalAligns.AddFeature(Id);
            Command.InternalAligns.AddCommand(Id, InternalCommand);
        }


        public XmlAddToList ToSerializable()
        {
            return null;
        }

        public Point3 ProbePosition()
        {
            // Returns the stored theoretical coordinate as is, without the localization or
            // thickness used in DoExecute.
            return Command.Get<Point3>(m_slot.TheoCoord);
        }
    }
}
