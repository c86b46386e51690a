/*
 * Runs a scan command that sends four reference points (two sphere-centre points, a tangent point
 * and a form point) plus processing parameters to the math tools' extended surface point
 * computation on a named point cloud, then writes the returned measured coordinates and vectors
 * back into the command data. DoExecute resolves the parameters, turns each point's theoretical
 * values into global target coordinates with thickness applied, and fills the shared outputPoints
 * list. DoAfterExecute must run afterwards: it reads outputPoints, removes thickness and stores
 * the measured values. AddCommandToInternalList then builds one measure-point internal command per
 * point from local theoretical and measured values and registers each with the command's internal
 * alignments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Implementation class of VWMP command "SCAN_BF".
    /// </summary>
    public class ExecScanBF : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        #region Private Properties
        /// <summary>
        /// The four point descriptors hold the data keys for each point's id, theoretical and
        /// measured coordinate and vector; they are resolved through Command whenever a value is
        /// needed.
        /// </summary>
        BasicPointInfo m_PreProbing1;
        BasicPointInfo m_PreProbing2;
        BasicPointInfo m_TngPnt;
        BasicPointInfo m_Form1;
        /// <summary>
        /// These strings are passed to Command.Get&lt;T&gt; in DoExecute to obtain the typed
        /// values, so nothing is parsed or checked until execution.
        /// </summary>
        string m_PointCloudName;
        string m_SphereDiameter;
        string m_SmoothingFactor;
        string m_MaxDistBetweenPoints;
        string m_MaxAvgDistance;
        string m_ForceComputation;
        #endregion

        #region Implementable Properties
        /// <summary>
        /// Command reference
        /// </summary>
        #region Command
        public IQuataBex Command { private get; set; }
        #endregion

        /// <summary>
        /// Execution Manager reference.
        /// </summary>
        #region ExecutionManager
        public IExecutionManager ExecutionManager { private get; set; }
        #endregion

        /// <summary>
        /// Internal command creator.
        /// </summary>
        #region InternalCommandCreator
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        #endregion

        /// <summary>
        /// Graphics Manager reference.
        /// </summary>
        #region GraphicsMgr
        public IGraphicsManager GraphicsMgr { private get; set; }
        #endregion
        #endregion

        /// <summary>
        /// Set by AddCommandToInternalList once per point; after that method returns it holds the
        /// command created for m_Form1, the last one added.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Shared state between DoExecute, which fills it by ref from the computation, and
        /// DoAfterExecute, which reads it; its contents persist between those two calls.
        /// </summary>
        List<Tuple<SurfacePointTypeId, Point3, Point3>> outputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

        /// <summary>
        /// Only stores its arguments; no value is looked up or validated until DoExecute runs.
        /// </summary>
        public ExecScanBF(BasicPointInfo PreProbing1, BasicPointInfo PreProbing2,
                BasicPointInfo TngPnt, BasicPointInfo Form1,
                string PointCloudName, string SphereDiameter, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation)
        {
            m_PreProbing1 = PreProbing1;
            m_PreProbing2 = PreProbing2;
            m_TngPnt = TngPnt;
            m_Form1 = Form1;
            m_PointCloudName = PointCloudName;
            m_SphereDiameter = SphereDiameter;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
        }

        /// <summary>
        /// Execute the command SCAN_BF.
        /// </summary>
        /// <returns>True if the command is successfully executed.</returns>
        #region Execute
        public bool DoExecute()
        {
            string pointCloudName = Command.Get<string>(m_PointCloudName);
            double sphereDiameter = Command.Get<double>(m_SphereDiameter);
            double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool forceComputation = Command.Get<bool>(m_ForceComputation);

            // Each point's theoretical coordinate and vector are converted to global target values
            // before being sent to the computation; the vectors are used unchanged for the
            // thickness offset below.
            Point3 thPreProbeCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing1.TheoCoord);
            Point3 thPreProbeVect = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing1.TheoVector);

            Point3 formPreProbeCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing2.TheoCoord);
            Point3 formPreProbeVect = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing2.TheoVector);

            Point3 tngPointCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_TngPnt.TheoCoord);
            Point3 tngPointVect = LocalizeCoordinates.GetGlobalTargetVector(Command, m_TngPnt.TheoVector);

            Point3 formPointCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form1.TheoCoord);
            Point3 formPointVect = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form1.TheoVector);

            // The search radius is half the sphere diameter plus 4; for example a diameter of 10
            // gives 10 / 2 + 4 = 9.
            double searchRadius = sphereDiameter / 2 + 4;
            // Every tuning value read above is copied into the input parameters; the sphere
            // processing type fixes which computation the math tools run.
            InputParameters inputParams = new InputParameters(ProcessingName.MPROC_Standard_Spheres);
            inputParams.SetValue(InputParameterId.SphereDiameter, sphereDiameter);
            inputParams.SetValue(InputParameterId.AvgDistance, maxAvgDistance);
            inputParams.SetValue(InputParameterId.DistanceBetweenPoints, maxDistBetweenPoints);
            inputParams.SetValue(InputParameterId.HasToForceTheComputation, forceComputation);
            inputParams.SetValue(InputParameterId.SmoothingFactor, smoothingFactor);

            // Logging is turned on only when the default flag is set and the configured directory
            // already exists; otherwise neither the logging flag nor the path is set.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement &&
                Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                inputParams.SetValue(InputParameterId.EnableLogging, true);
                inputParams.SetValue(InputParameterId.LogPath, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }
            List<Tuple<SurfacePointTypeId, Point3, Point3>> inputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

            // Thickness is applied to all four coordinates along their own vectors before the
            // computation; SetMeasValues undoes it with RemoveThickness on the returned points, so
            // both steps must stay paired.
            thPreProbeCoord = m_PreProbing1.ApplyThickness(Command, thPreProbeCoord, thPreProbeVect);
            formPreProbeCoord = m_PreProbing2.ApplyThickness(Command, formPreProbeCoord, formPreProbeVect);
            tngPointCoord = m_TngPnt.ApplyThickness(Command, tngPointCoord, tngPointVect);
            formPointCoord = m_Form1.ApplyThickness(Command, formPointCoord, formPointVect);

            // Clearing here keeps results from an earlier run from being written again by
            // DoAfterExecute when this run returns fewer points.
            outputPoints.Clear();
            // Each tuple tags its point with a SurfacePointTypeId; DoAfterExecute uses that tag,
            // not the list position, to match results to points.
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.SphereCenterPoint1, thPreProbeCoord, thPreProbeVect));
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.SphereCenterPoint2, formPreProbeCoord, formPreProbeVect));
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.TangentPoint, tngPointCoord, tngPointVect));
            inputPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.FormPoint, formPointCoord, formPointVect));
            // The math tools manager is cast to IReshaperSDK, so a manager not implementing it
            // throws InvalidCastException here; results are written into outputPoints through the
            // ref argument.
            var result = ((IReshaperSDK)Command.CommandManager.PartProgramManager.MathToolsManager).computeExtendedSurfacePointFeature(pointCloudName, inputParams, searchRadius, 2, inputPoints, ref outputPoints);
            // Validity is judged together with forceComputation, so the same result code can pass
            // or fail depending on that flag; on failure the error text is prefixed with the
            // command ID.
            if (!ResharperSDK.IsResultValid(result, forceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(result));
            }
            return true;
        }

        /// <summary>
        /// For every tuple returned by the computation, the tag selects the matching point
        /// descriptor; an unrecognised tag throws, a repeated tag lets the later entry overwrite
        /// the earlier one, and a point with no returned tuple keeps its previous measured values.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            foreach (var outputItem in outputPoints)
            {
                switch (outputItem.Item1)
                {
                    case SurfacePointTypeId.SphereCenterPoint1:
                        SetMeasValues(m_PreProbing1, outputItem.Item2, outputItem.Item3);
                        break;

                    case SurfacePointTypeId.SphereCenterPoint2:
                        SetMeasValues(m_PreProbing2, outputItem.Item2, outputItem.Item3);
                        break;

                    case SurfacePointTypeId.TangentPoint:
                        SetMeasValues(m_TngPnt, outputItem.Item2, outputItem.Item3);
                        break;

                    case SurfacePointTypeId.FormPoint:
                        SetMeasValues(m_Form1, outputItem.Item2, outputItem.Item3);
                        break;

                    default:
                        throw new ExecutionException(Command.ID + ": " + "unknown return value");
                }
            }
        }

        /// <summary>
        /// The thickness offset added in DoExecute is removed from the coordinate before storing;
        /// the vector is stored as returned.
        /// </summary>
        private void SetMeasValues(BasicPointInfo point, Point3 measCoord, Point3 measVect)
        {
            measCoord = point.RemoveThickness(Command, measCoord, measVect);
            Command.Set(point.MeasCoord, measCoord);
            Command.Set(point.MeasVector, measVect);
        }

        #endregion
        /// <summary>
        /// Builds the four internal measure-point commands in a fixed order: pre-probing point 1,
        /// pre-probing point 2, tangent point, form point. Each block follows the same steps, and
        /// each resulting command is registered with InternalAligns under the point's id.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // The same object is used through its IDataDictionaryBase view to read ids and actual
            // thickness values.
            IDataDictionaryBase command = Command;
            string formPreProbeId = command.Get<string>(m_PreProbing1.Id);
            // Theoretical values are localised with the theo helpers, while measured values use
            // the target helpers, matching how DoExecute read and SetMeasValues wrote them.
            Point3 thFormPreProbeCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing1.TheoCoord);
            Point3 thFormPreProbeVect = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing1.TheoVector);
            Point3 measFormPreProbeCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing1.MeasCoord);
            Point3 measFormPreProbeVect = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing1.MeasVector);
            Point3 actFormPreProbeVect;
            double actFormPreProbeThickness = 0.0;
            // The actual vector is the report vector when the point is a MeasurePointInfo with a
            // non-null ReportVector, otherwise a copy of the theoretical vector; the actual
            // thickness stays 0.0 unless the point is a MeasurePointInfo.
            if (m_PreProbing1 is MeasurePointInfo)
            {
                if ((m_PreProbing1 as MeasurePointInfo).ReportVector != null)
                    actFormPreProbeVect = LocalizeCoordinates.GetLocalTheoVector(Command, (m_PreProbing1 as MeasurePointInfo).ReportVector);
                else
                    actFormPreProbeVect = new Point3(thFormPreProbeVect);
                actFormPreProbeThickness = command.GetActualThickness((m_PreProbing1 as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                actFormPreProbeVect = new Point3(thFormPreProbeVect);
            }
            // The created command replaces InternalCommand and is added to InternalAligns both as
            // a feature and as that feature's command, keyed by the point id.
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_PreProbing1.IsVisibleInDialog, formPreProbeId, thFormPreProbeCoord, thFormPreProbeVect, actFormPreProbeVect, measFormPreProbeCoord, measFormPreProbeVect, actFormPreProbeThickness);
            Command.InternalAligns.AddFeature(formPreProbeId);
            Command.InternalAligns.AddCommand(formPreProbeId, InternalCommand);


            // Same steps for the second pre-probing point.
            string formPointId = command.Get<string>(m_PreProbing2.Id);
            Point3 thFormPointCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing2.TheoCoord);
            Point3 thFormPointVect = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing2.TheoVector);
            Point3 measFormPointCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing2.MeasCoord);
            Point3 measFormPointVect = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing2.MeasVector);
            double actFormPointThickness = 0.0;
            Point3 actFormPointVect;
            if (m_PreProbing2 is MeasurePointInfo)
            {
                if ((m_PreProbing2 as MeasurePointInfo).ReportVector != null)
                    actFormPointVect = LocalizeCoordinates.GetLocalTheoVector(Command, (m_PreProbing2 as MeasurePointInfo).ReportVector);
                else
                    actFormPointVect = new Point3(thFormPointVect);

                actFormPointThickness = command.GetActualThickness((m_PreProbing2 as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                actFormPointVect = new Point3(thFormPointVect);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_PreProbing2.IsVisibleInDialog, formPointId, thFormPointCoord, thFormPointVect, actFormPointVect, measFormPointCoord, measFormPointVect, actFormPointThickness);
            Command.InternalAligns.AddFeature(formPointId);
            Command.InternalAligns.AddCommand(formPointId, InternalCommand);


            // Same steps for the tangent point.
            string tangentPntId = command.Get<string>(m_TngPnt.Id);
            Point3 thFormTangentPointCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_TngPnt.TheoCoord);
            Point3 thFormTangentPointVect = LocalizeCoordinates.GetLocalTheoVector(Command, m_TngPnt.TheoVector);
            Point3 measFormTangentPointCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_TngPnt.MeasCoord);
            Point3 measFormTangentPointVect = LocalizeCoordinates.GetLocalTargetVector(Command, m_TngPnt.MeasVector);
            double actFormTangentPointThickness = 0.0;
            Point3 actFormTangentPntVect;
            if (m_TngPnt is MeasurePointInfo)
            {
                if ((m_TngPnt as MeasurePointInfo).ReportVector != null)
                    actFormTangentPntVect = LocalizeCoordinates.GetLocalTheoVector(Command, (m_TngPnt as MeasurePointInfo).ReportVector);
                else
                    actFormTangentPntVect = new Point3(thFormTangentPointVect);

                actFormTangentPointThickness = command.GetActualThickness((m_TngPnt as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                actFormTangentPntVect = new Point3(thFormTangentPointVect);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_TngPnt.IsVisibleInDialog, tangentPntId, thFormTangentPointCoord, thFormTangentPointVect, actFormTangentPntVect, measFormTangentPointCoord, measFormTangentPointVect, actFormTangentPointThickness);
            Command.InternalAligns.AddFeature(tangentPntId);
            Command.InternalAligns.AddCommand(tangentPntId, InternalCommand);


            // Same steps for the form point, whose command is the one left in InternalCommand.
            string formPntId = command.Get<string>(m_Form1.Id);
            Point3 thFormPntCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form1.TheoCoord);
            Point3 thFormPntVect = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form1.TheoVector);
            Point3 measFormPntCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form1.MeasCoord);
            Point3 measFormPntVect = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form1.MeasVector);
            double actFormPntThickness = 0.0;
            Point3 actFormPntVect;
            if (m_Form1 is MeasurePointInfo)
            {
                if ((m_Form1 as MeasurePointInfo).ReportVector != null)
                    actFormPntVect = LocalizeCoordinates.GetLocalTheoVector(Command, (m_Form1 as MeasurePointInfo).ReportVector);
                else
                    actFormPntVect = new Point3(thFormPntVect);

                actFormPntThickness = command.GetActualThickness((m_Form1 as MeasurePointInfo).ActualThickness.Id);
            }
            else
            {
                actFormPntVect = new Point3(thFormPntVect);
            }
            InternalCommand = InternalCommandCreator.AddMeasurePoint(m_Form1.IsVisibleInDialog, formPntId, thFormPntCoord, thFormPntVect, actFormPntVect, measFormPntCoord, measFormPntVect, actFormPntThickness);
            Command.InternalAligns.AddFeature(formPntId);
            Command.InternalAligns.AddCommand(formPntId, InternalCommand);
        }

        public XmlAddToList ToSerializable()
        {
            return null;
        }

        /// <summary>
        /// Reports the theoretical coordinate of the first pre-probing point as read from the
        /// command data, without the global conversion or thickness used in DoExecute.
        /// </summary>
        public Point3 ProbePosition()
        {
            return Command.Get<Point3>(m_PreProbing1.TheoCoord);
        }
    }
}
