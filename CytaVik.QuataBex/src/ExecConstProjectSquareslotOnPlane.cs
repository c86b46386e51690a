using System;
using System.Xml.Serialization;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Exceptions;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Project an existing squareslot on a plane
    /// </summary>
    class ExecConstProjectSquareslotOnPlane : IExecutionToolkitCommand, Scripting.IScriptingCommand, IDrawableToolkitCommand
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ExecConstProjectSquareslotOnPlane(SquareSlotInfo Original, PlaneInfo RefPlane, SquareSlotInfo RefSlot)
        {
            m_Original = Original;
            m_RefSlot = RefSlot;
            m_RefPlane = RefPlane;
        }

        #region Members

        SquareSlotInfo m_Original;
        SquareSlotInfo m_RefSlot;
        PlaneInfo m_RefPlane;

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
        /// Adds this command to the internal align sequence list.
        /// </summary>
        /// <param name="CreatePCDCommand">
        /// <b>true</b> if we should create the command for the internal align sequence;
        /// <b>false</b> if we only need to execute this command and not create a command in
        /// the internal align sequence list
        /// </param>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Measured values are set first so the local measured values read below reflect the
            // projection.
            CommonPart();

            if (CreatePCDCommand)
            {
                // determine the local squareslot coordinates and vector

                var localCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Original.TheoCoord);
                var localVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Original.TheoVector);
                var localAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Original.TheoAxisVector);

                // determine the local measured squareslot coordinates and vector

                var localMeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Original.MeasCoord);
                var localMeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.MeasVector);
                var localMeasAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.MeasAxisVector);
                // The report vector is passed through from the original slot and never set by the
                // projection.
                var localReportVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.ReportVector);

                // get local names
                var localNameOrg = Command.Get<string>(m_Original.Id);
                var localNameRef = Command.Get<string>(m_RefSlot.Id);
                var localNameRefPlane = Command.Get<string>(m_RefPlane.Id);

                // determine the local measured nominal values
                double Theo_Width = Command.Get<Double>(m_RefSlot.TheoWidth);
                double Meas_Width = Command.Get<Double>(m_RefSlot.MeasWidth);
                double Theo_Length = Command.Get<Double>(m_RefSlot.TheoLength);
                double Meas_Length = Command.Get<Double>(m_RefSlot.MeasLength);

                // create the internal align seq script
                InternalCommand = InternalCommandCreator.AddProjectSquareslot(
                       m_Original.IsVisibleInDialog,
                       localNameOrg,
                       localCoord,
                       localVector,
                       localAxisVector,
                       localMeasCoord,
                       localMeasVector,
                       localMeasAxisVector,
                       localReportVector,
                       Theo_Width,
                       Theo_Length,
                       Meas_Width,
                       Meas_Length,
                       localNameRef,
                       localNameRefPlane);


                // The feature is registered under its name before its command is stored.
                Command.InternalAligns.AddFeature(localNameOrg);
                Command.InternalAligns.AddCommand(localNameOrg, InternalCommand);
            }
        }

        /// <summary>
        /// The projected slot takes its centre and axis from the reference slot and its normal from
        /// the plane; width and length are copied unchanged.
        /// </summary>
        private void CommonPart()
        {
            Point3 localMeasCoordSq = Command.Get<Point3>(m_RefSlot.MeasCoord);
            Point3 localMeasVectorSq = Command.Get<Point3>(m_RefSlot.MeasVector);
            Point3 localMeasAxisVectorSq = Command.Get<Point3>(m_RefSlot.MeasAxisVector);
            double Meas_Width = Command.Get<Double>(m_RefSlot.MeasWidth);
            double Meas_Length = Command.Get<Double>(m_RefSlot.MeasLength);

            Point3 lMeasCoordPl = Command.Get<Point3>(m_RefPlane.MeasCoord);
            Point3 lMeasVectorPl = Command.Get<Point3>(m_RefPlane.MeasVector);
            // The plane normal is normalized in place so the projections below work with a unit
            // vector whatever length was stored.
            lMeasVectorPl.Normalize();

            // MeasCoord is projected on the plane
            var localMeasCoord = VectorMath.ProjectPointOnPlane(lMeasCoordPl, lMeasVectorPl, localMeasCoordSq);
            // The projected slot's normal is the plane normal itself, not the reference slot's
            // vector.
            var localMeasVector = lMeasVectorPl;
            // The axis is flattened onto the plane; it is not normalized here, so its length
            // shrinks when the axis leans toward the normal.
            var localMeasAxisVector = VectorMath.ProjectVectorOnPlane(localMeasAxisVectorSq, lMeasVectorPl);

            Command.Set(m_Original.MeasCoord, localMeasCoord);
            Command.Set(m_Original.MeasVector, localMeasVector);
            Command.Set(m_Original.MeasAxisVector, localMeasAxisVector);
            Command.Set(m_Original.MeasWidth, Meas_Width);
            Command.Set(m_Original.MeasLength, Meas_Length);
        }
        #endregion IExecutionToolkitCommand Members

        #region IDrawableToolkitCommand Members

        /// <summary>
        /// allows a drawable command to perform any graphic I/O that it needs to do
        /// </summary>
        void IDrawableToolkitCommand.Draw()
        {
            if (m_Original.IsDrawable)
            {
                // Black is set before drawing so the label and slot outline both use it.
                DrawParams dp = new DrawParams();
                dp.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(dp);

                IQuataBex parentCommand = Command;

                // get the measured center, vector, axis vector, length and width
                Point3 localMeasCoord = Command.Get<Point3>(m_Original.MeasCoord);
                Point3 localMeasVector = Command.Get<Point3>(m_Original.MeasVector);
                Point3 localMeasAxisVector = Command.Get<Point3>(m_Original.MeasAxisVector);

                double measLength = parentCommand.Get<Double>(m_Original.MeasLength);
                double measWidth = parentCommand.Get<Double>(m_Original.MeasWidth);


                // draw the label
                string label = parentCommand.Get<String>(m_Original.Id);
                GraphicsMgr.DrawFeatureLabel(Command, localMeasCoord, label, localMeasCoord);

                // The label's graphic id is tied to the internal command; that command is null
                // until AddCommandToInternalList creates it.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));

                GraphicsMgr.DrawSquareslot(Command, localMeasCoord, localMeasVector, localMeasAxisVector, measLength, measWidth);

            }
        }

        #endregion IDrawableToolkitCommand Members

        #region ToSerializable

        public XmlAddToList ToSerializable()
        {
            // Argument order is original, reference slot, plane, unlike the constructor's
            // original, plane, reference slot.
            return new XmlExecConstProjectSquareslotOnPlane(m_Original.Id, m_RefSlot.Id, m_RefPlane.Id);
        }
        #endregion ToSerializable
    }
}
