/*
 * Builds hits around a circle, where every arc setting is an optional dictionary key with a
 * default. DoExecute reads the circle's theoretical data and works out the first angle and the
 * step. It then sets up one transform in the circle's frame and rotates it to an optional
 * zero-angle direction and to the start angle. For each point it maps a fixed local offset back to
 * global coordinates, then rotates the transform by the step. Hits are handed to BaseHoleHits for
 * the plane, and the plane's Theo coord and vector take the circle's center and axis.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Use this one instead of CADSelectGPlanePointsAroundCircle.
    /// This one has more parameters to make it more versatile.
    /// </summary>
    class CADSelectGPlanePointsAroundCircle2 : CADSelectionCommand
    {
        /// <summary>
        /// Each optional argument is a dictionary key, and a null key selects the default used in
        /// DoExecute.
        /// </summary>
        public CADSelectGPlanePointsAroundCircle2(CircleInfo circle, PlaneInfo plane, string spacer,
            string zeroAngleVector = null,
            string startAngle = null,
            string spanAngle = null,
            string counterClockwise = null,
            string numPoints = null,
            string thickness = null)
        {
            Circle = circle;
            Plane = plane;
            Spacer = spacer;
            ZeroAngleVector = zeroAngleVector;
            StartAngle = startAngle;
            SpanAngle = spanAngle;
            CounterClockwise = counterClockwise;
            NumPoints = numPoints;
            Thickness = thickness;
        }

        override public bool DoExecute()
        {
            var dictionary = Command;

            //Gather necessary info
            Point3 circleCenter = dictionary.Get<Point3>(Circle.TheoCoord);
            Point3 circleVector = dictionary.Get<Point3>(Circle.TheoVector);
            double diameter = dictionary.Get<double>(Circle.TheoDiameter);
            double usedSpacer = dictionary.Get<double>(Spacer);
            // When a key is null, the defaults are one point, start angle 0, span 360, clockwise
            // direction and thickness 0.
            int numHits = NumPoints != null ? dictionary.Get<int>(NumPoints) : 1;
            double startingAngle = StartAngle != null ? MathUtilities.PositiveAngle(dictionary.Get<double>(StartAngle)) : 0.0;
            double spanningAngle = SpanAngle != null ? System.Math.Abs(dictionary.Get<double>(SpanAngle)) : 360.0;
            bool isCCW = CounterClockwise != null ? dictionary.Get<bool>(CounterClockwise) : false;
            // Partial arcs with several points are shifted by half the span. For example, a 90
            // degree span moves the start by 45, or by -45 when counterclockwise.
            if (numHits > 1 && spanningAngle < 360)
                startingAngle += (spanningAngle / 2.0) * (isCCW ? -1.0 : 1.0);
            double incrementAngle = MathUtilities.CalculateAngleIncrement(spanningAngle, isCCW, numHits);
            double coordAdjust = Thickness != null ? dictionary.GetActualThickness(Thickness) : 0.0;

            //Initialize stuff
            Transform transform = new Transform(circleVector, circleCenter, Transform.WorkPlanes.X);
            if (ZeroAngleVector != null)
            {
                Point3 zeroAngleVector = dictionary.Get<Point3>(ZeroAngleVector);
                // The optional zero-angle vector turns the frame's reference direction before the
                // start angle is added.
                transform.Rotate(zeroAngleVector, Transform.WorkPlanes.X);
            }
            // The start angle here may already include the half-span shift from above.
            if (startingAngle != 0.0)
                transform.Rotate(startingAngle, Transform.WorkPlanes.X);

            //Create list
            List<BasicHit> hits = new List<BasicHit>();
            for (int i = 0; i < numHits; i++)
            {
                //Calculate
                Point3 point = new Point3(diameter / 2.0 + usedSpacer, 0.0, coordAdjust);
                // Each hit's direction comes from the frame's local Z unit vector, mapped back as
                // a vector rather than a coordinate.
                Point3 xformPoint = new Point3(0.0, 0.0, 1.0); //vector points are normalized
                point = transform.TransformPointBack(Transform.TransformOptions.Coordinate, point);
                xformPoint = transform.TransformPointBack(Transform.TransformOptions.Vector, xformPoint);
                //Add
                hits.Add(new BasicHit() { Coord = new Point3(point), Vector = new Point3(xformPoint) });
                //Rotate for next run-thru
                transform.Rotate(incrementAngle, Transform.WorkPlanes.X);
            }

            //Persist
            BaseHoleHits baseHoleHits = new BaseHoleHits(Command, Plane.Id);
            baseHoleHits.UpdateHits(hits);

            //Save circle as determined from Theo
            dictionary.Set(Plane.TheoCoord, circleCenter);
            dictionary.Set(Plane.TheoVector, circleVector);
            return true;
        }

        private CircleInfo Circle;
        private PlaneInfo Plane;
        private string Spacer;
        private string ZeroAngleVector;
        private string StartAngle;
        private string SpanAngle;
        private string CounterClockwise;
        private string NumPoints;
        private string Thickness;

        override public XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
