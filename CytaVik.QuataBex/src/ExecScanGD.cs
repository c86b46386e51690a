/*
 * Measures a feature with a given number of edges from a named point cloud, bounding the search
 * with a radial band and with distances below and above. It stores the measured center, axis and
 * diameter in the command. DoExecute looks up every setting through Command by key, converts the
 * nominal position and vectors to global coordinates, widens the band for the edge count and calls
 * computeMeasuredPolygonFeature, leaving the results in fields. DoAfterExecute depends on those
 * fields: it removes the thickness offset and writes them into the measured values.
 * AddCommandToInternalList turns the nominal and measured values into a measure-circle internal
 * command with hits and registers it for alignment.
 */
using System;
using System.Linq;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;

namespace CytaVik.QuataBex
{
    public class ExecScanGD : IExecutionToolkitCommand, CytaVik.Scripting.IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        private CircleInfo m_polygon;
        /// <summary>
        /// Each string field is a key that DoExecute resolves through Command.Get at run time; none
        /// of them holds the value itself.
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

        /// <summary>
        /// These are injected from outside and used without null checks, so they must be set before
        /// the methods that depend on them run.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public CytaVik.Toolkit.Graphics.IGraphicsManager GraphicsMgr { private get; set; }
        public CytaVik.Toolkit.Command.IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// DoExecute sets these fields and passes them by ref to the fit. DoAfterExecute stores
        /// whatever values they hold afterwards, so it must come after a successful DoExecute.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 dir = new Point3();
        private double radius;

        public ExecScanGD(CircleInfo polygon, string orientation, string numberOfEdges, string PointCloudName,
           string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2, string FromAbove, string FromBelow)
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

        public bool DoExecute()
        {
            // get info       
            string pcdName = Command.Get<string>(m_PointCloudName);
            double smthFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAverageDistance = Command.Get<double>(m_MaxAvgDistance);
            bool forceComputation = Command.Get<bool>(m_ForceComputation);
            double minDistToMove = Command.Get<double>(m_Cylinder1);
            double maxDistToMove = Command.Get<double>(m_Cylinder2);
            double fromAbove = Command.Get<double>(m_FromAbove);
            double fromBelow = Command.Get<double>(m_FromBelow);

            // Get values in VSD program units, start with nominal and actual
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_polygon.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_polygon.TheoVector);
            // The thickness offset is added along the nominal vector before the fit and removed in
            // DoAfterExecute.
            xyz = ActualThicknessExtension.ApplyThickness(m_polygon, Command, xyz, ijk);            

            // get orientation
            dir = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Orientation);

            // set up cylinder to move in
            int numEdge = Command.Get<int>(m_NumberOfEdges);   // Number of edges/segments

            //  We need to adjust the diameter to accommodate the shape of the scan
            double nominalDiameterInProgramUnits = Command.Get<double>(m_polygon.TheoDiameter); // in  VWMM program units
            // The nominal radius seeds the fit, and the radius the fit returns by ref is doubled
            // into the measured diameter.
            radius = nominalDiameterInProgramUnits / 2.0;
            // We need to adjust the diamter of the cylinders to account for form difference
            // compute a new diameter for the number of edges
            double newDiameter = (nominalDiameterInProgramUnits * Math.Sqrt(1 + Math.Tan(Math.PI / numEdge) * Math.Tan(Math.PI / numEdge)) - nominalDiameterInProgramUnits) * 0.5;
            // adjust the cylinders
            minDistToMove += newDiameter;
            // Both limits grow by radius × (1/cos(π/numEdge) − 1), the gap from the circle to a
            // corner of the polygon drawn around it. For a diameter of 20 and 8 edges this is 10 ×
            // (1.08239 − 1) ≈ 0.824. An edge count of 0 makes it NaN.
            maxDistToMove += newDiameter;


            //constuct input parameter
            InputParameters input = new InputParameters(ProcessingName.GDDScan);
            // Instead of a Direction value, the input carries fromBelow and fromAbove as the
            // distances below and above the plane. dir from the orientation key reaches the fit
            // only as a ref argument, in global coordinates and without a further transform.
            input.SetValue(InputParameterId.MinDistanceToMove, minDistToMove);
            input.SetValue(InputParameterId.MaxDistanceToMove, maxDistToMove);
            input.SetValue(InputParameterId.MinDistanceBelowPlane, fromBelow);
            input.SetValue(InputParameterId.MaxDistanceAbovePlane, fromAbove);            
            input.SetValue(InputParameterId.MaxAverageDistanceFromDirection, maxAverageDistance);
            input.SetValue(InputParameterId.MaxDistanceBetweenPoints, maxDistBetweenPoints);
            input.SetValue(InputParameterId.ForceComputation, forceComputation);
            input.SetValue(InputParameterId.SmoothingFactor, smthFactor);

            // The tracking values are set only when logging is enabled and the logging folder
            // exists.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                input.SetValue(InputParameterId.TrackingMode, true);
                input.SetValue(InputParameterId.TrackingFolderPath, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // Execute command
            ExitCode result = ((IReshaperSDK) Command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredPolygonFeature(pcdName, input,
                minDistToMove + 5, 5,
                ref xyz, ref ijk, ref dir, numEdge, ref radius);

            // The fit's two distance arguments were the widened lower limit plus 5 and a fixed 5.
            // With a limit of 1.824, these are 6.824 and 5. A result rejected by IsResultValid,
            // which also receives forceComputation, throws an ExecutionException carrying the
            // command ID.
            if (!ResharperSDK.IsResultValid(result, forceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(result));
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(Object i_ExecutionData)
        {
            // The offset from DoExecute is removed using ijk as the fit left it.
            xyz = ActualThicknessExtension.RemoveThickness(m_polygon, Command, xyz, ijk);

            // set the parameters for the circle
            Command.Set(m_polygon.MeasCoord, xyz);
            Command.Set(m_polygon.MeasVector, ijk);
            // The stored diameter is twice the radius the fit returned.
            Command.Set(m_polygon.MeasDiameter, (double)(radius * 2.0));
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {

            IQuataBex command = Command;

            // Get parameters from dictionary of the command
            string FeatureId = command.Get<string>(m_polygon.Id);

            Point3 TheoCoordInLocalCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_polygon.TheoCoord);
            Point3 TheoVectorInLocalCoord = LocalizeCoordinates.GetLocalTheoVector(Command, m_polygon.TheoVector);
            double TheoDiameterInLocalCoord = command.Get<double>(m_polygon.TheoDiameter);

            Point3 MeasCoordInLocalCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_polygon.MeasCoord);
            Point3 MeasVectorInLocalCoord = LocalizeCoordinates.GetLocalTargetVector(Command, m_polygon.MeasVector);
            double MeasDiameterInLocalCoord = command.Get<double>(m_polygon.MeasDiameter);

            int NumberOfPoints = command.Get<int>(m_polygon.NumberOfPoints.Id);

            // InternalCommand keeps the circle command so that InternalAligns can register it
            // under the feature ID.
            InternalCommand = InternalCommandCreator.AddMeasureCircle(m_polygon.IsVisibleInDialog, FeatureId, TheoCoordInLocalCoord, TheoVectorInLocalCoord, TheoDiameterInLocalCoord, MeasCoordInLocalCoord, MeasVectorInLocalCoord, MeasDiameterInLocalCoord, NumberOfPoints);

            // Add basic Hits to the measurecircle
            BaseHoleHits MatedHoleHits = new BaseHoleHits(Command, m_polygon.Id);
            // Hits are added between AddMeasureCircle and EndMeasureFeature. Each hit's localized
            // nominal point and vector serve as both its nominal and its actual values.
            foreach (BasicHit Hit in MatedHoleHits.Hits)
            {
                Point3 TheoPtLocal = Command.TheoAlign.GetLocalizedPoint(Hit.Coord);
                Point3 TheoVecLocal = Command.TheoAlign.GetLocalizedVector(Hit.Vector);
                InternalCommandCreator.AddBasicHit(m_polygon.IsVisibleInDialog, TheoPtLocal, TheoVecLocal, TheoPtLocal, TheoVecLocal);
            }

            InternalCommandCreator.EndMeasureFeature(m_polygon.IsVisibleInDialog);

            // Save feature in Align commands
            Command.InternalAligns.AddFeature(FeatureId);
            // The feature ID is added first, and then the command is added under it.
            Command.InternalAligns.AddCommand(FeatureId, InternalCommand);

        }

        public XmlAddToList ToSerializable()
        {
            // Callers get null; no serializable form is built.
            return null;
        }

        // ICommandMoveProbe Interface
        public Point3 ProbePosition()
        {
            // The nominal coordinate is returned as stored, without the global conversion used in
            // DoExecute.
            return Command.Get<Point3>(m_polygon.TheoCoord);
        }
    }
}
