/*
 * Computes measured surface points for four named points (pre-probing, pre-cut, form, cut) from a
 * point cloud, then writes the results back and registers the points as internal measure commands.
 * The constructor only stores point descriptors and property keys; DoExecute resolves them through
 * Command, converts each point to global target coordinates, applies thickness and calls the math
 * tools, which fill outputPoints. DoAfterExecute reads that shared list, so it depends on a prior
 * successful DoExecute, and stores each result after removing thickness. AddCommandToInternalList
 * reads the measured coordinate and vector keys that this write-back sets, and adds one measure
 * point per point to Command.InternalAligns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CytaVik.Toolkit;
using CytaVik.Toolkit.MathTools;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public class ExecScanBK : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// Each descriptor supplies the keys for its theoretical and measured coordinate and
        /// vector, and applies or removes thickness. DoExecute turns each one into an input tuple
        /// tagged with its SurfacePointTypeId, and DoAfterExecute matches results back to it by
        /// that tag.
        /// </summary>
        BasicPointInfo m_PreProbing1;
        BasicPointInfo m_PreCut;
        BasicPointInfo m_Form1;
        BasicPointInfo m_Cut;

        /// <summary>
        /// These hold property keys, not values. Command resolves them on every DoExecute, so the
        /// latest values are used each run.
        /// </summary>
        string m_PointCloudName;
        string m_SphereDiameter;
        string m_SmoothingFactor;
        string m_MaxDistBetweenPoints;
        string m_MaxAvgDistance;
        string m_ForceComputation;

        //**********Interfaces**********

        public IQuataBex Command { private get; set; }
        public Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }
        /// <summary>
        /// Must be assigned before AddCommandToInternalList, which calls it once per point to build
        /// each measure command.
        /// </summary>
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public Toolkit.Graphics.IGraphicsManager GraphicsMgr { private get; set; }

        //**********Properties**********

        public Toolkit.Command.IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Tuples are (point type, coordinate, vector). DoExecute clears the list and passes it by
        /// ref to the computation, and DoAfterExecute then reads it. It is the only state shared
        /// between the two calls.
        /// </summary>
        private List<Tuple<Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId, Point3, Point3>> outputPoints = new List<Tuple<Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId, Point3, Point3>>();

        //**********Constructors**********

        public ExecScanBK(
            BasicPointInfo PreProbing1,
            BasicPointInfo PreCut,
            BasicPointInfo Form1,
            BasicPointInfo Cut,
            string PointCloudName,
            string SphereDiameter,
            string SmoothingFactor,
            string MaxDistBetweenPoints,
            string MaxAvgDistance,
            string ForceComputation)
        {
            // Nothing is resolved here. Each key is read later through Command, which must be set
            // before any other method runs.
            m_PreProbing1 = PreProbing1;
            m_PreCut = PreCut;
            m_Form1 = Form1;
            m_Cut = Cut;

            m_PointCloudName = PointCloudName;
            m_SphereDiameter = SphereDiameter;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
        }

        //**********Public methods**********

        public bool DoExecute()
        {
            // Every key is read with the type the computation expects. pointCloud is the name of
            // the cloud, passed as a string to the math tools.
            var pointCloud = Command.Get<string>(m_PointCloudName);
            var sphereDiameter = Command.Get<double>(m_SphereDiameter);
            var smoothingFactor = Command.Get<double>(m_SmoothingFactor);
            var maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            var maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            var forceComputation = Command.Get<bool>(m_ForceComputation);

            //
            // Get the coordinates points
            //

            Point3 preProbVal = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing1.TheoCoord);
            // The computation receives global target coordinates and vectors.
            // AddCommandToInternalList reads the same keys through the local variants instead.
            Point3 vector_preProbVal = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing1.TheoVector);

            Point3 preCutVal = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreCut.TheoCoord);
            Point3 vector_preCutVal = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreCut.TheoVector);

            Point3 form1Val = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form1.TheoCoord);
            Point3 vector_form1Val = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form1.TheoVector);

            Point3 cutVal = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Cut.TheoCoord);
            Point3 vector_cutVal = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Cut.TheoVector);

            // Half the sphere diameter plus a fixed 4. For example, a diameter of 6 gives 3 + 4 =
            // 7. The result is passed as its own argument, separate from the ScanSphereDiameter
            // parameter.
            double searchRadius = (sphereDiameter / 2.0) + 4;

            // The key names do not map one-to-one onto parameter ids. maxAvgDistance becomes
            // ErrorExclusionThreshold and maxDistBetweenPoints becomes MaxAccuracyMeasureDistance,
            // while ExclusionFilteringType is always set to false.
            CytaVik.Toolkit.MathTools.Reshaper.InputParameters inputParams = new Toolkit.MathTools.Reshaper.InputParameters(Toolkit.MathTools.Reshaper.VWMM.ProcessingName.ComputeExtendedSurfacePointFeature);
            inputParams.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.ScanSphereDiameter, sphereDiameter);
            inputParams.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.ErrorExclusionThreshold, maxAvgDistance);
            inputParams.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.MaxAccuracyMeasureDistance, maxDistBetweenPoints);
            inputParams.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.ForceComputation, forceComputation);
            inputParams.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.SmoothingFactor, smoothingFactor);
            inputParams.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.ExclusionFilteringType, false);
            // Logging is turned on only when the default flag is set and the directory already
            // exists. Otherwise neither logging parameter is set.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inputParams.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.EnableLogging, true);
                inputParams.SetValue(Toolkit.MathTools.Reshaper.VWMM.InputParameterId.LoggingPath, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            var inputPoints = new List<Tuple<Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId, Point3, Point3>>();

            // Apply thickness
            preProbVal = m_PreProbing1.ApplyThickness(Command, preProbVal, vector_preProbVal);
            // Each point is offset using its own vector, and the vectors themselves are reassigned
            // nowhere. SetMeasValues reverses this with RemoveThickness on the returned points.
            preCutVal = m_PreCut.ApplyThickness(Command, preCutVal, vector_preCutVal);
            form1Val = m_Form1.ApplyThickness(Command, form1Val, vector_form1Val);
            cutVal = m_Cut.ApplyThickness(Command, cutVal, vector_cutVal);

            // The list is cleared before the computation, so entries left from an earlier run
            // cannot be mistaken for new results.
            outputPoints.Clear();
            // Points are added in a fixed order (PreProbing1, PreCut, Form1, Cut). Each is tagged,
            // so results are matched by type rather than by position.
            inputPoints.Add(new Tuple<Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId, Point3, Point3>(Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId.PreProbing1, preProbVal, vector_preProbVal));
            inputPoints.Add(new Tuple<Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId, Point3, Point3>(Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId.PreCut, preCutVal, vector_preCutVal));
            inputPoints.Add(new Tuple<Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId, Point3, Point3>(Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId.Form1, form1Val, vector_form1Val));
            inputPoints.Add(new Tuple<Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId, Point3, Point3>(Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId.Cut, cutVal, vector_cutVal));
            // Results come back through the ref argument into outputPoints. The returned exit code
            // is checked on the next line.
            Toolkit.MathTools.Reshaper.VWMM.ExitCode result = Command.CommandManager.PartProgramManager.MathToolsManager.computeExtendedSurfacePointFeature(pointCloud, inputParams, searchRadius, 2, inputPoints, ref outputPoints);

            // Validity also depends on forceComputation. An invalid result throws with the command
            // ID and the error text, so DoExecute never returns false.
            if (!ResharperSDK.IsResultValid(result, forceComputation))
                throw new Toolkit.Exceptions.ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(result));

            return true;
        }

        /// <summary>
        /// Reachable only through IAfterExecutableToolkitCommand. Points missing from outputPoints
        /// keep their earlier measured values. A tag outside the four known types throws, and any
        /// later entries are then not written.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            // Outputs
            foreach (var outputPoint in outputPoints)
            {
                switch (outputPoint.Item1)
                {
                    case Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId.PreProbing1:
                        SetMeasValues(m_PreProbing1, outputPoint.Item2, outputPoint.Item3);
                        break;
                    case Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId.PreCut:
                        SetMeasValues(m_PreCut, outputPoint.Item2, outputPoint.Item3);
                        break;
                    case Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId.Form1:
                        SetMeasValues(m_Form1, outputPoint.Item2, outputPoint.Item3);
                        break;
                    case Toolkit.MathTools.Reshaper.VWMM.SurfacePointTypeId.Cut:
                        SetMeasValues(m_Cut, outputPoint.Item2, outputPoint.Item3);
                        break;
                    default:
                        throw new Toolkit.Exceptions.ExecutionException(Command.ID + ": unknown return value");
                }
            }
        }

        /// <summary>
        /// The measured coordinate has thickness removed using the measured vector, matching
        /// ApplyThickness in DoExecute. The vector is stored exactly as returned.
        /// </summary>
        private void SetMeasValues(BasicPointInfo point, Point3 measCoord, Point3 measVect)
        {
            measCoord = point.RemoveThickness(Command, measCoord, measVect);
            Command.Set(point.MeasCoord, measCoord);
            Command.Set(point.MeasVector, measVect);
        }

        /// <summary>
        /// The same steps repeat for all four points. Each point builds a measure command from
        /// local theoretical and measured values, then registers its feature and command under the
        /// value stored at the point's Id key. InternalCommand keeps only the last command created,
        /// which is the Cut point's.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // A typed view of Command, used for the Get and GetActualThickness calls below.
            Toolkit.Command.CommandData.IDataDictionaryBase dictBase = Command;

            // Data for the align list: AddMeasurePoint

            // p1
            string theoProperty = dictBase.Get<string>(m_PreProbing1.Id);
            Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing1.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing1.TheoVector);
            Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing1.MeasCoord);
            Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing1.MeasVector);
            Point3 clampVect;
            // Points that are not a MeasurePointInfo keep zero thickness.
            double actualThickness = 0.0;

            // The clamp vector is the point's report vector in the local theoretical frame when
            // one exists. Otherwise it is built from the theoretical vector.
            if (m_PreProbing1 is MeasurePointInfo)
            {
                if (((MeasurePointInfo)m_PreProbing1).ReportVector != null)
                    clampVect = LocalizeCoordinates.GetLocalTheoVector(Command, ((MeasurePointInfo)m_PreProbing1).ReportVector);
                else
                    clampVect = new Point3(theoVector);
                actualThickness = dictBase.GetActualThickness(((MeasurePointInfo)m_PreProbing1).ActualThickness.Id);
            }
            else
                clampVect = new Point3(theoVector);

            // Each call overwrites InternalCommand. AddFeature runs before AddCommand, so the
            // command is added under a feature that is already registered.
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_PreProbing1.IsVisibleInDialog, theoProperty, theoCoord, theoVector, clampVect, measCoord, measVector, actualThickness);
            Command.InternalAligns.AddFeature(theoProperty);
            Command.InternalAligns.AddCommand(theoProperty, InternalCommand);

            // p2
            theoProperty = dictBase.Get<string>(m_PreCut.Id);
            theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreCut.TheoCoord);
            theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreCut.TheoVector);
            measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreCut.MeasCoord);
            measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreCut.MeasVector);

            // The reset is needed because the variable is reused. Without it, a point that is not
            // a MeasurePointInfo would inherit the previous point's thickness.
            actualThickness = 0.0;
            if (m_PreCut is MeasurePointInfo)
            {
                if (((MeasurePointInfo)m_PreCut).ReportVector != null)
                    clampVect = LocalizeCoordinates.GetLocalTheoVector(Command, ((MeasurePointInfo)m_PreCut).ReportVector);
                else
                    clampVect = new Point3(theoVector);
                actualThickness = dictBase.GetActualThickness(((MeasurePointInfo)m_PreCut).ActualThickness.Id);
            }
            else
                clampVect = new Point3(theoVector);


            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_PreCut.IsVisibleInDialog, theoProperty, theoCoord, theoVector, clampVect, measCoord, measVector, actualThickness);
            Command.InternalAligns.AddFeature(theoProperty);
            Command.InternalAligns.AddCommand(theoProperty, InternalCommand);

            // f1
            theoProperty = dictBase.Get<string>(m_Form1.Id);
            theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form1.TheoCoord);
            theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form1.TheoVector);
            measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form1.MeasCoord);
            measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form1.MeasVector);

            actualThickness = 0.0;
            if (m_Form1 is MeasurePointInfo)
            {
                if (((MeasurePointInfo)m_Form1).ReportVector != null)
                    clampVect = LocalizeCoordinates.GetLocalTheoVector(Command, ((MeasurePointInfo)m_Form1).ReportVector);
                else
                    clampVect = new Point3(theoVector);
                actualThickness = dictBase.GetActualThickness(((MeasurePointInfo)m_Form1).ActualThickness.Id);
            }
            else
                clampVect = new Point3(theoVector);

            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_Form1.IsVisibleInDialog, theoProperty, theoCoord, theoVector, clampVect, measCoord, measVector, actualThickness);
            Command.InternalAligns.AddFeature(theoProperty);
            Command.InternalAligns.AddCommand(theoProperty, InternalCommand);

            // c1
            theoProperty = dictBase.Get<string>(m_Cut.Id);
            theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Cut.TheoCoord);
            theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Cut.TheoVector);
            measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Cut.MeasCoord);
            measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Cut.MeasVector);

            actualThickness = 0.0;
            if (m_Cut is MeasurePointInfo)
            {
                if (((MeasurePointInfo)m_Cut).ReportVector != null)
                    clampVect = LocalizeCoordinates.GetLocalTheoVector(Command, ((MeasurePointInfo)m_Cut).ReportVector);
                else
                    clampVect = new Point3(theoVector);
                actualThickness = dictBase.GetActualThickness(((MeasurePointInfo)m_Cut).ActualThickness.Id);
            }
            else
                clampVect = new Point3(theoVector);

            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_Cut.IsVisibleInDialog, theoProperty, theoCoord, theoVector, clampVect, measCoord, measVector, actualThickness);
            Command.InternalAligns.AddFeature(theoProperty);
            Command.InternalAligns.AddCommand(theoProperty, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            // Always returns null, so callers must handle a null result.
            return null;
        }

        public Point3 ProbePosition()
        {
            // Returns the raw theoretical coordinate of PreProbing1 from Command. Neither the
            // global conversion nor the thickness applied in DoExecute is used here.
            return Command.Get<Point3>(m_PreProbing1.TheoCoord);
        }
    }
}
