/*
 * Reuses VWEI's whole setup; Init2 then sets the ID prefix to EK.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex;

class VWEK : VWEI, IInit2
{
    public new void Init2(QuataBex cmd)
    {
        cmd.Set("FEATURE_IDPREFIX", "EK");
    }
}
