// Stand-in for the ZenvoNia host SDK: the math tools manager (best-fit half).
namespace CytaVik.Toolkit.MathTools
{
    /// <summary>The host's math tools: best fits here, shape fitting in the other half.</summary>
    public partial class HostMathTools : IPCDMISMathToolsManager
    {
        public HostMathTools()
        {
        }

        public object CreateBestfit(FEATTYPE type)
        {
            switch (type)
            {
                case FEATTYPE.PLANE:
                    return new HostBestfitPlane();
                case FEATTYPE.CIRCLE:
                case FEATTYPE.fcirLSQ:
                    return new HostBestfitCircle();
                case FEATTYPE.SLOT:
                case FEATTYPE.FEAT_SLOT:
                case FEATTYPE.F_SLOT:
                    return new HostBestfitSlot();
                case FEATTYPE.CYLINDER:
                    return new HostBestfitCylinder();
                case FEATTYPE.FEAT_CONE:
                    return new HostBestfitCone();
                default:
                    return new HostBestfitSphere();
            }
        }
    }
}
