/*
 * Declares a callback type that takes one TargetPoint and returns nothing.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels
{
    public delegate void EEP_DP5_DrawDelegate(TargetPoint TargetPoint);
}
