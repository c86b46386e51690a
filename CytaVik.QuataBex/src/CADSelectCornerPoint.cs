/*
 * Computes a corner point from two planes, each given by a point's theoretical coordinate and
 * vector, and writes it into a third point. DoExecute intersects the two planes to get a line,
 * then intersects that line with a plane to get one point on it. It stores that point, with the
 * normalized cross product of the two normals, as both the theoretical and the measured values. If
 * either intersection step finds nothing, it sets ErrorMessage and returns false without writing
 * anything.
 */
using System;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectCornerPoint : CADSelectionCommand
    {
        private BasicPointInfo Point1 { get; set; }
        private BasicPointInfo Point2 { get; set; }
        private BasicPointInfo CornerPoint { get; set; }

        public CADSelectCornerPoint(BasicPointInfo Point1, BasicPointInfo Point2, BasicPointInfo CornerPoint)
            :
            base("")
        {
            this.Point1 = Point1;
            this.Point2 = Point2;
            this.CornerPoint = CornerPoint;
        }

        public override bool DoExecute()
        {
            var CoordA = CADSelectionManager.GetDictionaryValue<Point3>(Point1.TheoCoord, true);
            var VectorA = CADSelectionManager.GetDictionaryValue<Point3>(Point1.TheoVector, true);

            var CoordB = CADSelectionManager.GetDictionaryValue<Point3>(Point2.TheoCoord, true);
            var VectorB = CADSelectionManager.GetDictionaryValue<Point3>(Point2.TheoVector, true);

            Point3 CornerCoord;
            Point3 CornerVector;
            if (GeometryUtil.IntersectPlanePlane(CoordA, VectorA, CoordB, VectorB, out CornerCoord, out CornerVector))
            {
                Point3 Coord = new Point3(CoordA);
                // This is the direction of the corner line: normals (1,0,0) and (0,1,0) give
                // (0,0,1). Normalize keeps the stored vector at unit length whatever the input
                // lengths.
                Point3 Vector = Point3.CrossProduct(VectorA, VectorB);
                Vector.Normalize();

                // Intersects the corner line (CornerCoord along CornerVector) with the plane through
                // the first plane's coordinate normal to the line direction, giving the corner nearest
                // that coordinate.
                Point3 IntersectPoint = GeometryUtil.IntersectLinePlane(Coord, Vector, CornerCoord, CornerVector);
                // A null result means there is no intersection point, so nothing is written.
                if (IntersectPoint == null)
                {
                    ErrorMessage = "CADSelectCornerPoint - IntersectLinePlane failed";
                    return false;
                }
                Point3 IntersectVector = new Point3(Vector);

                // The Theo and Meas entries receive the same point and vector, so after a
                // successful run both sets hold identical values.
                CADSelectionManager.SetDictionaryValue(CornerPoint.TheoCoord, IntersectPoint);
                CADSelectionManager.SetDictionaryValue(CornerPoint.TheoVector, IntersectVector);

                CADSelectionManager.SetDictionaryValue(CornerPoint.MeasCoord, IntersectPoint);
                CADSelectionManager.SetDictionaryValue(CornerPoint.MeasVector, IntersectVector);
                return true;
            }
            else
                ErrorMessage = "CADSelectCornerPoint - IntersectPlanePlane failed";
            return false;
        }

        public override XmlAddToList ToSerializable()
        {
            // Returns null, so this command has no serializable form.
            return null;
        }
    }
}
