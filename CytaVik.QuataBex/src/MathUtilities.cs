/*
 * Angle helpers in degrees. PositiveAngle folds an angle into 0 to 360, and
 * CalculateAngleIncrement gives the signed step between hits, negative when clockwise.
 */
using System;
namespace CytaVik.QuataBex
{
    public static class MathUtilities
    {
        ////Return an angle with a value from 0-360.
        public static double PositiveAngle(this double angle)
        {
            // C# % keeps the dividend's sign, so -30 % 360 is -30, which the step below turns into
            // 330.
            angle = angle % 360;
            if (angle < 0)
            {
                angle += 360;
            }

            return angle;
        }

        public static double CalculateAngleStep(double spanAngle, int numHits)
        {
            // A near-zero span counts as a full circle, which divides by numHits because a last
            // hit would repeat the first. So 4 hits step 90, while a 90-degree arc with 4 hits
            // steps 30.
            if (spanAngle < 0.0001)
            {
                spanAngle = 360;
            }

            if (spanAngle >= 360 - 0.001)
            {
                return 360.0 / numHits;
            }

            if (numHits <= 1)
            {
                return spanAngle;
            }

            return spanAngle / (numHits - 1);
        }

        public static double CalculateAngleIncrement(this double spanAngle, bool counterClockwise, int numHits)
        {
            spanAngle = Math.Abs(spanAngle);
            double angleIncrement = MathUtilities.CalculateAngleStep(spanAngle, numHits);
            if (!counterClockwise)
            {
                angleIncrement *= -1;
            }

            return angleIncrement;
        }
    }
}
