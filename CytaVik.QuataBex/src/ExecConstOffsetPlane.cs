using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Constructs an offset plane using constants as the offset distances
    /// </summary>
    class ExecConstOffsetPlane : IExecutionToolkitCommand, Scripting.IScriptingCommand, IDrawableToolkitCommand
    {
        #region Properties

        // IExecutionToolkitCommand properties
        public IQuataBex Command { private get; set; }
        /// <summary>
        /// Set by the execution framework after construction; none of these may be read until
        /// assigned.
        /// </summary>
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        // IDrawableToolkitCommand properties
        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// Plane receives the fitted result; the four points are the inputs shifted by the matching
        /// offset names.
        /// </summary>
        private PlaneInfo Plane { get; set; }
        private BasicPointInfo Point1 { get; set; }
        private BasicPointInfo Point2 { get; set; }
        private BasicPointInfo Point3 { get; set; }
        private BasicPointInfo Point4 { get; set; }

        private string Offset1 { get; set; }
        private string Offset2 { get; set; }
        private string Offset3 { get; set; }
        private string Offset4 { get; set; }

        /// <summary>
        /// The command that is exectuted in the internal align sequence list
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }

        #endregion Properties

        /// <summary>
        /// constructor
        /// </summary>
        public ExecConstOffsetPlane(
            PlaneInfo Plane,
            BasicPointInfo Point1,
            BasicPointInfo Point2,
            BasicPointInfo Point3,
            BasicPointInfo Point4,
            string Offset1,
            string Offset2,
            string Offset3,
            string Offset4
            )
        {
            this.Plane = Plane;
            this.Point1 = Point1;
            this.Point2 = Point2;
            this.Point3 = Point3;
            this.Point4 = Point4;

            this.Offset1 = Offset1;
            this.Offset2 = Offset2;
            this.Offset3 = Offset3;
            this.Offset4 = Offset4;
        }

        #region IExecutionToolkitCommand Members

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>
        /// <b>false</b> upon failure
        /// </returns>
        public bool DoExecute()
        {
            CommonPart();

            return true;
        }

        /// <summary>
        /// Contains the part of the code that is common between DoExecute() and
        /// AddCommandToInternalList(). It fits a plane through the offset points
        /// and sets the constructed offset plane appropriately within
        /// the parent VWMP command.
        /// </summary>
        private void CommonPart()
        {
            // convert the theoretical coordinates to global target coordinates
            Point3 newPoint = LocalizeCoordinates.GetGlobalTargetCoord(Command, Plane.TheoCoord);
            Point3 refPlaneVector = LocalizeCoordinates.GetGlobalTargetVector(Command, Plane.TheoVector);

            // Offsets are names of values held by the command, read as doubles here rather than
            // parsed from the strings.
            var Offset1Cv = Command.Get<Double>(Offset1);
            var Offset2Cv = Command.Get<Double>(Offset2);
            var Offset3Cv = Command.Get<Double>(Offset3);
            var Offset4Cv = Command.Get<Double>(Offset4);

            // The best fit needs the math tools manager in this concrete form; any other manager
            // leaves the plane at the theoretical location and direction converted to target
            // coordinates, ignoring the four points and offsets.
            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
            {
                var bestfitPlane = ((Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager)
                                    .CreateBestfit(FEATTYPE.PLANE)) as IBestfitPlane;
                List<IPoint> list = new List<IPoint>();

                // Each point is shifted along the reference plane vector by its own offset, so
                // four offsets of 0.5 give points 0.5 further along that vector and a fitted plane
                // moved 0.5 the same way.
                list.Add(Command.CreateIPoint(Point1, refPlaneVector, Offset1Cv));
                list.Add(Command.CreateIPoint(Point2, refPlaneVector, Offset2Cv));
                list.Add(Command.CreateIPoint(Point3, refPlaneVector, Offset3Cv));
                list.Add(Command.CreateIPoint(Point4, refPlaneVector, Offset4Cv));

                // The reference vector is handed to the fit as its nominal direction for the
                // iterative least squares calculation.
                bestfitPlane.Initialize(list, MATHCALC.ITERATIVE_LSQ, refPlaneVector);
                bestfitPlane.DoMath();

                // set the plane measured vector and coordinates in the parent offset plane command
                Command.Set(Plane.MeasCoord, bestfitPlane.MeasCentroid);
                // A fitted normal can come out pointing either way; a negative dot product means
                // it opposes the reference, so it is flipped to keep the offset plane facing the
                // same side as the reference plane.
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
                // set the plane measured vector and coordinates in the parent offset plane command
                Command.Set(Plane.MeasCoord, newPoint);
                Command.Set(Plane.MeasVector, refPlaneVector);
            }
        }

        #endregion IExecutionToolkitCommand Members

        #region IScriptingCommand Members

        /// <summary>
        /// Adds this command to the internal align sequence list.
        /// </summary>
        /// <param name="CreatePCDCommand">
        /// <b>true</b> if we should create the command for the internal align sequence;
        /// <b>false</b> if we only need to execute this command and not create a command in
        /// the internal align sequence list
        /// </param>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // The measured values are computed first because the local target coordinates read
            // just below come from the plane's measured coordinate and vector set here.
            CommonPart();

            if (CreatePCDCommand)
            {
                // determine the local plane coordinates and vector
                Point3 localPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, Plane.TheoCoord);
                Point3 localPlaneVector = LocalizeCoordinates.GetLocalTheoVector(Command, Plane.TheoVector);
                // determine the local target plane coordinates and vector
                Point3 localMeasPoint = LocalizeCoordinates.GetLocalTargetCoord(Command, Plane.MeasCoord);
                Point3 localMeasPlaneVector = LocalizeCoordinates.GetLocalTargetVector(Command, Plane.MeasVector);
                // get local names
                string localPlaneName = Command.Get<string>(Plane.Id);
                string localPointName1 = Command.Get<string>(Point1.Id);
                string localPointName2 = Command.Get<string>(Point2.Id);
                string localPointName3 = Command.Get<string>(Point3.Id);
                string localPointName4 = Command.Get<string>(Point4.Id);

                // Offsets are read again so the internal command records the same values used by
                // the fit.
                var Offset1Cv = Command.Get<Double>(Offset1);
                var Offset2Cv = Command.Get<Double>(Offset2);
                var Offset3Cv = Command.Get<Double>(Offset3);
                var Offset4Cv = Command.Get<Double>(Offset4);

                InternalCommand =
                    InternalCommandCreator.AddOffsetPlane(
                        Plane.IsVisibleInDialog,
                        localPlaneName,
                        localPoint,
                        localPlaneVector,
                        localMeasPoint,
                        localMeasPlaneVector,
                        localPointName1,
                        localPointName2,
                        localPointName3,
                        localPointName4,
                        Offset1Cv,
                        Offset2Cv,
                        Offset3Cv,
                        Offset4Cv
                        );
                // The feature is registered before its command, which is then stored under the
                // same name.
                Command.InternalAligns.AddFeature(localPlaneName);
                Command.InternalAligns.AddCommand(localPlaneName, InternalCommand);
            }
        }

        #endregion IScriptingCommand Members

        #region IDrawableToolkitCommand Members

        /// <summary>
        /// allows a drawable command to perform any graphic I/O that it needs to do
        /// </summary>
        void IDrawableToolkitCommand.Draw()
        {
            // Features not marked drawable get neither a label nor a point.
            if (Plane.IsDrawable)
            {
                Point3 drawPoint = Command.Get<Point3>(Plane.MeasCoord);
                string label = Command.Get<String>(Plane.Id);
                GraphicsMgr.DrawFeatureLabel(Command, drawPoint, label, drawPoint);

                // The id of the label just drawn is tied to the internal command; this stays null
                // unless it was created with CreatePCDCommand set.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));

                GraphicsMgr.DrawPoint(Command, drawPoint, 1.0);
            }
        }

        #endregion IDrawableToolkitCommand Members

        #region ToSerializable

        public XmlAddToList ToSerializable()
        {
            // Offsets are serialized as their names, not their current values, so they are looked
            // up again when the command is rebuilt.
            return new XmlExecConstOffsetPlane(Plane.Id, Point1.Id, Point2.Id, Point3.Id, Point4.Id, Offset1, Offset2, Offset3, Offset4);
        }

        #endregion ToSerializable
    }
}
