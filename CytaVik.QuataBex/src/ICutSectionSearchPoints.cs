/*
 * Assembly-internal contract, having no access modifier, for tangent and mid point searches on a
 * RunOut, each answering with a CalculatePointsReturnCode.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    interface ICutSectionSearchPoints
    {
        CalculatePointsReturnCode CalculateTangentAndMidPoints(RunOut runOut, ref TargetPoint targetMid, ref TargetPoint targetTg2, bool closeSurface = false, bool edgePointForTg = false);
        /// <summary>
        /// edgePointForTg defaults to true here but to false in the combined method above.
        /// </summary>
        CalculatePointsReturnCode CalculateTangentPoint(RunOut runOut, ref TargetPoint targetTg, bool edgePointForTg = true, bool nearSurface = false);
        CalculatePointsReturnCode CalculateMidPoint(RunOut runOut, ref TargetPoint targetMid);
    }
}
