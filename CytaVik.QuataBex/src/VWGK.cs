/*
 * Reuses VWGD's whole setup; Init2 then sets the ID prefix to GK.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex;

class VWGK : VWGD, IInit2
{
    public new void Init2(QuataBex cmd)
    {
        cmd.Set("FEATURE_IDPREFIX", "GK");
    }
}
