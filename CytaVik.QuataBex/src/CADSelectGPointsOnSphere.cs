/*
 * Generates nominal probing hits on a sphere and stores them on the sphere through
 * BaseHoleHits.UpdateHits. DoExecute reads position, axis, level count and points per level from
 * the command dictionary, and resolves the optional start, span, direction and lowest-level angle
 * keys. It places level 0 as a single point at the pole and each later level as a ring at a lower
 * height. Points are made in a local frame with the sphere centre at the origin and Z through the
 * pole, pushed out along the radial normal by the actual thickness, and mapped back through a
 * Transform rotated between points.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class CADSelectGPointsOnSphere : CADSelectionCommand
    {
        private SphereInfo Sphere;
        private string ZeroAngleVectorID;
        private string StartAngle;
        private string StartAngle2;
        private string SpanAngle;
        private string CounterClockwise;

        public CADSelectGPointsOnSphere(SphereInfo sphere, string zeroAngleVector, string startAngle = null, string startAngle2 = null, string spanAngle = null, string counterClockwise = null)
        {
            Sphere = sphere;
            ZeroAngleVectorID = zeroAngleVector;
            StartAngle = startAngle;
            StartAngle2 = startAngle2;
            SpanAngle = spanAngle;
            CounterClockwise = counterClockwise;
        }

        public CADSelectGPointsOnSphere(SphereInfo sphere)
        {
            Sphere = sphere;
        }

        public override bool DoExecute()
        {
            IDataDictionaryBase thisDict = Command;
            Point3 theoCoord = thisDict.Get<Point3>(Sphere.TheoCoord);
            Point3 theoVector = thisDict.Get<Point3>(Sphere.TheoVector);
            int numberOfLevels = thisDict.Get<int>(Sphere.NumberOfLevels.Id);
            int numberOfPointsPerLevel = thisDict.Get<int>(Sphere.NumberOfPointsPerLevel.Id);

            double startAngle = 0;
            if (StartAngle != null)
            {
                startAngle = MathUtilities.PositiveAngle(thisDict.Get<double>(StartAngle)); //default start angle is zero
            }
            double spanAngle = 360;
            if (SpanAngle != null)
            {
                spanAngle = Math.Abs(thisDict.Get<double>(SpanAngle)); //default span angle is 360 degrees
            }
            bool counterClockwise = false;
            if (CounterClockwise != null)
            {
                counterClockwise = thisDict.Get<bool>(CounterClockwise); //default is clockwise
            }
            if (spanAngle < 360)
            {   //using the mid angle as the default start angle if it's a spanned measurement
                startAngle = startAngle + (counterClockwise ? -1 : 1) * spanAngle / 2;
            }
            double angleInc = MathUtilities.CalculateAngleIncrement(spanAngle, counterClockwise, numberOfPointsPerLevel);

            double actualThickness = ActualThicknessExtension.GetActualThickness(thisDict, Sphere.ActualThickness.Id);
            double theoRadius = thisDict.Get<double>(Sphere.TheoDiameter.Id) / 2.0;
            // The lowest ring's height is sin(angle) times the radius, where the angle comes from
            // the StartAngle2 key or defaults to 50 degrees.
            double maxAngle = StartAngle2 != null ? thisDict.Get<double>(StartAngle2) : 50; //default angle of the lowest level is 50 deg
            double d = Math.Sin(maxAngle * Math.PI / 180) * theoRadius;   //the levels from the top of the sphere down to d
            // Levels step evenly from the pole at z = radius down to d. Radius 10 and 50 degrees
            // give d of about 7.66; with 3 levels dInc is about 1.17, putting rings at 10, 8.83
            // and 7.66. With one level only the pole is produced.
            double dInc = numberOfLevels > 1 ? (theoRadius - d) / (numberOfLevels - 1.0) : theoRadius;

            Transform transform = new Transform(theoVector, theoCoord, Transform.WorkPlanes.XYPlane);
            if (ZeroAngleVectorID != null)
            {
                Point3 zeroAngleVector = thisDict.Get<Point3>(ZeroAngleVectorID);
                transform.Rotate(zeroAngleVector, Transform.WorkPlanes.XYPlane);
            }
            if (startAngle != 0)
            {
                transform.Rotate(startAngle, Transform.WorkPlanes.XYPlane);
            }

            Point3 pt = new Point3();
            Point3 vector = new Point3();
            List<BasicHit> finalHits = new List<BasicHit>();
            for (int i = 0; i < numberOfLevels; ++i)
            {
                Point3 localPt = new Point3(0, 0, theoRadius - i * dInc);
                //the top level is a single point on the pole of the sphere
                if (i == 0)
                {
                    // Level 0 yields one hit whatever numberOfPointsPerLevel says, so one or more
                    // levels give 1 + (levels - 1) × points-per-level hits. For example, 3 levels
                    // of 4 points give 9 hits.
                    pt = new Point3(0, 0, localPt.Z);
                    // Since the centre is the local origin, the normalized position vector is the
                    // outward surface normal. The point is then pushed along it by the actual
                    // thickness.
                    vector = pt - (new Point3(0, 0, 0));
                    vector.Normalize();
                    pt += actualThickness * vector;

                    pt = transform.TransformPointBack(Transform.TransformOptions.TransformPosition, pt);
                    vector = transform.TransformPointBack(Transform.TransformOptions.TransformDirection, vector);

                    finalHits.Add(new BasicHit()
                    {
                        Coord = new Point3(pt),
                        Vector = new Point3(vector)
                    });
                }
                else
                {
                    //with the z(=localPt.Z) and radius(=theoRadius) known, x or y can be computed (assuming in XY plane)
                    double xOrY = Math.Sqrt(theoRadius * theoRadius - localPt.Z * localPt.Z); // (x or y)^2 = theoRadius^2 - z^2;
                    // Radius 10 at height 8 gives a ring radius of 6. Each point starts on local
                    // +X, and the turning frame carries it around the ring.
                    for (int j = 0; j < numberOfPointsPerLevel; ++j)
                    {
                        pt = new Point3(xOrY, 0, localPt.Z);
                        vector = pt - (new Point3(0, 0, 0));
                        vector.Normalize();
                        pt += actualThickness * vector;

                        pt = transform.TransformPointBack(Transform.TransformOptions.TransformPosition, pt);
                        vector = transform.TransformPointBack(Transform.TransformOptions.TransformDirection, vector);

                        finalHits.Add(new BasicHit()
                        {
                            Coord = new Point3(pt),
                            Vector = new Point3(vector)
                        });

                        // Odd levels turn by +angleInc and even levels by -angleInc, because level
                        // 0 is the pole and never turns. No turn follows the last point, so the
                        // next ring starts at the same angle and the path zig-zags.
                        if (j != numberOfPointsPerLevel - 1)
                        {
                            if (i % 2 == 1)
                            {
                                transform.Rotate(angleInc, Transform.WorkPlanes.XYPlane);
                            }
                            else
                            {
                                transform.Rotate(-angleInc, Transform.WorkPlanes.XYPlane);
                            }
                        }
                    }
                }

            }
            BaseHoleHits hole = new BaseHoleHits(this.Command, this.Sphere.Id);
            hole.UpdateHits(finalHits);

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            // Returns null rather than a serializable entry.
            return null;
        }
    }
}
