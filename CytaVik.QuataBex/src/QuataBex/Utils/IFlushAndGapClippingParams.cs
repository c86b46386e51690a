using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex;

namespace QuataBex.Utils
{
    /// <summary>
    /// Inteface for calculating flush and gap clipping params.
    /// The portions of the contour used to analize flush and gap information is limited
    /// in two ways, by limiting the space (Segregation Box) and the lenght of the hull (Sitance).
    /// Each one of the strategies (A,B and C) interpret this difference.
    /// IFlushAndGapSdkParams is implemented for each strategy.
    /// All the classes implementation must be independent of the Operation Mode -BC, RCE-
    /// The configuration of the ColorMap and CMM must be handle outside if this class .
    /// </summary>
    public interface IFlushAndGapClippingParams
    {                 
        /// <summary>
        /// boxOnClick is passed by ref, so an implementation can report back to the caller whether
        /// the box was built from the clicked points.
        /// </summary>
        SegregationBox obtainSegregationBox(IQuataBex cmd, string click1TheoCoord,
                                                              string click2TheoCoord,
                                                              string runoutMasterSideTheoCoord,
                                                              string runoutGaugeSideTheoCoord,
                                                              ref bool boxOnClick, Point3 sliceVector);
        /// <summary>
        /// This has the same inputs as obtainSegregationBox, including the ref flag, but is used
        /// for the part alignment case.
        /// </summary>
        SegregationBox obtainSegregationBoxInPartAlign(IQuataBex cmd, string click1TheoCoord,
                                                             string click2TheoCoord,
                                                             string runoutMasterSideTheoCoord,
                                                             string runoutGaugeSideTheoCoord,
                                                             ref bool boxOnClick, Point3 sliceVector);
    }
}
