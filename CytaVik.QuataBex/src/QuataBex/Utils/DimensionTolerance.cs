/*
 * Copies a tolerance value coming from outside into the command, translating the external name
 * into the command's own parameter key through a fixed table. Keys missing from the table, and
 * translated keys that the command does not hold, are ignored without error. Values bound for
 * minus or lower tolerances are made non-positive before they are set.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.QuataBex;

namespace QuataBex.Utils
{
    public static class DimensionTolerance
    {
        /// <summary>
        /// Maps each external dimension name, built from a feature, an axis and plus or minus, to
        /// the command's parameter key. Lookup uses the dictionary's default case-sensitive string
        /// comparison. The DP5 L and D entries map to the same pair of internal keys, so an update
        /// through either name writes the same parameter.
        /// </summary>
        private static Dictionary<string, string> _dimensionToleranceDictionary = new Dictionary<string, string>
        {
            {"DIM_FeatureID_X.PlusTolerance", "PLUSTOL_X"},
            {"DIM_FeatureID_X.MinusToleranceEW", "MINUSTOL_X"},
            {"DIM_FeatureID_Y.PlusTolerance", "PLUSTOL_Y"},
            {"DIM_FeatureID_Y.MinusToleranceEW", "MINUSTOL_Y"},
            {"DIM_FeatureID_Z.PlusTolerance", "PLUSTOL_Z"},
            {"DIM_FeatureID_Z.MinusToleranceEW", "MINUSTOL_Z"},
            {"DIM_FeatureID_RT.PlusTolerance", "PLUSTOL_RT"},
            {"DIM_FeatureID_RT.MinusToleranceEW", "MINUSTOL_RT"},
            {"DIM_FeatureID_D.PlusTolerance", "PLUSTOL_D"},
            {"DIM_FeatureID_D.MinusToleranceEW", "MINUSTOL_D"},
            {"DIM_FeatureID_L.PlusTolerance", "PLUSTOL_L"},
            {"DIM_FeatureID_L.MinusToleranceEW", "MINUSTOL_L"},
            {"DIM_FeatureID_W.PlusTolerance", "PLUSTOL_W"},
            {"DIM_FeatureID_W.MinusToleranceEW", "MINUSTOL_W"},
            {"DIM_DP1FeatureID_X.PlusTolerance", "DP1PLUSTOL_X"},
            {"DIM_DP1FeatureID_X.MinusToleranceEW", "DP1MINUSTOL_X"},
            {"DIM_DP1FeatureID_Y.PlusTolerance", "DP1PLUSTOL_Y"},
            {"DIM_DP1FeatureID_Y.MinusToleranceEW", "DP1MINUSTOL_Y"},
            {"DIM_DP1FeatureID_Z.PlusTolerance", "DP1PLUSTOL_Z"},
            {"DIM_DP1FeatureID_Z.MinusToleranceEW", "DP1MINUSTOL_Z"},
            {"DIM_DP1FeatureID_RT.PlusTolerance", "DP1PLUSTOL_RT"},
            {"DIM_DP1FeatureID_RT.MinusToleranceEW", "DP1MINUSTOL_RT" },

            {"DIM_DP2FeatureID_X.PlusTolerance", "DP2PLUSTOL_X"},
            {"DIM_DP2FeatureID_X.MinusToleranceEW", "DP2MINUSTOL_X"},
            {"DIM_DP2FeatureID_Y.PlusTolerance", "DP2PLUSTOL_Y"},
            {"DIM_DP2FeatureID_Y.MinusToleranceEW", "DP2MINUSTOL_Y"},
            {"DIM_DP2FeatureID_Z.PlusTolerance", "DP2PLUSTOL_Z"},
            {"DIM_DP2FeatureID_Z.MinusToleranceEW", "DP2MINUSTOL_Z"},
            {"DIM_DP2FeatureID_RT.PlusTolerance", "DP2PLUSTOL_RT"},
            {"DIM_DP2FeatureID_RT.MinusToleranceEW", "DP2MINUSTOL_RT" },

            {"DIM_DP3FeatureID_X.PlusTolerance", "DP3PLUSTOL_X"},
            {"DIM_DP3FeatureID_X.MinusToleranceEW", "DP3MINUSTOL_X"},
            {"DIM_DP3FeatureID_Y.PlusTolerance", "DP3PLUSTOL_Y"},
            {"DIM_DP3FeatureID_Y.MinusToleranceEW", "DP3MINUSTOL_Y"},
            {"DIM_DP3FeatureID_Z.PlusTolerance", "DP3PLUSTOL_Z"},
            {"DIM_DP3FeatureID_Z.MinusToleranceEW", "DP3MINUSTOL_Z"},
            {"DIM_DP3FeatureID_RT.PlusTolerance", "DP3PLUSTOL_RT"},
            {"DIM_DP3FeatureID_RT.MinusToleranceEW", "DP3MINUSTOL_RT" },

            {"DIM_DP4FeatureID_X.PlusTolerance", "DP4PLUSTOL_X"},
            {"DIM_DP4FeatureID_X.MinusToleranceEW", "DP4MINUSTOL_X"},
            {"DIM_DP4FeatureID_Y.PlusTolerance", "DP4PLUSTOL_Y"},
            {"DIM_DP4FeatureID_Y.MinusToleranceEW", "DP4MINUSTOL_Y"},
            {"DIM_DP4FeatureID_Z.PlusTolerance", "DP4PLUSTOL_Z"},
            {"DIM_DP4FeatureID_Z.MinusToleranceEW", "DP4MINUSTOL_Z"},
            {"DIM_DP4FeatureID_RT.PlusTolerance", "DP4PLUSTOL_RT"},
            {"DIM_DP4FeatureID_RT.MinusToleranceEW", "DP4MINUSTOL_RT" },

            {"DIM_DP5FeatureID_X.PlusTolerance", "DP5PLUSTOL_X"},
            {"DIM_DP5FeatureID_X.MinusToleranceEW", "DP5MINUSTOL_X"},
            {"DIM_DP5FeatureID_Y.PlusTolerance", "DP5PLUSTOL_Y"},
            {"DIM_DP5FeatureID_Y.MinusToleranceEW", "DP5MINUSTOL_Y"},
            {"DIM_DP5FeatureID_Z.PlusTolerance", "DP5PLUSTOL_Z"},
            {"DIM_DP5FeatureID_Z.MinusToleranceEW", "DP5MINUSTOL_Z"},
            {"DIM_DP5FeatureID_RT.PlusTolerance", "DP5PLUSTOL_RT"},
            {"DIM_DP5FeatureID_RT.MinusToleranceEW", "DP5MINUSTOL_RT"},

            {"DIM_DP5FeatureID_L.PlusTolerance", "DP5UPPERTOLERANCEL"},
            {"DIM_DP5FeatureID_L.MinusToleranceEW", "DP5LOWERTOLERANCEL"},
            {"DIM_DP5FeatureID_D.PlusTolerance", "DP5UPPERTOLERANCEL"},
            {"DIM_DP5FeatureID_D.MinusToleranceEW", "DP5LOWERTOLERANCEL"},
        };

        /// <summary>
        /// This is an extension method, so it can be called as
        /// cmd.UpdateDimensionToleranceFromExternal(key, value) on any IQuataBex.
        /// </summary>
        public static void UpdateDimensionToleranceFromExternal(this IQuataBex cmd, string key, object value)
        {
            if (_dimensionToleranceDictionary.ContainsKey(key))
            {
                var internalKey = _dimensionToleranceDictionary[key];

                if (cmd.Contains(internalKey))
                {
                    // The value must be a boxed double. The unboxing cast throws for any other
                    // boxed type, including int or float, and it throws for null.
                    var newValue = (double)value;

                    // Keys containing MINUS hold tolerances stored as negative numbers: 0.2
                    // becomes -0.2, while -0.2 and 0 pass through unchanged.
                    if (internalKey.Contains("MINUS") && newValue > 0)
                    {
                        newValue *= -1;
                    }

                    // Keys containing LOWER follow the same rule. No key in the table contains
                    // both MINUS and LOWER, so a value is negated at most once.
                    if (internalKey.Contains("LOWER") && newValue > 0)
                    {
                        newValue *= -1;
                    }

                    cmd.Set(internalKey, newValue);
                }
            }
        }
    }
}
