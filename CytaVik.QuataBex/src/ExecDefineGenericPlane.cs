using System.Drawing;
using CytaVik.Toolkit.MathTools;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;

namespace CytaVik.QuataBex {
    /// <summary>
    /// Execute a Command to define a generic plane. This Command is true to its original name when declared 
    /// in its XML serialition.
    /// </summary>
    internal class ExecDefineGenericPlane : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand {
        /// <summary>
        /// The plane's measured values are derived from its own nominal values; no other feature is
        /// referenced.
        /// </summary>
        private PlaneInfo m_Plane = null;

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

        public ExecDefineGenericPlane(PlaneInfo plane_info) {
            m_Plane = plane_info;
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

            // Registration happens only on request, yet the measured values are still set by
            // CommonPart.
            if (CreatePCDCommand) {
                //Get theo and meas coordinates from previous commands
                Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Plane.TheoCoord);
                Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Plane.TheoVector);

                // The measured values read here are the global copies written by CommonPart,
                // converted back to local target coordinates.
                Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Plane.MeasCoord);
                Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Plane.MeasVector);

                //Add plane to PCD internal alignment structure. Add new measured point, measured vector and reference theoretical
                //alignment plane
                string planeId = Command.Get<string>(m_Plane.Id);
                // The plane ID goes to both the feature list and the command entry so the two stay
                // linked.
                InternalCommand = InternalCommandCreator.AddGenericPlane(m_Plane.IsVisibleInDialog, planeId, theoCoord, theoVector,
                                                                         measCoord, measVector);
                Command.InternalAligns.AddFeature(planeId);
                Command.InternalAligns.AddCommand(planeId, InternalCommand);
            }
        }

        private void CommonPart() {
            //Get theo and meas coordinates from previous commands
            Point3 theoCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Plane.TheoCoord);
            Point3 theoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Plane.TheoVector);

            Command.Set(m_Plane.MeasCoord, theoCoord);
            Command.Set(m_Plane.MeasVector, theoVector);
        }

        void IDrawableToolkitCommand.Draw() {
            if (m_Plane.IsDrawable) {
                DrawParams drawParams = new DrawParams();
                drawParams.Color = Color.Black;
                GraphicsMgr.SetDrawParams(drawParams);

                //Draw measured point
                Point3 point3 = Command.Get<Point3>(m_Plane.MeasCoord);
                string name = Command.Get<string>(m_Plane.Id);
                GraphicsMgr.DrawFeatureLabel(Command, point3, name, point3);
                // Order matters: the element ID taken here belongs to the label drawn just before
                // it.
                GraphicUtilities.SetGraphicElementId(this.InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                GraphicsMgr.DrawPoint(Command, point3);
            }
        }

        public XmlAddToList ToSerializable() {
            // Only the plane ID is saved, so replay depends on the same plane data still being
            // present.
            return new XmlExecDefineGenericPlane(this.m_Plane.Id);
        }
    }
}
