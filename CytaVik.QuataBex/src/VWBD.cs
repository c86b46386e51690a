/*
 * Defines an edge-point measuring command as data: a table of named variables and point records,
 * plus command lists that the base class runs for CAD selection, automation, drawing and
 * execution. Interactive selection slices the CAD model, finds a runout point on each of two
 * adjacent surfaces, places a helper point and a measured point from each, and computes one corner
 * point for the helpers (PPP3) and one for the measured points (THIRDID). Execution probes or
 * scans the helpers first, builds a coordinate system at their corner, probes the two measured
 * points and constructs the third. The probe-side records and the reported DP records refer to the
 * same theo and measured variable names, and the reported records are the ones output, dimensioned
 * and copied into CenterDef. SAFEMOVEPNT is computed at the end of selection and automation, and
 * it is the target of every safe move during execution.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Edge-point command: the user picks two spots on adjacent surfaces, two helper probes per
    /// side locate the surfaces, and three points DP1, DP2 and DP3 are reported, with the corner
    /// point as the third.
    /// </summary>
    internal class VWBD : InitFeature
    {
        /// <summary>
        /// Every Id the other methods look up is declared here, such as PPP1FeatureID, FIRSTID,
        /// THIRDID, DP1FeatureID and Runout1. Two records share each set of DP variable names:
        /// FIRSTID and DP1FeatureID both name DP1TheoCenter, DP1MeasCenter and DP1SKIP, SECONDID
        /// and DP2FeatureID share the DP2 names, and THIRDID and DP3FeatureID share the DP3 names.
        /// So the probe-side and reported points refer to the same named values. Only the three
        /// DP…FeatureID records have IsVisibleInDialog true, a count equal to NumberOfIDs = 3.
        /// Helpers start with Distance 3 and the probe-side measured points with Distance 1.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // The Ids here are the variable names the command logic and the BD.xml template look
            // up, so renaming one means renaming every string that refers to it, including the
            // formulas in the CAD selection lists.
            List<BaseDatatype> results = new List<BaseDatatype>()
            {
                new DataString {Id = "FEATURE_TEMPLATE", Value = "BD.xml"},
                new DataString {Id = "FEATURE_IDPREFIX", Value = "BD"},
                new DataString {Id = "CounterName", Value = "VWMP"},
                new DataString {Id = "ACTIVEALIGNMENTNAME", Value = ""},
                new DataInteger {Id = "SINGLECLICK", Value = 0},
                new DataBool {Id = "SnapToGrid", Value = false},
                new DataBool {Id = "SNAPTOCUTPLANE", Value = false},
                new DataDouble {Id = "SliceRotationAngle", Value = 0},
                new DataInteger {Id = "SliceCADInWorkplane", Value = 0},
                new DataBool {Id = "SingleClickSelection", Value = true},
                new DataInteger {Id = "MultiClickCounter", Value = 1},
                new DataDouble {Id = "SafeDistance", Value = 2},
                new DataPoint {Id = "TheoCenter"},
                new DataInteger {Id = "NumberOfIDs", Value = 3},
                new DataInteger {Id = "AvoidanceMove", Value = 1},
                new DataBool {Id = "ShowOpticalParameter", Value = false},
                new DataBool {Id = "HasUserClickedOnCAD", Value = false},
                new DataInteger {Id = "ThicknessToggle", Value = 1},
                new DataInteger {Id = "CADCutoffDistance", Value = 0},
                new DataInteger {Id = "MeasurementTypeOptTact", Value = 1},
                new DataString {Id = "MeasurementTypeDescr", Value = "CONTACT"},
                // Point Cloud measurement
                new DataString {Id = "PointCloudName", Value = ""},
                new DataDouble {Id = "SphereDiameter", Value = 2},
                new DataDouble {Id = "SmoothingFactor", Value = 0.007},
                new DataDouble {Id = "MaxDistBetweenPoints", Value = 1},
                new DataDouble {Id = "MaxAvgDistance", Value = 0.3},
                new DataBool {Id = "ForceComputation", Value = false},
                new DataBool {Id = "ShowMeasuredPoints", Value = false},
                new DataDouble {Id = "PointSizeMP", Value = 1},
                new DataDouble {Id = "PlusTolMP", Value = 0.1},
                new DataDouble {Id = "MinusTolMP", Value = 0.1},
                new BasicPoint("SliceCAD"),
                new EdgePoint
                {
                    Id = "Runout1",
                    Name = "R1",
                    TheoCoord = "RUNOUTPNT1THEOCENTER",
                    TheoVector = "RUNOUTPNT1THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
                    Valid = "R1Valid",
                    Color = "R1Color",
                    EdgeColor = "R1EdgeColor"
                },
                new EdgePoint
                {
                    Id = "Runout2",
                    Name = "R2",
                    TheoCoord = "RUNOUTPNT2THEOCENTER",
                    TheoVector = "RUNOUTPNT2THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT2THEOEDGEVECTOR",
                    Valid = "R2Valid",
                    Color = "R2Color",
                    EdgeColor = "R2EdgeColor"
                },
                new PerimeterPointInfo
                {
                    Name = "TempPoint1",
                    Id = "PPP1FeatureID",
                    Skip = "PPP1SKIP",
                    ActualThickness = new DataDouble{Id = "ActlThickness", Value = 0},
                    Distance = new DataDouble {Id = "PPP1DISTANCE", Value = 3},
                    TheoCoord = "PPP1TheoCenter",
                    TheoVector = "PPP1TheoVector",
                    ReportVector = "PPP1TheoReportVector",
                    MeasCoord = "PPP1MeasCenter",
                    MeasVector = "PPP1MeasVector",
                    T1 = "PPP1T1",
                    T2 = "PPP1T2",
                    T3 = "PPP1T3",
                    ERule = "PPP1ERuleString",
                    DimensionName = "PPP1DimensionID",
                    LowerToleranceX = "PPP1minusTol_X",
                    UpperToleranceX = "PPP1plusTol_X",
                    LowerToleranceY = "PPP1minusTol_Y",
                    UpperToleranceY = "PPP1plusTol_Y",
                    LowerToleranceZ = "PPP1minusTol_Z",
                    UpperToleranceZ = "PPP1plusTol_Z",
                    LowerToleranceRT = "PPP1minusTol_RT",
                    UpperToleranceRT = "PPP1plusTol_RT",
                    IsDimensionX = "PPP1IsDimensionX",
                    IsDimensionY = "PPP1IsDimensionY",
                    IsDimensionZ = "PPP1IsDimensionZ",
                    IsDimensionRT = "PPP1IsDimensionRT",
                    Color = "PPP1Color",
                    IsVisibleInDialog = false,
                    IsDrawable = false
                },
                new PerimeterPointInfo
                {
                    Name = "TempPoint2",
                    Id = "PPP2FeatureID",
                    Skip = "PPP2SKIP",
                    ActualThickness = new DataDouble{Id = "ActlThickness", Value = 0},
                    Distance = new DataDouble {Id = "PPP2DISTANCE", Value = 3},
                    TheoCoord = "PPP2TheoCenter",
                    TheoVector = "PPP2TheoVector",
                    ReportVector = "PPP2TheoReportVector",
                    MeasCoord = "PPP2MeasCenter",
                    MeasVector = "PPP2MeasVector",
                    T1 = "PPP2T1",
                    T2 = "PPP2T2",
                    T3 = "PPP2T3",
                    ERule = "PPP2ERuleString",
                    DimensionName = "PPP2DimensionID",
                    LowerToleranceX = "PPP2minusTol_X",
                    UpperToleranceX = "PPP2plusTol_X",
                    LowerToleranceY = "PPP2minusTol_Y",
                    UpperToleranceY = "PPP2plusTol_Y",
                    LowerToleranceZ = "PPP2minusTol_Z",
                    UpperToleranceZ = "PPP2plusTol_Z",
                    LowerToleranceRT = "PPP2minusTol_RT",
                    UpperToleranceRT = "PPP2plusTol_RT",
                    IsDimensionX = "PPP2IsDimensionX",
                    IsDimensionY = "PPP2IsDimensionY",
                    IsDimensionZ = "PPP2IsDimensionZ",
                    IsDimensionRT = "PPP2IsDimensionRT",
                    Color = "PPP2Color",
                    IsVisibleInDialog = false,
                    IsDrawable = false
                },
                new MeasurePointInfo
                {
                    Name = "TempPoint7",
                    Id = "PPP3FeatureID",
                    Skip = "PPP3SKIP",
                    CanBeSkipped = new DataBool {Id = "PPP3CanBeSkipped", Value = false},
                    ActualThickness = new DataDouble{Id = "ActlThickness", Value = 0},
                    TheoCoord = "PPP3TheoCenter",
                    TheoVector = "PPP3TheoVector",
                    ReportVector = "PPP3TheoReportVector",
                    MeasCoord = "PPP3MeasCenter",
                    MeasVector = "PPP3MeasVector",
                    T1 = "PPP3T1",
                    T2 = "PPP3T2",
                    T3 = "PPP3T3",
                    ERule = "PPP3ERuleString",
                    DimensionName = "PPP3DimensionID",
                    LowerToleranceX = "PPP3minusTol_X",
                    UpperToleranceX = "PPP3plusTol_X",
                    LowerToleranceY = "PPP3minusTol_Y",
                    UpperToleranceY = "PPP3plusTol_Y",
                    LowerToleranceZ = "PPP3minusTol_Z",
                    UpperToleranceZ = "PPP3plusTol_Z",
                    LowerToleranceRT = "PPP3minusTol_RT",
                    UpperToleranceRT = "PPP3plusTol_RT",
                    IsDimensionX = "PPP3IsDimensionX",
                    IsDimensionY = "PPP3IsDimensionY",
                    IsDimensionZ = "PPP3IsDimensionZ",
                    IsDimensionRT = "PPP3IsDimensionRT",
                    IsVisibleInDialog = false,
                    IsDrawable = true,
                    Color = "PPP3Color",
                    CounterOffset = new DataInteger {Id = "PPP3CounterOffset", Value = 0}
                },
                new PerimeterPointInfo
                {
                    Name = "TempPoint3",
                    Id = "FIRSTID",
                    Skip = "DP1SKIP",
                    ActualThickness = new DataDouble{Id = "ActlThickness", Value = 0},
                    Distance = new DataDouble {Id = "DP1DISTANCE", Value = 1},
                    TheoCoord = "DP1TheoCenter",
                    TheoVector = "DP1TheoVector",
                    ReportVector = "DP1TheoReportVector",
                    MeasCoord = "DP1MeasCenter",
                    MeasVector = "DP1MeasVector",
                    T1 = "DP1T1",
                    T2 = "DP1T2",
                    T3 = "DP1T3",
                    ERule = "PPP1_ERuleString",
                    DimensionName = "TEMPDIMENSION1",
                    LowerToleranceX = "DP1minusTol_X",
                    UpperToleranceX = "DP1plusTol_X",
                    LowerToleranceY = "DP1minusTol_Y",
                    UpperToleranceY = "DP1plusTol_Y",
                    LowerToleranceZ = "DP1minusTol_Z",
                    UpperToleranceZ = "DP1plusTol_Z",
                    LowerToleranceRT = "DP1minusTol_RT",
                    UpperToleranceRT = "DP1plusTol_RT",
                    IsDimensionX = "DP1IsDimensionX",
                    IsDimensionY = "DP1IsDimensionY",
                    IsDimensionZ = "DP1IsDimensionZ",
                    IsDimensionRT = "DP1IsDimensionRT",
                    Color = "DP1Color",
                    IsVisibleInDialog = false,
                    IsDrawable = false,
                    CounterOffset = new DataInteger {Id = "FIRSTIDCounterOffset", Value = 101}
                },
                new PerimeterPointInfo
                {
                    Name = "TempPoint4",
                    Id = "SECONDID",
                    Skip = "DP2SKIP",
                    ActualThickness = new DataDouble{Id = "ActlThickness", Value = 0},
                    Distance = new DataDouble {Id = "DP2DISTANCE", Value = 1},
                    TheoCoord = "DP2TheoCenter",
                    TheoVector = "DP2TheoVector",
                    ReportVector = "DP2TheoReportVector",
                    MeasCoord = "DP2MeasCenter",
                    MeasVector = "DP2MeasVector",
                    T1 = "DP2T1",
                    T2 = "DP2T2",
                    T3 = "DP2T3",
                    ERule = "PPP2ERuleString",
                    DimensionName = "TEMPDIMENSION2",
                    LowerToleranceX = "DP2minusTol_X",
                    UpperToleranceX = "DP2plusTol_X",
                    LowerToleranceY = "DP2minusTol_Y",
                    UpperToleranceY = "DP2plusTol_Y",
                    LowerToleranceZ = "DP2minusTol_Z",
                    UpperToleranceZ = "DP2plusTol_Z",
                    LowerToleranceRT = "DP2minusTol_RT",
                    UpperToleranceRT = "DP2plusTol_RT",
                    IsDimensionX = "DP2IsDimensionX",
                    IsDimensionY = "DP2IsDimensionY",
                    IsDimensionZ = "DP2IsDimensionZ",
                    IsDimensionRT = "DP2IsDimensionRT",
                    Color = "DP2Color",
                    IsVisibleInDialog = false,
                    IsDrawable = false,
                    CounterOffset = new DataInteger {Id = "SECONDIDCounterOffset", Value = 102}
                },
                new MeasurePointInfo
                {
                    Name = "TempPoint9",
                    Id = "THIRDID",
                    Skip = "DP3SKIP",
                    CanBeSkipped = new DataBool {Id = "DP3CanBeSkipped", Value = false},
                    ActualThickness = new DataDouble{Id = "ActlThickness", Value = 0},
                    TheoCoord = "DP3TheoCenter",
                    TheoVector = "DP3TheoVector",
                    ReportVector = "DP3TheoReportVector",
                    MeasCoord = "DP3MeasCenter",
                    MeasVector = "DP3MeasVector",
                    T1 = "DP3T1",
                    T2 = "DP3T2",
                    T3 = "DP3T3",
                    ERule = "DP3ERuleString",
                    DimensionName = "DP3DimensionID",
                    LowerToleranceX = "DP3minusTol_X",
                    UpperToleranceX = "DP3plusTol_X",
                    LowerToleranceY = "DP3minusTol_Y",
                    UpperToleranceY = "DP3plusTol_Y",
                    LowerToleranceZ = "DP3minusTol_Z",
                    UpperToleranceZ = "DP3plusTol_Z",
                    LowerToleranceRT = "DP3minusTol_RT",
                    UpperToleranceRT = "DP3plusTol_RT",
                    IsDimensionX = "DP3IsDimensionX",
                    IsDimensionY = "DP3IsDimensionY",
                    IsDimensionZ = "DP3IsDimensionZ",
                    IsDimensionRT = "DP3IsDimensionRT",
                    IsVisibleInDialog = false,
                    IsDrawable = false,
                    Color = "DP3Color",
                    CounterOffset = new DataInteger {Id = "THIRDIDCounterOffset", Value = 103}
                },
                new MeasurePointInfo
                {
                    Name = "TempPoint5",
                    Id = "DP1FeatureID",
                    Skip = "DP1SKIP",
                    CanBeSkipped = new DataBool {Id = "DP1CanBeSkipped", Value = false},
                    ActualThickness = new DataDouble{Id = "ActlThickness", Value = 0},
                    TheoCoord = "DP1TheoCenter",
                    TheoVector = "DP1TheoVector",
                    ReportVector = "DP1TheoReportVector",
                    MeasCoord = "DP1MeasCenter",
                    MeasVector = "DP1MeasVector",
                    T1 = "DP1T1",
                    T2 = "DP1T2",
                    T3 = "DP1T3",
                    ERule = "DP1ERuleString",
                    DimensionName = "DP1DimensionID",
                    LowerToleranceX = "DP1minusTol_X",
                    UpperToleranceX = "DP1plusTol_X",
                    LowerToleranceY = "DP1minusTol_Y",
                    UpperToleranceY = "DP1plusTol_Y",
                    LowerToleranceZ = "DP1minusTol_Z",
                    UpperToleranceZ = "DP1plusTol_Z",
                    LowerToleranceRT = "DP1minusTol_RT",
                    UpperToleranceRT = "DP1plusTol_RT",
                    IsDimensionX = "DP1IsDimensionX",
                    IsDimensionY = "DP1IsDimensionY",
                    IsDimensionZ = "DP1IsDimensionZ",
                    IsDimensionRT = "DP1IsDimensionRT",
                    IsVisibleInDialog = true,
                    IsDrawable = true,
                    Color = "DP1Color",
                    CounterOffset = new DataInteger {Id = "DP1CounterOffset", Value = 0}
                },
                new MeasurePointInfo
                {
                    Name = "TempPoint6",
                    Id = "DP2FeatureID",
                    Skip = "DP2SKIP",
                    CanBeSkipped = new DataBool {Id = "DP2CanBeSkipped", Value = false},
                    ActualThickness = new DataDouble{Id = "ActlThickness", Value = 0},
                    TheoCoord = "DP2TheoCenter",
                    TheoVector = "DP2TheoVector",
                    ReportVector = "DP2TheoReportVector",
                    MeasCoord = "DP2MeasCenter",
                    MeasVector = "DP2MeasVector",
                    T1 = "DP2T1",
                    T2 = "DP2T2",
                    T3 = "DP2T3",
                    ERule = "DP2ERuleString",
                    DimensionName = "DP2DimensionID",
                    LowerToleranceX = "DP2minusTol_X",
                    UpperToleranceX = "DP2plusTol_X",
                    LowerToleranceY = "DP2minusTol_Y",
                    UpperToleranceY = "DP2plusTol_Y",
                    LowerToleranceZ = "DP2minusTol_Z",
                    UpperToleranceZ = "DP2plusTol_Z",
                    LowerToleranceRT = "DP2minusTol_RT",
                    UpperToleranceRT = "DP2plusTol_RT",
                    IsDimensionX = "DP2IsDimensionX",
                    IsDimensionY = "DP2IsDimensionY",
                    IsDimensionZ = "DP2IsDimensionZ",
                    IsDimensionRT = "DP2IsDimensionRT",
                    IsVisibleInDialog = true,
                    IsDrawable = true,
                    Color = "DP2Color",
                    CounterOffset = new DataInteger {Id = "DP2CounterOffset", Value = 1}
                },
                new MeasurePointInfo
                {
                    Name = "TempPoint8",
                    Id = "DP3FeatureID",
                    Skip = "DP3SKIP",
                    CanBeSkipped = new DataBool {Id = "DP3CanBeSkipped", Value = false},
                    ActualThickness = new DataDouble{Id = "ActlThickness", Value = 0},
                    TheoCoord = "DP3TheoCenter",
                    TheoVector = "DP3TheoVector",
                    ReportVector = "DP3TheoReportVector",
                    MeasCoord = "DP3MeasCenter",
                    MeasVector = "DP3MeasVector",
                    T1 = "DP3T1",
                    T2 = "DP3T2",
                    T3 = "DP3T3",
                    ERule = "DP3ERuleString",
                    DimensionName = "DP3DimensionID",
                    LowerToleranceX = "DP3minusTol_X",
                    UpperToleranceX = "DP3plusTol_X",
                    LowerToleranceY = "DP3minusTol_Y",
                    UpperToleranceY = "DP3plusTol_Y",
                    LowerToleranceZ = "DP3minusTol_Z",
                    UpperToleranceZ = "DP3plusTol_Z",
                    LowerToleranceRT = "DP3minusTol_RT",
                    UpperToleranceRT = "DP3plusTol_RT",
                    IsDimensionX = "DP3IsDimensionX",
                    IsDimensionY = "DP3IsDimensionY",
                    IsDimensionZ = "DP3IsDimensionZ",
                    IsDimensionRT = "DP3IsDimensionRT",
                    IsVisibleInDialog = true,
                    IsDrawable = true,
                    Color = "DP3Color",
                    CounterOffset = new DataInteger {Id = "DP3CounterOffset", Value = 2},
                    IsComputed = new DataBool {Id = "DP3IsComputed", Value = true}
                },
                new DataString {Id = "ORIGINALCS", Value = "TempAlign0"},
                new DataString {Id = "ALIGNRMEAS", Value = "TempAlign100"},
                new DataString {Id = "ALIGN01", Value = "TempAlign01"},
                new DataString {Id = "ALIGN02", Value = "TempAlign02"},
                new DataString {Id = "ALIGN03", Value = "TempAlign03"},
                new DataString {Id = "ALIGN04", Value = "TempAlign04"},
                new DataString {Id = "ALIGN1", Value = "TempAlign1"},
                new DataString {Id = "ALIGN2", Value = "TempAlign2"},
                new DataString {Id = "ALIGN3", Value = "TempAlign3"},
                new DataString {Id = "ALIGN4", Value = "TempAlign4"},
                new DataString {Id = "ALIGN5", Value = "TempAlign5"},
                new DataString {Id = "ALIGN31", Value = "TempAlign31"},
                new DataString {Id = "ALIGN41", Value = "TempAlign41"},
                new DataString {Id = "ALIGN51", Value = "TempAlign51"},
                new DataString {Id = "ALIGN52", Value = "TempAlign52"},
                new DataPoint {Id = "SAFEMOVEPNT"},
                new DataString {Id = "PLANE1", Value = "TempPlane1"},
                new DataString {Id = "PLANE2", Value = "TempPlane2"},
                new DataString {Id = "LINE1", Value = "TempLine1"},
                new DataString {Id = "PLANE3", Value = "TempPlane3"},
                new DataString {Id = "PLANE4", Value = "TempPlane4"},
                new DataString {Id = "PLANE5", Value = "TempPlane5"},
                new DataString {Id = "LINE2", Value = "TempLine2"},
                new DataString {Id = "PLANE6", Value = "TempPlane6"}
            };

            // These append the shared variable sets for relative measurement, CenterDef and
            // symmetry. The relative measurement set must be present because execution and drawing
            // read "RMEASTYPE", and CenterDef is copied from DP1.
            results.AddDatatypesRMeas();
            // Provides the CenterDef entry that DefineCadSelection, DefineCadSelectionAutomation
            // and DefineExecutionCommands fetch with GetBasicPointInfoFromId and fill from
            // DP1FeatureID, so those three lists depend on it.
            results.AddDatatypesCenterDef();
            results.AddDatatypesSymmetrical();

            // Lookups elsewhere go by Id. Probing order comes from DefineFeatureProbings, not from
            // where a record sits in this list.
            return results;
        }

        /// <summary>
        /// Probing order is the first measured point, the first helper hit, the second measured
        /// point, then the second helper hit, so each side's pair is listed together with the
        /// measured point first.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            // The casts assume these Ids were created as PerimeterPointInfo above. Changing one of
            // them to a MeasurePointInfo makes this cast throw.
            PerimeterPointInfo ppp1 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            PerimeterPointInfo ppp2 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            // FIRSTID and SECONDID are the probe-side records for the two measured points. Their
            // Id property holds those same strings, so the probing list below contains Ids and not
            // display names such as TempPoint3.
            PerimeterPointInfo dp1 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("FIRSTID");
            PerimeterPointInfo dp2 =  (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("SECONDID");
           
            // With the Ids declared above, the result reads FIRSTID, PPP1FeatureID, SECONDID,
            // PPP2FeatureID. Neither corner record (PPP3FeatureID, THIRDID) is listed, because in
            // the touch branch of DefineExecutionCommands both come from ExecConstCornerPoint. The
            // reported DP…FeatureID records are filled by casting after execution.
            return new StringList{Id = "FeatureProbings", Items = new SerializableList<string>{dp1.Id, ppp1.Id, dp2.Id, ppp2.Id}  };
        }

        /// <summary>
        /// Empty override: every starting value is the Value given to each entry in
        /// DefineInternalDatatypes, for example SafeDistance 2, MultiClickCounter 1 and
        /// MeasurementTypeOptTact 1.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }

        /// <summary>
        /// Builds the run sequence: save the coordinate system, apply the relative measurement
        /// alignment, then either touch-probe or scan. Afterwards it restores the system, copies
        /// the results into the reported points, and outputs and dimensions them.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // Looks up the records declared in DefineInternalDatatypes by Id. The PPP and
            // FIRSTID/SECONDID/THIRDID records drive probing and construction. DP1FeatureID also
            // supplies the first alignment and the label, and all three reported records receive
            // the results at the end.
            PerimeterPointInfo ppp1 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            PerimeterPointInfo ppp2 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            // The two corner records are fetched without a cast because they were declared as
            // MeasurePointInfo, not PerimeterPointInfo.
            MeasurePointInfo ppp3 = cmd.GetMeasurePointInfoFromId("PPP3FeatureID");
            PerimeterPointInfo dp1 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("FIRSTID");
            PerimeterPointInfo dp2 =  (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("SECONDID");
            MeasurePointInfo dp3 = cmd.GetMeasurePointInfoFromId("THIRDID");
            // DP1FeatureID shares DP1TheoCenter and DP1TheoVector with FIRSTID, so ALIGN1 and the
            // ALIGN01/ALIGN02 axis alignment are built at the first measured point's theo position
            // and normal.
            MeasurePointInfo actualP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo actualP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            // AvoidanceMove chooses which outer safe moves run in the touch branch. A value of 1
            // moves to SAFEMOVEPNT both before the first helper and after the second measured
            // point, 2 moves only before, and 3 only after. Any other value skips both, leaving
            // only the moves between probes, which run unconditionally. The variable is defined
            // only when MeasurementTypeOptTact is 1, and every test of it also repeats that
            // condition.
            MeasurePointInfo actualP3 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
            // sliceCad supplies the vector for the second nearest-axis alignment (ALIGN03/ALIGN04)
            // and is also passed to ExecScanBD, so the slice built during selection affects both
            // the touch and the scan branch.
            BasicPoint sliceCad = (BasicPoint) cmd.GetBaseDatatypeFromID("SliceCAD_ID");

            // The ORIGINALCS copy must come before any alignment below, because ExecRecallCS after
            // the measurement returns to it. Moving it later would restore an already shifted
            // system.
            ExecutionCommands ex = new ExecutionCommands(cmd, null, cmd.InternalCmdCreator)
            {
                new ExecLabelStart(actualP1),
                new ExecIf("MeasurementTypeOptTact == 1"),
                new ExecDefineVariable("AvoidanceMove"),
                new ExecEndif(),
                //
                // copy the current CS to be able to recall it later
                //
                new ExecCopyCS("ORIGINALCS"),                                                       
                new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys),
                new ExecIf("MeasurementTypeOptTact == 1"),
                new ExecMoveCSToTheoPoint("ALIGN1", actualP1.TheoCoord), 
                new ExecAlignToTheNearestAxis("ALIGN01", "ALIGN02", actualP1.TheoVector, actualP1.TheoVector),
                new ExecAlignToTheNearestAxis("ALIGN03", "ALIGN04", sliceCad.Vector, sliceCad.Vector),
                new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecEndif(),     
                new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecEndif(),     
                new ExecMeasurePoint(ppp1),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN3", ppp1),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecMeasurePoint(ppp2),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN4", ppp2),
                new ExecConstCornerPoint("PLANE4", "PLANE5", "LINE2", "PLANE6", ppp1, ppp2, ppp3),
                new ExecMoveCSToPoint("ALIGN52", ppp3),
                new ExecMovePoint("SAFEMOVEPNT"),    
                new ExecMeasurePoint(dp1), 
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", dp1), 
                new ExecMovePoint("SAFEMOVEPNT"),                        
                new ExecMeasurePoint(dp2),
                new ExecConstCornerPoint("PLANE1", "PLANE2", "LINE1", "PLANE3", dp1, dp2, dp3),
                new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecEndif(),
                new ExecElse(),
                new ExecScanBD(ppp1, ppp2, dp1, dp2, dp3, sliceCad, "PointCloudName", "SphereDiameter", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation" ),
                new ExecEndif(),
                //
                // recall the copied CS after the measurement
                //
                new ExecRecallCS("ORIGINALCS"),
                new ExecConstCastPoint(actualP1, dp1),
                new ExecConstCastPoint(actualP2, dp2),
                new ExecConstCastPoint(actualP3, dp3),
                new ExecTextToOutput(actualP1),
                new ExecDimension(actualP1),
                new ExecTextToOutput(actualP2),
                new ExecDimension(actualP2),
                new ExecTextToOutput(actualP3),
                new ExecDimension(actualP3),
                new ExecCopyPoint(actualP1, cmd.GetBasicPointInfoFromId("CenterDef")),
                new ExecLabelEnd(actualP1)
            };

            // In the touch branch, the helpers are probed first and each probe shifts the system
            // (ALIGN3, ALIGN4). Their corner PPP3 is then constructed from PLANE4, PLANE5, LINE2
            // and PLANE6, and ALIGN52 moves the origin onto it. Only after that are FIRSTID and
            // SECONDID probed and THIRDID constructed. Any other MeasurementTypeOptTact value runs
            // ExecScanBD on the cloud named by PointCloudName instead. Both branches end at the
            // same recall, cast, output and dimension steps.
            return ex;
        }

        /// <summary>
        /// Refreshes the comment text (T3) of the three reported points. It is appended to
        /// selection, automation and dialog drawing so the labels follow any change in position.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            // Fetches only the three reported records. The helper and probe-side records have
            // IsVisibleInDialog false and get no comment refresh here.
            MeasurePointInfo actualP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo actualP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo actualP3 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");

            // Each entry passes the record's own T3 name (DP1T3, DP2T3 or DP3T3). These are the
            // same T3 names that FIRSTID, SECONDID and THIRDID carry.
            return new CADSelectionCommands(cmd, "UpdateCommentsList")
            {
                new CADSelectUpdateCommentMP(actualP1, actualP1.T3, true),
                new CADSelectUpdateCommentMP(actualP2, actualP2.T3, true),
                new CADSelectUpdateCommentMP(actualP3, actualP3.T3, true)
            };
        }

        /// <summary>
        /// SAFEMOVEPNT starts at the midpoint of the two helper theo points. If that midpoint is
        /// not on the plus side of the first helper's plane, the two planes' intersection point is
        /// used instead.
        /// </summary>
        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            // Only the helpers' theo coordinates and vectors are read, so the safe point depends
            // on PPP1 and PPP2 and not on the measured points.
            MeasurePointInfo ppp1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            MeasurePointInfo ppp2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            CADSelectionCommands ret = new CADSelectionCommands(cmd, "SafePointCalculation");

            // Example: helpers at (0,0,0) and (10,0,-6) give a midpoint of (5,0,-3). With the
            // first vector (0,0,1), that lies below the first plane, so the intersection point is
            // taken.
            ret.Add(new CADSelectFormula($"SAFEMOVEPNT = ({ppp1.TheoCoord} + {ppp2.TheoCoord})*0.5"));
            // The test uses the first helper's plane only. A midpoint already on its plus side is
            // kept, whatever side of the second helper's plane it lies on.
            ret.Add(new CADSelectIf($"!Cmd.CADManager.PlusSideOfPlane(SAFEMOVEPNT, {ppp1.TheoCoord}, {ppp1.TheoVector})"));
            // Replaces the midpoint. Two planes meet in a line, and
            // CalculatePlanePlaneIntersectionPoint picks the single point on that line that is
            // used.
            ret.Add(new CADSelectFormula($"SAFEMOVEPNT = Cmd.CADManager.CalculatePlanePlaneIntersectionPoint({ppp1.TheoCoord}, {ppp1.TheoVector}, {ppp2.TheoCoord}, {ppp2.TheoVector})"));
            ret.Add(new CADSelectEndif());
            // Pushes the point outward along the average of the two helper normals, scaled by
            // MaxSafeDistanceAT. For example, normals (0,0,1) and (1,0,0) average to (0.5,0,0.5),
            // about 0.707 long, so a MaxSafeDistanceAT of 4 shifts the point by (2,0,2), about
            // 2.83 in length. Opposite normals average to zero and leave the point where it is.
            ret.Add(new CADSelectFormula($"SAFEMOVEPNT += (({ppp1.TheoVector} + {ppp2.TheoVector})*0.5)*m_cmd.MaxSafeDistanceAT"));

            // The list is built fresh on each call and appended by both DefineCadSelection and
            // DefineCadSelectionAutomation.
            return ret;
        }

        /// <summary>
        /// CAD selection. In single-click mode one pick does the whole chain. In multi-click mode
        /// the first pick builds side 1, the second builds side 2, and the corner points are
        /// computed only after the second.
        /// </summary>
        protected override CADSelectionCommands  DefineCadSelection(QuataBex cmd)
        {
            // Selection fills theo data in the same grouping execution later probes. runout1 feeds
            // PPP1 and FIRSTID, runout2 feeds PPP2 and SECONDID, and the two corner calls fill
            // PPP3 and THIRDID.
            PerimeterPointInfo ppp1 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            PerimeterPointInfo ppp2 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            MeasurePointInfo ppp3 = cmd.GetMeasurePointInfoFromId("PPP3FeatureID");
            PerimeterPointInfo dp1 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("FIRSTID");
            PerimeterPointInfo dp2 =  (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("SECONDID");
            MeasurePointInfo dp3 = cmd.GetMeasurePointInfoFromId("THIRDID");
            // DP1FeatureID and DP2FeatureID get copies of FIRSTID and SECONDID only once both
            // sides exist. DP3FeatureID gets a copy of THIRDID after its corner is computed, so
            // the reported points follow the last completed pair.
            MeasurePointInfo actualP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo actualP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo actualP3 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");

            // Runout1 and Runout2 carry their own R1/R2 validity and colour variables.
            // DefineCadSelectionReset and DefineCadSelectionAutomation invalidate both.
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");

            // Multi-click trace with IsDraw false: MultiClickCounter starts at 1, so the first
            // pick runs only the first block and the trailing formula sets it to 2. The second
            // pick runs only the second block, computes both corners and sets it back to 1. When
            // IsDraw is true, both blocks run in one pass and the counter is left as it is. In
            // single-click mode runout2 comes from CADSelectRunOutPointOnSurface2 with runout1 as
            // input. The multi-click second pick uses CADSelectRunOutPointOnSurface on that pick.
            BasicPoint sliceCad = (BasicPoint) cmd.GetBaseDatatypeFromID("SliceCAD_ID");

            // Order matters: the slice must exist before a runout point can be found on it, and
            // each runout point must exist before the helper and measured points placed from it.
            CADSelectionCommands ret = new CADSelectionCommands(cmd, "")
            {
                // Single selection mode
                new CADSelectIf("SingleClickSelection"),
                new CADSelectSliceCAD("error during slicing CAD", Color.Black),
                new CADSelectSliceCADCalculate(sliceCad, "error during slicing CAD", null),

                new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", Color.Blue, Color.Green),
                new CADSelectPerimeterPoint(ppp1, runout1, "cannot get first hit", Color.Red, false),
                new CADSelectPerimeterPoint(dp1, runout1, "cannot get first measured point", Color.Fuchsia, true),                
               
                new CADSelectRunOutPointOnSurface2(runout2, runout1, "error during calculation of runout point", Color.Blue, Color.Green),                
                new CADSelectPerimeterPoint(ppp2, runout2, "cannot get second hit", Color.Gold, false),
                new CADSelectPerimeterPoint(dp2, runout2, "cannot get second measured point", Color.Brown, true),
               
                new CADSelectCopyPoint(dp1, actualP1),
                new CADSelectCopyPoint(dp2, actualP2),
             
                // Calculation of corner point                                                
                new CADSelectCornerPoint(ppp1, ppp2, ppp3),
                
                //Calculation of corner point assigned to permanent dimension as measured coord
                new CADSelectCornerPoint(dp1, dp2, dp3),
                new CADSelectCopyPoint(dp3, actualP3),
             
                new CADSelectElse(),
               
                //Multi selection mode               
                new CADSelectIf("MultiClickCounter == 1 || Cmd.CADManager.IsDraw"),
                    // First point in
                    new CADSelectPoint("Please select point on adjacent surface"),
                    
                    new CADSelectSliceCAD("error during slicing CAD", Color.Black),
                    new CADSelectSliceCADCalculate(sliceCad, "error during slicing CAD", null),
                   
                    new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", Color.Blue, Color.Green),
                    new CADSelectPerimeterPoint(ppp1, runout1, "cannot get first hit", Color.Red, false),
                    new CADSelectPerimeterPoint(dp1, runout1, "cannot get first measured point", Color.Fuchsia, true),
                // Multi selection mode
                new CADSelectEndif(),
                new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"),
                    // Second point in
                    new CADSelectPoint("Please select point on adjacent surface"),
                    
                    new CADSelectRunOutPointOnSurface(runout2, "error during calculation of runout point", Color.Blue, Color.Green),
                    new CADSelectPerimeterPoint(ppp2, runout2, "cannot get second hit", Color.Orange, false),
                    new CADSelectPerimeterPoint(dp2, runout2, "cannot get second measured point", Color.Brown, true),
                    
                    new CADSelectCopyPoint(dp1, actualP1),
                    new CADSelectCopyPoint(dp2, actualP2),

                    // Corner point calculation
                    new CADSelectCornerPoint(ppp1, ppp2, ppp3),
                                        
                    // Corner point calculation assigned to permanent dimension as measured coord
                    new CADSelectCornerPoint(dp1, dp2, dp3),
                    new CADSelectCopyPoint(dp3, actualP3),

                // Multi selection mode
                new CADSelectEndif(),
               
                new CADSelectIf("!Cmd.CADManager.IsDraw"),
                    new CADSelectIf("MultiClickCounter == 1"),
                        //Increment Multi click counter
                        new CADSelectFormula("MultiClickCounter = 2"),
                        
                    new CADSelectElse(),
                        //Reset Multi click counter
                        new CADSelectFormula("MultiClickCounter = 1"),
                        
                    new CADSelectEndif(),
                
                new CADSelectEndif(),

                new CADSelectEndif(),
                new CADSelectCopyPoint(actualP1, cmd.GetBasicPointInfoFromId("CenterDef"))
            };

            // The safe point is recomputed after every selection, so it always follows the current
            // helper theo points.
            ret.AddRange(DefineSafePointCalculationList(cmd));
            // Appended after the CenterDef copy, so the comment text is refreshed from the
            // reported points this pass just set. The safe-point list before it writes only
            // SAFEMOVEPNT.
            ret.AddRange(DefineUpdateCommentsList(cmd));

            return ret;
        }
        
        /// <summary>
        /// Resetting invalidates both runouts and sets the counter back to 1, so the next pick is
        /// treated as the first of a pair.
        /// </summary>
        protected override CADSelectionCommands  DefineCadSelectionReset(QuataBex cmd)
        {
            // The point records are not touched here, so their last theo values stay until the
            // next selection writes new ones.
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");

            // Setting MultiClickCounter back to 1 matters after a reset midway through a pair. A
            // counter left at 2 would make the next pick run the second-side block.
            return new CADSelectionCommands(cmd, "")
            {
                new CADSelectInvalidateRunOut(runout1),
                new CADSelectInvalidateRunOut(runout2),
                new CADSelectFormula("MultiClickCounter = 1"),
                new CADSelectFormula("Cmd.CADManager.ClearDrawing()"),
            };
        }

        /// <summary>
        /// Update from stored points: each stored measured point is set as the selection point to
        /// rebuild the slice and runout for its side. The slice is taken only from the first point.
        /// </summary>
        protected override CADSelectionCommands  DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            // Uses the stored FIRSTID and SECONDID records as the selection points, so both
            // runouts are rebuilt without asking the user for picks.
            PerimeterPointInfo first = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("FIRSTID");
            PerimeterPointInfo second = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("SECONDID");

            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");

            // The slice is built once, at the first point, and runout2 is found on it. Interactive
            // multi-click selection works the same way, where the second block reuses the slice
            // from the first pick.
            BasicPoint sliceCad = (BasicPoint) cmd.GetBaseDatatypeFromID("SliceCAD_ID");

            // Unlike DefineCadSelection, this list places no helper or measured points, computes
            // no corners, and appends neither the safe-point nor the comment list.
            return new CADSelectionCommands(cmd, "")
            {
                new CADSelectSetSelectionPoint(first, "error during calculation of slice via update", false),
                new CADSelectSliceCAD("error during slicing CAD", Color.Black),
                new CADSelectSliceCADCalculate(sliceCad, "error during slicing CAD", null),
                new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", Color.Blue, Color.Green),

                new CADSelectSetSelectionPoint(second, "error during calculation of slice via update", false),
                new CADSelectRunOutPointOnSurface(runout2, "error during calculation of runout point", Color.Blue, Color.Green),
            };
        }

        /// <summary>
        /// Automation goes the other way from interactive selection: the reported points are copied
        /// back into the probe-side points, DP3 into THIRDID, and the slice is rebuilt from the two
        /// probe points.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            PerimeterPointInfo prob1 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("FIRSTID");
            PerimeterPointInfo prob2 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("SECONDID");
            MeasurePointInfo theoPoint3 = cmd.GetMeasurePointInfoFromId("THIRDID");
            
            MeasurePointInfo actualP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo actualP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo actualP3 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");

            // Only the helper corner PPP3 is recomputed here from PPP1 and PPP2. THIRDID is taken
            // from DP3FeatureID rather than rebuilt with CADSelectCornerPoint, and this list does
            // not place the helpers again from runouts.
            PerimeterPointInfo ppp1 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            PerimeterPointInfo ppp2 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            MeasurePointInfo ppp3 = cmd.GetMeasurePointInfoFromId("PPP3FeatureID");

            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");

            // CADSelectSliceCADCalculate2 builds the slice from the two probe records instead of
            // from a pick, which is why it comes after the copies into prob1 and prob2.
            BasicPoint sliceCad = (BasicPoint) cmd.GetBaseDatatypeFromID("SliceCAD_ID");

            // As on the interactive path, CenterDef is filled from DP1FeatureID as the last step
            // before the appended lists.
            CADSelectionCommands ret = new CADSelectionCommands(cmd, "")
            {
                new CADSelectInvalidateRunOut(runout1),
                new CADSelectInvalidateRunOut(runout2),

                // Perimeter Points in
                new CADSelectCopyPoint(actualP1, prob1),
                new CADSelectCopyPoint(actualP2, prob2),
                
                // Alignment points calculation
                new CADSelectCopyPoint(actualP3, theoPoint3),
                new CADSelectCornerPoint(ppp1, ppp2, ppp3),
                new CADSelectSliceCADCalculate2(prob1, prob2, sliceCad),
                
                new CADSelectCopyPoint(actualP1, cmd.GetBasicPointInfoFromId("CenterDef"))
            };

            // SAFEMOVEPNT is recomputed from the helper theo points after automation as well, so
            // DefineExecutionCommands has an avoidance position after either path.
            ret.AddRange(DefineSafePointCalculationList(cmd));
            ret.AddRange(DefineUpdateCommentsList(cmd));

            return ret;
        }

        /// <summary>
        /// Dialog drawing appears only for point-cloud measurement. Each point gets circles at
        /// offsets +2 and -2 and the cloud points inside its SphereDiameter cylinder, shown only
        /// when ShowOpticalParameter is set.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            // Five probe-side records are drawn: both helpers and FIRSTID, SECONDID, THIRDID. PPP3
            // and the reported DP…FeatureID records are not drawn here.
            PerimeterPointInfo ppp1 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            PerimeterPointInfo ppp2 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            PerimeterPointInfo dp1 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("FIRSTID");
            PerimeterPointInfo dp2 = (PerimeterPointInfo) cmd.GetMeasurePointInfoFromId("SECONDID");
            MeasurePointInfo dp3 = cmd.GetMeasurePointInfoFromId("THIRDID");
            
            // The outer test, MeasurementTypeOptTact != 1, is the opposite of the touch condition
            // in DefineExecutionCommands, so with the default value 1 nothing inside is drawn.
            // ShowOpticalParameter gates the circles and cylinders. ShowMeasuredPoints separately
            // gates the measured-point drawing, which uses PointSizeMP and the 0.1 defaults of
            // PlusTolMP and MinusTolMP.
            CADSelectionCommands ret = new CADSelectionCommands(cmd, "")
            {
                new CADSelectIf("MeasurementTypeOptTact != 1"),

                new CADSelectIf("ShowOpticalParameter"),

                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp1, "SphereDiameter", 2, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp1, "SphereDiameter", -2, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp1, "SphereDiameter", "", "", Color.Orange),

                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp2, "SphereDiameter", 2, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp2, "SphereDiameter", -2, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp2, "SphereDiameter", "", "", Color.Orange),

                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, dp1, "SphereDiameter", 2, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, dp1, "SphereDiameter", -2, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, dp1, "SphereDiameter", "", "", Color.Orange),

                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, dp2, "SphereDiameter", 2, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, dp2, "SphereDiameter", -2, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, dp2, "SphereDiameter", "", "", Color.Orange),
                
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, dp3, "SphereDiameter", 2, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, dp3, "SphereDiameter", -2, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, dp3, "SphereDiameter", "", "", Color.Orange),
                new CADSelectEndif(),
                new CADSelectIf("ShowMeasuredPoints"),
                new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
                new CADSelectEndif(),
                new CADSelectEndif(),
            };
            
            
            // The comment refresh sits outside every condition, so it also runs for touch
            // measurement, where the drawing block above is skipped.
            ret.AddRange(DefineUpdateCommentsList(cmd));

            return ret;
        }
    }
}
