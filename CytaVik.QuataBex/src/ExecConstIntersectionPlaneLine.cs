/*
 * Computes where a line, given by a point's coordinate and vector, meets a plane, for both
 * theoretical and measured values. CommonPart runs CalculateTheo and then CalculateMeas. Each
 * intersects one set of plane and line entries, writes the result into the point's coordinate, and
 * copies the plane's vector to the point's vector. AddCommandToInternalList repeats this and can
 * then build and register an internal intersection point command from localized values.
 * ToSerializable keeps the three ids.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Summary description for ExecConstIntersectionPlaneLine.
    /// </summary>
    public class ExecConstIntersectionPlaneLine : IExecutionToolkitCommand
    {
        BasicPointInfo m_Point;
        PlaneInfo m_Plane;
        /// <summary>
        /// Its coordinate and vector serve as the line's origin and direction in the intersection.
        /// </summary>
        MeasurePointInfo m_Line;

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public ExecConstIntersectionPlaneLine(BasicPointInfo Point, PlaneInfo Plane, MeasurePointInfo Line)
        {
            m_Point = Point;
            m_Plane = Plane;
            m_Line = Line;
        }

        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        /// <summary>
        /// CommonPart fills the point values read below before the command is built.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            CommonPart();
            
            if(CreatePCDCommand)
            {
                Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Point.TheoCoord);
                Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Point.TheoVector);
                Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Point.MeasCoord);
                Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Point.MeasVector);
                string pointId = Command.Get<string>(m_Point.Id);
                string planeId = Command.Get<string>(m_Plane.Id);
                // The id of m_Line is passed to the creator as the line feature.
                string ptId = Command.Get<string>(m_Line.Id);
                IToolkitCommand intPointCmd
                    = InternalCommandCreator.AddIntersectionPoint(m_Plane.IsVisibleInDialog, pointId, theoCoord, theoVector, measCoord, measVector, planeId, ptId);
                Command.InternalAligns.AddFeature(pointId);
                Command.InternalAligns.AddCommand(pointId, intPointCmd);
            }
        } // endmethod AddCommandToInternalList

        void CalculateMeas()
        {
            Point3 measPlaneCoord = Command.Get<Point3>(m_Plane.MeasCoord);
            Point3 measPlaneVector = Command.Get<Point3>(m_Plane.MeasVector);
            Point3 measPointCoord = Command.Get<Point3>(m_Line.MeasCoord);
            Point3 measPointVector = Command.Get<Point3>(m_Line.MeasVector);
            // The plane is passed as a position and normal and the line as a position and
            // direction; the result becomes the point's measured coordinate.
            Point3 intPoint = GeometryUtil.IntersectLinePlane(measPlaneCoord, measPlaneVector, measPointCoord, measPointVector);
            Command.Set(m_Point.MeasCoord, intPoint);
            // The point's measured vector is a copy of the plane's measured vector, not the line
            // direction.
            Command.Copy(m_Point.MeasVector, m_Plane.MeasVector);
        }

        void CalculateTheo()
        {
            Point3 theoPlaneCoord = Command.Get<Point3>(m_Plane.TheoCoord);
            Point3 theoPlaneVector = Command.Get<Point3>(m_Plane.TheoVector);
            Point3 theoPointCoord = Command.Get<Point3>(m_Line.TheoCoord);
            Point3 theoPointVector = Command.Get<Point3>(m_Line.TheoVector);
            Point3 intPoint = GeometryUtil.IntersectLinePlane(theoPlaneCoord, theoPlaneVector, theoPointCoord, theoPointVector);
            Command.Set(m_Point.TheoCoord, intPoint);
            Command.Copy(m_Point.TheoVector, m_Plane.TheoVector);
        }

        void CommonPart()
        {
            // The theoretical and measured sets are independent; neither call reads what the other
            // writes.
            CalculateTheo();
            CalculateMeas();
        } // endmethod CommonPart

        public XmlAddToList ToSerializable()
        {
            return new XmlExecConstIntersectionPlaneLine(
                m_Point.Id,
                m_Plane.Id,
                m_Line.Id
                );
        }
    } // endclass ExecConstIntersectionPlaneLine
} // end namespace CytaVik.QuataBex
