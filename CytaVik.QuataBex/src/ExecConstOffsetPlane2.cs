/*
 * Constructs an offset plane from a reference plane and a set of points, each point with its own
 * offset. CommonPart fits the plane and writes its measured centroid and vector into the command's
 * data. DoExecute runs only that step. AddCommandToInternalList runs it too and, when asked, adds
 * an offset-plane command to the internal alignments under the plane's name. Draw labels the
 * measured centroid and ties the drawn label to InternalCommand, the command that
 * AddCommandToInternalList creates.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Offset plane through any number of points, as ExecConstOffsetPlane through four; the offset
    /// of point n (counted from 1) is the value named OffsetPrefix + n, e.g. "Offset1".."Offset8".
    /// </summary>
    class ExecConstOffsetPlane2 : IExecutionToolkitCommand, Scripting.IScriptingCommand, IDrawableToolkitCommand
    {
        #region Properties

        // IExecutionToolkitCommand properties
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        // IDrawableToolkitCommand properties
        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Its Theo keys give the reference point and vector, and its Meas keys receive the fitted
        /// result.
        /// </summary>
        private PlaneInfo Plane { get; set; }
        private string OffsetPrefix { get; set; }
        /// <summary>
        /// Order matters: Points[i] is paired with the offset named OffsetPrefix + (i + 1).
        /// </summary>
        private BasicPointInfo[] Points { get; set; }

        /// <summary>
        /// The command that is exectuted in the internal align sequence list
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        #endregion Properties

        /// <summary>
        /// The number of points fixes how many offset values GetOffsets reads.
        /// </summary>
        public ExecConstOffsetPlane2(PlaneInfo Plane, string OffsetPrefix, params BasicPointInfo[] Points)
        {
            this.Plane = Plane;
            this.OffsetPrefix = OffsetPrefix;
            this.Points = Points;
        }

        /// <summary>
        /// The offsets of the points, read from the values named OffsetPrefix + 1, + 2, ...
        /// </summary>
        private List<double> GetOffsets()
        {
            List<double> offsets = new List<double>();
            for (int i = 0; i < Points.Length; i++)
            {
                // The int i + 1 is appended as decimal digits, so the eleventh point with prefix
                // "Offset" reads "Offset11".
                offsets.Add(Command.Get<Double>(OffsetPrefix + (i + 1)));
            }
            return offsets;
        }

        #region IExecutionToolkitCommand Members

        public bool DoExecute()
        {
            CommonPart();

            return true;
        }

        /// <summary>
        /// Fits a plane through the points, each shifted along the reference plane vector by its
        /// offset, and sets the offset plane in the parent command (see ExecConstOffsetPlane).
        /// </summary>
        private void CommonPart()
        {
            // The point is used only when no best fit is made. The vector is used in both
            // branches.
            Point3 newPoint = LocalizeCoordinates.GetGlobalTargetCoord(Command, Plane.TheoCoord);
            Point3 refPlaneVector = LocalizeCoordinates.GetGlobalTargetVector(Command, Plane.TheoVector);
            List<double> offsets = GetOffsets();

            // A best fit is made only when the math tools manager is an IPCDMISMathToolsManager.
            // Otherwise the reference plane itself is stored.
            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
            {
                var bestfitPlane = ((Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager)
                                    .CreateBestfit(FEATTYPE.PLANE)) as IBestfitPlane;
                List<IPoint> list = new List<IPoint>();
                for (int i = 0; i < Points.Length; i++)
                {
                    // offsets[i] belongs to Points[i] by index, since both follow the order of
                    // Points.
                    list.Add(Command.CreateIPoint(Points[i], refPlaneVector, offsets[i]));
                }
                bestfitPlane.Initialize(list, MATHCALC.ITERATIVE_LSQ, refPlaneVector);
                bestfitPlane.DoMath();

                Command.Set(Plane.MeasCoord, bestfitPlane.MeasCentroid);
                // The fitted normal may point either way. When its dot product with the reference
                // vector is negative, it is negated. Example: a reference of (0,0,1) and a fit of
                // (0,0,-1) give a dot product of -1, so (0,0,1) is stored. A dot product of
                // exactly 0 keeps the fit as it is.
                if (bestfitPlane.MeasVector.Dot(refPlaneVector) < 0)
                {
                    Command.Set(Plane.MeasVector, -bestfitPlane.MeasVector);
                }
                else
                {
                    Command.Set(Plane.MeasVector, bestfitPlane.MeasVector);
                }
            }
            else
            {
                // Without a fit, the plane is stored as the reference plane in target coordinates.
                Command.Set(Plane.MeasCoord, newPoint);
                Command.Set(Plane.MeasVector, refPlaneVector);
            }
        }

        #endregion IExecutionToolkitCommand Members

        #region IScriptingCommand Members

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Runs first so that the Meas keys read below already hold the fitted plane.
            CommonPart();

            if (CreatePCDCommand)
            {
                // Nominal values go through the theo conversions, and measured values go through
                // the target ones.
                Point3 localPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, Plane.TheoCoord);
                Point3 localPlaneVector = LocalizeCoordinates.GetLocalTheoVector(Command, Plane.TheoVector);
                Point3 localMeasPoint = LocalizeCoordinates.GetLocalTargetCoord(Command, Plane.MeasCoord);
                Point3 localMeasPlaneVector = LocalizeCoordinates.GetLocalTargetVector(Command, Plane.MeasVector);
                string localPlaneName = Command.Get<string>(Plane.Id);
                List<string> localPointNames = new List<string>();
                foreach (BasicPointInfo point in Points)
                {
                    localPointNames.Add(Command.Get<string>(point.Id));
                }

                // GetOffsets is called again and reads the same named values that CommonPart used.
                InternalCommand =
                    InternalCommandCreator.AddOffsetPlane(
                        Plane.IsVisibleInDialog,
                        localPlaneName,
                        localPoint,
                        localPlaneVector,
                        localMeasPoint,
                        localMeasPlaneVector,
                        localPointNames,
                        GetOffsets()
                        );
                // The feature name is registered first and the command second, under the same
                // name, as the other constructing commands here do.
                Command.InternalAligns.AddFeature(localPlaneName);
                Command.InternalAligns.AddCommand(localPlaneName, InternalCommand);
            }
        }

        #endregion IScriptingCommand Members

        #region IDrawableToolkitCommand Members

        void IDrawableToolkitCommand.Draw()
        {
            // Label and point sit at the measured centroid, so they show the result of the last
            // CommonPart.
            if (Plane.IsDrawable)
            {
                Point3 drawPoint = Command.Get<Point3>(Plane.MeasCoord);
                string label = Command.Get<String>(Plane.Id);
                GraphicsMgr.DrawFeatureLabel(Command, drawPoint, label, drawPoint);
                // Only the label, the last element drawn at this point, is tied to
                // InternalCommand. The point drawn next is not.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                GraphicsMgr.DrawPoint(Command, drawPoint, 1.0);
            }
        }

        #endregion IDrawableToolkitCommand Members

        #region ToSerializable

        public XmlAddToList ToSerializable()
        {
            // Point Ids are kept in order, which keeps each point paired with OffsetPrefix + n.
            string[] pointIDs = new string[Points.Length];
            for (int i = 0; i < Points.Length; i++)
            {
                pointIDs[i] = Points[i].Id;
            }
            return new XmlExecConstOffsetPlane2(Plane.Id, OffsetPrefix, pointIDs);
        }

        #endregion ToSerializable
    }
}
