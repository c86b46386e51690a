/*
 * Defines one inspection feature by filling in the hooks of InitFeature: named datatypes, probing
 * order, the execution sequence, CAD selection lists and dialog drawing. DefineInternalDatatypes
 * registers every point, setting and temporary object name under a string id. Every other method
 * fetches those objects back from cmd by the same ids, so an id changed in one place must change
 * in all. Execution probes two hidden perimeter points and three points named FIRSTID, SECONDID
 * and THIRDID when MeasurementTypeOptTact is 1, and scans otherwise. It then casts the results
 * into the visible points DP1 to DP3 and dimensions them. The CAD selection lists compute the
 * theoretical geometry and end with the shared safe-point and comment-update steps.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Each override below receives the same cmd and resolves points with GetMeasurePointInfoFromId
    /// plus an "as" cast. If the stored object is not a PerimeterPointInfo, the cast yields null
    /// and the later member access throws. FIRSTID, SECONDID, PPP1FeatureID and PPP2FeatureID must
    /// therefore stay PerimeterPointInfo in DefineInternalDatatypes.
    /// </summary>
    internal class VWBN : InitFeature
    {
        /// <summary>
        /// Builds the list in four stages: plain settings, then hidden and visible point infos,
        /// then temporary object names, then the groups added by the three extension methods. Many
        /// ids come from nameof on ICmd or ICmdParam members, so renaming such a member also
        /// changes the stored id.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // Defaults here pair MeasurementTypeOptTact 1 with the description "CONTACT".
            // AvoidanceMove 1 selects which safe moves run in the contact branch of
            // DefineExecutionCommands. SphereDiameter, SmoothingFactor, MaxDistBetweenPoints,
            // MaxAvgDistance and ForceComputation are passed to ExecScanBN by name only.
            // ShowMeasuredPoints, PointSizeMP, PlusTolMP and MinusTolMP feed the dialog drawing.
            var internalDatatypes = new List<BaseDatatype>()
            {
                new DataString() { Id = "FEATURE_TEMPLATE", Value = "BN.xml" },
                new DataString() { Id = nameof(ICmd.FEATURE_IDPREFIX), Value = "BN" },
                new DataString() { Id = nameof(ICmd.CounterName), Value = "VWMP" },
                new DataString() { Id = nameof(ICmdParam.ACTIVEALIGNMENTNAME), Value = "" },
                new DataInteger() { Id = "SINGLECLICK", Value = 0 },
                new DataBool() { Id = nameof(ICmd.SnapToGrid), Value = false },
                new DataBool() { Id = "SNAPTOCUTPLANE", Value = false},
                new DataDouble() { Id = nameof(ICmdParam.SliceRotationAngle), Value = 0 },
                new DataDouble() { Id = nameof(ICmd.SafeDistance), Value = 2 },
                new DataPoint() { Id = "TheoCenter" },
                new DataInteger() { Id = nameof(ICmdParam.NumberOfIDs), Value = 3 },
                new DataInteger() { Id = "AvoidanceMove", Value = 1 },
                new DataInteger() { Id = "ThicknessToggle", Value = 1 },
                new DataInteger() { Id = nameof(ICmd.CADCutoffDistance), Value = 0 },
                new DataInteger() { Id = nameof(ICmd.SliceCADInWorkplane), Value = 0 },
                new DataBool() { Id = nameof(ICmd.ShowOpticalParameter), Value = false },
                new DataBool() { Id = nameof(ICmd.HasUserClickedOnCAD), Value = false },
                new BasicPoint(nameof(ICmdParam.SliceCAD)),
                new DataInteger() { Id = nameof(ICmd.MeasurementTypeOptTact), Value = 1 },
                new DataString() { Id = nameof(ICmd.MeasurementTypeDescr), Value = "CONTACT" },
                new DataString() { Id = nameof(ICmd.PointCloudName), Value = "" },
                new DataDouble() { Id = nameof(ICmd.SphereDiameter), Value = 2 },
                new DataDouble() { Id = nameof(ICmd.SmoothingFactor), Value = 0.007 },
                new DataDouble() { Id = nameof(ICmd.MaxDistBetweenPoints), Value = 1 },
                new DataDouble() { Id = nameof(ICmd.MaxAvgDistance), Value = 0.3 },
                new DataBool() { Id = nameof(ICmd.ForceComputation), Value = false },
                new DataBool() { Id = nameof(ICmd.ShowMeasuredPoints), Value = false },
                new DataDouble() { Id = nameof(ICmd.PointSizeMP), Value = 1 },
                new DataDouble() { Id = nameof(ICmd.PlusTolMP), Value = 0.1 },
                new DataDouble() { Id = nameof(ICmd.MinusTolMP), Value = 0.1 },
                new EdgePoint() { Id = "Runout1", Name = "R1", TheoCoord="RUNOUTPNT1THEOCENTER", TheoVector="RUNOUTPNT1THEOVECTOR", TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR", Valid = "R1Valid", Color="R1Color", EdgeColor="R1EdgeColor" },
                new EdgePoint() { Id = "Runout2", Name = "R2", TheoCoord="RUNOUTPNT2THEOCENTER", TheoVector="RUNOUTPNT2THEOVECTOR", TheoEdgeVector = "RUNOUTPNT2THEOEDGEVECTOR", Valid = "R2Valid", Color="R2Color", EdgeColor="R2EdgeColor" },
                new DataColor() { Id = nameof(ICmd.DP4Color), Value = Color.SpringGreen},
            };
            // Hidden perimeter point fetched as P1 elsewhere. It is probed first in contact mode,
            // and the third alignment is built from its measured result. Together with PPP2 it
            // defines the corner point _DP4_ID. It is also located from runoutPt1 during CAD
            // selection.
            internalDatatypes.Add(new PerimeterPointInfo("TempPoint1", "PPP1")
            {
                Id = "PPP1FeatureID",
                ActualThickness = new DataDouble() { Id = nameof(ICmdParam.ActlThickness), Value = 0 },
                Distance = new DataDouble() { Id = "PPP1Distance", Value = 3 },
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // Second hidden perimeter point, fetched as P2. It pairs with PPP1 in both corner
            // constructions of _DP4_ID and is located from runoutPt2.
            internalDatatypes.Add(new PerimeterPointInfo("TempPoint2", "PPP2")
            {
                Id = "PPP2FeatureID",
                ActualThickness = new DataDouble() { Id = nameof(ICmdParam.ActlThickness), Value = 0 },
                Distance = new DataDouble() { Id = "PPP2Distance", Value = 3 },
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // FIRSTID spells out every variable name with the DP1 prefix instead of using the
            // two-argument constructor. It is placed from runoutPt1 as an unstable point of
            // interest and feeds SAFEMOVEPNT1. After measuring, it is cast into DP1FeatureID. Its
            // counter offset 101 keeps the hidden points in the 101 to 104 range, apart from the
            // visible points at 0 to 3.
            internalDatatypes.Add(new PerimeterPointInfo()
            {
                Name = "TempPoint3",
                Id = "FIRSTID",
                Skip = "DP1SKIP",
                ActualThickness = new DataDouble() { Id = nameof(ICmdParam.ActlThickness), Value = 0 },
                Distance = new DataDouble() { Id = "DP1DISTANCE", Value = 1 },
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
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color = "DP1Color",
                CounterOffset = new DataInteger() { Id = "FIRSTIDCounterOffset", Value = 101 }
            });
            // SECONDID mirrors FIRSTID on the second runout point. It feeds SAFEMOVEPNT2, is cast
            // into DP2FeatureID and is the second input of the DP4FeatureID corner in CAD
            // selection.
            internalDatatypes.Add(new PerimeterPointInfo()
            {
                Name = "TempPoint4",
                Id = "SECONDID",
                Skip = "DP2SKIP",
                ActualThickness = new DataDouble() { Id = nameof(ICmdParam.ActlThickness), Value = 0 },
                Distance = new DataDouble() { Id = "DP2DISTANCE", Value = 1 },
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
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color = "DP2Color",
                CounterOffset = new DataInteger() { Id = "SECONDIDCounterOffset", Value = 102 }
            });
            // THIRDID is a plain MeasurePointInfo, not a perimeter point, and is placed as a
            // tangent point from runoutPt1. Its theoretical coordinate and vector enter all three
            // safe-point formulas, and it is cast into DP3FeatureID.
            internalDatatypes.Add(new MeasurePointInfo()
            {
                Name = "TempPoint5",
                Id = "THIRDID",
                Skip = "DP3SKIP",
                ActualThickness = new DataDouble() { Id = nameof(ICmdParam.ActlThickness), Value = 0 },
                TheoCoord = "DP3TheoCenter",
                TheoVector = "DP3TheoVector",
                ReportVector = "DP3TheoReportVector",
                MeasCoord = "DP3MeasCenter",
                MeasVector = "DP3MeasVector",
                T1 = "DP3T1",
                T2 = "DP3T2",
                T3 = "DP3T3",
                ERule = "PPP3ERuleString",
                DimensionName = "TEMPDIMENSION3",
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
                CounterOffset = new DataInteger() { Id = "THIRDIDCounterOffset", Value = 103 }
            });
            // First visible, drawable result point, built through the constructor with prefix
            // "DP1". It receives FIRSTID through ExecConstCastPoint, is written to output and
            // dimensioned, and is copied into CenterDef both during execution and in CAD
            // selection.
            internalDatatypes.Add(new MeasurePointInfo("TempPoint6", "DP1")
            {
                Id = "DP1FeatureID",
                DimensionName = "DP1DimensionID",
                CanBeSkipped = new DataBool() { Id = "DP1_CanBeSkipped", Value = false },
                ActualThickness = new DataDouble() { Id = nameof(ICmdParam.ActlThickness), Value = 0 },
                IsVisibleInDialog = true,
                IsDrawable = true,
                CounterOffset = new DataInteger() { Id = "DP1_CounterOffset", Value = 0 },
            });
            // Second visible result point, counter offset 1. It receives SECONDID's result and
            // provides the T3 name used in the comment update.
            internalDatatypes.Add(new MeasurePointInfo("TempPoint7", "DP2")
            {
                Id = "DP2FeatureID",
                DimensionName = "DP2DimensionID",
                CanBeSkipped = new DataBool() { Id = "DP2_CanBeSkipped", Value = false },
                ActualThickness = new DataDouble() { Id = nameof(ICmdParam.ActlThickness), Value = 0 },
                IsVisibleInDialog = true,
                IsDrawable = true,
                CounterOffset = new DataInteger() { Id = "DP2_CounterOffset", Value = 1 },
            });
            // Third visible result point, counter offset 2. It receives THIRDID's result and, in
            // contact mode, is the first input of the final corner construction into DP4FeatureID.
            internalDatatypes.Add(new MeasurePointInfo("TempPoint8", "DP3")
            {
                Id = "DP3FeatureID",
                DimensionName = "DP3DimensionID",
                CanBeSkipped = new DataBool() { Id = "DP3_CanBeSkipped", Value = false },
                ActualThickness = new DataDouble() { Id = nameof(ICmdParam.ActlThickness), Value = 0 },
                IsVisibleInDialog = true,
                IsDrawable = true,
                CounterOffset = new DataInteger() { Id = "DP3_CounterOffset", Value = 2 }
            });
            // Hidden computed point that execution calls DP4. It is the corner built from PPP1 and
            // PPP2 after both are probed. The alignment ALIGN4 is then moved onto it before
            // SECONDID is measured, so the later probes depend on this value.
            internalDatatypes.Add(new MeasurePointInfo()
            {
                Name = "TempPoint9",
                Id = "_DP4_ID",
                ActualThickness = new DataDouble() { Id = nameof(ICmdParam.ActlThickness), Value = 0 },
                TheoCoord = "_DP4TheoCenter",
                TheoVector = "_DP4TheoVector",
                ReportVector = "_DP4TheoReportVector",
                MeasCoord = "_DP4MeasCenter",
                MeasVector = "_DP4MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
                CounterOffset = new DataInteger() { Id = "_DP4_IDCounterOffset", Value = 104 },
                IsComputed = new DataBool() { Id = "_DP4IsComputed", Value = true },
            });
            // Visible computed point that execution calls DP5. In contact mode it is rebuilt from
            // DP3 and DP2 after the casts. Otherwise that construction is skipped and the point is
            // handed to ExecScanBN. It is output and dimensioned in both modes.
            internalDatatypes.Add(new MeasurePointInfo("TempPoint10", "DP4")
            {
                Id = "DP4FeatureID",
                DimensionName = "DP4DimensionID",
                CanBeSkipped = new DataBool() { Id = "DP4_CanBeSkipped", Value = false },
                ActualThickness = new DataDouble() { Id = nameof(ICmdParam.ActlThickness), Value = 0 },
                IsVisibleInDialog = true,
                IsDrawable = true,
                CounterOffset = new DataInteger() { Id = "DP4_CounterOffset", Value = 3 },
                IsComputed = new DataBool() { Id = "DP4IsComputed", Value = true },
            });
            // These entries map fixed ids to the names of temporary alignments, planes and lines.
            // Execution refers to the objects by id, for example ALIGN1 resolving to "TempAlign1".
            // SAFEMOVEPNT1 to SAFEMOVEPNT3 start empty and are filled by the safe-point formulas.
            internalDatatypes.AddRange(new List<BaseDatatype>()
            {
                new DataString() { Id = nameof(ICmd.ORIGINALCS), Value = "TempAlign0"},
                new DataString() { Id = nameof(ICmd.ALIGNRMEAS), Value = "TempAlign100"},
                new DataString() { Id = nameof(ICmd.ALIGN1), Value = "TempAlign1"},
                new DataString() { Id = nameof(ICmd.ALIGN2), Value = "TempAlign2"},
                new DataString() { Id = nameof(ICmd.ALIGN3), Value = "TempAlign3"},
                new DataString() { Id = nameof(ICmd.ALIGN4), Value = "TempAlign4"},
                new DataPoint() { Id = "SAFEMOVEPNT1" },
                new DataPoint() { Id = "SAFEMOVEPNT2" },
                new DataPoint() { Id = "SAFEMOVEPNT3" },
                new DataString() { Id = nameof(ICmd.PLANE1), Value = "TempPlane1" },
                new DataString() { Id = nameof(ICmd.PLANE2), Value = "TempPlane2" },
                new DataString() { Id = nameof(ICmd.LINE1), Value = "TempLine1" },
                new DataString() { Id = nameof(ICmd.PLANE3), Value = "TempPlane3" },
                new DataString() { Id = nameof(ICmd.PLANE11), Value = "TempPlane11" },
                new DataString() { Id = nameof(ICmd.PLANE12), Value = "TempPlane12" },
                new DataString() { Id = nameof(ICmd.LINE11), Value = "TempLine11" },
                new DataString() { Id = nameof(ICmd.PLANE13), Value = "TempPlane13" },
                new DataString() { Id = nameof(ICmd.ALIGN01), Value = "TempAlign01" },
                new DataString() { Id = nameof(ICmd.ALIGN02), Value = "TempAlign02" },
                new DataString() { Id = nameof(ICmd.ALIGN03), Value = "TempAlign03" },
                new DataString() { Id = nameof(ICmd.ALIGN04), Value = "TempAlign04" },
            });
            // CenterDef, which later methods fetch with GetBasicPointInfoFromId, is not among the
            // ids built above.
            internalDatatypes.AddDatatypesRMeas();
            internalDatatypes.AddDatatypesCenterDef();
            internalDatatypes.AddDatatypesSymmetrical();
            return internalDatatypes;
        }

        /// <summary>
        /// Lists the ids of the five probed points in the order FIRSTID, PPP1, SECONDID, PPP2,
        /// THIRDID. Contact execution measures them in a different order: PPP1, PPP2, SECONDID,
        /// THIRDID, FIRSTID.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            // A null from a failed cast only surfaces when .Id is read while building the list
            // below.
            PerimeterPointInfo P1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo P2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo DP12 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo DP13 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            MeasurePointInfo DP14 = cmd.GetMeasurePointInfoFromId("THIRDID");
            return new StringList()
            {
                Id = "FeatureProbings",
                Items = new SerializableList<string>()
                {
                    DP12.Id,
                    P1.Id,
                    DP13.Id,
                    P2.Id,
                    DP14.Id,
                },
            };
        }

        /// <summary>
        /// Adds nothing. The defaults are the values set in DefineInternalDatatypes.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }

        /// <summary>
        /// Here DP4 is the hidden _DP4_ID and DP5 is the visible DP4FeatureID. The local names
        /// therefore do not match the id prefixes. SliceCAD supplies the vector for the
        /// ALIGN03/ALIGN04 nearest-axis step and is passed to ExecScanBN.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            PerimeterPointInfo P1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo P2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo DP12 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo DP13 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            MeasurePointInfo DP14 = cmd.GetMeasurePointInfoFromId("THIRDID");
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo DP3 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
            MeasurePointInfo DP4 = cmd.GetMeasurePointInfoFromId("_DP4_ID");
            MeasurePointInfo DP5 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // The list runs in order with ExecIf/ExecEndif nesting. A contact block opens after
            // ExecRMeas2 and closes at the ExecEndif just before the scan block, so everything
            // between is contact-only. AvoidanceMove picks the extra SAFEMOVEPNT3 moves. With 1 it
            // moves there both before the first probe and after FIRSTID. With 2 it moves there
            // only before, and with 3 only after. Recalling ORIGINALCS before the casts means the
            // results are reported in the saved original system.
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {
                // point 1
                new ExecLabelStart(DP1),
                new ExecIf("MeasurementTypeOptTact == 1"),
                new ExecDefineVariable("AvoidanceMove"), // avoidance movement selection
                new ExecEndif(),
                // point 2
                new ExecCopyCS("ORIGINALCS"), // save original CS
                new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys), // is relative measurement
                new ExecIf("MeasurementTypeOptTact == 1"),
                new ExecMoveCSToTheoPoint("ALIGN1",DP1.TheoCoord), // first alignment
                new ExecAlignToTheNearestAxis("ALIGN01", "ALIGN02", DP1.TheoVector, DP1.TheoVector),
                new ExecAlignToTheNearestAxis("ALIGN03", "ALIGN04", SliceCAD.Vector, SliceCAD.Vector),
                new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"), // avoidance movement selection
                new ExecMovePoint("SAFEMOVEPNT3"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"), // avoidance movement selection
                new ExecMovePoint("SAFEMOVEPNT3"),
                new ExecEndif(),
                new ExecMovePoint("SAFEMOVEPNT1"),
                // point 3
                new ExecMoveCSToTheoPoint("ALIGN2",P1.TheoCoord), // second alignment
                new ExecMeasurePoint(P1), // measure point
                // point 4
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN3",P1), // third alignment
                new ExecMovePoint("SAFEMOVEPNT1"),
                new ExecMovePoint("SAFEMOVEPNT3"),
                new ExecMovePoint("SAFEMOVEPNT2"),
                new ExecMeasurePoint(P2), // measure point
                new ExecConstCornerPoint("PLANE1", "PLANE2", "LINE1", "PLANE3", P1, P2, DP4), // point is computed
                new ExecMoveCSToPoint("ALIGN4",DP4),
                new ExecMovePoint("SAFEMOVEPNT2"),
                // point 5
                new ExecMeasurePoint(DP13),// measure point
                new ExecMovePoint("SAFEMOVEPNT2"),
                new ExecMovePoint("SAFEMOVEPNT3"),
                // point 6
                new ExecMeasurePoint(DP14),
                new ExecMovePoint("SAFEMOVEPNT3"),
                new ExecMovePoint("SAFEMOVEPNT1"),
                // point 7
                new ExecMeasurePoint(DP12),
                new ExecMovePoint("SAFEMOVEPNT1"),
                new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT3"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT3"),
                new ExecEndif(),
                new ExecEndif(),
                //scan
                new ExecIf("MeasurementTypeOptTact != 1", false),
                new ExecScanBN(P1,P2,DP12,DP13,DP14,DP5,SliceCAD,
                    nameof(ICmd.PointCloudName),
                    nameof(ICmd.SphereDiameter),
                    nameof(ICmd.SmoothingFactor),
                    nameof(ICmd.MaxDistBetweenPoints),
                    nameof(ICmd.MaxAvgDistance),
                    nameof(ICmd.ForceComputation)),
                new ExecEndif(),
                new ExecRecallCS("ORIGINALCS"), // go back to original cs
                new ExecConstCastPoint(DP1, DP12),
                new ExecConstCastPoint(DP2, DP13),
                new ExecConstCastPoint(DP3, DP14),
                new ExecTextToOutput(DP1),
                new ExecDimension(DP1),
                new ExecTextToOutput(DP2),
                new ExecDimension(DP2),
                new ExecTextToOutput(DP3),
                new ExecDimension(DP3),
                new ExecCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef")),
                new ExecIf("MeasurementTypeOptTact == 1", false),
                new ExecConstCornerPoint("PLANE11", "PLANE12", "LINE11", "PLANE13", DP3, DP2, DP5),
                new ExecEndif(),
                new ExecTextToOutput(DP5),
                new ExecDimension(DP5),
                new ExecLabelEnd(DP1),
            };
        }
        /// <summary>
        /// Yields one comment update per visible point, reading each point's T3 name. Here DP4 is
        /// DP4FeatureID, not the hidden _DP4_ID. The list is appended to the CAD selection,
        /// automation and dialog command lists.
        /// </summary>
        private IEnumerable<ICADSelectionCommand> DefineUpdateCommentsList(QuataBex cmd)
        {
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo DP3 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
            MeasurePointInfo DP4 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");

            return new CADSelectionCommands(cmd, "UpdateCommentsList")
            {
                new CADSelectUpdateCommentMP(DP1, DP1.T3),
                new CADSelectUpdateCommentMP(DP2, DP2.T3),
                new CADSelectUpdateCommentMP(DP3, DP3.T3),
                new CADSelectUpdateCommentMP(DP4, DP4.T3),
            };
        }

        /// <summary>
        /// P1 to P3 here are FIRSTID, SECONDID and THIRDID, not the PPP points. The formulas are
        /// strings interpolated with the points' variable names, so they read whatever theoretical
        /// values exist when CADSelectFormula runs.
        /// </summary>
        private IEnumerable<ICADSelectionCommand> DefineSafePointCalculationList(QuataBex cmd)
        {
            PerimeterPointInfo P1 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo P2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            MeasurePointInfo P3 = cmd.GetMeasurePointInfoFromId("THIRDID");

            var commands = new CADSelectionCommands(cmd, "SafePointCalculation");

            // SAFEMOVEPNT1 starts at the point returned by CalculatePlanePlaneIntersectionPoint
            // for the planes through FIRSTID and THIRDID.
            commands.Add(new CADSelectFormula($"SAFEMOVEPNT1 = Cmd.CADManager.CalculatePlanePlaneIntersectionPoint({P1.TheoCoord}, {P1.TheoVector}, {P3.TheoCoord}, {P3.TheoVector})"));
            // Shifts that point along the average of the two normals times MaxSafeDistanceAT. For
            // normals (0,0,1) and (1,0,0) the average is (0.5,0,0.5), about 0.707 long. With a
            // distance of 10 the shift is (5,0,5), about 7.07 rather than 10.
            commands.Add(new CADSelectFormula($"SAFEMOVEPNT1 += (({P1.TheoVector} + {P3.TheoVector})*0.5)*Cmd.MaxSafeDistanceAT"));
            commands.Add(new CADSelectFormula($"SAFEMOVEPNT2 = Cmd.CADManager.CalculatePlanePlaneIntersectionPoint({P2.TheoCoord}, {P2.TheoVector}, {P3.TheoCoord}, {P3.TheoVector})"));
            commands.Add(new CADSelectFormula($"SAFEMOVEPNT2 += (({P2.TheoVector} + {P3.TheoVector})*0.5)*Cmd.MaxSafeDistanceAT"));
            // SAFEMOVEPNT3 lies straight off THIRDID along its own vector. For a point at (0,0,0),
            // vector (0,0,1) and distance 10, it is (0,0,10).
            commands.Add(new CADSelectFormula($"SAFEMOVEPNT3 = {P3.TheoCoord} + {P3.TheoVector} * Cmd.MaxSafeDistanceAT"));

            return commands;
        }

        /// <summary>
        /// The geometry block is skipped when ExecuteFlag is DataOnly. Its order matters: runoutPt2
        /// is derived from runoutPt1, the perimeter points need their runout point, and each corner
        /// needs both inputs. The copies into DP1 to DP3 and CenterDef sit outside the block, so in
        /// DataOnly they copy the existing FIRSTID to THIRDID values.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            PerimeterPointInfo P1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo P2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo DP12 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo DP13 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            MeasurePointInfo DP14 = cmd.GetMeasurePointInfoFromId("THIRDID");
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo DP3 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
            MeasurePointInfo DP4 = cmd.GetMeasurePointInfoFromId("_DP4_ID");
            MeasurePointInfo DP5 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint runoutPt1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runoutPt2 = cmd.GetEdgePointInfoFromId("Runout2");

            var commands = new CADSelectionCommands(cmd)
            {
                new CADSelectSliceCAD("error during slicing CAD", Color.Black),
                new CADSelectSliceInWorkplaneCADCalculate(SliceCAD, "SliceCADInWorkplane", "error during slicing CAD"),
                // major alignment
                new CADSelectIf($"Cmd.CADManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly" ),
                new CADSelectRunOutPointOnSurface(runoutPt1, "error during calculation of runout point", Color.Blue, Color.Green),
                new CADSelectPerimeterPoint(P1,runoutPt1,"cannot get first hit",color:Color.Red),
                new CADSelectPerimeterPoint(DP12,runoutPt1,"cannot get first measured point",color:Color.Fuchsia,isUnstablePOI:true),
                new CADSelectRunOutPointOnSurface2(runoutPt2, runoutPt1,"error during calculation of runout point", Color.Blue, Color.Green),
                new CADSelectPerimeterPoint(P2,runoutPt2,"cannot get second hit",color:Color.Orange),
                new CADSelectPerimeterPoint(DP13,runoutPt2,"cannot get second measured point",color:Color.Brown,isUnstablePOI:true),
                new CADSelectTangentPoint(runoutPt1, DP14, "error during calculation of tg point", Color.Black, false, false),
                new CADSelectCornerPoint(P1, P2, DP4),
                new CADSelectCornerPoint(DP14, DP13, DP5),
                new CADSelectEndif(),
                // core
                new CADSelectCopyPoint(DP12, DP1, false),
                new CADSelectCopyPoint(DP13, DP2, false),
                new CADSelectCopyPoint(DP14, DP3, false),
                new CADSelectCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
            };
            // Appended after the geometry because the formulas read the theoretical values of
            // FIRSTID, SECONDID and THIRDID computed above.
            commands.AddRange(DefineSafePointCalculationList(cmd));
            commands.AddRange(DefineUpdateCommentsList(cmd));
            return commands;
        }

        /// <summary>
        /// Recomputes only the slice and the two runout points. It sets the selection point first
        /// from FIRSTID and then from SECONDID. The perimeter, tangent and corner points are left
        /// untouched.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            PerimeterPointInfo DP12 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo DP13 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint runoutPt1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runoutPt2 = cmd.GetEdgePointInfoFromId("Runout2");

            var commands = new CADSelectionCommands(cmd)
            {
                new CADSelectSetSelectionPoint(DP12, "error during calculation of slice via update"),
                new CADSelectSliceCAD("error during slicing CAD", Color.Black),
                new CADSelectSliceInWorkplaneCADCalculate(SliceCAD, "SliceCADInWorkplane", "error during slicing CAD"),
                new CADSelectRunOutPointOnSurface(runoutPt1, "error during calculation of runout point", Color.Blue, Color.Green),
                new CADSelectSetSelectionPoint(DP13, "error during calculation of slice via update"),
                new CADSelectRunOutPointOnSurface(runoutPt2, "error during calculation of runout point", Color.Blue, Color.Green),
            };
            return commands;
        }

        /// <summary>
        /// Copies in the opposite direction to DefineCadSelection: the visible DP1 to DP3 are
        /// written into FIRSTID to THIRDID. Before that, both runout points are invalidated. The
        /// _DP4_ID corner is then rebuilt from PPP1/PPP2 (here P4 and P5), and the slice is
        /// recomputed from FIRSTID and SECONDID.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            PerimeterPointInfo P1 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo P2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            MeasurePointInfo P3 = cmd.GetMeasurePointInfoFromId("THIRDID");
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo DP3 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
            MeasurePointInfo DP4 = cmd.GetMeasurePointInfoFromId("_DP4_ID");
            PerimeterPointInfo P4 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo P5 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint runoutPt1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runoutPt2 = cmd.GetEdgePointInfoFromId("Runout2");

            var commands = new CADSelectionCommands(cmd)
            {
                new CADSelectInvalidateRunOut(runoutPt1),
                new CADSelectInvalidateRunOut(runoutPt2),
                // major alignment
                new CADSelectCopyPoint(DP1, P1, false),
                new CADSelectCopyPoint(DP2, P2, false),
                new CADSelectCopyPoint(DP3, P3, false),
                new CADSelectCornerPoint(P4, P5, DP4),
                new CADSelectSliceCADCalculate2(P1, P2, SliceCAD),
                // core
                new CADSelectCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
            };
            // The safe points are computed after the copies, so they use the values just taken
            // from DP1 to DP3.
            commands.AddRange(DefineSafePointCalculationList(cmd));
            commands.AddRange(DefineUpdateCommentsList(cmd));
            return commands;
        }

        /// <summary>
        /// Maps the former stored ids of the two hidden perimeter points to the ids registered in
        /// DefineInternalDatatypes. The new names must match those Id strings exactly.
        /// </summary>
        protected override void DefineRenameProperties(IRenameProperties renameProperties)
        {
            // DON'T REMOVE FOR BACK COMPATIBILITY!
            renameProperties.Add("PPP1_ID", "PPP1FeatureID");
            renameProperties.Add("PPP2_ID", "PPP2FeatureID");
        }

        /// <summary>
        /// Draws only when MeasurementTypeOptTact is not 1. For each of the five probed points,
        /// when ShowOpticalParameter is set, it draws two circles (arguments 2 and -2) and the
        /// segregated points, all sized by SphereDiameter. Measured points are drawn under
        /// ShowMeasuredPoints with their size and tolerance settings.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            PerimeterPointInfo P1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo P2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo DP12 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo DP13 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            MeasurePointInfo DP14 = cmd.GetMeasurePointInfoFromId("THIRDID");
            var commands = new CADSelectionCommands(cmd)
            {
                new CADSelectIf("MeasurementTypeOptTact != 1"),
                new CADSelectIf("ShowOpticalParameter"),
                // PP1
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, P1, "SphereDiameter", 2, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, P1, "SphereDiameter", -2, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, P1, "SphereDiameter", "", "", Color.Orange ),
                // PP2
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, P2, "SphereDiameter", 2, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, P2, "SphereDiameter", -2, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, P2, "SphereDiameter", "", "", Color.Orange ),
                // AX1
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP12, "SphereDiameter", 2, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP12, "SphereDiameter", -2, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, DP12, "SphereDiameter", "", "", Color.Orange ),
                // AX2
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP13, "SphereDiameter", 2, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP13, "SphereDiameter", -2, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, DP13, "SphereDiameter", "", "", Color.Orange ),
                // AX3
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP14, "SphereDiameter", 2, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP14, "SphereDiameter", -2, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, DP14, "SphereDiameter", "", "", Color.Orange ),
                new CADSelectEndif(), // opt
                new CADSelectIf("ShowMeasuredPoints"),
                new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
                new CADSelectEndif(),
                new CADSelectEndif(),// nom
            };
            // Appended after the closing CADSelectEndif, so the comment updates run in every
            // measurement mode.
            commands.AddRange(DefineUpdateCommentsList(cmd));
            return commands;
        }
    }
}
