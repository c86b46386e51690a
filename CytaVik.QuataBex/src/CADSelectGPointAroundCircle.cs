/*
 * Places a single point on or beside a circle feature and stores it as the theoretical and
 * measured values of the target point. CalculatePoint takes the circle centre and shifts it along
 * the circle axis by the actual thickness. It then shifts it outward by the radius plus a spacer
 * value. Finally it turns the point about the circle axis by the start angle. The radial direction
 * is either a stored secondary vector or the workplane X axis projected for the circle axis,
 * optionally mirrored.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectGPointAroundCircle : CADSelectionCommand
    {
        private CircleInfo m_circle;
        private BasicPointInfo m_point;
        private string m_Spacer;
        private bool m_FromMinusX;
        private string m_SecondaryVector;

        public CADSelectGPointAroundCircle(CircleInfo circle
                                          ,BasicPointInfo point
                                          ,string Spacer
                                          ,string SecondaryVector
                                          )
        {
            m_circle    = circle;
            m_point     = point;
            m_Spacer    = Spacer;
            // This constructor always stores true for the minus-X flag, but CalculatePoint ignores
            // that flag whenever a secondary vector name is given.
            m_FromMinusX=true;
            m_SecondaryVector = SecondaryVector;
        }
        /// <summary>
        /// Leaves m_SecondaryVector null, so CalculatePoint takes the workplane X direction as the
        /// radial axis.
        /// </summary>
        public CADSelectGPointAroundCircle(CircleInfo circle
                                          , BasicPointInfo point
                                          , string Spacer
                                          , bool FromMinusX = false)
        {
            m_circle = circle;
            m_point = point;
            m_Spacer = Spacer;
            m_FromMinusX = FromMinusX;
        }

        public override bool DoExecute()
        {
            IQuataBex data = Command;

            Point3 Coord = data.Get<Point3>(m_circle.TheoCoord);
            Point3 Vector = data.Get<Point3>(m_circle.TheoVector);
            double Diameter = data.Get<double>(m_circle.TheoDiameter);
            double StartAngle = MathUtilities.PositiveAngle(data.Get<double>(m_circle.StartAngle.Id));
            bool CounterClockwise = data.Get<bool>(m_circle.CounterClockwise.Id);

            // The start angle is normalised by PositiveAngle before use, and the same value feeds
            // both the theoretical and the measured calculation.
            TargetPoint TheoPoint = CalculatePoint(Coord, Vector, Diameter, StartAngle);
            data.Set(m_point.TheoCoord, TheoPoint.Point);
            data.Set(m_point.TheoVector, TheoPoint.Vector);

            Point3 MeasCoord = data.Get<Point3>(m_circle.TheoCoord);
            Point3 MeasVector = data.Get<Point3>(m_circle.TheoVector);
            double MeasDiameter = data.Get<double>(m_circle.TheoDiameter);

            // The measured coordinate and vector come from a second CalculatePoint call that uses
            // the values read just above.
            TargetPoint MeasPoint = CalculatePoint(MeasCoord, MeasVector, MeasDiameter, StartAngle);
            data.Set(m_point.MeasCoord, MeasPoint.Point);
            data.Set(m_point.MeasVector, MeasPoint.Vector);

            return true;
        }

        private TargetPoint CalculatePoint(Point3 Center, Point3 Vector, double Diameter, double StartAngle)
        {
            IDataDictionaryBase data = Command;

            // m_Spacer is a data key, not a number, and the spacer distance is looked up at
            // calculation time.
            double Spacer   = data.Get<double>(m_Spacer);

            Point3 FirstPoint  = new Point3(Center);
            Point3 FirstVector = new Point3(Vector);

            double ActualThickness  = data.GetActualThickness(m_circle.ActualThickness.Id);
            // The point is first pushed along the circle axis by the actual thickness, before any
            // radial offset.
            FirstPoint += ActualThickness * FirstVector;

            VWMPAlignment alignment = new VWMPAlignment();
            alignment.AlignToMajorAxis(Vector, "1", "2");

            // A named secondary vector is used exactly as stored and always offsets in its
            // positive direction. For example, diameter 10 and spacer 2 move the point 7 units
            // along it.
            if (m_SecondaryVector is not null)
            {
                Point3 SecondVector = data.Get<Point3>(m_SecondaryVector);
                FirstPoint += (Diameter/2.0 + Spacer) * SecondVector;
            }
            else
            {
                Point3 SecondVector = alignment.GetGlobalizedVector(Command.VectorInWorkplane(VectorMath.Axis2D.X, Vector), "");
                // With the minus-X flag set, the same 7-unit offset goes the opposite way along
                // the projected X axis.
                if (m_FromMinusX)
                    FirstPoint -= (Diameter/2.0 + Spacer) * SecondVector;
                else
                    FirstPoint += (Diameter/2.0 + Spacer) * SecondVector;
            }

            Transform.WorkPlanes WorkPlane = 0;
            Transform BackTransform = new Transform(Vector, Center, WorkPlane);
            Transform RotTransform  = new Transform(Vector, Center, WorkPlane);

            // Both transforms share the circle axis and centre, and only RotTransform is rotated.
            // Sending the point forward through the rotated frame and back through the unrotated
            // one turns it about the axis by the start angle. A zero angle skips the rotation and
            // leaves the point where it is.
            if (StartAngle != 0.0) { RotTransform.Rotate(-StartAngle, WorkPlane); }

            FirstPoint = RotTransform.TransformPointForward(Transform.TransformOptions.POINT, FirstPoint);
            FirstVector = RotTransform.TransformPointForward(Transform.TransformOptions.VECTOR, FirstVector);
            FirstPoint = BackTransform.TransformPointBack(Transform.TransformOptions.POINT, FirstPoint);
            FirstVector = BackTransform.TransformPointBack(Transform.TransformOptions.VECTOR, FirstVector);

            return new TargetPoint(FirstPoint, FirstVector);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectGPointAroundCircle(m_circle.Id,
                                                      m_point.Id,
                                                      m_Spacer,
                                                      m_FromMinusX,
                                                      m_SecondaryVector
                                                      );
        }
    }
}
