// Stand-in for the ZenvoNia host SDK: names of command values shared by the host's feature commands.

namespace CytaVik.Toolkit.Common
{
    /// <summary>
    /// Names of values common to features.
    /// </summary>
    public static class CommonDef
    {
        public const string THEO_CENTER = "TheoCenter";
        public const string THEO_CENTER_WITH_THICKNESS = "TheoCenterWithThickness";
        public const string THEO_VECTOR = "TheoVector";
        public const string THEO_REPORT_VECTOR = "TheoReportVector";
        public const string THEO_DIAMETER = "TheoDiameter";
        public const string THEO_LENGTH = "TheoLength";
        public const string THEO_AXIS_VECTOR = "TheoAxisVector";
        public const string MEAS_CENTER = "MeasCenter";
        public const string MEAS_VECTOR = "MeasVector";
        public const string MEAS_DIAMETER = "MeasDiameter";
        public const string MEAS_LENGTH = "MeasLength";
        public const string MEAS_AXIS_VECTOR = "MeasAxisVector";
        public const string APL1_MEAS_COORD = "APL1MeasCoord";
        public const string APL1_MEAS_VECTOR = "APL1MeasVector";
        public const string APL2_MEAS_COORD = "APL2MeasCoord";
        public const string APL2_MEAS_VECTOR = "APL2MeasVector";
        public const string START_ANGLE = "StartAngle";
        public const string COUNTER_CLOCKWISE = "CounterClockwise";
        public const string COUNTER_OFFSET = "CounterOffset";
        public const string MEASUREMENT_TYPE_OPT_TACT = "MeasurementTypeOptTact";
        public const string SINGLECLICKSELECTION = "SingleClickSelection";
        public const string SINGLECLICKSELECTIONTYPE = "SINGLECLICK";
        public const string SINGLECLICKSELECTIONTYPE1 = "SINGLECLICK1";
        public const string SINGLECLICKSELECTIONTYPE2 = "SINGLECLICK2";
        public const string SINGLECLICKSELECTIONCONTROLISVISIBLE = "SINGLECLICKSELECTIONCONTROLISVISIBLE";
        public const string MULTICLICKCOUNTER = "MultiClickCounter";
        public const string HASMULTICLICKCOUNTER = "ISMULTICLICKCOUNTER";
    }

    /// <summary>
    /// Names of the values of a round slot measured with a shank (DG).
    /// </summary>
    public static class DGC
    {
        public const string DGName = "DG";
        public const string DG_ID = "DG_ID";
        public const string DG_SKIP = "DG_SKIP";
        public const string SHANKDG_ID = "ShankDG_ID";
        public const string ZeroThickness = "ZeroThickness";
        public const string DG_MEAS_COORD = "DG_MeasCoord";
        public const string DG_MEAS_VECTOR = "DG_MeasVector";
        public const string DG_MEAS_DIAMETER = "DG_MeasDiameter";
        public const string DG_MEAS_LENGTH = "DG_MeasLength";
        public const string DG_THEO_AXIS_VECTOR = "DG_TheoAxisVector";
        public const string DG_MEAS_AXIS_VECTOR = "DG_MeasAxisVector";
        public const string T1 = "T1";
        public const string T2 = "T2";
        public const string T3 = "T3";
        public const string EROUND_SLOTRULE = "ERuleString";
        public const string DIMENSION_ID = "DimensionID";
        public const string MINUS_TOL_X = "MinusTol_X";
        public const string PLUS_TOL_X = "PlusTol_X";
        public const string MINUS_TOL_Y = "MinusTol_Y";
        public const string PLUS_TOL_Y = "PlusTol_Y";
        public const string MINUS_TOL_Z = "MinusTol_Z";
        public const string PLUS_TOL_Z = "PlusTol_Z";
        public const string MINUS_TOL_RT = "MinusTol_RT";
        public const string PLUS_TOL_RT = "PlusTol_RT";
        public const string MINUS_TOL_W = "MinusTol_W";
        public const string PLUS_TOL_W = "PlusTol_W";
        public const string MINUS_TOL_L = "MinusTol_L";
        public const string PLUS_TOL_L = "PlusTol_L";
        public const string IS_DIMENSION_X = "IsDimensionX";
        public const string IS_DIMENSION_Y = "IsDimensionY";
        public const string IS_DIMENSION_Z = "IsDimensionZ";
        public const string IS_DIMENSION_RT = "IsDimensionRT";
        public const string IS_DIMENSION_DIAMETER = "IsDimensionW";
        public const string IS_DIMENSION_L = "IsDimensionL";
        public const string COLOR_DG = "DGColor";
        public const string COLOR_DG_AXIS = "DGAxisColor";
        public const string RP_ID = "RP_ID";
        public const string DG_CP_ID = "CP_ID";
        public const string AP1_ID = "AP1_ID";
        public const string AP2_ID = "AP2_ID";
        public const string AP3_ID = "AP3_ID";
        public const string AP4_ID = "AP4_ID";
        public const string AP5_ID = "AP5_ID";
        public const string AP6_ID = "AP6_ID";
        public const string AP7_ID = "AP7_ID";
        public const string SHANKDG_SP1_ID = "SP1_ID";
        public const string SHANKDG_SP2_ID = "SP2_ID";
        public const string SHANKDG_SP3_ID = "SP3_ID";
        public const string SHANKDG_LINE1_ID = "LINE1_ID";
        public const string SHANKDG_LINE2_ID = "LINE2_ID";
        public const string DG_APL1_ID = "APL1_ID";
        public const string DG_APL2_ID = "APL2_ID";
        public const string ALIGNORIGINALCS = "TempAlign0";
        public const string ALIGNRMEAS = "TempAlign100";
        public const string ALIGNCENTER = "TempAlign1";
        public const string ALIGNCENTER2 = "TempAlign2";
        public const string ALIGNCENTER3 = "TempAlign3";
        public const string ALIGNCENTER4 = "TempAlign4";
        public const string ALIGNCENTER41 = "TempAlign41";
        public const string ALIGNCENTER5 = "TempAlign5";
        public const string ALIGNCENTER6 = "TempAlign6";
        public const string ALIGNCENTER7 = "TempAlign7";
        public const string ALIGNCENTER8 = "TempAlign8";
        public const string ALIGNCENTER81 = "TempAlign81";
        public const string ALIGNCENTER9 = "TempAlign9";
        public const string ALIGNCENTER10 = "TempAlign10";
        public const string ALIGNCENTER11 = "TempAlign11";
        public const string ALIGNCENTER12 = "TempAlign12";
        public const string ALIGNCENTER13 = "TempAlign13";
        public const string ALIGNCENTER14 = "TempAlign14";
    }
}

namespace CytaVik.Toolkit.MetrologyStandardCommand.CommandData
{
    /// <summary>
    /// Names of the values of the shank slot of a DG.
    /// </summary>
    public static class SHANKDGC
    {
        public const string SHANKDG_SKIP = "ShankDG_SKIP";
        public const string SHANKDG_MEAS_COORD = "ShankDG_MeasCoord";
        public const string SHANKDG_MEAS_VECTOR = "ShankDG_MeasVector";
        public const string SHANKDG_MEAS_DIAMETER = "ShankDG_MeasDiameter";
        public const string SHANKDG_MEAS_LENGTH = "ShankDG_MeasLength";
        public const string SHANKDG_THEO_AXIS_VECTOR = "ShankDG_TheoAxisVector";
        public const string SHANKDG_MEAS_AXIS_VECTOR = "ShankDG_MeasAxisVector";
    }

    /// <summary>
    /// Names of the values every feature command holds.
    /// </summary>
    public static class FrameworkDef
    {
        public const string FEATURE_ID = "FeatureID";
        public const string FEATURE_TEMPLATE = "FEATURE_TEMPLATE";
        public const string FEATURE_IDPREFIX = "FEATURE_IDPREFIX";
        public const string COUNTERNAME = "CounterName";
        public const string ACTIVEALIGNMENTNAME = "ACTIVEALIGNMENTNAME";
        public const string UPDATE_COMMENTS_LIST = "UpdateCommentsList";
    }

    /// <summary>
    /// Names of the values of features selected on the CAD model.
    /// </summary>
    public static class AVFFrameworkDef
    {
        public const string NUMBER_OF_ID = "NumberOfIDs";
        public const string FEATURE_PROBINGS = "FeatureProbings";
        public const string CAD1_ID = "CAD1_ID";
        public const string CAD2_ID = "CAD2_ID";
    }

    /// <summary>
    /// How a feature is measured (the value "MeasurementTypeOptTact").
    /// </summary>
    public enum MeasurementType
    {
        Contact = 1,
        Scanning = 2,
        ScanningNominals = 3,
    }
}

namespace CytaVik.Toolkit.SharedDatatypes
{
    /// <summary>
    /// How a feature is measured (the value "MeasurementTypeOptTact").
    /// </summary>
    public enum MeasurementTypeType
    {
        Contact = 1,
    }

    /// <summary>
    /// The value "ThicknessToggle": 0 applies the actual thickness, ThicknessOff does not.
    /// </summary>
    public enum ThicknessToggleType
    {
        ThicknessOff = 1,
    }
}

namespace CytaVik.Toolkit.XmlDataProcessor
{
    /// <summary>
    /// The value "AvoidanceMove": where the safe-distance moves are made.
    /// </summary>
    public enum AvoidanceMovement
    {
        InnerSafePoint = 1,
    }
}

namespace CytaVik.Measurement.Default
{
    /// <summary>
    /// The value "HOLE_SEARCH": how a hole is found before it is measured.
    /// </summary>
    public enum HoleSearchOptions
    {
        Measure = 1,
    }
}
