using System.Drawing;
using CytaVik.Toolkit.MathTools;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;

namespace CytaVik.QuataBex {
    /// <summary>
    /// Defines a line whose measured values are copied from its nominal values, then registers and
    /// draws it.
    /// </summary>
    internal class ExecDefineGenericLine : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand {
        private LineInfo m_Line = null;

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

        public ExecDefineGenericLine(LineInfo line_info) {
            m_Line = line_info;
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
            // Fills the measured values first, so the localised measured data below equals the
            // nominal data.
            CommonPart();

            if (CreatePCDCommand) {
                //Get theo and meas coordinates from previous commands
                Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Line.TheoCoord);
                Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Line.TheoVector);

                // Measured data holds nominal values, so it is localised with the same theoretical
                // variants as the nominal data.
                Point3 measCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Line.MeasCoord);
                Point3 measVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Line.MeasVector);

                //Add line to PCD internal alignment structure. Add new measured point, measured vector and reference theoretical
                //alignment line
                string lineId = Command.Get<string>(m_Line.Id);
                // InternalCommand stays null until this runs with CreatePCDCommand true, and Draw
                // passes it on regardless.
                InternalCommand = InternalCommandCreator.AddGenericLine(m_Line.IsVisibleInDialog, lineId, theoCoord, theoVector, measCoord, measVector);
                Command.InternalAligns.AddFeature(lineId);
                Command.InternalAligns.AddCommand(lineId, InternalCommand);
            }
        }

        private void CommonPart() {
            //Get theo and meas coordinates from previous commands
            Point3 theoCoord = Command.Get<Point3>(m_Line.TheoCoord);
            Point3 theoVector = Command.Get<Point3>(m_Line.TheoVector);

            Command.Set(m_Line.MeasCoord, theoCoord);
            Command.Set(m_Line.MeasVector, theoVector);
        }

        void IDrawableToolkitCommand.Draw() {
            if (m_Line.IsDrawable) {
                DrawParams drawParams = new DrawParams();
                drawParams.Color = Color.Black;
                GraphicsMgr.SetDrawParams(drawParams);

                Point3 point3 = Command.Get<Point3>(m_Line.MeasCoord);
                string name = Command.Get<string>(m_Line.Id);
                GraphicsMgr.DrawFeatureLabel(Command, point3, name, point3);
                // Has to come right after the label is drawn, since the ID taken is that of the
                // last graphic element.
                GraphicUtilities.SetGraphicElementId(this.InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                GraphicsMgr.DrawPoint(Command, point3);
            }
        }

        public XmlAddToList ToSerializable() {
            // Only the line ID is saved; coordinates are read again from the command when it is
            // replayed.
            return new XmlExecDefineGenericLine(this.m_Line.Id);
        }
    }
}
