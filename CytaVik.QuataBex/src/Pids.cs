namespace CytaVik.QuataBex
{
    /// <summary>
    /// Data keys the feature forms and naming rules read; each value is the key the feature
    /// definitions write.
    /// </summary>
    public static class PidsAA
    {
        public const string FeatureID = "FeatureID";
    }

    public static class PidsAC
    {
        public const string FeatureID = "FeatureID";
    }

    public static class PidsCA
    {
        public const string FeatureID = "FeatureID";
        public const string SliceCAD_ID = "SliceCAD_ID";
    }

    public static class Pids_IProfile2Points
    {
        public const string DP1FeatureID = "DP1FeatureID";
        public const string DP2FeatureID = "DP2FeatureID";
    }

    public static class Pids_IProfile4Points
    {
        public const string DP1FeatureID = "DP1FeatureID";
        public const string DP2FeatureID = "DP2FeatureID";
        public const string DP3FeatureID = "DP3FeatureID";
        public const string DP4FeatureID = "DP4FeatureID";
    }

    /// <summary>
    /// Naming-rule keys: the data keys of the feature ID and the naming rules, and the property
    /// names of ViewModel_VWMP_NamingRules.
    /// </summary>
    public static class PidsNaming
    {
        public const string ID = "ID";
        public const string NAMINGRULES = "NAMINGRULES";
        public const string NAMINGRULETYPE = "NAMINGRULETYPE";
        public const string ASSEMBLYID = "ASSEMBLYID";
        public const string PREFIXID = "PREFIXID";
        public const string POSTFIXID = "POSTFIXID";
        public const string COUNTER = "COUNTER";
        public const string MEASUREMENTTYPE = "MEASUREMENTTYPE";
        public const string ALIGNMENTTYPE = "ALIGNMENTTYPE";
        public const string AREACODE = "AREACODE";
    }
}
