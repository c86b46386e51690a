using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.QuataBex;
namespace QuataBex.Utils
{
    /// <summary>
    /// Inteface for calculating arithmetic paramete of the smoothing arithmetic in the SDK.
    /// Smoothing type (standard, custom...)
    /// Import and Export contours
    /// Perform arithmetic/generation op performed.
    /// Show inspection range.
    /// maxDistanceExplode
    /// The portions of the contour used to analize flush and gap information is limited
    /// in two ways, by limiting the space (Segregation Box) and the lenght of the hull (Sitance).
    /// Each one of the strategies (A,B and C) interpret this difference.
    /// IFlushAndGapSdkParams is implemented for each strategy with configuration parameteres
    /// for the SDK.
    /// All the classes implementation must be independent of the Operation Mode -BC, RCE-
    /// The configuration of the ColorMap and CMM must be handle outside if this class .
    /// </summary>
    public interface IFlushAndGapSdkParams
    {
        /// <summary>
        /// When the caller leaves maxDistanceExplode out, GAP_TO_CONTOUR_MAX_DISTANCE_EXPLODE (0.5)
        /// is used.
        /// </summary>
        InputParameters obtainInputParameters(IQuataBex cmd, SdkParams sdkParams, double maxDistanceExplode = DefaultSdkParamValue.GAP_TO_CONTOUR_MAX_DISTANCE_EXPLODE);
        /// <summary>
        /// The result can be passed as maxDistanceExplode to obtainInputParameters in place of the
        /// fixed default.
        /// </summary>
        double obtainGapToContourMaxDistanceExplode(IQuataBex cmd, FlushAndGapInfo gap,
                                                                                Point3 p1, Point3 p4);
    }
}
