/*
 * Constructs a line through a referenced point, pointing along that point's measured vector.
 * CommonPart places the line at the point's measured coordinate and direction. It derives the
 * line's measured surface vector by projecting the theoretical surface vector into the plane
 * normal to the point vector. AddCommandToInternalList repeats this and, on request, builds a
 * helper offset point 100 units along the point's theoretical vector, plus a best-fit line through
 * the referenced and helper points, registering both with InternalAligns. Draw renders the
 * measured line.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Summary description for ExecConstCastLine.
    /// </summary>
    internal class ExecConstCastLine : IExecutionToolkitCommand, IDrawableToolkitCommand
    {
        LineInfo m_OriginalLine;
        BasicPointInfo m_ReferencedPoint;
        /// <summary>
        /// Names the entry that holds the id of the helper offset point built in
        /// AddCommandToInternalList.
        /// </summary>
        string m_TempPointName;

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        public ExecConstCastLine(LineInfo OriginalLine, BasicPointInfo ReferencedPoint, string TempPointName)
        {
            m_OriginalLine = OriginalLine;
            m_ReferencedPoint = ReferencedPoint;
            m_TempPointName = TempPointName;
        }

        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        private void CommonPart()
        {
            Point3 measPointCoord = Command.Get<Point3>(m_ReferencedPoint.MeasCoord);
            Point3 measPointVector = Command.Get<Point3>(m_ReferencedPoint.MeasVector);
            Point3 theoLineSurfVector = Command.Get<Point3>(m_OriginalLine.TheoSurfaceVector);
            // The plane passes through the measured point, with the point vector as its normal.
            // The point shifted by the surface vector is projected onto it, then the point is
            // subtracted and the result normalized. Example: point (0,0,0), vector (0,0,1),
            // surface vector (1,0,1) yields (1,0,0).
            Point3 proj = VectorMath.ProjectPointOnPlane(measPointCoord, measPointVector, measPointCoord + theoLineSurfVector);
            proj = proj - measPointCoord;
            proj.Normalize();
            // The line takes the point's measured coordinate and vector unchanged; only the
            // surface vector is derived.
            Command.Set(m_OriginalLine.MeasCoord, measPointCoord);
            Command.Set(m_OriginalLine.MeasVector, measPointVector);
            Command.Set(m_OriginalLine.MeasSurfaceVector, proj);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            CommonPart();

            if (CreatePCDCommand)
            {
                Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_ReferencedPoint.TheoCoord);
                Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_ReferencedPoint.TheoVector);
                Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_ReferencedPoint.MeasCoord);
                Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_ReferencedPoint.MeasVector);
                // This is an offset of 100 units along the local theoretical vector; for example,
                // (0,0,1) gives (0,0,100). The same offset shifts both the theoretical and the
                // measured coordinate of the helper point.
                Point3 newMeasCoord = theoVector * 100;

                string tempPointId = Command.Get<string>(m_TempPointName);
                string refPointId = Command.Get<string>(m_ReferencedPoint.Id);
                // The helper point is created hidden and registered before the line, because the
                // line command refers to it by tempPointId.
                IToolkitCommand offsetPointCmd  
                    = InternalCommandCreator.AddOffsetPoint(false, tempPointId, theoCoord + newMeasCoord, theoVector, measCoord + newMeasCoord, measVector, newMeasCoord, refPointId);
                Command.InternalAligns.AddFeature(tempPointId);
                Command.InternalAligns.AddCommand(tempPointId, offsetPointCmd);

                string lineId = Command.Get<string>(m_OriginalLine.Id);
                // The line's surface vectors come from the line's own entries. The measured one
                // was just filled by CommonPart.
                Point3 lnTheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_OriginalLine.TheoSurfaceVector);
                Point3 lnMeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_OriginalLine.MeasSurfaceVector);
                // The line command takes the referenced point's coordinate and vector as its own
                // and is also created hidden.
                InternalCommand = InternalCommandCreator.AddConstBfLine(false, lineId, 
                    theoCoord, theoVector, measCoord, measVector, lnTheoVector, lnMeasVector, refPointId, tempPointId);
                Command.InternalAligns.AddFeature(lineId);
                Command.InternalAligns.AddCommand(lineId, InternalCommand);
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so Draw is reachable only through an
        /// IDrawableToolkitCommand reference.
        /// </summary>
        void IDrawableToolkitCommand.Draw()
        {
            if (m_OriginalLine.IsDrawable)
            {
                Point3 measCoord = Command.Get<Point3>(m_OriginalLine.MeasCoord);
                Point3 measVector = Command.Get<Point3>(m_OriginalLine.MeasVector);
                string lineId = Command.Get<string>(m_OriginalLine.Id);
                GraphicsMgr.DrawFeatureLabel(Command, measCoord, lineId, measCoord);
                GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
                // Draws a segment from the measured coordinate 100 times the measured vector long;
                // a unit vector gives a 100-unit line.
                GraphicsMgr.DrawLine(Command, measCoord, measCoord + measVector * 100);
            }
        }

        public XmlAddToList ToSerializable()
        {
            XmlAddToList XmlAddToList;
            XmlAddToList = new XmlExecConstCastLine(
                m_OriginalLine.Id,
                m_ReferencedPoint.Id,
                m_TempPointName);
            return XmlAddToList;
        }
    } // endclass ExecConstCastLine
} // end namespace CytaVik.QuataBex
