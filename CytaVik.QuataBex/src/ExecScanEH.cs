/*
 * Measures a square slot from a scanned point cloud, using the edge-handle processing, and writes
 * the result back into the command data. DoExecute resolves the stored keys through Command,
 * including the distances from above and below, and seeds position, direction, axis, length and
 * width from theoretical values in global coordinates. It passes them by reference to the
 * square-slot computation, which overwrites them. DoAfterExecute strips the thickness from that
 * result and stores it as the measured slot, so it must follow DoExecute. AddCommandToInternalList
 * builds an internal measure command from local theoretical and measured values, and shifts each
 * stored hit by the slot depth.
 */
using System.Xml.Serialization;
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using static CytaVik.Toolkit.MathTools.Transform;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// The working geometry is held in instance fields that DoExecute fills and DoAfterExecute
    /// consumes; it is not handed from one call to the other.
    /// </summary>
    public class ExecScanEH : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// Command must be set before DoExecute, DoAfterExecute, AddCommandToInternalList or
        /// ProbePosition is called, because every one of them reads through it.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        /// <summary>
        /// Assigned by AddCommandToInternalList and registered in InternalAligns under the slot Id.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Slot position: the global theoretical coordinate plus thickness, replaced by the
        /// computed value, then stripped of thickness in DoAfterExecute.
        /// </summary>
        private Point3 xyz = new Point3();
        /// <summary>
        /// Slot direction, seeded from the theoretical vector and refined by the computation;
        /// thickness is added and removed along it.
        /// </summary>
        private Point3 ijk = new Point3();
        /// <summary>
        /// Slot axis direction, seeded from the theoretical axis vector and refined by the
        /// computation.
        /// </summary>
        private Point3 i2j2k2 = new Point3();
        /// <summary>
        /// Plane direction, transformed back to machine space and passed as edMtoPMatrix; it is not
        /// stored as a measured value.
        /// </summary>
        private Point3 i3j3k3 = new Point3();
        private SquareSlotInfo m_slot;
        private PlaneInfo m_plane;

        /// <summary>
        /// Keys resolved through Command.Get during DoExecute, not values; the constructor keeps
        /// only the keys.
        /// </summary>
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        private string m_Cylinder1;
        private string m_Cylinder2;
        /// <summary>
        /// Resolve to doubles that are passed as eddist_from_above and eddist_from_below.
        /// </summary>
        private string m_FromAbove;
        private string m_FromBelow;
        /// <summary>
        /// Start as the theoretical length and width and are replaced by the computation; the
        /// theoretical width sizes the second range argument.
        /// </summary>
        private double length;
        private double width;
        /// <summary>
        /// Stores the slot, the plane and the keys only; nothing is read from Command here.
        /// </summary>
        public ExecScanEH(SquareSlotInfo slot, PlaneInfo plane, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2, string FromAbove, string FromBelow)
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
            string PointCloudName = Command.Get<string>(m_PointCloudName);
            double SmoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double MaxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double MaxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool ForceComputation = Command.Get<bool>(m_ForceComputation);
            double Cylinder1 = Command.Get<double>(m_Cylinder1);
            double Cylinder2 = Command.Get<double>(m_Cylinder2);
            double FromAbove = Command.Get<double>(m_FromAbove);
            double FromBelow = Command.Get<double>(m_FromBelow);
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);
            // Adds thickness along ijk, which must already be set; DoAfterExecute removes it again
            // from the computed position.
            xyz = ActualThicknessExtension.ApplyThickness(m_slot, Command, xyz, ijk);
            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
            i3j3k3 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane.TheoVector);
            // Moves the plane vector in place with TransformPointBack before it is used as an
            // input.
            Command.GetMachineToPartTransform().TransformPointBack(TransformOptions.eTransform, i3j3k3, ref i3j3k3);
            length = Command.Get<double>(m_slot.TheoLength);
            width = Command.Get<double>(m_slot.TheoWidth);
            // The edge-handle processing parameters are combined with the square-slot computation
            // below.
            var parameters = new InputParameters(Toolkit.MathTools.Reshaper.VWMM.ProcessingName.eFindEdgeHandle);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edCylinder1Diameter, Cylinder1);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edCylinder2Diameter, Cylinder2);
            // The distances from above and below are set only in this class, not in the round-slot
            // measurement.
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.eddist_from_above, FromAbove);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.eddist_from_below, FromBelow);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edDist, MaxAvgDistance);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edMaxVectorsAngle, MaxDistBetweenPoints);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edForceComputation, ForceComputation);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edSmoothingFactor, SmoothingFactor);
            parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.edMtoPMatrix, i3j3k3);
            // Logging is enabled only if the setting is on and the folder exists; otherwise no log
            // parameters are set.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.eFlagLogMode, true);
                parameters.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.eLogFolderMode, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }
            // The geometry goes in by reference and comes back measured. The range arguments are
            // Cylinder2 + 5 and Cylinder2 + width + 5: with Cylinder2 = 6 and width = 12 they are
            // 11 and 23.
            var err = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredSquareslotFeature(PointCloudName, parameters, Cylinder2 + 5, Cylinder2 + width + 5, ref xyz, ref ijk, ref i2j2k2, ref length, ref width);
            // The outcome is judged together with ForceComputation, so that flag decides whether
            // an error code counts as a failure. On failure, throws with the command Id and the
            // error text.
            if (!ResharperSDK.IsResultValid(err, ForceComputation))
            {
                throw new Toolkit.Exceptions.ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(err));
            }
            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Reverses the thickness applied in DoExecute before storing; the other measured
            // values are stored as the computation returned them.
            xyz = ActualThicknessExtension.RemoveThickness(m_slot, Command, xyz, ijk);
            Command.Set(m_slot.MeasCoord, xyz);
            Command.Set(m_slot.MeasVector, ijk);
            Command.Set(m_slot.MeasAxisVector, i2j2k2);
            Command.Set(m_slot.MeasLength, length);
            Command.Set(m_slot.MeasWidth, width);
        }

        /// <summary>
        /// Pulls theoretical values in local coordinates and the measured entries that
        /// DoAfterExecute wrote, then creates the measure command from them.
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
            // The depth is used only to shift the hits below; it is not passed to
            // AddMeasureSquareslot.
            double DepthValue = Cmd.Get<double>(m_slot.Depth.Id);
            int NumberOfPoints = Cmd.Get<int>(m_slot.NumberOfPoints.Id);
            InternalCommand = InternalCommandCreator.AddMeasureSquareslot(m_slot.IsVisibleInDialog, Id, TheoCoord, TheoVect, TheoVectAxis, TheoLength, TheoWidth, MeasuredCoord, MeasuredVect, MeasuredVectAxis, MeasuredLength, MeasuredWidth, NumberOfPoints);
            // Each stored hit becomes one basic hit, localized with TheoAlign, with the same
            // coordinate and vector passed for both pairs.
            var basicHitData = new BaseHoleHits(Command, m_slot.Id);
            foreach (BasicHit hit in basicHitData.Hits)
            {
                Point3 localizedCoord = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 localizedVect = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                // Moves the hit along its own localized vector by the depth: coordinate (0,0,0),
                // vector (0,0,1) and depth 2 give (0,0,2). A depth of 0 leaves the hit unchanged.
                localizedCoord = localizedCoord + localizedVect * DepthValue;

                InternalCommandCreator.AddBasicHit(m_slot.IsVisibleInDialog, localizedCoord, localizedVect, localizedCoord, localizedVect);
            }

            // Closes the feature opened by AddMeasureSquareslot, then registers the slot Id and
            // the command in InternalAligns.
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
            // Gives the raw stored theoretical coordinate, not localized and without thickness.
            return Command.Get<Point3>(m_slot.TheoCoord);
        }
    }
}
