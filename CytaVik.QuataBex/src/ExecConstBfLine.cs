using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex {
    /// <summary>
    /// Execute a Command to construct a line build-from given points. This Command is true to its original name when 
    /// declared in its XML serialition.
    /// </summary>
    internal class ExecConstBfLine : IExecutionToolkitCommand, IScriptingCommand {
        /// <summary>
        /// Constructs a line through two points: it starts at the first point and points toward the
        /// second. It is never drawn.
        /// </summary>
        private BasicPointInfo Point1 { get; set; }
        private BasicPointInfo Point2 { get; set; }
        private LineInfo ConstructedLine { get; set; }

        /// <summary>
        /// The PCD command being executed
        /// </summary>
        public IQuataBex Command { private get; set; }
        /// <summary>
        /// Class that acts as system interface between PILOT system and current command
        /// </summary>
        public IExecutionManager ExecutionManager { private get; set; }
        /// <summary>
        /// Creator of new internal commands to build up standard internal PCD alignment structure
        /// </summary>
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        /// <summary>
        /// Create instance
        /// </summary>
        /// <param name="point1">First Point</param>
        /// <param name="point2">Second Point</param>
        /// <param name="constructedLine">Line built from points 1 and 2</param>
        public ExecConstBfLine(BasicPointInfo point1, BasicPointInfo point2, LineInfo constructedLine) {
            Point1 = point1;
            Point2 = point2;
            ConstructedLine = constructedLine;
        }

        /// <summary>
        /// Tells the command to directly execute itself with given command arguments and initialize itself
        /// </summary>
        public bool DoExecute() {
            CommonPart();

            return true;
        }

        /// <summary>
        /// Tells the command to add itself (and maybe more commands to internal alignment structure depending on user settings 
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand) {
            // The line's values are computed before they are read back for registration.
            CommonPart();

            if (CreatePCDCommand) {
                string lineId = Command.Get<string>(ConstructedLine.Id);
                string beg = Command.Get<string>(Point1.Id);
                string end = Command.Get<string>(Point2.Id);

                Toolkit.MathTools.Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, ConstructedLine.TheoCoord);
                Toolkit.MathTools.Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, ConstructedLine.TheoVector);

                Toolkit.MathTools.Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, ConstructedLine.MeasCoord);
                Toolkit.MathTools.Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, ConstructedLine.MeasVector);

                Toolkit.MathTools.Point3 theoSurfaceVector = LocalizeCoordinates.GetLocalTheoVector(Command, ConstructedLine.TheoSurfaceVector);
                Toolkit.MathTools.Point3 measSurfaceVector = LocalizeCoordinates.GetLocalTargetVector(Command, ConstructedLine.MeasSurfaceVector);

                // The command is only added to the internal alignment; it is not stored, as this
                // class has no InternalCommand.
                IToolkitCommand command =
                    InternalCommandCreator.AddConstBfLine(ConstructedLine.IsVisibleInDialog, lineId, theoCoord, theoVector, measCoord, measVector, theoSurfaceVector, measSurfaceVector, beg, end);
                Command.InternalAligns.AddFeature(lineId);
                Command.InternalAligns.AddCommand(lineId, command);
            }
        }

        private void CommonPart() {
            Toolkit.MathTools.Point3 begCoord = Command.Get<Toolkit.MathTools.Point3>(Point1.MeasCoord);
            Toolkit.MathTools.Point3 endCoord = Command.Get<Toolkit.MathTools.Point3>(Point2.MeasCoord);
            // Direction runs from Point1 to Point2, e.g. (0,0,0) to (3,4,0) gives (0.6,0.8,0). Two
            // identical points give a zero vector.
            Toolkit.MathTools.Point3 vect = endCoord - begCoord;
            vect.Normalize();
            // The line is anchored at the first point, not at the midpoint.
            Command.Set(ConstructedLine.MeasCoord, begCoord);
            Command.Set(ConstructedLine.MeasVector, vect);

            Toolkit.MathTools.Point3 begVector = Command.Get<Toolkit.MathTools.Point3>(Point1.MeasVector);

            // The surface vector comes from projecting the line direction onto the plane through
            // the first point with that point's vector as normal. The direction is passed as the
            // point to project.
            Toolkit.MathTools.Point3 surfVector = VectorMath.ProjectPointOnPlane(begCoord, begVector, vect);
            Command.Set(ConstructedLine.MeasSurfaceVector, surfVector);

            Toolkit.MathTools.Point3 theoBegCoord = Command.Get<Toolkit.MathTools.Point3>(Point1.TheoCoord);
            Toolkit.MathTools.Point3 theoEndCoord = Command.Get<Toolkit.MathTools.Point3>(Point2.TheoCoord);
            // Nominal values follow the same construction as the measured ones, using the nominal
            // coordinates and vectors of the same points.
            Toolkit.MathTools.Point3 theoVect = theoEndCoord - theoBegCoord;
            theoVect.Normalize();
            Command.Set(ConstructedLine.TheoCoord, theoBegCoord);
            Command.Set(ConstructedLine.TheoVector, theoVect);

            Toolkit.MathTools.Point3 theoBegVector = Command.Get<Toolkit.MathTools.Point3>(Point1.TheoVector);
            Toolkit.MathTools.Point3 theoSurfaceVector = VectorMath.ProjectPointOnPlane(theoBegCoord, theoBegVector, theoVect);
            Command.Set(ConstructedLine.TheoSurfaceVector, theoSurfaceVector);
        }
        public XmlAddToList ToSerializable() {
            return new XmlExecConstBfLine(this.Point1.Id, this.Point2.Id, this.ConstructedLine.Id);
        }
    }
}
