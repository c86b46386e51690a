/*
 * The three computation strategies, A, B and C, as plain enum values.
 */
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;

namespace QuataBex.Utils
{
    public enum ComputationStrategyType { StrategyA, StrategyB, StrategyC }
}
