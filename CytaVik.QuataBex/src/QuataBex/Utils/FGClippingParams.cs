/*
 * Holds one shared IFlushAndGapClippingParams, created as a FlushAndGapClippingParams on the first
 * read of Instance and returned by every later read. The holder class itself cannot be
 * instantiated.
 */
namespace QuataBex.Utils
{
    public sealed class FGClippingParams
    {
        static FGClippingParams()
        {
        }

        private FGClippingParams()
        {
        }

        private static IFlushAndGapClippingParams _instance;

        public static IFlushAndGapClippingParams Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FlushAndGapClippingParams();
                }
                return _instance;
            }
        }
    }
}
