/*
 * Generates a ring of hit points around a circle feature and replaces the feature's stored hits
 * with them. It computes a first point on the circle: the centre is pushed back along the axis by
 * the depth, offset radially by half the diameter, then moved forward by the actual thickness.
 * That point and its vector are then rotated about the circle axis once per hit. The stepping
 * starts at the start angle and runs over the span angle.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectGPointsCircle : CADSelectionCommand
    {
        private CircleInfo m_circle;
        private bool m_FromMinusX;
        private string m_SecondaryVector;

        public CADSelectGPointsCircle(CircleInfo circle, string SecondaryVector)
        {
            m_circle = circle;
            m_FromMinusX = false;
            m_SecondaryVector = SecondaryVector;
        }

        public CADSelectGPointsCircle(CircleInfo circle, bool FromMinusX = true)
        {
            m_circle = circle;
            m_FromMinusX = FromMinusX;
        }

        public override bool DoExecute()
        {
            IDataDictionaryBase data = Command;

            Point3 Coord = data.Get<Point3>(m_circle.TheoCoord);
            Point3 Vector = data.Get<Point3>(m_circle.TheoVector);
            double Diameter = data.Get<double>(m_circle.TheoDiameter);
            double Depth = data.Get<double>(m_circle.Depth.Id);
            double StartAngle = MathUtilities.PositiveAngle(data.Get<double>(m_circle.StartAngle.Id));
            // Without a span-angle item the hits cover a full 360 degrees, and a negative span is
            // made positive.
            double SpanAngle = m_circle.SpanAngle != null ? System.Math.Abs(data.Get<double>(m_circle.SpanAngle.Id)) : 360.0;
            bool CounterClockwise = data.Get<bool>(m_circle.CounterClockwise.Id);
            double ActualThickness = data.GetActualThickness(m_circle.ActualThickness.Id);
            int NumberOfPoints = data.Get<int>(m_circle.NumberOfPoints.Id);

            VWMPAlignment alignment = new VWMPAlignment();
            alignment.AlignToMajorAxis(Vector, "1", "2");

            Point3 SecondVector;
            if (m_SecondaryVector is not null)
            {
                SecondVector = data.Get<Point3>(m_SecondaryVector);
                // Supplying a secondary vector clears m_FromMinusX on the instance itself, so
                // ToSerializable afterwards also writes false.
                m_FromMinusX = false;
            }
            else
                SecondVector = alignment.GetGlobalizedVector(Command.VectorInWorkplane(VectorMath.Axis2D.X, Vector), "");
            // Depth is subtracted along the circle axis, and thickness is added back after the
            // radial offset.
            Point3 FirstPoint = new Point3(Coord - Depth * Vector);
            Point3 SecondPoint = new Point3(SecondVector);
            // The hit vector always points from the first point back toward the axis. On the minus
            // side it is +SecondVector, and on the plus side the vector is negated.
            if (m_FromMinusX)
            {
                FirstPoint -= 0.5 * Diameter * SecondVector;
            }
            else
            {
                FirstPoint += 0.5 * Diameter * SecondVector;
                SecondPoint *= -1;
            }
            FirstPoint += ActualThickness * Vector;

            Transform.WorkPlanes WorkPlane = 0;
            Transform BackTransform = new Transform(Vector, Coord, WorkPlane);
            Transform RotTransform = new Transform(Vector, Coord, WorkPlane);
            double Step = MathUtilities.CalculateAngleStep(SpanAngle, NumberOfPoints);
            // A counter-clockwise circle walks in the negative direction by the same step size.
            if (CounterClockwise) { Step *= -1; }

            if (StartAngle != 0.0) { RotTransform.Rotate(-StartAngle, WorkPlane); }

            Point3 ResultPoint = new Point3(), ResultVector = new Point3();

            List<BasicHit> hits = new();
            // Each iteration uses the current rotation and then advances it by Step, so hit i sits
            // at the start angle plus i steps. A count of zero or less produces an empty list.
            for (int ii = 0; ii < NumberOfPoints; ii++)
            {
                ResultPoint = RotTransform.TransformPointForward(Transform.TransformOptions.POINT, FirstPoint);
                ResultVector = RotTransform.TransformPointForward(Transform.TransformOptions.VECTOR, SecondPoint);
                ResultPoint = BackTransform.TransformPointBack(Transform.TransformOptions.POINT, ResultPoint);
                ResultVector = BackTransform.TransformPointBack(Transform.TransformOptions.VECTOR, ResultVector);
                hits.Add(new BasicHit { Coord = new Point3(ResultPoint), Vector = new Point3(ResultVector) });
                RotTransform.Rotate(Step, WorkPlane);
            }
            BaseHoleHits baseHoleHits = new(Command, m_circle.Id);
            // The freshly built list is handed to BaseHoleHits for the circle's id, which the
            // copy-hit command reads back.
            baseHoleHits.UpdateHits(hits);

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectGPointsCircle(m_circle.Id,
                                                 m_FromMinusX,
                                                 m_SecondaryVector);
        }
    }
}
