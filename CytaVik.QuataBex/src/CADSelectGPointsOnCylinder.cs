/*
 * Generates the nominal probing hits for a cylinder and stores them on the cylinder through
 * BaseHoleHits.UpdateHits. DoExecute reads the cylinder's position, axis, level count and points
 * per level from the command dictionary. It then resolves the optional start, span, direction and
 * pitch keys and fits the levels between a top and a bottom clearance. Each point is built in a
 * local frame with Z along the axis and X radial, pushed out by the actual thickness, and mapped
 * back through a Transform that is rotated between points. The method may also write a reduced
 * level count back to the dictionary.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectGPointsOnCylinder : CADSelectionCommand
    {
        private CylinderInfo Cylinder;
        /// <summary>
        /// These fields hold dictionary keys, not values. DoExecute reads each one only when it is
        /// not null; otherwise it uses no zero-angle rotation, pitch 0, start angle 0, span 360 and
        /// clockwise.
        /// </summary>
        private string ZeroAngleVectorID;
        private string Pitch;
        private string StartAngle;
        private string SpanAngle;
        private string CounterClockwise;
        /// <summary>
        /// True puts the first level topClearanceDistance below the top end and steps downward.
        /// False starts bottomClearanceDistance above the base and steps upward. The two shorter
        /// constructors leave it true.
        /// </summary>
        private bool MeasureDown = true;

        public CADSelectGPointsOnCylinder(CylinderInfo cylinder, string zeroAngleVector, 
            string pitch, string startAngle = null, string spanAngle = null, string counterClockwise = null, bool measureDown = true)
        {
            Cylinder = cylinder;
            ZeroAngleVectorID = zeroAngleVector;
            Pitch = pitch;
            StartAngle = startAngle;
            SpanAngle = spanAngle;
            CounterClockwise = counterClockwise;
            MeasureDown = measureDown;
        }

        public CADSelectGPointsOnCylinder(CylinderInfo cylinder, string zeroAngleVector)
        {
            Cylinder = cylinder;
            ZeroAngleVectorID = zeroAngleVector;
        }

        public CADSelectGPointsOnCylinder(CylinderInfo cylinder)
        {
            Cylinder = cylinder;
        }

        public override bool DoExecute()
        {
            IDataDictionaryBase thisDict = Command;
            Point3 theoCoord = thisDict.Get<Point3>(Cylinder.TheoCoord);
            Point3 theoVector = thisDict.Get<Point3>(Cylinder.TheoVector);
            int numberOfLevels = thisDict.Get<int>(Cylinder.NumberOfLevels.Id);
            int numberOfPointsPerLevel = thisDict.Get<int>(Cylinder.NumberOfPointsPerLevel.Id);

            double startAngle = 0;
            if (StartAngle != null)
            {
                startAngle = MathUtilities.PositiveAngle(thisDict.Get<double>(StartAngle)); // default start angle is zero
            }
            double spanAngle = 360;
            if (SpanAngle != null)
            {
                spanAngle = Math.Abs(thisDict.Get<double>(SpanAngle)); // default span angle is 360 degrees
            }
            bool counterClockwise = false;
            if (CounterClockwise != null)
            {
                counterClockwise = thisDict.Get<bool>(CounterClockwise);
            }
            // For a partial span the start angle is shifted by half the span. Start 10 with a
            // clockwise 90 degree span becomes 55; counter-clockwise it becomes -35.
            if (spanAngle < 360)
            {
                startAngle = startAngle + (counterClockwise ? -1 : 1) * spanAngle / 2; // using the mid angle as the default start angle if it's a spanned measurement
            }
            double angleInc = MathUtilities.CalculateAngleIncrement(spanAngle, counterClockwise, numberOfPointsPerLevel);
            double pitch = 0;
            if (Pitch != null)
            {
                pitch = thisDict.Get<double>(Pitch);
            }
            // pitchInc is the fraction of a full turn that one angular step covers, times the
            // pitch. For example, angleInc 90 and pitch 2 give a rise of 0.5 per point.
            double pitchInc = angleInc / 360.0 * pitch;

            double actualThickness = ActualThicknessExtension.GetActualThickness(thisDict, Cylinder.ActualThickness.Id);
            double theoLength = thisDict.Get<double>(Cylinder.TheoLength.Id);
            double theoRadius = thisDict.Get<double>(Cylinder.TheoDiameter.Id) / 2.0;
            double maxDistanceFromTheoFace = theoLength - 1;

            // Each clearance is first raised to at least the probe radius and then capped at
            // maxDistanceFromTheoFace (length minus one). When the two limits conflict, the cap
            // wins.
            double topClearanceDistance = Math.Min(Math.Max(Command.ProbeRadius, thisDict.Get<double>(Cylinder.TopClearanceDistance.Id)),
                maxDistanceFromTheoFace);

            double artifactBaseHeight = thisDict.Get<double>("ArtifactBaseHeight"); // trying to give the custom CAD infrastructure for the 'artifact base height'
            // The bottom clearance also includes the dictionary's ArtifactBaseHeight before the
            // same clamp is applied.
            double bottomClearanceDistance = thisDict.Get<double>(Cylinder.BottomClearanceDistance.Id);
            bottomClearanceDistance += artifactBaseHeight;
            bottomClearanceDistance = Math.Min(Math.Max(Command.ProbeRadius, bottomClearanceDistance), maxDistanceFromTheoFace);

            // When the two clearances together exceed the cap, both are divided by the same factor
            // so that their sum equals it. Top 3 and bottom 9 with a cap of 9 give a factor of
            // 12/9, leaving 2.25 and 6.75.
            if ((topClearanceDistance + bottomClearanceDistance) > maxDistanceFromTheoFace)
            {
                double prob = (topClearanceDistance + bottomClearanceDistance) / maxDistanceFromTheoFace;
                topClearanceDistance /= prob;
                bottomClearanceDistance /= prob;
            }

            // The levels are spread evenly over the effective length, so the first and last levels
            // sit on the two clearances. With one level the increment is only ever multiplied by
            // index 0, so its value has no effect.
            double theoEffectiveLength = theoLength - (topClearanceDistance + bottomClearanceDistance);
            // measurement increment
            double lengthInc = numberOfLevels <= 1 ? theoLength : theoEffectiveLength / (numberOfLevels - 1.0);
            // With a pitch and exactly three levels, the spacing becomes the largest of 3, 2 or 1
            // pitches whose double is strictly less than the effective length. Effective length 20
            // with pitch 3 gives 9, since 20 > 18. If even one pitch does not fit, the count drops
            // to two, is written back to NumberOfLevels, and the levels sit on the two clearances.
            if (pitch != 0 && numberOfLevels == 3)
            {
                if (theoEffectiveLength > Math.Abs(pitch) * 3.0 * 2)
                {
                    lengthInc = Math.Abs(pitch) * 3.0;
                }
                else if (theoEffectiveLength > Math.Abs(pitch) * 2.0 * 2)
                {
                    lengthInc = Math.Abs(pitch) * 2.0;
                }
                else if (theoEffectiveLength > Math.Abs(pitch) * 1.0 * 2)
                {
                    lengthInc = Math.Abs(pitch) * 1.0;
                }
                else
                {
                    numberOfLevels = 2;
                    thisDict.Set(Cylinder.NumberOfLevels.Id, numberOfLevels);
                    lengthInc = theoEffectiveLength / (numberOfLevels - 1.0);
                }
            }

            // Points below use local Z along the axis and local X as the radial direction. The
            // optional zero-angle vector and the start angle rotate the frame in its XY plane so
            // that local +X aims at the first point.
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
            bool normal = true;
            for (int i = 0; i < numberOfLevels; i++)
            { // since measure down is about clearance distance from the top of artifact.  
                // For Cylinder it's the element of 'Artifact', but for Parabola it's always 'Artifact.BaseRing'
                Point3 localPt;
                // Level heights are measured from the base at local Z 0. For example, length 50,
                // top clearance 5 and spacing 10 give 45, 35 and 25 when measuring down.
                if (MeasureDown)
                    localPt = new Point3(0, 0, (theoLength - topClearanceDistance) - (i * lengthInc));
                else
                    localPt = new Point3(0, 0, bottomClearanceDistance + (i * lengthInc));

                for (int j = 0; j < numberOfPointsPerLevel; j++)
                {
                    // Because normal flips after each level, the pitch rise per point counts 0, 1,
                    // 2… on even levels and runs backward on odd levels. This matches the reversed
                    // rotation on those levels.
                    double thisPitchInc = normal ? pitchInc * j : pitchInc * (numberOfPointsPerLevel - 1 - j);   // the pitch offsets are reversed on every other level, as the points are measured in the opposite direction
                    pt = new Point3(theoRadius, 0, localPt.Z + thisPitchInc);

                    vector = new Point3(1.0, 0.0, 0.0);

                    // The offset is applied along local +X, which is also the hit's surface
                    // vector, before both the point and the vector are mapped back to global
                    // coordinates.
                    pt += actualThickness * vector;

                    pt = transform.TransformPointBack(Transform.TransformOptions.TransformPosition, pt);
                    vector = transform.TransformPointBack(Transform.TransformOptions.TransformDirection, vector);

                    finalHits.Add(new BasicHit()
                    {
                        Coord = new Point3(pt),
                        Vector = new Point3(vector)
                    });

                    // The frame turns between points but not after the last one. Even levels turn
                    // by +angleInc and odd levels by -angleInc, so each level starts where the
                    // previous one ended and the path zig-zags.
                    if (j != numberOfPointsPerLevel - 1)
                    {
                        if (i % 2 == 0)
                        {
                            transform.Rotate(angleInc, Transform.WorkPlanes.XYPlane);
                        }
                        else
                        {
                            transform.Rotate(-angleInc, Transform.WorkPlanes.XYPlane);
                        }
                    }
                }
                normal = !normal;
            }
            // The whole ordered list is handed over in one call, keyed by the cylinder's Id.
            BaseHoleHits hole = new BaseHoleHits(this.Command, this.Cylinder.Id);
            hole.UpdateHits(finalHits);

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            // Only the cylinder Id, the keys and MeasureDown are serialized. The angle, pitch and
            // geometry values are read from the dictionary again each time DoExecute runs.
            return new XmlCADSelectGPointsOnCylinder(Cylinder.Id, ZeroAngleVectorID, Pitch, StartAngle, SpanAngle, CounterClockwise, MeasureDown);
        }
    }
}
