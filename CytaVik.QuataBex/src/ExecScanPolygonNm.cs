/*
 * Fits a polygon to a named point cloud using the COMPUTE_MEASURED_POLYGON_FEATURENM processing
 * and stores the fitted centre, vector and diameter in the measured slots. DoExecute resolves
 * every parameter, seeds xyz, ijk, dir and radius from the nominal feature, and lets the fit
 * overwrite them. DoAfterExecute removes thickness and writes those fields out, so it depends on
 * DoExecute having run first. AddCommandToInternalList turns the stored measured values and
 * recorded hits into an internal circle measurement.
 */
using System;

using System.Xml.Serialization;
using CytaVik.Toolkit.MathTools;
using Reshaper = CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public class ExecScanPolygonNm : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// Supplies the ids of the theoretical and measured centre, vector, diameter and point
        /// count for this feature.
        /// </summary>
        private CircleInfo m_polygon;
        /// <summary>
        /// This field and those below are keys resolved by Command.Get inside DoExecute.
        /// </summary>
        private string m_Orientation;
        private string m_NumberOfEdges;
        private string m_PointCloudName;
        private string m_SmoothingFactor;
        private string m_MaxDistBetweenPoints;
        private string m_MaxAvgDistance;
        private string m_ForceComputation;
        private string m_Cylinder1;
        private string m_Cylinder2;


        #region IQuataBex

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public CytaVik.Toolkit.Graphics.IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        #endregion

        public ExecScanPolygonNm(CircleInfo polygon, string orientation, string numberOfEdges, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
        {
            m_polygon = polygon;
            m_Orientation = orientation;
            m_NumberOfEdges = numberOfEdges;
            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
            m_MaxDistBetweenPoints = MaxDistBetweenPoints;
            m_MaxAvgDistance = MaxAvgDistance;
            m_ForceComputation = ForceComputation;
            m_Cylinder1 = Cylinder1;
            m_Cylinder2 = Cylinder2;
        }


        /// <summary>
        /// Fit results pass from DoExecute to DoAfterExecute through these fields.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 dir = new Point3();

        /// <summary>
        /// Half the nominal diameter before the fit, the fitted radius after it.
        /// </summary>
        double radius;

        #region IExecutionToolkitCommand Members

        public bool DoExecute()
         {
            //Call VWMM
            string PointCloudName = Command.Get<string>(m_PointCloudName);
            double SmoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double MaxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double MaxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool ForceComputation = Command.Get<bool>(m_ForceComputation);
            double Cylinder1 = Command.Get<double>(m_Cylinder1);
            double Cylinder2 = Command.Get<double>(m_Cylinder2);

            
            // Thickness is applied along the global nominal vector before the point seeds the fit.
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_polygon.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_polygon.TheoVector);
            xyz = m_polygon.ApplyThickness(Command, xyz, ijk);
            dir = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Orientation);
            int edges = Command.Get<int>(m_NumberOfEdges);
            // Comes from TheoDiameter, so it is a diameter despite the name.
            double nominalRadius = Command.Get<double>(m_polygon.TheoDiameter);
            radius = nominalRadius / 2.0;

            // Half of (D / cos(π/n) − D). For D = 20 and 4 edges, tan(π/4) = 1, the root is
            // 1.4142, giving (28.284 − 20) × 0.5 ≈ 4.142. An edge count of 0 yields NaN.
            double offset = (nominalRadius * Math.Sqrt(1 + Math.Tan(Math.PI / edges) * Math.Tan(Math.PI / edges)) - nominalRadius) * 0.5;

            // Both cylinder values are shifted by the same offset before being passed as the two
            // line extremities.
            Cylinder1 += offset;
            Cylinder2 += offset;

            // Only the cylinder values, distance limits, force flag and smoothing factor are set,
            // plus logging when enabled.
            Reshaper.InputParameters input = new Reshaper.InputParameters(Reshaper.VWMM.ProcessingName.COMPUTE_MEASURED_POLYGON_FEATURENM);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_LINE_EXTREMITY_1, Cylinder1);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_LINE_EXTREMITY_2, Cylinder2);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_AVGPTSDIST, MaxAvgDistance);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_MAXPTSDIST, MaxDistBetweenPoints);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_FORCE_COMPUTATION, ForceComputation);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_SMOOTHFACTOR, SmoothingFactor);
            // Logging parameters are added only if logging is enabled and the directory exists.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_BOOL_LOG_MEASUREMENT_POINTS, true);
                input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_LOG_DIRECTORY, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // The by-reference arguments return the fitted centre, vector, direction and radius.
            Reshaper.VWMM.ExitCode resultCode = ResharperMath.computeMeasuredPolygonFeature(PointCloudName, input, Cylinder2 + 5, 5, ref xyz, ref ijk, ref dir, edges, ref radius);

            // Failure throws an ExecutionException carrying the command id and error text, so
            // false is never returned.
            if (!ResharperSDK.IsResultValid(resultCode, ForceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(resultCode));
            }

            return true;
        }

        #endregion

        #region IAfterExecutableToolkitCommand Members

        /// <summary>
        /// Stores the fitted centre with thickness removed using the fitted vector, and the
        /// diameter as twice the fitted radius.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            xyz = m_polygon.RemoveThickness(Command, xyz, ijk);
            Command.Set(m_polygon.MeasCoord, xyz);
            Command.Set(m_polygon.MeasVector, ijk);
            Command.Set(m_polygon.MeasDiameter, radius * 2.0);
        }

        #endregion

        #region IAddToInternalCommandList Members

        /// <summary>
        /// Opens the circle command with local theoretical and measured values, adds one basic hit
        /// per recorded hit, closes it with EndMeasureFeature, then registers the name and command
        /// with InternalAligns.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex iQuataBex = Command;
            string Name = iQuataBex.Get<string>(m_polygon.Id);
            Point3 localTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_polygon.TheoCoord);
            Point3 localTheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_polygon.TheoVector);
            double localTheoDiameter = iQuataBex.Get<double>(m_polygon.TheoDiameter);
            Point3 localMeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_polygon.MeasCoord);
            Point3 localMeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_polygon.MeasVector);
            double localMeasDiameter = iQuataBex.Get<double>(m_polygon.MeasDiameter);
            int numberOfPoints = iQuataBex.Get<int>(m_polygon.NumberOfPoints.Id);

            InternalCommand = InternalCommandCreator.AddMeasureCircle(m_polygon.IsVisibleInDialog, Name, localTheoCoord, localTheoVector, localTheoDiameter, localMeasCoord, localMeasVector, localMeasDiameter, numberOfPoints);

            BaseHoleHits l_hits = new BaseHoleHits(Command, m_polygon.Id);
            foreach (var hit in l_hits.Hits)
            {
                // Each hit is localized via TheoAlign and passed twice as coordinate and vector
                // pairs.
                Point3 localizedCoord = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                Point3 localizedVector = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                InternalCommandCreator.AddBasicHit(m_polygon.IsVisibleInDialog, localizedCoord, localizedVector, localizedCoord, localizedVector);
            }

            InternalCommandCreator.EndMeasureFeature(m_polygon.IsVisibleInDialog);
            Command.InternalAligns.AddFeature(Name);
            Command.InternalAligns.AddCommand(Name, InternalCommand);
        }

        #endregion

        #region IScriptingCommand Members

        public XmlAddToList ToSerializable()
        {
            return null;
        }

        #endregion

        #region command probe implementation

        /// <summary>
        /// Returns the stored theoretical centre directly, with no coordinate conversion.
        /// </summary>
        public Point3 ProbePosition()
        {

            return Command.Get<Point3>(m_polygon.TheoCoord);
        }

        #endregion

    }
}
