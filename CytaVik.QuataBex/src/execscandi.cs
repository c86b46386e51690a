/*
 * Measures a round slot from a named point cloud and writes the measured position, vectors, length
 * and width back to the command. DoExecute resolves the constructor's parameter keys to values,
 * turns the slot's theoretical position and vectors into global target coordinates and applies
 * thickness to the position. It then passes everything by ref to computeMeasuredRoundslotFeature,
 * which overwrites xyz, ijk, i2j2k2, length and width. Those five fields carry the result to
 * DoAfterExecute, so it must run after a successful DoExecute; it removes thickness and stores the
 * measured values. AddCommandToInternalList builds the internal roundslot measurement and its hits
 * from local theoretical and measured values.
 */
using CytaVik.Scripting;
using System;

using QuataBex;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.QuataBex
{
    public class ExecScanDI : IExecutionToolkitCommand, IScriptingCommand,
        IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// Slot description whose members are keys into the command's values, used both to read
        /// theoretical inputs and to store measured outputs.
        /// </summary>
        private RoundSlotInfo m_slot;
        /// <summary>
        /// These strings are parameter keys, resolved through Command.Get each time DoExecute runs.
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
        /// Working values shared between DoExecute and DoAfterExecute. They start as theoretical
        /// global values and are replaced by the measured ones through the ref arguments.
        /// </summary>
        Point3 xyz = new Point3();
        Point3 ijk = new Point3();
        Point3 i2j2k2 = new Point3();
        double length;
        double width;

        public IQuataBex Command { private get; set; }

        public Toolkit.Execution.IExecutionManager ExecutionManager
        {
            private get;
            set;
        }
        public IInternalCommandListCreator InternalCommandCreator
        {
            private get;
            set;
        }
        public Toolkit.Graphics.IGraphicsManager GraphicsMgr
        {
            private get;
            set;
        }

        public IToolkitCommand InternalCommand { get; private set; }

        public ExecScanDI(RoundSlotInfo slot, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints,
                       string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2,
                       string FromAbove, string FromBelow)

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
        }

        public bool DoExecute()
        {
            String pointCloudName = Command.Get<String>(m_PointCloudName);

            double SmoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double MaxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double MaxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool ForceComputation = Command.Get<bool>(m_ForceComputation);
            double Cylinder1 = Command.Get<double>(m_Cylinder1);
            double Cylinder2 = Command.Get<double>(m_Cylinder2);
            double FromAbove = Command.Get<double>(m_FromAbove);
            double FromBelow = Command.Get<double>(m_FromBelow);

            // Position and surface vector are converted to global target coordinates first,
            // because ApplyThickness takes the global position and vector.
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);
            xyz = ActualThicknessExtension.ApplyThickness(m_slot, Command, xyz, ijk);

            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
            length = Command.Get<double>(m_slot.TheoLength);
            width  = Command.Get<double>(m_slot.TheoWidth);
            
            // Each looked-up value is sent as an input parameter of the VWDRIVEINMARKHPROJ
            // processing.
            InputParameters p = new InputParameters(ProcessingName.VWDRIVEINMARKHPROJ);
            p.SetValue(InputParameterId.CYL1OVERSIZE, Cylinder1);
            p.SetValue(InputParameterId.CYL2OVERSIZE, Cylinder2);
            p.SetValue(InputParameterId.ABSIMETERUPPERLIMIT, FromAbove);
            p.SetValue(InputParameterId.ABSIMETERLOWERLIMIT, FromBelow);
            p.SetValue(InputParameterId.MAXAVERAGEDISTANCEFROMTA, MaxAvgDistance);
            p.SetValue(InputParameterId.MAXDISTBETWEENTASPHEREANDPOINTS, MaxDistBetweenPoints);
            p.SetValue(InputParameterId.FORCECOMPUTATION, ForceComputation);
            p.SetValue(InputParameterId.SMOOTHINGFACTORMULTIPLIER, SmoothingFactor);

            // Logging parameters are added only when logging is enabled and its directory already
            // exists.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                p.SetValue(InputParameterId.ENABLELOGGING, (object)true);
                p.SetValue(InputParameterId.LOGGINGDIRECTORY, (object)Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // Call math tools here...
            ExitCode result = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredRoundslotFeature(pointCloudName, p, Cylinder2 + 5, 5,
                                                                                         ref xyz, ref ijk, ref i2j2k2,
                                                                                         ref length, ref width);

            // ForceComputation is passed to the validity check, so the outcome for a given exit
            // code can depend on that flag. A rejected result throws with the command id and the
            // SDK's error text.
            if (!ResharperSDK.IsResultValid(result, ForceComputation))
            {
                throw (new ExecutionException(Command.ID+ ": " + ResharperSDK.GetErrorString(result)));
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Thickness is removed using ijk as returned by the math call, reversing the step
            // applied before it; the results then go to the slot's measured keys.
            xyz = ActualThicknessExtension.RemoveThickness(m_slot, Command, xyz, ijk);
            Command.Set(m_slot.MeasCoord, xyz);
            Command.Set(m_slot.MeasVector,ijk);
            Command.Set(m_slot.MeasAxisVector, i2j2k2);
            Command.Set(m_slot.MeasLength, length);
            Command.Set(m_slot.MeasWidth, width);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Theoretical values are taken in local coordinates here, while DoExecute used global
            // target coordinates.
            var slot = Command;

            String id = slot.Get<string>(m_slot.Id);

            Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_slot.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoVector);
            Point3 theoAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoAxisVector);
            double theoLength = slot.Get<double>(m_slot.TheoLength);
            double theoWidth = slot.Get<double>(m_slot.TheoWidth);

            Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_slot.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
            Point3 measAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasAxisVector);
            double measLength = slot.Get<double>(m_slot.MeasLength);
            double measWidth = slot.Get<double>(m_slot.MeasWidth);
            // Depth and point count are read through the slot's own id keys.
            double depthToScan = slot.Get<double>(m_slot.Depth.Id);
            int numberPoints = slot.Get<int>(m_slot.NumberOfPoints.Id);

            // The roundslot measurement is opened first, its hits are added next, and
            // EndMeasureFeature closes it; the stored InternalCommand is then registered under the
            // slot id in InternalAligns.
            InternalCommand = InternalCommandCreator.AddMeasureRoundslot(m_slot.IsVisibleInDialog,id, theoCoord, theoVector, theoAxisVector,
                                                theoLength, theoWidth, measCoord, measVector, measAxisVector, measLength, measWidth, numberPoints);


            BaseHoleHits holes = new BaseHoleHits(Command, m_slot.Id);
            foreach (BasicHit hit in holes.Hits)
            {
                Point3 p1_simubase = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 p3 = Command.TheoAlign.GetLocalizedVector(hit.Vector);

                // Each hit is moved along its localized vector by depthToScan. For example, coord
                // (10, 0, 0), vector (0, 0, -1) and depth 2 give (10, 0, -2). The moved point and
                // vector are passed as both theoretical and measured values.
                p1_simubase = p1_simubase + (p3 * depthToScan);
                InternalCommandCreator.AddBasicHit(m_slot.IsVisibleInDialog, p1_simubase, p3, p1_simubase, p3);
            }
            InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);

            Command.InternalAligns.AddFeature(id);
            Command.InternalAligns.AddCommand(id, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            // No serialised form is produced for this command.
            return null;
        }

        #region ICommandMoveProbe Members

        public Point3 ProbePosition()
        {
            // The probe position is the stored theoretical coordinate, read directly without the
            // localization used elsewhere.
            return Command.Get<Point3>(m_slot.TheoCoord);
        }

        #endregion
    }
}
