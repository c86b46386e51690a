/*
 * Builds a ring of probe hits around a circle feature and stores them as the points of a plane
 * feature. DoExecute reads the circle's theoretical center, axis, diameter, start and span angles
 * and the spacer from the command dictionary. It places a start point one radius plus spacer out
 * from the thickness-shifted center, then steps that point around the axis to make one hit per
 * requested point. The hits go through BaseHoleHits for the plane, and the plane's Theo coord and
 * vector are set to the unshifted circle center and axis. ToSerializable records the ids and flags
 * so the command can be rebuilt.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Selects g-plane points around a circle.
    /// </summary>
    internal class CADSelectGPlanePointsAroundCircle : CADSelectionCommand
    {
        /// <summary>
        /// When a secondary-vector key is given, DoExecute takes the start direction from that key
        /// instead of the workplane X axis.
        /// </summary>
        public CADSelectGPlanePointsAroundCircle(CircleInfo circle, PlaneInfo plane, string Spacer, string SecondaryVector)
        {
            m_circle = circle;
            m_plane = plane;
            m_Spacer = Spacer;
            m_FromMinusX = false;
            m_SecondaryVector = SecondaryVector;
        }

        public CADSelectGPlanePointsAroundCircle(CircleInfo circle, PlaneInfo plane, string Spacer, bool FromMinusX = false)
        {
            m_circle = circle;
            m_plane = plane;
            m_Spacer = Spacer;
            m_FromMinusX = FromMinusX;
        }

        override public bool DoExecute()
        {
            var dict = Command;

            Point3 circleCoord = dict.Get<Point3>(m_circle.TheoCoord);
            Point3 circleVec = dict.Get<Point3>(m_circle.TheoVector);
            double diameter = dict.Get<double>(m_circle.TheoDiameter);
            double usedSpacer = dict.Get<double>(m_Spacer);
            // PositiveAngle normalizes the start angle. The span is taken as an absolute value and
            // falls back to 360, a full turn, when the circle has no span angle.
            double startingAngle = MathUtilities.PositiveAngle(dict.Get<double>(m_circle.StartAngle.Id));
            double spanningAngle = m_circle.SpanAngle != null ? System.Math.Abs(dict.Get<double>(m_circle.SpanAngle.Id)) : 360.0;
            bool isCCW = dict.Get<bool>(m_plane.CounterClockwise);

            double coordAdjust = dict.GetActualThickness(m_circle.ActualThickness.Id);

            int numHits = dict.Get<int>(m_plane.NumberOfPoints.Id);

            Point3 onCircleCoord = new Point3(circleCoord);
            Point3 onCircleVec = new Point3(circleVec);

            // Lifts the ring along the axis by the actual thickness. For example, thickness 2 with
            // axis (0,0,1) moves center (5,5,0) to (5,5,2).
            onCircleCoord += (coordAdjust * onCircleVec);

            VWMPAlignment alignment = new VWMPAlignment();
            alignment.AlignToMajorAxis(circleVec);
            //Vector fork
            Point3 rightVec;
            if (m_SecondaryVector != null)
            {
                rightVec = dict.Get<Point3>(m_SecondaryVector);
                // A secondary vector overrides the constructor's direction choice. ToSerializable
                // later writes this cleared flag.
                m_FromMinusX = false;
            }
            else
            {
                // Without a secondary vector, the start direction is the workplane X axis for the
                // circle's vector, converted to global coordinates by the alignment.
                rightVec = alignment.GetGlobalizedVector(Command.VectorInWorkplane(VectorMath.Axis2D.X, circleVec));
            }

            // With diameter 10 and spacer 1, the start point lands 6 units from the center, on the
            // negative side of rightVec when FromMinusX is set.
            if (m_FromMinusX)
            {
                onCircleCoord -= (diameter / 2.0 + usedSpacer) *
                    rightVec;
            }
            else
            {
                onCircleCoord += (diameter / 2.0 + usedSpacer) *
                  rightVec;
            }

            Transform.WorkPlanes xPlane = Transform.WorkPlanes.X;
            Transform xform = new Transform(circleVec, circleCoord, xPlane);
            // Both transforms start out identical and only localHitTransform is rotated. Mapping a
            // point forward through it and back through xform therefore turns the point about the
            // circle's axis by the angle accumulated so far.
            Transform localHitTransform = new Transform(circleVec, circleCoord, xPlane);

            double angleStep = MathUtilities.CalculateAngleStep(spanningAngle, numHits);

            if (isCCW)
            {
                // Counterclockwise planes step with a negative angle.
                angleStep *= -1.0;
            }

            if (startingAngle != 0.0)
            {
                // The pre-rotation offsets the first hit from rightVec by the start angle.
                localHitTransform.Rotate(-startingAngle, xPlane);
            }

            Point3 localHit = new Point3();
            Point3 localHitVector = new Point3();

            List<BasicHit> hits = new List<BasicHit>();
            // If numHits is zero or less, the loop adds nothing and an empty list is passed on.
            for (int i = 0; i < numHits; i++)
            {
                localHit = localHitTransform.TransformPointForward(Transform.TransformOptions.Coordinate, onCircleCoord);
                localHitVector = localHitTransform.TransformPointForward(Transform.TransformOptions.Vector, onCircleVec);

                localHit = xform.TransformPointBack(Transform.TransformOptions.Coordinate, localHit);
                localHitVector = xform.TransformPointBack(Transform.TransformOptions.Vector, localHitVector);

                hits.Add(new BasicHit()
                {
                    Coord = new Point3(localHit),
                    Vector = new Point3(localHitVector)
                });

                // The rotation is applied after each hit is added, so the first hit carries only
                // the start-angle offset.
                localHitTransform.Rotate(angleStep, xPlane);
            }

            BaseHoleHits baseHoleHits = new BaseHoleHits(Command, m_plane.Id);
            baseHoleHits.UpdateHits(hits);

            //Save circle as determined from Theo
            dict.Set(m_plane.TheoCoord, circleCoord);
            dict.Set(m_plane.TheoVector, circleVec);
            return true;
        }

        override public XmlAddToList ToSerializable()
        {
            return new XmlCADSelectGPlanePointsAroundCircle(m_circle.Id, m_plane.Id, m_Spacer, m_FromMinusX, m_SecondaryVector);
        }

        private CircleInfo m_circle;
        private PlaneInfo m_plane;
        private string m_Spacer;
        private bool m_FromMinusX;
        private string m_SecondaryVector;
    }
}
