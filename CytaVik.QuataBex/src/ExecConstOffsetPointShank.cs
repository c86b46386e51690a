using System;
using System.Xml.Serialization;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Managers;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Constructs an offset point using a shank feature as the immersion depth reference.
    /// </summary>
   class ExecConstOffsetPointShank : IExecutionToolkitCommand, Scripting.IScriptingCommand, IDrawableToolkitCommand
    {
        #region Members

        private MeasurePointInfo m_OriginalPoint;
        private ShankMeasurePointInfo m_ReferenceFeature;

        #endregion Members

        #region Properties

        /// <summary>
        /// The command with which this executable command is associated
        /// </summary>
        public IQuataBex Command { private get; set; }
        /// <summary>
        /// The manages the execution of VWMP Commands
        /// </summary>
        public IExecutionManager ExecutionManager { private get; set; }
        /// <summary>
        /// The command that is exectuted in the internal align sequence list
        /// </summary>
        public IToolkitCommand InternalCommand { get; private set; }
        /// <summary>
        /// Manager that is used to create commands that are inserted into the internal align
        /// sequence list
        /// </summary>
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        /// <summary>
        /// Manager that performs the graphics for this command
        /// </summary>
        public IGraphicsManager GraphicsMgr { private get; set; }

        #endregion Properties

        /// <summary>
        /// Construct the executable command with the appropriate reference to the
        /// parent command.
        /// </summary>
        /// <param name="OriginalPoint">
        /// The offset point feature that is adjusted
        /// </param>
        /// <param name="ReferenceFeature">
        /// The vwmp shank feature that is referenced
        /// </param>
        public ExecConstOffsetPointShank(MeasurePointInfo OriginalPoint, ShankMeasurePointInfo ReferenceFeature)
        {
            m_OriginalPoint = OriginalPoint;
            m_ReferenceFeature = ReferenceFeature;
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
            IQuataBex parentCommand = Command;

            // The reference feature's measured coordinate and vector go through the theoretical
            // conversions, the same as its theoretical values.
            var localMeasCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_ReferenceFeature.MeasCoord);
            var localMeasVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ReferenceFeature.MeasVector);
            var localTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_ReferenceFeature.TheoCoord);
            var localTheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ReferenceFeature.TheoVector);
            // The immersion direction is converted as a vector, so no translation is applied to it.
            var localImmersionVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ReferenceFeature.ImmersionDepthVector);

            // The depth scales the immersion direction, so a unit direction of (0,0,-1) with depth
            // 5 moves both coordinates by (0,0,-5).
            double immersionDepth = parentCommand.Get<Double>(m_ReferenceFeature.ImmersionDepth.Id);

            // Measured and theoretical coordinates are shifted by the same amount; the vectors are
            // copied from the reference unchanged.
            localMeasCoord = localMeasCoord + (localImmersionVector * immersionDepth);
            localTheoCoord = localTheoCoord + (localImmersionVector * immersionDepth);

            // set the coordinates and vector in the parent point command
            parentCommand.Set(m_OriginalPoint.MeasCoord, localMeasCoord);
            parentCommand.Set(m_OriginalPoint.MeasVector, localMeasVector);
            parentCommand.Set(m_OriginalPoint.TheoCoord, localTheoCoord);
            parentCommand.Set(m_OriginalPoint.TheoVector, localTheoVector);

            // return success
            return true;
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
            IQuataBex parentCommand = Command;
            // The point is recomputed first; an internal command is added only when
            // CreatePCDCommand is true.
            DoExecute();
            if (!CreatePCDCommand)
                return;
            var localImmersionVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ReferenceFeature.ImmersionDepthVector);
            double immersionDepth = parentCommand.Get<Double>(m_ReferenceFeature.ImmersionDepth.Id);

            var localMeasCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_ReferenceFeature.MeasCoord);
            var localMeasVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ReferenceFeature.MeasVector);
            var localTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_ReferenceFeature.TheoCoord);
            var localTheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ReferenceFeature.TheoVector);
            var localOriginName = parentCommand.Get<String>(m_OriginalPoint.Id);
            var localReferenceName = parentCommand.Get<String>(m_ReferenceFeature.Id);

            // The internal command receives the full offset vector (direction times depth), not
            // the depth alone.
            var localImmersionDepth = localImmersionVector * immersionDepth;
            InternalCommand =
                InternalCommandCreator.AddOffsetPoint(
                    m_OriginalPoint.IsVisibleInDialog,
                    localOriginName,
                    localTheoCoord,
                    localTheoVector,
                    localMeasCoord,
                    localMeasVector,
                    localImmersionDepth,
                    localReferenceName
                    );

            // The feature is registered by name before its command is stored under that same name.
            Command.InternalAligns.AddFeature(localOriginName);
            Command.InternalAligns.AddCommand(localOriginName, InternalCommand);
        }

        #endregion IScriptingCommand Members

        #region IDrawableToolkitCommand Members

        /// <summary>
        /// allows a drawable command to perform any graphic I/O that it needs to do
        /// </summary>
        void IDrawableToolkitCommand.Draw()
        {
            if (m_OriginalPoint.IsDrawable)
            {
                // Draw parameters are set before drawing so the label and point use black.
                DrawParams dp = new DrawParams();
                dp.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(dp);

                // get the point
                IQuataBex parentCommand = Command;
                Point3 point = parentCommand.Get<Point3>(m_OriginalPoint.MeasCoord);

                // draw the label
                string label = parentCommand.Get<String>(m_OriginalPoint.Id);
                GraphicsMgr.DrawFeatureLabel(Command, point, label, point);

                // Links the label just drawn to the internal command, which exists only after
                // AddCommandToInternalList has run.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));

                // draw the point
                GraphicsMgr.DrawPoint(Command, point, 1.0);
            }
        }

        #endregion IDrawableToolkitCommand Members

        /// <summary>
        /// Converts this command to a serializable format
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            // Only ids are stored; coordinates and the immersion depth are read again when the
            // command runs.
            return new XmlExecConstOffsetPointShank(m_OriginalPoint.Id, m_ReferenceFeature.Id);
        }
    }
}
