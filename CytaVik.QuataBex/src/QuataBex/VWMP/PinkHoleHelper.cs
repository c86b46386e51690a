using System;
using System.Linq;

namespace QuataBex.VWMP
{
    internal static class PinkHoleHelper
    {
        public static void AdjustPinkHoleName(ref string newVWMP, bool use2018Convention = false)
        {
            if (use2018Convention)
            {
                if (newVWMP.Contains("CD") || newVWMP.Contains("DI") || newVWMP.Contains("EI") || newVWMP.Contains("GD")
                    || newVWMP.Contains("HD") || newVWMP.Contains("II"))
                {
                    // A two-character value keeps one character and a longer one keeps three, so
                    // "CD" becomes "CK" and "ABCD" becomes "ABCK". A three-character value keeps
                    // all of itself and gains the suffix.
                    var startingIndex = newVWMP.Length == 2 ? 1 : 3;
                    newVWMP = newVWMP.Substring(0, startingIndex) + "K";
                }
            }
            else
            {
                // Order settles ties: a value holding both "DK" and "CK" ends in "I" here but in
                // "D" in AdjustFeatureName, which checks the D group first.
                if (newVWMP.Contains("DK") || newVWMP.Contains("EK") || newVWMP.Contains("IK"))
                {
                    var startingIndex = newVWMP.Length == 2 ? 1 : 3;
                    newVWMP = newVWMP.Substring(0, startingIndex) + "I";
                }
                else if (newVWMP.Contains("GK") || newVWMP.Contains("CK") || newVWMP.Contains("HK"))
                {
                    var startingIndex = newVWMP.Length == 2 ? 1 : 3;
                    newVWMP = newVWMP.Substring(0, startingIndex) + "D";
                }
            }
        }

        public static void AdjustFeatureName(ref string newVWMP)
        {
            if (newVWMP.Contains("CK") || newVWMP.Contains("GK") || newVWMP.Contains("HK"))
            {
                var startingIndex = newVWMP.Length == 2 ? 1 : 3;
                newVWMP = newVWMP.Substring(0, startingIndex) + "D";
            }
            else if (newVWMP.Contains("DK") || newVWMP.Contains("EK") || newVWMP.Contains("IK"))
            {
                var startingIndex = newVWMP.Length == 2 ? 1 : 3;
                newVWMP = newVWMP.Substring(0, startingIndex) + "I";
            }
        }
    }
}
