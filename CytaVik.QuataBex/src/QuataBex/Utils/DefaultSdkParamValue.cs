/*
 * Shared SDK default constants; the gap explode distance is also the default argument of
 * obtainInputParameters.
 */
namespace QuataBex.Utils
{
    public static class DefaultSdkParamValue
    {
        public const double SMOOTHINGFACTOR = 0.007;
        public const double TOTAL_THICKNESS_FOR_ACTUAL_SECTION = 2.0; //default 0.5 + 1.5 = 2.0
        public const double GAP_TO_CONTOUR_MAX_DISTANCE_EXPLODE = 0.5;
    }
}
