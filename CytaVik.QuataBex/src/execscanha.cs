/*
 * Measures a circular hole from a named point cloud and writes the fitted centre, normal and
 * diameter back into the command's measured fields. The constructor stores only keys, and
 * DoExecute resolves them through Command.Get when it runs. DoExecute normalises the search bands,
 * calls the math tools circle fit and keeps the result in the xyz, ijk and radius fields.
 * DoAfterExecute must run after it, because it reads those fields. AddCommandToInternalList builds
 * an internal measure-circle command, which Draw later tags with the label's graphic element id.
 */
#pragma warning disable CA1810
#pragma warning disable CA1303
#pragma warning disable CA1822
#pragma warning disable CA5394

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Scripting;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools.Reshaper;
using System.Drawing;
using System.Windows;
using System;
using System.IO;
using Microsoft.Win32;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Takes part in execution, after-execution, probe positioning and drawing through the
    /// interfaces listed below. Command, InternalCommandCreator and GraphicsMgr must be assigned
    /// before the matching methods are called.
    /// </summary>
    public class ExecScanHA :
        IExecutionToolkitCommand,
        CytaVik.Scripting.IScriptingCommand,
        IAfterExecutableToolkitCommand,
        ICommandMoveProbe,
        IDrawableToolkitCommand
    {
        private CircleInfo m_circle;
        /// <summary>
        /// These string fields are keys, not values: each one is passed to Command.Get at execution
        /// time, so the values can change between construction and DoExecute.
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
        /// radius, xyz and ijk start as theoretical inputs, are overwritten by reference in the fit
        /// call, and then hold the measured result that DoAfterExecute reads.
        /// </summary>
        private double radius;
        private Point3 xyz = new Point3();
        private Point3 ijk = new Point3();

        public IQuataBex Command { private get; set; }

        public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public CytaVik.Toolkit.Graphics.IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Stays null until AddCommandToInternalList runs. Draw reads it when it tags the drawn
        /// label.
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        public ExecScanHA(
            CircleInfo circle,
            string PointCloudName,
            string SmoothingFactor,
            string MaxDistBetweenPoints,
            string MaxAvgDistance,
            string ForceComputation,
            string Cylinder1,
            string Cylinder2,
            string FromAbove,
            string FromBelow)
        {
            m_circle = circle;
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
            string pointCloudSetName = Command.Get<string>(m_PointCloudName);
            double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
            double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
            double maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
            bool forceComputation = Command.Get<bool>(m_ForceComputation);
            double cylinder1 = Command.Get<double>(m_Cylinder1);
            double cylinder2 = Command.Get<double>(m_Cylinder2);
            double fromAbove = Command.Get<double>(m_FromAbove);
            double fromBelow = Command.Get<double>(m_FromBelow);
            // The actual thickness is read through the circle's own key, not through one of the
            // constructor keys.
            double actualThickness = Command.Get<double>(m_circle.ActualThickness.Id);
            // With a positive thickness, fromBelow is measured from the other side. For example,
            // thickness 3 and fromBelow 1 give 2. A negative fromBelow such as -1 becomes 4 here,
            // and is then no longer negative for the part-level test below.
            if (actualThickness > 0.0)
            {
                fromBelow = actualThickness - fromBelow;
            }
            // Orders the band so that cylinder1 ≤ cylinder2. For example, inputs 8 and 2 become
            // start 2 and end 8. The lower cut below relies on cylinder2 being the larger value.
            if (cylinder2 < cylinder1)
            {
                double aux = cylinder1;
                cylinder1 = cylinder2;
                cylinder2 = aux;
            }
            // The fit works in global coordinates. The thickness offset is applied to the start
            // point here and removed again in DoAfterExecute.
            xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
            ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            xyz = m_circle.ApplyThickness(Command, xyz, ijk);

            // The theoretical radius also serves as the starting value that the fit overwrites by
            // reference.
            radius = Command.Get<double>(m_circle.TheoDiameter) / 2;

            InputParameters parameters = new InputParameters(ProcessingName.PN_MEASURE_HOLE2);
            parameters.SetValue(InputParameterId.PID_PART_LEVEL, false); // by default there are no part level files
            // Two negative distances switch on part-level mode, and their magnitudes are then
            // used. For example, -4 and -1 become 4 and 1 with PID_PART_LEVEL true. If only one of
            // them is negative, both stay as they are.
            if (fromAbove < 0 && fromBelow < 0)
            {
                parameters.SetValue(InputParameterId.PID_PART_LEVEL, true);
                fromAbove = Math.Abs(fromAbove);
                fromBelow = Math.Abs(fromBelow);
            }
            // Makes fromAbove the larger of the two, so STARTING_DISTANCE ≥ STARTING_HEIGHT. For
            // example, 1 and 4 are swapped to 4 and 1.
            if (fromAbove < fromBelow)
            {
                double aux = fromAbove;
                fromAbove = fromBelow;
                fromBelow = aux;
            }
            parameters.SetValue(InputParameterId.PID_START_Z, cylinder1);
            parameters.SetValue(InputParameterId.PID_END_Z, cylinder2);
            parameters.SetValue(InputParameterId.PID_STARTING_HEIGHT, fromBelow);
            parameters.SetValue(InputParameterId.PID_STARTING_DISTANCE, fromAbove);
            parameters.SetValue(InputParameterId.PID_MAX_AVERAGE_DISTANCE, maxAvgDistance);
            parameters.SetValue(InputParameterId.PID_MAX_DIST_BETWEEN_POINTS, maxDistBetweenPoints);
            parameters.SetValue(InputParameterId.PID_FORCE_COMPUTATION, forceComputation);
            parameters.SetValue(InputParameterId.PID_SMOOTHING_FACTOR, smoothingFactor);

            // Cloud saving is requested only when logging is enabled and the configured folder
            // already exists. The folder is not created here.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement &&
                Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                parameters.SetValue(InputParameterId.PID_SAVE_CLOUD_POINT, true);
                parameters.SetValue(InputParameterId.PID_SAVE_CLOUD_POINT_PATH,
                    (string)Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // The cut limits are derived from the normalised values. For example, cylinder2 8 and
            // radius 5 give a lower cut of 18, and fromAbove 4 gives an upper cut of 14. xyz, ijk
            // and radius come back as the fitted result.
            var code = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredCircleFeature(
                pointCloudSetName, parameters,
                cylinder2 + radius + 5, // cut lower plane
                fromAbove + 10, // cut from above
                ref xyz, ref ijk, ref radius);

            // The validity test also receives forceComputation, so the same code can pass or fail
            // depending on that flag. On failure, the command ID is prefixed to the error text.
            if (!ResharperSDK.IsResultValid(code, forceComputation))
            {
#pragma warning disable CA1305
                throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(code));
#pragma warning restore CA1305
            }
            return true;
        }

        /// <summary>
        /// Reverses the thickness offset applied before the fit, then stores the measured centre,
        /// normal and the diameter as twice the fitted radius.
        /// </summary>
        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            xyz = m_circle.RemoveThickness(Command, xyz, ijk);
            Command.Set(m_circle.MeasCoord, xyz);
            Command.Set(m_circle.MeasVector, ijk);
            Command.Set(m_circle.MeasDiameter, radius * 2);
        }

        /// <summary>
        /// Builds the internal command in this order: measure-circle header, one basic hit per
        /// stored hit, end marker, then registration under the circle id. The CreatePCDCommand flag
        /// is not read.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            var basecmd = Command;
            var theoId = basecmd.Get<string>(m_circle.Id);
            var theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_circle.TheoCoord);
            var theoVect = LocalizeCoordinates.GetLocalTheoVector(Command, m_circle.TheoVector);
            var theoDiameter = basecmd.Get<double>(m_circle.TheoDiameter);
            var measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_circle.MeasCoord);
            var measVect = LocalizeCoordinates.GetLocalTargetVector(Command, m_circle.MeasVector);
            var measDiameter = basecmd.Get<double>(m_circle.MeasDiameter);
            int measNumberOfPoints = basecmd.Get<int>(m_circle.NumberOfPoints.Id);
            InternalCommand = InternalCommandCreator.AddMeasureCircle(
                m_circle.IsVisibleInDialog, theoId, theoCoord, theoVect, theoDiameter, measCoord, measVect,
                measDiameter, measNumberOfPoints);
            // Each hit is localised through TheoAlign and passed as both its theoretical and its
            // measured point and vector.
            var circleHits = new BaseHoleHits(Command, m_circle.Id);
            foreach (var v in circleHits.Hits)
            {
                var localTheoCoord = Command.TheoAlign.GetLocalizedPoint(v.Coord);
                var localTheoVector = Command.TheoAlign.GetLocalizedVector(v.Vector);
                InternalCommandCreator.AddBasicHit(
                    m_circle.IsVisibleInDialog, localTheoCoord, localTheoVector,
                    localTheoCoord, localTheoVector);
            }
            InternalCommandCreator.EndMeasureFeature(m_circle.IsVisibleInDialog);
            // The feature is registered before its command, both keyed by the theoretical id.
            Command.InternalAligns.AddFeature(theoId);
            Command.InternalAligns.AddCommand(theoId, InternalCommand);
        }

        /// <summary>
        /// Returns no serialisable form.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return null;
        }

        /// <summary>
        /// Returns the stored theoretical coordinate without localising it.
        /// </summary>
        public Point3 ProbePosition()
        {
            return (Command.Get<Point3>(m_circle.TheoCoord));
        }

        /// <summary>
        /// Draws only when the circle is marked drawable: first a black label at the measured
        /// centre, then the measured circle over a full 0 to 360 sweep.
        /// </summary>
        void IDrawableToolkitCommand.Draw()
        {
            if (m_circle.IsDrawable)
            {
                DrawParams p = new DrawParams();
                p.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(p);
                var basecmd = Command;
                var measCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.MeasCoord);
                var measVect = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.MeasVector);
                var measDiameter = basecmd.Get<double>(m_circle.MeasDiameter);
                var measId = basecmd.Get<string>(m_circle.Id);
                GraphicsMgr.DrawFeatureLabel(Command, measCoord, measId, measCoord);
                // Links the internal command to the graphic element just created for the label, so
                // the label must be drawn before this call.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                GraphicsMgr.DrawCircle(Command, measCoord, measVect, measDiameter, 0, 360);
            }
        }
    }
}
