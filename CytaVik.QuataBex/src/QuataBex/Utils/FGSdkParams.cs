/*
 * Holds one shared IFlushAndGapSdkParams, created as a FlushAndGapSdkParams on the first read of
 * Instance and returned by every later read. The holder itself cannot be instantiated.
 */
namespace QuataBex.Utils
{
    public sealed class FGSdkParams
    {
        static FGSdkParams()
        {
        }

        private FGSdkParams()
        {
        }

        private static IFlushAndGapSdkParams _instance;

        public static IFlushAndGapSdkParams Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FlushAndGapSdkParams();
                }
                return _instance;
            }
        }
    }
}
