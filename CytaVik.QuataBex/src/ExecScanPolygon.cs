/*
 * Fits a polygon feature to a named point cloud and writes the fitted centre, axis vector and
 * diameter back to the command's measured slots. DoExecute resolves each parameter through Command
 * and moves the nominal centre and vector into global target coordinates. It then widens both
 * cylinder values by a polygon-dependent offset and calls computeMeasuredPolygonFeature, which
 * overwrites xyz, ijk, dir and radius in place. Those fields carry the result to DoAfterExecute,
 * so that method only stores something meaningful after a successful DoExecute.
 * AddCommandToInternalList reads the stored measured values back to build an internal circle
 * measurement with one hit per recorded hit.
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
    public class ExecScanPolygon : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        /// <summary>
        /// Supplies the ids of the feature's theoretical and measured centre, vector, diameter and
        /// point count, used in every method.
        /// </summary>
        private CircleInfo m_polygon;
        /// <summary>
        /// This field and those below hold keys that are resolved through Command.Get when
        /// DoExecute runs, not the values themselves.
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
        private string m_FromAbove;
        private string m_FromBelow;


        #region IQuataBex

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public CytaVik.Toolkit.Graphics.IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        #endregion

        public ExecScanPolygon(CircleInfo polygon, string orientation, string numberOfEdges, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2, string FromAbove,string FromBelow)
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
            m_FromAbove = FromAbove;
            m_FromBelow = FromBelow;
        }


        /// <summary>
        /// Working point and vectors shared by DoExecute, which seeds them and has them overwritten
        /// by the fit, and DoAfterExecute, which stores them.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 dir = new Point3();


        /// <summary>
        /// Set to half the nominal diameter before the fit and replaced by the fitted radius;
        /// DoAfterExecute doubles it back into a diameter.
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
          
            double FromAbove = Command.Get<double>(m_FromAbove);
             double FromBelow = Command.Get<double>(m_FromBelow);

            // Centre and axis are taken into global target coordinates, and thickness is applied
            // to the centre along that axis before it seeds the fit.
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_polygon.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_polygon.TheoVector);
            xyz = m_polygon.ApplyThickness(Command, xyz, ijk);
            dir = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Orientation);
            int edges = Command.Get<int>(m_NumberOfEdges);
            // Read from the TheoDiameter slot, so despite its name this value is a diameter and
            // radius is half of it.
            double nominalRadius = Command.Get<double>(m_polygon.TheoDiameter);
            radius = nominalRadius / 2.0;

            // Equals (D / cos(π/n) − D) × 0.5. For D = 10 and 6 edges, tan(π/6)² ≈ 0.3333, the
            // root is 1.1547, giving (11.547 − 10) × 0.5 ≈ 0.774. Zero edges makes π/0 infinite,
            // so the tangent and the offset become NaN.
            double offset = (nominalRadius * Math.Sqrt(1 + Math.Tan(Math.PI / edges) * Math.Tan(Math.PI / edges)) - nominalRadius) * 0.5;

            // Both cylinder values grow by the same offset, which shrinks toward 0 as the edge
            // count rises.
            Cylinder1 += offset;
            Cylinder2 += offset;

            Reshaper.InputParameters input = new Reshaper.InputParameters(Reshaper.VWMM.ProcessingName.COMPUTE_MEASURED_POLYGON_FEATURE);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_LINE_EXTREMITY_1, Cylinder1);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_LINE_EXTREMITY_2, Cylinder2);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_MAXIMUM_DISTANCE_BETWEEN_POINTS, FromAbove);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_MEANIMGDIST, FromBelow);

            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_AVGPTSDIST, MaxAvgDistance);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_MAXPTSDIST, MaxDistBetweenPoints);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_FORCE_COMPUTATION, ForceComputation);
            input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_SMOOTHFACTOR, SmoothingFactor);
            // Point logging is requested only when enabled in the defaults and the directory
            // already exists; otherwise neither logging parameter is set.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_BOOL_LOG_MEASUREMENT_POINTS, true);
                input.SetValue(Reshaper.VWMM.InputParameterId.INPUT_LOG_DIRECTORY, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }
            // xyz, ijk, dir and radius go in as the nominal starting values and come back
            // overwritten by the fit; the cylinder values adjusted above are also used here
            // directly.
            Reshaper.VWMM.ExitCode resultCode = ResharperMath.computeMeasuredPolygonFeature(PointCloudName, input, Cylinder2 + 5, 5,ref xyz, ref ijk, ref dir, edges, ref radius);

            // IsResultValid also receives ForceComputation; a rejected code aborts with an
            // ExecutionException prefixed by the command id, so the method returns true whenever
            // it returns.
            if (!ResharperSDK.IsResultValid(resultCode, ForceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(resultCode));
            }
            return true;
        }

        #endregion

        #region IAfterExecutableToolkitCommand Members

        /// <summary>
        /// Thickness is removed using the fitted vector rather than the nominal one, and the stored
        /// diameter is twice the fitted radius.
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
        /// Reads the measured slots that DoAfterExecute fills, so calling it earlier picks up
        /// whatever they held before. The circle command is opened first, hits are added, and
        /// EndMeasureFeature closes it before the name and command are registered with
        /// InternalAligns.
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
                // Hits are localized through TheoAlign, and the same coordinate and vector are
                // passed for both pairs of AddBasicHit arguments.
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
        /// Returns the value under the theoretical centre id as stored, without the global
        /// conversion or thickness applied in DoExecute.
        /// </summary>
        public Point3 ProbePosition()
        {

            return Command.Get<Point3>(m_polygon.TheoCoord);
        }

        #endregion
    }

}
