/*
 * Measures a feature with a given number of edges from a named point cloud through the math tools'
 * computeMeasuredPolygonFeature call, then stores its measured center, axis and diameter in the
 * command. DoExecute looks up each stored key through Command, converts the nominal position and
 * vectors to global coordinates, widens the search band for the edge count and runs the fit,
 * leaving position, vectors and radius in fields. DoAfterExecute works on those fields, so it has
 * to follow DoExecute: it removes the thickness offset and writes the results into the measured
 * values. AddCommandToInternalList and Draw read the measured values back, one to build a
 * measure-circle internal command with hits and one to plot a labelled circle.
 */
using System;
using System.Linq;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using static CytaVik.Toolkit.MathTools.Transform;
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
    public class ExecScanGBNM : IExecutionToolkitCommand, CytaVik.Scripting.IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe, IDrawableToolkitCommand
    {
        private CircleInfo m_polygon;
        private PlaneInfo m_plane;
        /// <summary>
        /// Apart from the circle and plane descriptors, each field holds a key, not a value.
        /// DoExecute resolves the key through Command.Get at run time, so a value changed after
        /// construction is still used.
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

        /// <summary>
        /// These are set from outside and read only inside the class. They are used without null
        /// checks, so each must be set before a method that uses it runs.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public CytaVik.Toolkit.Graphics.IGraphicsManager GraphicsMgr { private get; set; }
        public CytaVik.Toolkit.Command.IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// DoExecute fills these fields and passes xyz, ijk, dir and radius by ref to the fit.
        /// DoAfterExecute then stores whatever they hold afterwards.
        /// </summary>
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();
        private Point3 dir = new Point3();
        private Point3 dir2 = new Point3();
        private double radius;

        public ExecScanGBNM(CircleInfo polygon, PlaneInfo plane, string orientation, string numberOfEdges, string PointCloudName,
           string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
        {
            m_polygon = polygon;
            m_plane = plane;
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

            // Get values in VSD program units, start with nominal and actual
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_polygon.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_polygon.TheoVector);
            // The thickness offset is applied along the nominal vector, so the fit starts from the
            // offset position. DoAfterExecute takes the offset off again before storing.
            xyz = ActualThicknessExtension.ApplyThickness(m_polygon, Command, xyz, ijk);



            // get orientation and plane
            dir = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Orientation);
            dir2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane.TheoVector);
            // Only dir2, the plane vector, goes back through the machine-to-part transform, and
            // VectorOnly treats it as a direction. dir from the orientation key stays global and
            // reaches the fit only as a ref argument.
            Command.GetMachineToPartTransform().TransformPointBack(TransformOptions.VectorOnly, dir2, ref dir2);

            // set up cylinder to move in
            int numEdge = Command.Get<int>(m_NumberOfEdges);   // Number of edges/segments

            //  We need to adjust the diameter to accommodate the shape of the scan
            double nominalDiameterInProgramUnits = Command.Get<double>(m_polygon.TheoDiameter); // in  VWMM program units
            // The nominal radius is the fit's starting value. It is passed by ref, and whatever
            // the call leaves in it becomes half the stored measured diameter.
            radius = nominalDiameterInProgramUnits / 2.0;
            // We need to adjust the diamter of the cylinders to account for form difference
            // compute a new diameter for the number of edges
            double newDiameter = (nominalDiameterInProgramUnits * Math.Sqrt(1 + Math.Tan(Math.PI / numEdge) * Math.Tan(Math.PI / numEdge)) - nominalDiameterInProgramUnits) * 0.5;
            // adjust the cylinders
            minDistToMove += newDiameter;
            // Both band limits grow by newDiameter, which equals radius × (1/cos(π/numEdge) − 1).
            // That is the gap from the circle to a corner of the polygon drawn around it. For a
            // diameter of 10 and 6 edges it is 5 × (1.1547 − 1) ≈ 0.774. An edge count of 0 gives
            // NaN, and 2 gives an enormous value.
            maxDistToMove += newDiameter;

            //constuct input parameter
            InputParameters input = new InputParameters(ProcessingName.GBNMScan);
            // The input carries the widened band and the thresholds, and it carries the
            // transformed plane vector dir2 as its Direction.
            input.SetValue(InputParameterId.MinDistanceToMove, minDistToMove);
            input.SetValue(InputParameterId.MaxDistanceToMove, maxDistToMove);
            input.SetValue(InputParameterId.MaxAverageDistanceFromDirection, maxAverageDistance);
            input.SetValue(InputParameterId.MaxDistanceBetweenPoints, maxDistBetweenPoints);
            input.SetValue(InputParameterId.ForceComputation, forceComputation);
            input.SetValue(InputParameterId.SmoothingFactor, smthFactor);
            input.SetValue(InputParameterId.Direction, dir2);

            // Tracking is switched on only when logging is enabled and its folder already exists.
            // Otherwise neither tracking value is set.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                input.SetValue(InputParameterId.TrackingMode, true);
                input.SetValue(InputParameterId.TrackingFolderPath, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }


            // Execute command
            ExitCode result = ((IReshaperSDK)Command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredPolygonFeature(pcdName, input,
                 minDistToMove + 5, 
                 minDistToMove + radius * 2 + 5, 
                 ref xyz, ref ijk, ref dir, numEdge, ref radius);
            // The fit received two distance arguments: the widened lower limit plus 5, and that
            // plus the nominal diameter plus 5. With a limit of 2.774 and radius 5, these are
            // 7.774 and 17.774. The exit code and the forceComputation flag decide validity
            // together. A rejected result throws an ExecutionException prefixed with the command
            // ID, so DoExecute does not return true.
            if (!ResharperSDK.IsResultValid(result, forceComputation))
            {
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(result));
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(Object i_ExecutionData)
        {
            // RemoveThickness undoes the DoExecute offset, using ijk as the fit left it rather
            // than the nominal vector.
            xyz = ActualThicknessExtension.RemoveThickness(m_polygon, Command, xyz, ijk);

            // set the parameters for the circle
            Command.Set(m_polygon.MeasCoord, xyz);
            Command.Set(m_polygon.MeasVector, ijk);
            // The stored diameter is twice the radius the fit returned by ref.
            Command.Set(m_polygon.MeasDiameter, (double)(radius  * 2.0));
        }

        /// <summary>
        /// This reads the measured values as well as the nominal ones, so it reflects a scan only
        /// after DoAfterExecute has stored its results.
        /// </summary>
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

            // The circle command is kept in InternalCommand so that Draw can bind its graphic
            // element to it and InternalAligns can register it.
            InternalCommand = InternalCommandCreator.AddMeasureCircle(m_polygon.IsVisibleInDialog, FeatureId, TheoCoordInLocalCoord, TheoVectorInLocalCoord, TheoDiameterInLocalCoord, MeasCoordInLocalCoord, MeasVectorInLocalCoord, MeasDiameterInLocalCoord, NumberOfPoints);

            // Add basic Hits to the measurecircle
            BaseHoleHits MatedHoleHits = new BaseHoleHits(Command, m_polygon.Id);
            // Hits are added between AddMeasureCircle and EndMeasureFeature. Each hit's localized
            // nominal point and vector fill both the nominal and the actual slots.
            foreach (BasicHit Hit in MatedHoleHits.Hits)
            {
                Point3 TheoPtLocal = Command.TheoAlign.GetLocalizedPoint(Hit.Coord);
                Point3 TheoVecLocal = Command.TheoAlign.GetLocalizedVector(Hit.Vector);
                InternalCommandCreator.AddBasicHit(m_polygon.IsVisibleInDialog, TheoPtLocal, TheoVecLocal, TheoPtLocal, TheoVecLocal);
            }

            InternalCommandCreator.EndMeasureFeature(m_polygon.IsVisibleInDialog);

            // Save feature in Align commands
            Command.InternalAligns.AddFeature(FeatureId);
            // The feature ID is registered first, and then the circle command is added under that
            // ID.
            Command.InternalAligns.AddCommand(FeatureId, InternalCommand);

        }

        public XmlAddToList ToSerializable()
        {
            // No serializable form exists; callers get null.
            return null;
        }

        // ICommandMoveProbe Interface
        public Point3 ProbePosition()
        {
            // This returns the stored nominal coordinate as it is, without the LocalizeCoordinates
            // conversion that DoExecute applies.
            return Command.Get<Point3>(m_polygon.TheoCoord);
        }

        void IDrawableToolkitCommand.Draw()
        {
            // Nothing is drawn unless the descriptor is marked drawable.
            if (m_polygon.IsDrawable)
            {
                // Set draw parameters for this command
                DrawParams DrawPars = new DrawParams();
                DrawPars.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(DrawPars);

                IQuataBex cmd = Command;
                // The circle is plotted from the measured values converted to global coordinates,
                // not from the nominal ones.
                Point3 center = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_polygon.MeasCoord);
                Point3 vector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_polygon.MeasVector);
                double diam = cmd.Get<double>(m_polygon.MeasDiameter);
                // The label is drawn before the element ID is read. So the ID bound to
                // InternalCommand is whatever GetLastGraphicElementId reports right after the
                // label, before the circle is drawn.
                string ID = cmd.Get<string>(m_polygon.Id);

                // add feature label
                GraphicsMgr.DrawFeatureLabel(Command, center, ID, center);
                // add graphic reference to the command
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));

                // plot the entire arc
                GraphicsMgr.DrawCircle(Command, center, vector, diam, 0.0, 360.0);
            }
        }
    }
}
