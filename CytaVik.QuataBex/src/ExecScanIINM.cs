/*
 * Measures a round slot from an optical point cloud in two phases that share instance state.
 * DoExecute resolves the scan settings from variable ids and offsets the theoretical position by
 * the slot's thickness. It then has the math tools manager fit the slot, which overwrites the
 * position, normal, axis, length and width fields in place. DoAfterExecute removes the thickness
 * offset and stores those fields as the slot's measured values, so it has to run after a
 * successful DoExecute. AddCommandToInternalList builds the internal measure-roundslot command
 * from theoretical and measured values plus the feature's hits, and registers it with the internal
 * alignments.
 */
using System;


using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public class ExecScanIINM : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe

    {
        #region fields
        //Execution part
        private RoundSlotInfo m_slot;
        /// <summary>
        /// Each string field holds a variable id, not a value. DoExecute resolves them through
        /// Command.Get, so the values in effect at execution time are the ones used.
        /// </summary>
        private String m_PointCloudName;
        private String m_SmoothingFactor;
        private String m_MaxDistBetweenPoints;
        private String m_MaxAvgDistance;
        private String m_ForceComputation;
        private String m_SlotDistance1;
        private String m_SlotDistance2;

        /// <summary>
        /// Start as the theoretical length and width and are passed by ref to the fit, so after
        /// DoExecute they hold the measured values that DoAfterExecute stores.
        /// </summary>
        private double length;
        private double width;
        #endregion

        #region fields
        //Generation part
        #endregion

        #region properties
        public IQuataBex Command
        {
            // Command can only be set from outside and must be assigned before any method runs,
            // because every method reads its variables through it.
            private get;
            set;
        }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        #endregion

        /// <summary>
        /// Position, normal and axis are shared between phases: DoExecute fills them with global
        /// target values and the fit result, and DoAfterExecute writes them out. Without a
        /// DoExecute first, they keep their default Point3 values.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 i2j2k2 = new Point3();
        private Point3 dir = new Point3();

        /// <summary>
        /// Stores only the slot and the variable ids; nothing is resolved until DoExecute.
        /// </summary>
        public ExecScanIINM(RoundSlotInfo slot, String PointCloudName, String SmoothingFactor, String MaxDistBetweenPoints, String MaxAvgDistance, String ForceComputation, String SlotDistance1, String SlotDistance2)
        {
            m_slot = slot;
            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
            m_SlotDistance1 = SlotDistance1;
            m_SlotDistance2 = SlotDistance2;
        }

        #region execution methods

        public bool DoExecute()
        {

            String pointCloudName = Command.Get<string>(m_PointCloudName);
            double tensionFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAverageDist = Command.Get<double>(m_MaxAvgDistance);
            bool forceComputation = Command.Get<bool>(m_ForceComputation);
            double distance1 = Command.Get<double>(m_SlotDistance1);
            double distance2 = Command.Get<double>(m_SlotDistance2);
            double actualThickness = Command.Get<double>(m_slot.ActualThickness.Id);

            // Orders the two spacing distances so MinSpacing never exceeds MaxSpacing. For inputs
            // 3 and 1, the swap gives a minimum of 1 and a maximum of 3.
            if (distance2 < distance1)
            {
                double t = distance1;
                distance1 = distance2; distance2 = t;
            }
            xyz = m_slot.TheoCoord.GetGlobalTargetCoord(Command);
            ijk = m_slot.TheoVector.GetGlobalTargetVector(Command);
            // Shifts the theoretical position along the normal by the slot's thickness before
            // fitting. DoAfterExecute undoes this with RemoveThickness on the fitted result.
            xyz = m_slot.ApplyThickness(Command, xyz, ijk);

            i2j2k2 = m_slot.TheoAxisVector.GetGlobalTargetVector(Command);
            length = Command.Get<double>(m_slot.TheoLength);
            width = Command.Get<double>(m_slot.TheoWidth);

            InputParameters inputParams = new InputParameters(ProcessingName.SLOT);

            inputParams.SetValue(InputParameterId.MinSpacing, distance1);
            inputParams.SetValue(InputParameterId.MaxSpacing, distance2);
            inputParams.SetValue(InputParameterId.MaxAverange3DDistance, maxAverageDist);
            inputParams.SetValue(InputParameterId.MaxDistanceBetweenPoints, maxDistBetweenPoints);
            inputParams.SetValue(InputParameterId.ForceMathComputation, forceComputation);
            inputParams.SetValue(InputParameterId.SmoothingFactor, tensionFactor);

            // The scan is saved for logging only when logging is enabled and the folder already
            // exists; otherwise the fit runs without any logging parameters.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement)
            {
                if (System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
                {
                    inputParams.SetValue(InputParameterId.SaveScanAsPoultryTextFile, true);
                    inputParams.SetValue(InputParameterId.LoggingPath1, Command.AppDefaults.LoggingOpticalMeasurementPath);
                }
            }

            // Search extents around the slot, widened by the larger spacing plus 5.0. A slot of
            // length 20 with distance2 of 3 gives 28.
            double lengthToExpand = length + distance2 + 5.0;
            double widthToExpand = width + distance2 + 5.0;

            // The fit updates xyz, ijk, i2j2k2, length and width through ref, which is how the
            // result reaches DoAfterExecute.
            ExitCode lcode = ((IReshaperSDK)((IToolkitManager)Command.CommandManager).PartProgramManager.MathToolsManager).computeMeasuredRoundslotFeature(pointCloudName, inputParams,
                                  lengthToExpand, widthToExpand,
                                  ref xyz, ref ijk, ref i2j2k2, ref length, ref width);


            // Whether an exit code counts as valid depends on forceComputation. An invalid code
            // aborts with the command id and the SDK's error text; otherwise the method returns
            // true.
            if (!ResharperSDK.IsResultValid(lcode, forceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(lcode));
            }
            return true;
        }

        
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Removes the thickness offset added in DoExecute, using the fitted normal, before the
            // position is stored as measured.
            xyz = m_slot.RemoveThickness(Command, xyz, ijk);
            Command.Set(m_slot.MeasCoord, xyz);
            Command.Set(m_slot.MeasVector, ijk);
            Command.Set(m_slot.MeasAxisVector, i2j2k2);
            Command.Set(m_slot.MeasLength, length);
            Command.Set(m_slot.MeasWidth, width);
        }
        #endregion

        #region generation method
        /// <summary>
        /// Builds in a fixed order: the roundslot measure command, one basic hit per stored hit,
        /// EndMeasureFeature to close the feature, and finally registration with InternalAligns
        /// under the slot's id.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex vc = Command;

            String id = vc.Get<String>(m_slot.Id);

            //args for CommandCreator:
            Point3 theoCoord = m_slot.TheoCoord.GetLocalTheoCoord(Command);
            Point3 theoVect = m_slot.TheoVector.GetLocalTheoVector(Command);
            Point3 i2j2k2 = m_slot.TheoAxisVector.GetLocalTheoVector(Command);
            double theoLength = vc.Get<double>(m_slot.TheoLength);
            double theoWidth = vc.Get<double>(m_slot.TheoWidth);



            // Measured values are read back in local coordinates, so they reflect whatever
            // DoAfterExecute last stored.
            Point3 targCoord = m_slot.MeasCoord.GetLocalTargetCoord(Command);
            Point3 targVect = m_slot.MeasVector.GetLocalTargetVector(Command);
            Point3 targAxisVect = m_slot.MeasAxisVector.GetLocalTargetVector(Command);
            double measLength = vc.Get<double>(m_slot.MeasLength);
            double measWidth = vc.Get<double>(m_slot.MeasWidth);

            int npts = vc.Get<int>(m_slot.NumberOfPoints.Id);

            
            InternalCommand = InternalCommandCreator.AddMeasureRoundslot(m_slot.IsVisibleInDialog, id,
                    theoCoord, theoVect, i2j2k2,
                    theoLength, theoWidth,
                    targCoord, targVect, targAxisVect, measLength, measWidth, npts);


            //Les points permettant de calculer la cible
            BaseHoleHits bhh = new BaseHoleHits(Command, m_slot.Id);
            foreach (BasicHit h in bhh.Hits)
            {
                // Each hit is localized through the theoretical alignment and passed as both the
                // theoretical and the target point and vector.
                Point3 hitCoord = Command.TheoAlign.GetLocalizedPoint(h.Coord);
                Point3 hitVector = Command.TheoAlign.GetLocalizedVector(h.Vector);
                InternalCommandCreator.AddBasicHit(m_slot.IsVisibleInDialog, hitCoord, hitVector, hitCoord, hitVector);
            }
            
            InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);

            // The feature is added first, then its command is attached under the same id.
            Command.InternalAligns.AddFeature(id);
            Command.InternalAligns.AddCommand(id, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            return null;
        }

        #endregion

        #region Probe Pos

        /// <summary>
        /// Returns the theoretical coordinate as stored, without the thickness offset or global
        /// conversion that DoExecute applies.
        /// </summary>
        public Point3 ProbePosition()
        {
            return this.Command.Get<Point3>(this.m_slot.TheoCoord);
        }

        #endregion
    }
}
