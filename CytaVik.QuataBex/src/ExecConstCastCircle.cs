/*
 * Makes one circle feature take over the measured centre, axis and diameter of another. DoExecute
 * reads the referenced circle's measured values, converts centre and axis to global coordinates
 * and writes them into the original circle's measured slots. AddCommandToInternalList reads the
 * original's values in local coordinates and takes both diameters from the referenced circle. It
 * builds a cast-circle command and registers it with the internal alignments under the feature
 * name. Draw tags its graphics with that stored command, which stays null until
 * AddCommandToInternalList has run with CreatePCDCommand true.
 */
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Graphics;

namespace CytaVik.QuataBex
{
    class ExecConstCastCircle : IExecutionToolkitCommand, IDrawableToolkitCommand

    {
        /// <summary>
        /// Circle whose measured slots are overwritten; its id names the internal command and the
        /// alignment entry.
        /// </summary>
        private CircleInfo m_Original;
        /// <summary>
        /// Circle whose measured centre, axis and diameter are the source of the cast.
        /// </summary>
        private CircleInfo m_Referenced;

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { private set; get; }

        public ExecConstCastCircle(CircleInfo Original, CircleInfo Referenced)
        {
            m_Original = Original;
            m_Referenced = Referenced;
        }

        public bool DoExecute()
        {
            // Centre and axis pass through the global conversion, while the diameter is copied
            // unchanged.
            Point3 CentroidCoord =
                LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Referenced.MeasCoord);
            Point3 CentroidVector =
                LocalizeCoordinates.GetGlobalTargetVector(Command, m_Referenced.MeasVector);
            double Diameter = Command.Get<double>(m_Referenced.MeasDiameter);

            Command.Set(m_Original.MeasCoord, CentroidCoord);
            Command.Set(m_Original.MeasVector, CentroidVector);
            Command.Set(m_Original.MeasDiameter, Diameter);
            return true;
        }

        /// <summary>
        /// Builds the internal command only when CreatePCDCommand is true, as the other commands do.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            IQuataBex cmd = Command;

            if (!CreatePCDCommand)
            {
                return;
            }

            // Centre and vectors come from the original circle, converted to local coordinates for
            // the internal command. Both the theoretical and the measured diameter are taken from
            // the referenced circle.
            Point3 TheoCoord =
                LocalizeCoordinates.GetLocalTheoCoord(Command, m_Original.TheoCoord);
            Point3 TheoVector =
                LocalizeCoordinates.GetLocalTheoVector(Command, m_Original.TheoVector);
            Point3 MeasCoord =
                LocalizeCoordinates.GetLocalTargetCoord(Command, m_Original.MeasCoord);
            Point3 MeasVector =
                LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.MeasVector);
            Point3 ReportVector =
                LocalizeCoordinates.GetLocalTargetVector(Command, m_Original.ReportVector);
            string name = cmd.Get<string>(m_Original.Id);
            string ReferenceFeatureId = cmd.Get<string>(m_Referenced.Id);
            double TheoDiameter = cmd.Get<double>(m_Referenced.TheoDiameter);
            double MeasuredDiameter = cmd.Get<double>(m_Referenced.MeasDiameter);
            InternalCommand = InternalCommandCreator.AddCastCircle(m_Original.IsVisibleInDialog,
                name, TheoCoord, TheoVector, MeasCoord, MeasVector, ReportVector, TheoDiameter, MeasuredDiameter, ReferenceFeatureId);
            // The feature name is registered first and then paired with the new command under the
            // same name.
            this.Command.InternalAligns.AddFeature(name);
            this.Command.InternalAligns.AddCommand(name, InternalCommand);

        }


        void IDrawableToolkitCommand.Draw()
        {
            // Nothing is drawn for circles flagged as not drawable.
            if (m_Original.IsDrawable)
            {
                DrawParams dp = new DrawParams();
                dp.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(dp);

                IQuataBex cmd = Command;
                Point3 MeasCoord = cmd.Get<Point3>(m_Original.MeasCoord);
                Point3 MeasVector = cmd.Get<Point3>(m_Original.MeasVector);
                double MeasDiameter = Command.Get<double>(m_Original.MeasDiameter);
                string name = cmd.Get<string>(m_Original.Id);
                this.GraphicsMgr.DrawFeatureLabel(this.Command, MeasCoord, name, MeasCoord);
                // Runs right after the label is drawn and before the circle, so the last graphic
                // element id read here is the one current at that point; it is tied to the
                // internal command.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(this.GraphicsMgr));
                // A start of 0 and an end of 360 draw the whole circle.
                this.GraphicsMgr.DrawCircle(this.Command, MeasCoord, MeasVector, MeasDiameter, 0.0, 360.0);
            }
        }

        public XmlAddToList ToSerializable()
        {
            // Only the two feature ids are serialized, not the values.
            return new XmlExecConstCastCircle(m_Original.Id, m_Referenced.Id);
        }


    }
}
