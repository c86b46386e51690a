/*
 * Generates nominal probe hits on a cone in rings and stores them as the cone's hits. The rings
 * are a number of levels along the cone axis, each with a fixed number of points over an angular
 * span. DoExecute reads counts, angles and clearances from the dictionary and clamps the
 * clearances to fit the cone length. It builds a Transform from the cone coordinate and axis,
 * turned to the start angle. Each point is placed in that local frame at the cone radius for its
 * height, pushed outward by the actual thickness and transformed back. The transform is rotated
 * between points, changing direction per level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Selects G points around Cone along X and Z
    /// </summary>
    class CADSelectGPointsOnCone : CADSelectionCommand
    {   
        private ConeInfo Cone;
        /// <summary>
        /// Each string field is a dictionary key; null leaves the option unused, giving no
        /// zero-angle rotation, start 0, span 360, clockwise and no radius written back.
        /// </summary>
        private string ZeroAngleVectorID;
        private string StartAngle;
        private string SpanAngle;
        private string CounterClockwise;
        private string LastRadiusID;

        public CADSelectGPointsOnCone(ConeInfo cone, string zeroAngleVectorID = null, 
            string lastRadiusID = null, string startAngle = null, string spanAngle = null, string counterClockwise = null)
        {
            Cone = cone;
            ZeroAngleVectorID = zeroAngleVectorID;
            LastRadiusID = lastRadiusID;
            StartAngle = startAngle;
            SpanAngle = spanAngle;
            CounterClockwise = counterClockwise;
        }

        /// <summary>
        /// A one-argument call binds to this overload and leaves every optional key null, matching
        /// the defaults above.
        /// </summary>
        public CADSelectGPointsOnCone(ConeInfo cone)
        {
            Cone = cone;
        }

        public override bool DoExecute()
        {
            IDataDictionaryBase dict = Command;

            Point3 coord = dict.Get<Point3>(Cone.TheoCoord);
            Point3 vector = dict.Get<Point3>(Cone.TheoVector);

            int levels = Command.Get<int>(Cone.NumberOfLevels.Id);
            int pointsInLevel = Command.Get<int>(Cone.NumberOfPointsPerLevel.Id);
            double startAngle = StartAngle != null ? dict.Get<double>(StartAngle).PositiveAngle() : 0;
            double spanAngle = SpanAngle != null ? Math.Abs(dict.Get<double>(SpanAngle)) : 360.0;
            bool isCounterClockwise = CounterClockwise != null ? dict.Get<bool>(CounterClockwise) : false;
            // A partial span moves the start angle by half the span, negated when
            // counter-clockwise: start 0, span 90, clockwise gives 45. A span of 360 or more
            // leaves it unchanged.
            if (spanAngle < 360)
            {
                startAngle += spanAngle / 2 * (isCounterClockwise ? -1.0 : 1.0);
            }
            double angleIncrement = spanAngle.CalculateAngleIncrement(isCounterClockwise, pointsInLevel);
                       
            double actualThickness = dict.GetActualThickness(Cone.ActualThickness.Id); 
            double halfAngle = Cone.TheoHalfAngle(Command);
            double length = Command.Get<double>(Cone.TheoLength.Id);
            double distanceFromAxis = Command.Get<double>(Cone.TheoDiameter.Id) / 2;

            // Calculate level Z coordinates
            double maxClearanceDistance = length - 1;
            // Each clearance is at least the probe radius and at most length − 1; the bottom one
            // also includes ArtifactBaseHeight.
            double topClearanceDistance = Math.Min(Math.Max(Command.ProbeRadius, Command.Get<double>(Cone.TopClearanceDistance.Id)), maxClearanceDistance);
            double baseHeight = Command.Get<double>("ArtifactBaseHeight");
            double bottomClearanceDistance = Command.Get<double>(Cone.BottomClearanceDistance.Id) + baseHeight;
            bottomClearanceDistance = Math.Min(Math.Max(Command.ProbeRadius, bottomClearanceDistance), maxClearanceDistance);

            // Example: length 21 gives a limit of 20; clearances 15 and 10 sum to 25, the factor
            // is 1.25, and they become 12 and 8.
            if (topClearanceDistance + bottomClearanceDistance > maxClearanceDistance)
            {
                // Shorten bottomClearanceDistance and topClearanceDistance proportionally if they 
                // added together exceed the length
                double scalingFactor = (topClearanceDistance + bottomClearanceDistance) / maxClearanceDistance;
                topClearanceDistance = topClearanceDistance / scalingFactor;
                bottomClearanceDistance = bottomClearanceDistance / scalingFactor;
            }
            // With three levels in that example the spacing is (21 − 20) / 2 = 0.5. A single level
            // uses length as the spacing, but level 0 never multiplies it, so that ring sits at
            // length − top clearance.
            double levelDistance = (levels > 1) ? (length - (topClearanceDistance + bottomClearanceDistance)) / (levels - 1) : length;

            // Calculate transform to work with COORD and Normal
            Transform transform = new Transform(vector, coord, Transform.WorkPlanes.XY);
            if (ZeroAngleVectorID != null)
            {
                Point3 rotationVector = dict.Get<Point3>(ZeroAngleVectorID);
                transform.Rotate(rotationVector, Transform.WorkPlanes.XY);
            }
            if (startAngle != 0)
            {
                transform.Rotate(startAngle, Transform.WorkPlanes.XY);
            }

            // Calculate all points for the Cone
            Point3 point = new Point3();
            Point3 pointNormal = new Point3();

            List<BasicHit> hits = new List<BasicHit>();

            // With zero levels or zero points per level the loops do not run and an empty list is
            // passed on.
            for (int level = 0; level < levels; level++)
            {
                Point3 levelCoord = new Point3(0, 0, length - (topClearanceDistance + level * levelDistance));
                // The radius at height z is half the diameter minus z·tan(halfAngle), with
                // halfAngle taken as radians by Math.Tan. Diameter 20 and tan 0.1 give 8.5 at z =
                // 15.
                double distFromAxis = distanceFromAxis - levelCoord.Z * Math.Tan(halfAngle);

                for (int cPoint = 0; cPoint < pointsInLevel; cPoint++)
                {
                    // Calculate point
                    if (LastRadiusID != null)
                    {
                        // Written on every point, so after the loop the key holds the radius of
                        // the last level.
                        Command.Set(LastRadiusID, distFromAxis);
                    }
                    point = new Point3(distFromAxis, 0, levelCoord.Z);
                    
                    // The local normal is radial, (1, 0, 0), not tilted by the half angle; the
                    // thickness moves the point outward along it.
                    pointNormal = new Point3(1, 0, 0);
                    point += actualThickness * pointNormal;

                    // Transform to Cone Coodinate system  			
                    point = transform.TransformPointBack(Transform.TransformOptions.Points, point);
                    pointNormal = transform.TransformPointBack(Transform.TransformOptions.Normals, pointNormal);

                    hits.Add(new BasicHit
                    {
                        Coord = new Point3(point),
                        Vector = new Point3(pointNormal)
                    });

                    // No rotation follows a level's last point, so the next level starts at the
                    // same angle. Even levels rotate by +increment and odd levels by −increment.
                    // With four points at 90° steps, level 0 visits 0, 90, 180, 270 and level 1
                    // visits 270, 180, 90, 0.
                    if (cPoint != (pointsInLevel - 1))
                    {
                        if (level % 2 == 0)
                        {
                            transform.Rotate(angleIncrement, Transform.WorkPlanes.XY);
                        }
                        else
                        {
                            transform.Rotate(-angleIncrement, Transform.WorkPlanes.XY);
                        }
                    }
                }
            }

            BaseHoleHits holeHits = new BaseHoleHits(Command, Cone.Id);

            holeHits.UpdateHits(hits);

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            // Null keys are serialized as they are, so a rebuilt command keeps the same defaults.
            return new XmlCADSelectGPointsOnCone(Cone.Id, ZeroAngleVectorID, LastRadiusID, StartAngle, SpanAngle, CounterClockwise);
        }
    }

}
