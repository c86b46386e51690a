using System.Drawing;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex {
    /// <summary>
    /// Derives a point by offsetting a referenced point along a distance vector, for both nominal
    /// and measured values, and registers it in the internal alignment.
    /// </summary>
    internal class ExecConstVectorDistancePoint : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand {
        private BasicPointInfo m_OriginalPoint = null;
        private BasicPointInfo m_ReferencedPoint = null;
        private BasicPointInfo m_DistanceVector = null;
        /// <summary>
        /// Held as a key into the command and read through Command.Get, so the length is resolved
        /// at execution time rather than stored as a number.
        /// </summary>
        private string m_Distance = null;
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
        /// Class that handles all drawing of images in overlay and report output.
        /// </summary>
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Scales the offset on top of the stored distance; 1.0 keeps the plain distance, -1.0
        /// moves the point the other way along the vector.
        /// </summary>
        private double m_DistanceMultiplier = 1.0;

        public ExecConstVectorDistancePoint(BasicPointInfo OriginalPoint, BasicPointInfo ReferencedPoint, BasicPointInfo DistanceVector, string Distance, double DistanceMultiplier = 1.0) {
            m_OriginalPoint = OriginalPoint;
            m_ReferencedPoint = ReferencedPoint;
            m_DistanceVector = DistanceVector;
            m_Distance = Distance;
            m_DistanceMultiplier = DistanceMultiplier;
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
            // Runs before registration so the original point already holds the values that the
            // internal command and drawing rely on.
            CommonPart();

            if (CreatePCDCommand) {
                IQuataBex cmd = Command;
                //Get IDs and all object data
                string origPointID = cmd.Get<string>(m_OriginalPoint.Id);
                string refPointId = cmd.Get<string>(m_ReferencedPoint.Id);
                string distPointId = cmd.Get<string>(m_DistanceVector.Id);
                double length = cmd.Get<double>(m_Distance);

                Point3 theoRefCoord = LocalizeCoordinates.GetLocalTheoCoord(cmd, m_ReferencedPoint.TheoCoord);
                Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(cmd, m_ReferencedPoint.TheoVector);

                // Measured values are localized with the target alignment, as in the other commands.
                Point3 measRefCoord = LocalizeCoordinates.GetLocalTargetCoord(cmd, m_ReferencedPoint.MeasCoord);
                Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(cmd, m_ReferencedPoint.MeasVector);

                // The internal command is built from the referenced point's data and the distance;
                // the offset point itself is passed only by its ID.
                InternalCommand = this.InternalCommandCreator.AddVectorDistancePoint(m_OriginalPoint.IsVisibleInDialog, origPointID, theoRefCoord, theoVector, measRefCoord, measVector, refPointId, distPointId, length);
                Command.InternalAligns.AddFeature(origPointID);
                Command.InternalAligns.AddCommand(origPointID, InternalCommand);
            }
        }

        private void CommonPart() {
            IQuataBex cmd = Command;
            double length = cmd.Get<double>(m_Distance);

            Point3 refTheoCoord = Command.Get<Point3>(m_ReferencedPoint.TheoCoord);
            Point3 refTheoVector = Command.Get<Point3>(m_ReferencedPoint.TheoVector);
            // Offset is vector times length times multiplier, e.g. vector (0,0,1), length 5 and
            // multiplier 2 move the point 10 along Z. The vector is used as stored, so a non-unit
            // vector scales the distance too.
            Point3 vectDist = new Point3(cmd.Get<Point3>(m_DistanceVector.TheoVector) * length * m_DistanceMultiplier);
            refTheoCoord += vectDist;
            cmd.Set(m_OriginalPoint.TheoCoord, refTheoCoord);
            // The new point keeps the referenced point's direction; only its position moves.
            cmd.Set(m_OriginalPoint.TheoVector, refTheoVector);

            Point3 refMeasCoord = Command.Get<Point3>(m_ReferencedPoint.MeasCoord);
            Point3 refMeasVector = Command.Get<Point3>(m_ReferencedPoint.MeasVector);
            // The measured offset uses the measured vector of the distance feature but the same
            // length, so nominal and measured points can differ in direction.
            Point3 vectDist2 = new Point3(cmd.Get<Point3>(m_DistanceVector.MeasVector) * length * m_DistanceMultiplier);
            refMeasCoord += vectDist2;
            cmd.Set(m_OriginalPoint.MeasCoord, refMeasCoord);
            cmd.Set(m_OriginalPoint.MeasVector, refMeasVector);
        }

        void IDrawableToolkitCommand.Draw() {
            if (m_OriginalPoint.IsDrawable) {
                DrawParams drawParams = new DrawParams();
                drawParams.Color = Color.Black;
                GraphicsMgr.SetDrawParams(drawParams);
                //Draw measured point
                IQuataBex cmd = Command;
                Point3 point3 = cmd.Get<Point3>(m_OriginalPoint.MeasCoord);
                string name = cmd.Get<string>(m_OriginalPoint.Id);
                GraphicsMgr.DrawFeatureLabel(Command, point3, name, point3);
                // Must follow DrawFeatureLabel, because it takes the ID of the most recently drawn
                // element and links it to the internal command.
                GraphicUtilities.SetGraphicElementId(this.InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                GraphicsMgr.DrawPoint(Command, point3);
            }
        }

        public XmlAddToList ToSerializable() {
            return new XmlExecConstVectorDistancePoint(this.m_OriginalPoint.Id, this.m_ReferencedPoint.Id, this.m_DistanceVector.Id, this.m_Distance, this.m_DistanceMultiplier);
        }
    }
}
