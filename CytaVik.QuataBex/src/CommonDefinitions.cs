namespace CytaVik.QuataBex
{
    /// <summary>
    /// Data keys shared by the feature definitions; each value is the key its sibling features
    /// write as a literal (e.g. ExtendedEdgePoint).
    /// </summary>
    public static class CommonDefinitions
    {
        public const string FEATURE_TEMPLATE = "FEATURE_TEMPLATE";
        public const string FEATURE_IDPREFIX = "FEATURE_IDPREFIX";
        public const string COUNTER_NAME = "CounterName";
        public const string SINGLECLICK = "SINGLECLICK";
        public const string NumOfIds = "NumberOfIDs";
        public const string SnapToGrid = "SnapToGrid";
        public const string AvoidanceMove = "AvoidanceMove";
        public const string ThicknessToggle = "ThicknessToggle";
        public const string SliceRotationAngle = "SliceRotationAngle";
        public const string SliceCADInWorkplane = "SliceCADInWorkplane";
        public const string CADCutoffDistance = "CADCutoffDistance";
        public const string SafeDistance = "SafeDistance";
        public const string SnapToCutPlane = "SNAPTOCUTPLANE";
        public const string SafeMovePoint = "SAFEMOVEPNT";
        /// <summary>
        /// Prefix of the slice BasicPoint, whose Id is SliceCAD_ID.
        /// </summary>
        public const string SliceCAD = "SliceCAD";
        public const string SliceCAD_ID = "SliceCAD_ID";
        /// <summary>
        /// Prefix of the runout EdgePoint, whose Id is "R1_ID".
        /// </summary>
        public const string R1 = "R1";
        public const string ActualThickness = "ActlThickness";
        public const string CounterOffset = "CounterOffset";
        public const string DP1Distance = "DP1DISTANCE";
        public const string FeatureProbings = "FeatureProbings";
        public const string CenterDef = "CenterDef";
        public const string RMEASTYPE = "RMEASTYPE";
        public const string ORIGINALCS = "ORIGINALCS";
        public const string ALIGNRMEAS = "ALIGNRMEAS";
        public const string ALIGN1 = "ALIGN1";
        public const string ALIGN01 = "ALIGN01";
        public const string ALIGN02 = "ALIGN02";
        public const string ALIGN03 = "ALIGN03";
        public const string ALIGN04 = "ALIGN04";
    }

    /// <summary>
    /// Keys of the first measure point of a point feature.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Prefix of the point's keys (DP1TheoCenter, DP1MeasCenter, ...).
        /// </summary>
        public const string DP1 = "DP1";
        public const string DP1FeatureID = "DP1FeatureID";
    }
}
