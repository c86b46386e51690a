/*
 * Measures four points of a sphere feature in a named point cloud through the reshaper math
 * toolkit: two pre-probing points and two inner form points. DoExecute converts each point's
 * theoretical coordinate and vector to the global target frame and offsets the coordinate by the
 * part thickness. It tags each point with a SurfacePointTypeId and lets
 * computeExtendedSurfacePointFeature fill outputPoints. DoAfterExecute must run after a successful
 * DoExecute; it routes each returned tuple back to its point by tag and stores the measured values
 * with the thickness removed. AddCommandToInternalList then reads those stored values in the local
 * frame and registers one internal measure-point command per point.
 */
using System;
using System.Collections.Generic;

using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    public class ExecScanBA : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// The getters are private and the setters public, so the host injects these objects; every
        /// method reads or stores its values through Command, so Command must be set before any of
        /// them runs.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        /// <summary>
        /// AddCommandToInternalList reassigns this four times, so afterwards it holds the command
        /// created for the second form point.
        /// </summary>
        public CytaVik.Toolkit.Command.IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Each point info holds keys such as Id, TheoCoord and MeasCoord, which are resolved and
        /// written through Command rather than holding the values themselves.
        /// </summary>
        private BasicPointInfo m_PreProbing1;
        private BasicPointInfo m_PreProbing2;
        private BasicPointInfo m_Form1;
        private BasicPointInfo m_Form2;
        /// <summary>
        /// These strings are keys resolved through Command.Get in DoExecute, as string, double,
        /// double, double, double and bool in field order.
        /// </summary>
        private string m_PointCloudName;
        private string m_SphereDiameter;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        /// <summary>
        /// Shared between the two execution phases: the computation fills it by reference, and
        /// DoAfterExecute reads it. Each tuple holds a tag, a coordinate and a vector.
        /// </summary>
        private List<Tuple<SurfacePointTypeId, Point3, Point3>> outputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

        /// <summary>
        /// Only stores the point infos and parameter keys; nothing is resolved until DoExecute.
        /// </summary>
        public ExecScanBA(BasicPointInfo PreProbing1, BasicPointInfo PreProbing2, BasicPointInfo Form1, BasicPointInfo Form2, string PointCloudName, string SphereDiameter, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation)
        {
            m_PreProbing1 = PreProbing1;
            m_PreProbing2 = PreProbing2;
            m_Form1 = Form1;
            m_Form2 = Form2;
            m_PointCloudName = PointCloudName;
            m_SphereDiameter = SphereDiameter;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
        }

        /// <summary>
        /// Returns true when the computation result is accepted and throws otherwise, so a false
        /// return never occurs.
        /// </summary>
        public bool DoExecute()
        {
            string pointCloudName = Command.Get<string>(m_PointCloudName);
            double sphereDiameter = Command.Get<double>(m_SphereDiameter);
            double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool forceComputation = Command.Get<bool>(m_ForceComputation);

            // Theoretical coordinates and vectors are converted to the global target frame before
            // they are handed to the computation.
            Point3 preProbingCoord1 = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing1.TheoCoord);
            Point3 preProbingVector1 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing1.TheoVector);
            Point3 preProbingCoord2 = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing2.TheoCoord);
            Point3 preProbingVector2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing2.TheoVector);

            Point3 form1Coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form1.TheoCoord);
            Point3 form1Vector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form1.TheoVector);
            Point3 form2Coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form2.TheoCoord);
            Point3 form2Vector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form2.TheoVector);

            // The search zone is the sphere radius plus 4; for example, a diameter of 10 gives 5 +
            // 4 = 9.
            double minusSearchZone = ((sphereDiameter / 2.0) + 4);

            // The parameter set is built for SPHERE_WITHHOLDING processing, and the next calls
            // fill in its values.
            var reshaperInputParams = new InputParameters(ProcessingName.SPHERE_WITHHOLDING);

            reshaperInputParams.SetValue(InputParameterId.SPHERE_DIAMETER, sphereDiameter);
            reshaperInputParams.SetValue(InputParameterId.MAX_AVG_DIST_MEAS_PTS, maxAvgDistance);
            reshaperInputParams.SetValue(InputParameterId.MAX_DIST_BETWEEN_PTS, maxDistBetweenPoints);
            reshaperInputParams.SetValue(InputParameterId.FORCE_COMPUTATION, forceComputation);

            reshaperInputParams.SetValue(InputParameterId.SMOOTHING_FACTOR, smoothingFactor);
            // The point-logging parameters are set only when logging is enabled and the configured
            // directory exists; otherwise they are left out entirely.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                reshaperInputParams.SetValue(InputParameterId.LOG_POINTS, true);
                reshaperInputParams.SetValue(InputParameterId.LOG_POINTS_FILE_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            List<Tuple<SurfacePointTypeId, Point3, Point3>> inputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

            // Thickness is applied along each point's own vector; SetMeasValues later removes it
            // with the measured vector, so these two steps must stay paired.
            preProbingCoord1 = ActualThicknessExtension.ApplyThickness(m_PreProbing1, Command, preProbingCoord1, preProbingVector1);
            preProbingCoord2 = ActualThicknessExtension.ApplyThickness(m_PreProbing2, Command, preProbingCoord2, preProbingVector2);
            form1Coord = ActualThicknessExtension.ApplyThickness(m_Form1, Command, form1Coord, form1Vector);
            form2Coord = ActualThicknessExtension.ApplyThickness(m_Form2, Command, form2Coord, form2Vector);

            // The list is reused across executions and is cleared so that results from an earlier
            // run cannot be written back again.
            outputPoints.Clear();

            // The tags let DoAfterExecute match results to points in whatever order the
            // computation returns them.
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.SPHERE_PREPROBING_1, preProbingCoord1, preProbingVector1));
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.SPHERE_PREPROBING_2, preProbingCoord2, preProbingVector2));
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.SPHERE_INNER_FORM_1, form1Coord, form1Vector));
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.SPHERE_INNER_FORM_2, form2Coord, form2Vector));

            // The search zone and the literal 2 are passed to the computation, which writes its
            // results into outputPoints by reference.
            ExitCode action_result = ((IReshaperSDK)((IToolkitManager)Command.CommandManager).PartProgramManager.MathToolsManager).computeExtendedSurfacePointFeature(pointCloudName, reshaperInputParams, minusSearchZone, 2, inputPoints, ref outputPoints);
            // If the result is rejected given forceComputation, an ExecutionException carrying the
            // command ID and the error text is thrown.
            if (!ResharperSDK.IsResultValid(action_result, forceComputation))
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(action_result));

            return true;
        }

        /// <summary>
        /// An empty output list writes nothing. A tag other than the four point tags throws,
        /// possibly after earlier points in the list have already been stored.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            foreach (var outputPoint in outputPoints)
            {
                switch (outputPoint.Item1)
                {
                    case SurfacePointTypeId.SPHERE_PREPROBING_1:
                        SetMeasValues(m_PreProbing1, outputPoint.Item2, outputPoint.Item3);
                        break;
                    case SurfacePointTypeId.SPHERE_PREPROBING_2:
                        SetMeasValues(m_PreProbing2, outputPoint.Item2, outputPoint.Item3);
                        break;
                    case SurfacePointTypeId.SPHERE_INNER_FORM_1:
                        SetMeasValues(m_Form1, outputPoint.Item2, outputPoint.Item3);
                        break;
                    case SurfacePointTypeId.SPHERE_INNER_FORM_2:
                        SetMeasValues(m_Form2, outputPoint.Item2, outputPoint.Item3);
                        break;
                    default:
                        throw new ExecutionException(Command.ID + ": unknown return value");
                }
            }
        }

        /// <summary>
        /// Stores the measured coordinate with the thickness removed along the measured vector,
        /// reversing the ApplyThickness step in DoExecute; the vector is stored unchanged.
        /// </summary>
        private void SetMeasValues(BasicPointInfo point, Point3 measCoord, Point3 measVect)
        {
            Command.Set(point.MeasCoord, ActualThicknessExtension.RemoveThickness(point, Command, measCoord, measVect));
            Command.Set(point.MeasVector, measVect);
        }

        /// <summary>
        /// Add the command to the internal list
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // The four regions below repeat the same steps for pre-probing 1, pre-probing 2, form
            // 1 and form 2, in that order, using the measured values stored by DoAfterExecute.
            var command = Command;

            #region Pre-Probing 1
            string id1 = command.Get<string>(m_PreProbing1.Id);

            // Here theoCoord1 holds the local theoretical vector and measCoord1 the measured
            // vector, while the variables named RefCoord hold the coordinates.
            Point3 theoRefCoord1 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing1.TheoCoord);
            Point3 theoCoord1 = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing1.TheoVector);
            Point3 measRefCoord1 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing1.MeasCoord);
            Point3 measCoord1 = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing1.MeasVector);

            Point3 reportVector1;
            double actualThickness1 = 0;
            // Only a MeasurePointInfo supplies a report vector and an actual thickness. Other
            // point types use a copy of the theoretical vector and a thickness of 0, and a null
            // ReportVector also falls back to that copy.
            if (m_PreProbing1 is MeasurePointInfo)
            {
                if ((m_PreProbing1 as MeasurePointInfo).ReportVector != null)
                    reportVector1 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_PreProbing1 as MeasurePointInfo).ReportVector);
                else
                    reportVector1 = new Point3(theoCoord1);
                actualThickness1 = command.GetActualThickness((m_PreProbing1 as MeasurePointInfo).ActualThickness.Id);
            }
            else
                reportVector1 = new Point3(theoCoord1);

            // The new command is registered in InternalAligns both as a feature and as a command
            // under the point's ID.
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_PreProbing1.IsVisibleInDialog, id1, theoRefCoord1, theoCoord1, reportVector1, measRefCoord1, measCoord1, actualThickness1);
            command.InternalAligns.AddFeature(id1);
            command.InternalAligns.AddCommand(id1, InternalCommand);
            #endregion
            #region Pre-Probing 2
            // Same steps as the first pre-probing point, applied to the second one.
            string id2 = command.Get<string>(m_PreProbing2.Id);

            Point3 theoRefCoord2 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing2.TheoCoord);
            Point3 theoCoord2 = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing2.TheoVector);
            Point3 measRefCoord2 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing2.MeasCoord);
            Point3 measCoord2 = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing2.MeasVector);

            Point3 reportVector2;
            double actualThickness2 = 0;
            if (m_PreProbing2 is MeasurePointInfo)
            {
                if ((m_PreProbing2 as MeasurePointInfo).ReportVector != null)
                    reportVector2 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_PreProbing2 as MeasurePointInfo).ReportVector);
                else
                    reportVector2 = new Point3(theoCoord2);
                actualThickness2 = command.GetActualThickness((m_PreProbing2 as MeasurePointInfo).ActualThickness.Id);
            }
            else
                reportVector2 = new Point3(theoCoord2);

            // Each call replaces InternalCommand, so only the latest command stays reachable
            // through the property.
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_PreProbing2.IsVisibleInDialog, id2, theoRefCoord2, theoCoord2, reportVector2, measRefCoord2, measCoord2, actualThickness2);
            command.InternalAligns.AddFeature(id2);
            command.InternalAligns.AddCommand(id2, InternalCommand);
            #endregion

            #region Form 1
            // Same steps again for the first inner form point.
            string id3 = command.Get<string>(m_Form1.Id);

            Point3 theoRefCoord3 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form1.TheoCoord);
            Point3 theoCoord3 = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form1.TheoVector);
            Point3 measRefCoord3 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form1.MeasCoord);
            Point3 measCoord3 = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form1.MeasVector);

            Point3 reportVector3;
            double actualThickness3 = 0;
            if (m_Form1 is MeasurePointInfo)
            {
                if ((m_Form1 as MeasurePointInfo).ReportVector != null)
                    reportVector3 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_Form1 as MeasurePointInfo).ReportVector);
                else
                    reportVector3 = new Point3(theoCoord3);
                actualThickness3 = command.GetActualThickness((m_Form1 as MeasurePointInfo).ActualThickness.Id);
            }
            else
                reportVector3 = new Point3(theoCoord3);

            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_Form1.IsVisibleInDialog, id3, theoRefCoord3, theoCoord3, reportVector3, measRefCoord3, measCoord3, actualThickness3);
            command.InternalAligns.AddFeature(id3);
            command.InternalAligns.AddCommand(id3, InternalCommand);
            #endregion

            #region Form 2
            // Same steps for the second inner form point, whose command is the one left in
            // InternalCommand.
            string id4 = command.Get<string>(m_Form2.Id);

            Point3 theoRefCoord4 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form2.TheoCoord);
            Point3 theoCoord4 = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form2.TheoVector);
            Point3 measRefCoord4 = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form2.MeasCoord);
            Point3 measCoord4 = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form2.MeasVector);

            Point3 reportVector4;
            double actualThickness4 = 0;
            if (m_Form2 is MeasurePointInfo)
            {
                if ((m_Form2 as MeasurePointInfo).ReportVector != null)
                    reportVector4 = LocalizeCoordinates.GetLocalTheoVector(Command, (m_Form2 as MeasurePointInfo).ReportVector);
                else
                    reportVector4 = new Point3(theoCoord4);
                actualThickness4 = command.GetActualThickness((m_Form2 as MeasurePointInfo).ActualThickness.Id);
            }
            else
                reportVector4 = new Point3(theoCoord4);

            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_Form2.IsVisibleInDialog, id4, theoRefCoord4, theoCoord4, reportVector4, measRefCoord4, measCoord4, actualThickness4);
            command.InternalAligns.AddFeature(id4);
            command.InternalAligns.AddCommand(id4, InternalCommand);
            #endregion
        }

        public XmlAddToList ToSerializable()
        {
            return null;
        }

        /// <summary>
        /// Returns the first pre-probing point's theoretical coordinate exactly as stored, without
        /// localization or thickness offset.
        /// </summary>
        public Point3 ProbePosition()
        {
            return Command.Get<Point3>(m_PreProbing1.TheoCoord);
        }

    }
}
