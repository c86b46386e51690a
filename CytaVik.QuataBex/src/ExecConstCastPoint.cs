/*
 * Makes a point feature take over the measured position and surface vector of a reference feature.
 * CommonPart copies the reference's measured coordinate into the point, and its measured vector,
 * reversed when needed. CommonPart runs in DoExecute and again at the start of
 * AddCommandToInternalList. When internal commands are requested, the localized values and the
 * reference id go into a cast-point command, which is registered with the internal alignments.
 * Draw tags its graphics with that command, and Clear removes them.
 */
using CytaVik.Toolkit;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    class ExecConstCastPoint : IExecutionToolkitCommand, IDrawableToolkitCommand, IClearToolkitCommand

    {
        private MeasurePointInfo m_OriginalPoint;
        private BasicPointInfo m_ReferenceFeature;

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { private set; get; }

        public ExecConstCastPoint(MeasurePointInfo OriginalPoint, BasicPointInfo ReferenceFeature)
        {
            m_OriginalPoint = OriginalPoint;
            m_ReferenceFeature = ReferenceFeature;
        }

        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        void CommonPart()
        {
            // The reference's measured coordinate becomes the point's measured coordinate.
            Command.Copy(m_OriginalPoint.MeasCoord, m_ReferenceFeature.MeasCoord);

            Point3 MeasVector = Command.Get<Point3>(m_ReferenceFeature.MeasVector);
            Point3 ReportVector = Command.Get<Point3>(m_OriginalPoint.ReportVector);
            // The vector is reversed only when both the theoretical and the measured vector point
            // against the report vector. For example, theo (0,0,-1), measured (0,0,-1) and report
            // (0,0,1) give two dot products of -1, so (0,0,1) is stored. If only one dot product
            // is negative, the vector is kept.
            if ((Command.Get<Point3>(m_OriginalPoint.TheoVector).Dot(ReportVector) < 0.0) && (MeasVector.Dot(ReportVector) < 0.0))
            {
                MeasVector = -MeasVector;
            }
            Command.Set(m_OriginalPoint.MeasVector, MeasVector);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Recomputed here so the command is built from current reference values even if
            // DoExecute did not run.
            CommonPart();
            if (CreatePCDCommand)
            {
                Point3 TheoCoord =
                    LocalizeCoordinates.GetLocalTheoCoord(Command, m_OriginalPoint.TheoCoord);
                Point3 TheoVector =
                    LocalizeCoordinates.GetLocalTheoVector(Command, m_OriginalPoint.TheoVector);
                Point3 MeasCoord =
                    LocalizeCoordinates.GetLocalTargetCoord(Command, m_OriginalPoint.MeasCoord);
                Point3 MeasVector =
                    LocalizeCoordinates.GetLocalTargetVector(Command, m_OriginalPoint.MeasVector);
                Point3 ReportVector =
                    LocalizeCoordinates.GetLocalTheoVector(Command, m_OriginalPoint.ReportVector);
                string name = Command.Get<string>(m_OriginalPoint.Id);
                string ReferenceFeatureId = Command.Get<string>(m_ReferenceFeature.Id);
                InternalCommand = InternalCommandCreator.AddCastPoint(m_OriginalPoint.IsVisibleInDialog,
                    name, TheoCoord, ReportVector, MeasCoord, MeasVector, ReportVector, ReferenceFeatureId);
                Command.InternalAligns.AddFeature(name);
                Command.InternalAligns.AddCommand(name, InternalCommand);
            }
        }



        void IDrawableToolkitCommand.Draw()
        {
            if (m_OriginalPoint.IsDrawable)
            {
                DrawParams dp = new DrawParams();
                dp.Color = System.Drawing.Color.Black;
                GraphicsMgr.SetDrawParams(dp);
                IQuataBex cmd = Command;
                Point3 MeasCoord = cmd.Get<Point3>(m_OriginalPoint.MeasCoord);
                string name = cmd.Get<string>(m_OriginalPoint.Id);
                IQuataBex cmd1 = Command;

                GraphicsMgr.DrawFeatureLabel(cmd1, MeasCoord, name, MeasCoord);
                // Reads the id current just after the label is drawn and ties it to the internal
                // command.
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                // The default point size is 1.0; flush-and-gap optical features use the configured
                // drawing point size instead.
                double size = 1.0;
                if (Command.IsFlushAndGapOpticalFeature())
                    size = Command.CADSettings.DrawingPointSize;
                GraphicsMgr.DrawPoint(cmd1, MeasCoord, size);
            }
        }

        void IClearToolkitCommand.Clear()
        {
            // InternalCommand is only set once AddCommandToInternalList has run with
            // CreatePCDCommand true; before that there are no command graphics to clear.
            if (InternalCommand != null)
            {
                GraphicsMgr.ClearCommandGraphics(InternalCommand);
            }
        }

        public XmlAddToList ToSerializable()
        {
            return new XmlExecConstCastPoint(m_OriginalPoint.Id, m_ReferenceFeature.Id);
        }
    }
}
