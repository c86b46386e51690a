/*
 * Projects a reference round slot onto a reference plane and stores the result as the measured
 * geometry of the original slot. DoExecute and AddCommandToInternalList both run CommonPart first,
 * so the original slot's measured coordinate, normal, axis, width and length are set before
 * anything reads them. When asked, AddCommandToInternalList then localizes the original slot's
 * values and registers an internal projected-slot command under the slot's id. Draw reads the
 * values CommonPart wrote and links the drawn label to InternalCommand, which is assigned only in
 * AddCommandToInternalList. ToSerializable keeps just the three ids.
 */
using System.Drawing;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex {
    internal class ExecConstProjectRoundslotOnPlane : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand {
        /// <summary>
        /// m_Original receives the projected results, m_RefRoundslot supplies the source geometry
        /// and sizes, and m_RefPlane is the plane projected onto.
        /// </summary>
        private RoundSlotInfo m_Original = null;
        private RoundSlotInfo m_RefRoundslot = null;
        private PlaneInfo m_RefPlane = null;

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
        /// The parameter order here is original, plane, reference slot. ToSerializable passes them
        /// as original, reference slot, plane, so keep both orders in mind when changing either.
        /// </summary>
        public ExecConstProjectRoundslotOnPlane(RoundSlotInfo Original, PlaneInfo RefPlane, RoundSlotInfo RefRoundslot) {
            m_Original = Original;
            m_RefRoundslot = RefRoundslot;
            m_RefPlane = RefPlane;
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
            CommonPart();

            // When false, only CommonPart's measured values are written and InternalCommand is
            // left as it was.
            if (CreatePCDCommand) {
                //Get theo and meas coordinates from previous commands
                Point3 theoRefCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Original.TheoCoord);
                Point3 theoRefVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Original.TheoVector);
                Point3 theoRefAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Original.TheoAxisVector);

                Point3 measRefCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Original.MeasCoord);
                Point3 measRefVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.MeasVector);
                Point3 measRefAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.MeasAxisVector);
                Point3 measReportVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.ReportVector);

                //Add projected round slot to PCD internal alignment structure, referencing the original slot and plane.
                string slotId = Command.Get<string>(m_Original.Id);
                string refSlotId = Command.Get<string>(m_RefRoundslot.Id);
                string refPlaneId = Command.Get<string>(m_RefPlane.Id);
                // Widths and lengths come from the reference slot, whose measured sizes CommonPart
                // has already copied unchanged onto the original.
                var thWidth = Command.Get<double>(m_RefRoundslot.TheoWidth);
                var measWidth = Command.Get<double>(m_RefRoundslot.MeasWidth);
                var thLength = Command.Get<double>(m_RefRoundslot.TheoLength);
                var measLength = Command.Get<double>(m_RefRoundslot.MeasLength);

                InternalCommand = InternalCommandCreator.AddProjectRoundslot(m_Original.IsVisibleInDialog, slotId,
                                                         theoRefCoord, theoRefVector, theoRefAxisVector,
                                                         measRefCoord, measRefVector, measRefAxisVector, measReportVector,
                                                         thWidth, thLength, measWidth, measLength, refSlotId, refPlaneId);
                // The slot id is registered as a feature first, then the new command is attached
                // under that same id.
                Command.InternalAligns.AddFeature(slotId);
                Command.InternalAligns.AddCommand(slotId, InternalCommand);
            }
        }

        private void CommonPart() {
            Point3 measCoord = Command.Get<Point3>(m_RefRoundslot.MeasCoord);
            Point3 measVector = Command.Get<Point3>(m_RefRoundslot.MeasVector);
            Point3 measAxisVector = Command.Get<Point3>(m_RefRoundslot.MeasAxisVector);
            double measWidth = Command.Get<double>(m_RefRoundslot.MeasWidth);
            double measLength = Command.Get<double>(m_RefRoundslot.MeasLength);

            Point3 ptOnPlane = Command.Get<Point3>(m_RefPlane.MeasCoord);
            Point3 planeVector = Command.Get<Point3>(m_RefPlane.MeasVector);
            // The normalized normal is used for both projections and is also stored as the
            // original slot's measured vector, so the projected slot faces along the plane normal.
            // For example, a normal of (0,0,2) becomes (0,0,1).
            planeVector.Normalize();

            //Perform projection math here
            Point3 newCoordPt3 = VectorMath.ProjectPointOnPlane(ptOnPlane, planeVector, measCoord);
            // The axis is projected as a direction only, with no plane position, while the centre
            // point above is projected using ptOnPlane.
            Point3 newMeasAxisPt3 = VectorMath.ProjectVectorOnPlane(measAxisVector, planeVector);

            Command.Set(m_Original.MeasCoord, newCoordPt3);
            Command.Set(m_Original.MeasVector, planeVector);
            Command.Set(m_Original.MeasAxisVector, newMeasAxisPt3);
            // Width and length pass through unchanged, because projecting onto the plane changes
            // only position and orientation here.
            Command.Set(m_Original.MeasWidth, measWidth);
            Command.Set(m_Original.MeasLength, measLength);
        }

        /// <summary>
        /// The values drawn are the ones CommonPart wrote, so this only shows current geometry
        /// after DoExecute or AddCommandToInternalList has run. IsDrawable gates all of it,
        /// including setting the draw parameters.
        /// </summary>
        void IDrawableToolkitCommand.Draw() {
            if (m_Original.IsDrawable) {
                DrawParams drawParams = new DrawParams();
                drawParams.Color = Color.Black;
                GraphicsMgr.SetDrawParams(drawParams);

                //Draw measured round slot
                IQuataBex cmd = Command;
                Point3 coordPt3 = cmd.Get<Point3>(m_Original.MeasCoord);
                Point3 vectPt3 = cmd.Get<Point3>(m_Original.MeasVector);
                Point3 axisPt3 = cmd.Get<Point3>(m_Original.MeasAxisVector);
                double length = cmd.Get<double>(m_Original.MeasLength);
                double width = cmd.Get<double>(m_Original.MeasWidth);
                string name = cmd.Get<string>(m_Original.Id);
                GraphicsMgr.DrawFeatureLabel(Command, coordPt3, name, coordPt3);
                // The last graphic element at this point is the label just drawn, so the label,
                // not the slot outline drawn next, is the element tied to InternalCommand.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                GraphicsMgr.DrawRoundslot(Command, coordPt3, vectPt3, axisPt3, length, width);
            }
        }

        public XmlAddToList ToSerializable() {
            // Only ids are stored, in the order original, reference slot, plane.
            return new XmlExecConstProjectRoundslotOnPlane(this.m_Original.Id, this.m_RefRoundslot.Id, this.m_RefPlane.Id);
        }
    }
}
