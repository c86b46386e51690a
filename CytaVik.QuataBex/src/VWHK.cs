/*
 * Reuses the VWHD feature and, during Init2, overrides its ID prefix with HK.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    internal class VWHK : VWHD, IInit2
    {
        public void Init2(QuataBex cmd)
        {
            cmd.Set("FEATURE_IDPREFIX", "HK");
        }
    }
}
