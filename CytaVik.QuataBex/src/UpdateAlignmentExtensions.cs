using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// The machine-to-part transform of a command, as the scan steps use it.
    /// </summary>
    public static class UpdateAlignmentExtensions
    {
        public static Transform GetMachineToPartTransform(this IUpdateAlignments command)
        {
            return command.MachineToPartTransform;
        }
    }
}
