/*
 * Declares the variables, point entries and command lists of one measurement feature, and hands
 * each of them to the InitFeature base through an overridden Define method. CAD selection slices
 * the model and finds a runout edge point. From that point it derives the perimeter, tangent and
 * middle points, then the computed point DP5 and the safe travel points. Execution probes the hits
 * when MeasurementTypeOptTact is 1 and otherwise passes the same points to a scan step. It then
 * constructs, prints and dimensions the visible points. The command methods look their point
 * entries up by string Id, so renaming an Id such as DP3FeatureID means renaming it at every
 * lookup.
 */
#region Using ...

using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;

#endregion

// ReSharper disable ArrangeMethodOrOperatorBody
// ReSharper disable InconsistentNaming

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Most points come in pairs: a hidden underscore entry (such as _DP2FeatureID), which is
    /// selected and measured, and a visible entry (DP2FeatureID), which carries the tolerances,
    /// dimension names and reported result.
    /// </summary>
    internal class VWBP : InitFeature
    {
        /// <summary>
        /// Builds every named variable this feature owns. Later commands reach these only through
        /// their Id strings, inside formulas, ExecIf and CADSelectIf conditions, and lookups.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // These defaults drive the execution branches. MeasurementTypeOptTact 1 selects
            // probing, and AvoidanceMove 1 sends the probe through SAFEMOVEPNT_MIDPT both before
            // the first hit and after the last. PointCloudName, SphereDiameter, SmoothingFactor,
            // MaxDistBetweenPoints, MaxAvgDistance and ForceComputation are passed by name to the
            // scan step. ShowOpticalParameter, ShowMeasuredPoints, PointSizeMP, PlusTolMP and
            // MinusTolMP are read by the dialog drawing. The two PerimeterPointInfo entries added
            // next are the first hit PPP1 and the hidden _DP1, whose CounterOffset is 101.
            var list = new List<BaseDatatype>
                {
                    new DataString {Id = "FEATURE_TEMPLATE", Value = "BP.xml"},
                    new DataString {Id = "FEATURE_IDPREFIX", Value = "BP"},
                    new DataString {Id = "CounterName", Value = "VWMP"},
                    new DataString {Id = "ACTIVEALIGNMENTNAME", Value = ""},
                    new DataInteger {Id = "SINGLECLICK", Value = 0},
                    new DataBool {Id = "SnapToGrid", Value = false},
                    new DataBool {Id = "SNAPTOCUTPLANE", Value = false},
                    new DataDouble {Id = "SliceRotationAngle", Value = 0.0},
                    new DataInteger {Id = "MultiClickCounter", Value = 1},
                    new DataDouble {Id = "SafeDistance", Value = 2},
                    new DataPoint {Id = "TheoCenter"},
                    new DataInteger {Id = "NumberOfIDs", Value = 5},
                    new DataInteger {Id = "AvoidanceMove", Value = 1},
                    new DataInteger {Id = "ThicknessToggle", Value = 1},
                    new DataBool {Id = "ShowOpticalParameter", Value = false},
                    new DataBool {Id = "HasUserClickedOnCAD", Value = false},
                    new DataInteger {Id = "CADCutoffDistance", Value = 0},
                    new DataInteger {Id = "SliceCADInWorkplane", Value = 0},
                    new BasicPoint("SliceCAD"),
                    new DataInteger {Id = "MeasurementTypeOptTact", Value = 1}, // per default CONTACT
                    new DataString {Id = "MeasurementTypeDescr", Value = "CONTACT"},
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
                    new EdgePoint()
                        {
                            Id = "Runout1",
                            Name = "R1",
                            TheoCoord = "RUNOUTPNT1THEOCENTER", TheoVector = "RUNOUTPNT1THEOVECTOR",
                            TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
                            Valid = "R1Valid", Color = "R1Color", EdgeColor = "R1EdgeColor"
                        },
                    new DataColor {Id = "DP5Color", Value = Color.SpringGreen},
                };
            //PPP Job Point
            list.Add(new PerimeterPointInfo()
            {
                Name = "TempPoint1",
                Id = "PPP1FeatureID",
                Skip = "PPP1SKIP",

                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                Distance = new DataDouble { Id = "PPP1DISTANCE", Value = 3 },
                TheoCoord = "PPP1TheoCenter", TheoVector = "PPP1TheoVector", ReportVector = "PPP1TheoReportVector",
                MeasCoord = "PPP1MeasCenter", MeasVector = "PPP1MeasVector",
                IsDrawable = false,
                Color = "PPP1Color"
            });
            //Runout Job Point
            list.Add(new PerimeterPointInfo()
            {
                Name = "TempPoint2",
                Id = "_DP1FeatureID",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                Distance = new DataDouble { Id = "DP1DISTANCE", Value = 1 },
                TheoCoord = "DP1TheoCenter", TheoVector = "DP1TheoVector", ReportVector = "DP1TheoReportVector",
                MeasCoord = "DP1MeasCenter", MeasVector = "DP1MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color = "DP1Color",
                CounterOffset = new DataInteger { Id = "_DP1CounterOffset", Value = 101 }
            });
            // Visible DP1 is never passed to ExecMeasurePoint. Execution fills it from _DP1
            // through ExecConstCastPoint, then prints and dimensions it, and its T3 variable feeds
            // the comment update. CanBeSkipped is false here and for DP2, but true for DP3 and
            // DP4.
            list.Add(new MeasurePointInfo()
            {
                Name = "TempPoint3",
                Id = "DP1FeatureID",
                Skip = "DP1SKIP", CanBeSkipped = new DataBool {Id = "DP1CanBeSkipped", Value = false},

                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP1TheoCenter", TheoVector = "DP1TheoVector", ReportVector = "DP1TheoReportVector",
                MeasCoord = "DP1MeasCenter", MeasVector = "DP1MeasVector", T1 = "DP1T1", T2 = "DP1T2", T3 = "DP1T3",
                ERule = "DP1ERuleString",
                DimensionName = "DP1DimensionID",
                LowerToleranceX = "DP1minusTol_X", UpperToleranceX = "DP1plusTol_X",
                LowerToleranceY = "DP1minusTol_Y", UpperToleranceY = "DP1plusTol_Y",
                LowerToleranceZ = "DP1minusTol_Z", UpperToleranceZ = "DP1plusTol_Z",
                LowerToleranceRT = "DP1minusTol_RT", UpperToleranceRT = "DP1plusTol_RT",
                IsDimensionX = "DP1IsDimensionX",
                IsDimensionY = "DP1IsDimensionY",
                IsDimensionZ = "DP1IsDimensionZ",
                IsDimensionRT = "DP1IsDimensionRT",
                IsVisibleInDialog = true,
                IsDrawable = true,
                Color = "DP1Color",
                CounterOffset = new DataInteger { Id = "DP1CounterOffset", Value = 0 }
            });

            // Second hit PPP2, hidden from the dialog. Its theoretical values are copied from the
            // visible DP2 during CAD selection. Its coordinate and vector feed the safe-point
            // formulas and the DP5 plane intersection.
            list.Add(new MeasurePointInfo()
            {
                Name = "TempPoint4",
                Id = "PPP2FeatureID",

                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "PPP2TheoCenter", TheoVector = "PPP2TheoVector", ReportVector = "PPP2TheoReportVector",
                MeasCoord = "PPP2MeasCenter", MeasVector = "PPP2MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color = "PPP2Color"
            });
            // Hidden _DP2, measured as the fourth hit. Each hidden CounterOffset is its visible
            // partner's offset plus 101: DP2 has 1, so _DP2 has 102, and DP1 has 0, so _DP1 has
            // 101.
            list.Add(new MeasurePointInfo()
            {
                Name = "TempPoint5",
                Id = "_DP2FeatureID",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP2TheoCenter", TheoVector = "DP2TheoVector", ReportVector = "DP2TheoReportVector",
                MeasCoord = "DP2MeasCenter", MeasVector = "DP2MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color = "DP2Color",
                CounterOffset = new DataInteger { Id = "_DP2CounterOffset", Value = 102 }
            });
            // Visible DP2: no Skip check guards its cast, print or dimension in execution, so it
            // is produced in both measurement modes.
            list.Add(new MeasurePointInfo()
            {
                Name = "TempPoint6",
                Id = "DP2FeatureID",
                Skip = "DP2SKIP", CanBeSkipped = new DataBool {Id = "DP2CanBeSkipped", Value = false},

                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP2TheoCenter", TheoVector = "DP2TheoVector", ReportVector = "DP2TheoReportVector",
                MeasCoord = "DP2MeasCenter", MeasVector = "DP2MeasVector", T1 = "DP2T1", T2 = "DP2T2", T3 = "DP2T3",
                ERule = "DP2ERuleString",
                DimensionName = "DP2DimensionID",
                LowerToleranceX = "DP2minusTol_X", UpperToleranceX = "DP2plusTol_X",
                LowerToleranceY = "DP2minusTol_Y", UpperToleranceY = "DP2plusTol_Y",
                LowerToleranceZ = "DP2minusTol_Z", UpperToleranceZ = "DP2plusTol_Z",
                LowerToleranceRT = "DP2minusTol_RT", UpperToleranceRT = "DP2plusTol_RT",
                IsDimensionX = "DP2IsDimensionX",
                IsDimensionY = "DP2IsDimensionY",
                IsDimensionZ = "DP2IsDimensionZ",
                IsDimensionRT = "DP2IsDimensionRT",
                IsVisibleInDialog = true,
                IsDrawable = true,
                Color = "DP2Color",
                CounterOffset = new DataInteger { Id = "DP2CounterOffset", Value = 1 }
            });

            // Hidden _DP3, probed only when the visible DP3's skip variable is 0. SAFEMOVEPNT_TG1
            // and SAFEMOVEPNT_TG1_C are computed from this entry's theoretical coordinate and
            // vector.
            list.Add(new MeasurePointInfo()
            {
                Name = "TempPoint7",
                Id = "_DP3FeatureID",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP3TheoCenter", TheoVector = "DP3TheoVector", ReportVector = "DP3TheoReportVector",
                MeasCoord = "DP3MeasCenter", MeasVector = "DP3MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color = "DP3Color",
                CounterOffset = new DataInteger { Id = "_DP3CounterOffset", Value = 103 }
            });
            // Visible DP3 is optional. With its Skip name DP3SKIP, execution builds the condition
            // DP3SKIP == 0, which wraps the probing of _DP3 and the cast, print and dimension of
            // DP3.
            list.Add(new MeasurePointInfo()
            {
                Name = "TempPoint8",
                Id = "DP3FeatureID",
                Skip = "DP3SKIP", CanBeSkipped = new DataBool {Id = "DP3CanBeSkipped", Value = true},


                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP3TheoCenter", TheoVector = "DP3TheoVector", ReportVector = "DP3TheoReportVector",
                MeasCoord = "DP3MeasCenter", MeasVector = "DP3MeasVector", T1 = "DP3T1", T2 = "DP3T2", T3 = "DP3T3",
                ERule = "DP3ERuleString",
                DimensionName = "DP3DimensionID",
                LowerToleranceX = "DP3minusTol_X", UpperToleranceX = "DP3plusTol_X",
                LowerToleranceY = "DP3minusTol_Y", UpperToleranceY = "DP3plusTol_Y",
                LowerToleranceZ = "DP3minusTol_Z", UpperToleranceZ = "DP3plusTol_Z",
                LowerToleranceRT = "DP3minusTol_RT", UpperToleranceRT = "DP3plusTol_RT",
                IsDimensionX = "DP3IsDimensionX",
                IsDimensionY = "DP3IsDimensionY",
                IsDimensionZ = "DP3IsDimensionZ",
                IsDimensionRT = "DP3IsDimensionRT",
                IsVisibleInDialog = true,
                IsDrawable = true,
                Color = "DP3Color",
                CounterOffset = new DataInteger { Id = "DP3CounterOffset", Value = 2 }
            });
            // Hidden _DP4 is the TG2 counterpart of _DP3: it is probed under the DP4 skip
            // condition and is the source of SAFEMOVEPNT_TG2 and SAFEMOVEPNT_TG2_C.
            list.Add(new MeasurePointInfo()
            {
                Name = "TempPoint9",
                Id = "_DP4FeatureID",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP4TheoCenter", TheoVector = "DP4TheoVector", ReportVector = "DP4TheoReportVector",
                MeasCoord = "DP4MeasCenter", MeasVector = "DP4MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color = "DP4Color",
                CounterOffset = new DataInteger { Id = "_DP4CounterOffset", Value = 104 }
            });
            // Visible DP4 is optional in the same way as DP3, with CounterOffset 3.
            list.Add(new MeasurePointInfo()
            {
                Name = "TempPoint10",
                Id = "DP4FeatureID",
                Skip = "DP4SKIP", CanBeSkipped = new DataBool {Id = "DP4CanBeSkipped", Value = true},

                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP4TheoCenter", TheoVector = "DP4TheoVector", ReportVector = "DP4TheoReportVector",
                MeasCoord = "DP4MeasCenter", MeasVector = "DP4MeasVector", T1 = "DP4T1", T2 = "DP4T2", T3 = "DP4T3",
                ERule = "DP4ERuleString",
                DimensionName = "DP4DimensionID",
                LowerToleranceX = "DP4minusTol_X", UpperToleranceX = "DP4plusTol_X",
                LowerToleranceY = "DP4minusTol_Y", UpperToleranceY = "DP4plusTol_Y",
                LowerToleranceZ = "DP4minusTol_Z", UpperToleranceZ = "DP4plusTol_Z",
                LowerToleranceRT = "DP4minusTol_RT", UpperToleranceRT = "DP4plusTol_RT",
                IsDimensionX = "DP4IsDimensionX",
                IsDimensionY = "DP4IsDimensionY",
                IsDimensionZ = "DP4IsDimensionZ",
                IsDimensionRT = "DP4IsDimensionRT",
                IsVisibleInDialog = true,
                IsDrawable = true,
                Color = "DP4Color",
                CounterOffset = new DataInteger { Id = "DP4CounterOffset", Value = 3 }
            });

            // DP5 has no hidden partner and is never probed; IsComputed is true, and unlike DP1 to
            // DP4 IsDrawable is false. CAD selection fills its theoretical and measured values
            // from the _DP1 and PPP2 planes. In contact mode ExecConstCornerPoint receives it,
            // otherwise it is handed to the scan step, and in both modes it is printed and
            // dimensioned.
            list.Add(new MeasurePointInfo()
            {
                Name = "TempPoint11",
                Id = "DP5FeatureID",
                Skip = "DP5SKIP", CanBeSkipped = new DataBool {Id = "DP5CanBeSkipped", Value = false},

                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP5TheoCenter", TheoVector = "DP5TheoVector", ReportVector = "DP5TheoReportVector",
                MeasCoord = "DP5MeasCenter", MeasVector = "DP5MeasVector", T1 = "DP5T1", T2 = "DP5T2", T3 = "DP5T3",
                ERule = "DP5ERuleString",
                DimensionName = "DP5DimensionID",
                LowerToleranceX = "DP5minusTol_X", UpperToleranceX = "DP5plusTol_X",
                LowerToleranceY = "DP5minusTol_Y", UpperToleranceY = "DP5plusTol_Y",
                LowerToleranceZ = "DP5minusTol_Z", UpperToleranceZ = "DP5plusTol_Z",
                LowerToleranceRT = "DP5minusTol_RT", UpperToleranceRT = "DP5plusTol_RT",
                IsDimensionX = "DP5IsDimensionX",
                IsDimensionY = "DP5IsDimensionY",
                IsDimensionZ = "DP5IsDimensionZ",
                IsDimensionRT = "DP5IsDimensionRT",
                IsVisibleInDialog = true,
                IsDrawable = false,
                Color = "DP5Color",
                CounterOffset = new DataInteger { Id = "DP5CounterOffset", Value = 4 },
                IsComputed = new DataBool { Id = "DP5IsComputed", Value = true }
            });
            // Names of temporary coordinate systems. ORIGINALCS holds the system saved before
            // probing and restored after it, and ALIGNRMEAS receives the relative measurement.
            // ALIGN1 is placed at DP1's theoretical point, and ALIGN2 to ALIGN5 at each of the
            // four hits in turn.
            list.Add(new DataString { Id = "ORIGINALCS", Value = "TempAlign0" });
            list.Add(new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            list.Add(new DataString { Id = "ALIGN1", Value = "TempAlign1" });
            list.Add(new DataString { Id = "ALIGN2", Value = "TempAlign2" });
            list.Add(new DataString { Id = "ALIGN3", Value = "TempAlign3" });
            list.Add(new DataString { Id = "ALIGN4", Value = "TempAlign4" });
            list.Add(new DataString { Id = "ALIGN5", Value = "TempAlign5" });
            // The safe travel points start without values. Only the formulas in
            // DefineSafePointCalculationList assign them, so execution moves use whatever the last
            // CAD selection computed.
            list.Add(new DataPoint { Id = "SAFEMOVEPNT_CP_V" });
            list.Add(new DataPoint { Id = "SAFEMOVEPNT_PP1" });
            list.Add(new DataPoint { Id = "SAFEMOVEPNT_PP1_C" });
            list.Add(new DataPoint { Id = "SAFEMOVEPNT_TG1" });
            list.Add(new DataPoint { Id = "SAFEMOVEPNT_TG1_C" });
            list.Add(new DataPoint { Id = "SAFEMOVEPNT_MIDPT" });
            list.Add(new DataPoint { Id = "SAFEMOVEPNT_TG2_C" });
            list.Add(new DataPoint { Id = "SAFEMOVEPNT_TG2" });
            // Plane and line names passed to ExecConstCornerPoint in contact mode, followed by the
            // four names that receive the nearest-axis alignments.
            list.Add(new DataString { Id = "PLANE1", Value = "TempPlane1" });
            list.Add(new DataString { Id = "PLANE2", Value = "TempPlane2" });
            list.Add(new DataString { Id = "LINE1", Value = "TempLine1" });
            list.Add(new DataString { Id = "PLANE3", Value = "TempPlane3" });
            list.Add(new DataString { Id = "ALIGN01", Value = "TempAlign01" });
            list.Add(new DataString { Id = "ALIGN02", Value = "TempAlign02" });
            list.Add(new DataString { Id = "ALIGN03", Value = "TempAlign03" });
            list.Add(new DataString { Id = "ALIGN04", Value = "TempAlign04" });

            // These extensions append further shared variable sets; RMEASTYPE and CenterDef are
            // read by later steps but are not among the entries added above.
            list.AddDatatypesRMeas();

            list.AddDatatypesCenterDef();
            list.AddDatatypesSymmetrical();

            return list;
        }

        /// <summary>
        /// Returns the probing Ids in the order DP1, PPP1, PPP2, DP3, DP4, leaving out DP2 and DP5.
        /// If the PPP1 entry is not a PerimeterPointInfo, the as cast yields null and reading its
        /// Id throws.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            PerimeterPointInfo PPP1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo PPP2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            MeasurePointInfo DP3 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
            MeasurePointInfo DP4 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");

            return new StringList
            {
                Id = "FeatureProbings",
                Items = new SerializableList<string> { DP1.Id, PPP1.Id, PPP2.Id, DP3.Id, DP4.Id}
            };
        }

        /// <summary>
        /// Sets nothing; the starting values come from the initializers in DefineInternalDatatypes.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }

        /// <summary>
        /// Builds the run program between ExecLabelStart and ExecLabelEnd of DP1. Each ExecIf opens
        /// a block closed by its matching ExecEndif, so any edit must keep the pairs balanced.
        /// ORIGINALCS is copied before ExecRMeas2 and the probing block, and it is recalled right
        /// after that block ends. As a result, the scan, construction, print and dimension steps
        /// that follow run in the saved system.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // Underscore entries (held here in DP1, DP2, DP3, DP4) are the ones probed, while the
            // variables ending in real, together with DP5, name the visible entries that receive
            // the results.
            PerimeterPointInfo PPP1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo DP1 = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;
            MeasurePointInfo DP1real = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo PPP2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID");
            MeasurePointInfo DP2real = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo DP3 = cmd.GetMeasurePointInfoFromId("_DP3FeatureID");
            MeasurePointInfo DP4 = cmd.GetMeasurePointInfoFromId("_DP4FeatureID");
            MeasurePointInfo DP3real = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
            MeasurePointInfo DP4real = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            MeasurePointInfo DP5 = cmd.GetMeasurePointInfoFromId("DP5FeatureID");
            // The slice result supplies the vector for the second nearest-axis alignment and is
            // passed to the scan step.
            BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

			// In the probing block the hits come in the order PPP1, PPP2, _DP1, _DP2. _DP3 and
			// _DP4 follow, each only when its skip variable is 0, approached and left through its
			// TG*_C and TG* points. AvoidanceMove controls the extra MIDPT moves: 1 adds one
			// before the first approach and one after the last hit, 2 only before, 3 only after,
			// and any other value neither. DP5 gets a corner construction only in contact mode.
			var executionCommands = new ExecutionCommands(cmd, null, cmd.InternalCmdCreator)
                {
                    new ExecLabelStart(DP1real),

                    //alignment strategy
                    new ExecIf("MeasurementTypeOptTact == 1", false),
                    new ExecDefineVariable("AvoidanceMove"),
                    new ExecEndif(),

                    //save CS
                    new ExecCopyCS("ORIGINALCS"),

					new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys),

					//find points
					//plane approach
					new ExecIf("MeasurementTypeOptTact == 1", false),
                    new ExecMoveCSToTheoPoint("ALIGN1", DP1real.TheoCoord, true),
                    //Alignment01
                    new ExecAlignToTheNearestAxis("ALIGN01", "ALIGN02", DP1real.TheoVector, DP1real.TheoVector),
                    new ExecAlignToTheNearestAxis("ALIGN03", "ALIGN04", SliceCAD.Vector, SliceCAD.Vector),

                    //avoid collisions
                    new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                    new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
                    new ExecEndif(),
                    new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"),
                    new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
                    new ExecEndif(),
                    new ExecMovePoint("SAFEMOVEPNT_PP1_C"),
                    //measure first hit
                    new ExecMeasurePoint(PPP1),
                    new ExecMoveCSToPoint("ALIGN2", PPP1),
                    new ExecMovePoint("SAFEMOVEPNT_PP1"),
                    new ExecMovePoint("SAFEMOVEPNT_PP1_C"),
                    new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
                    //measure second hit
                    new ExecMeasurePoint(PPP2),
                    new ExecMoveCSToPoint("ALIGN3", PPP2),
                    //measure third hit
                    new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
                    new ExecMovePoint("SAFEMOVEPNT_PP1_C"),
                    new ExecMeasurePoint(DP1),
                    new ExecMoveCSToPoint("ALIGN4", DP1),
                    //measure fourth hit
                    new ExecMovePoint("SAFEMOVEPNT_PP1_C"),
                    new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
                    new ExecMeasurePoint(DP2),
                    new ExecMoveCSToPoint("ALIGN5", DP2),
                    //measure additional points
                    new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
                    new ExecIf(DP3real.Skip + " == 0", false),
                    new ExecMovePoint("SAFEMOVEPNT_TG1_C"),
                    new ExecMovePoint("SAFEMOVEPNT_TG1"),
                    new ExecMeasurePoint(DP3),
                    new ExecMovePoint("SAFEMOVEPNT_TG1"),
                    new ExecMovePoint("SAFEMOVEPNT_TG1_C"),
                    new ExecEndif(),
                    new ExecIf(DP4real.Skip + " == 0", false),
                    new ExecMovePoint("SAFEMOVEPNT_TG2_C"),
                    new ExecMovePoint("SAFEMOVEPNT_TG2"),
                    new ExecMeasurePoint(DP4),
                    new ExecMovePoint("SAFEMOVEPNT_TG2"),
                    new ExecMovePoint("SAFEMOVEPNT_TG2_C"),
                    new ExecEndif(),
                    //retract
                    new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                    new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
                    new ExecEndif(),
                    new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"),
                    new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
                    new ExecEndif(),

                    new ExecEndif(),
                    //recall CS
                    new ExecRecallCS("ORIGINALCS"),

					new ExecIf("MeasurementTypeOptTact != 1", false),
                    new ExecScanBP(PPP1, PPP2, DP1, DP2, DP5, DP3real.Skip, DP3, DP4real.Skip, DP4, SliceCAD, "PointCloudName", "SphereDiameter", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation"),
                    new ExecEndif(),
					
                    //calculate intsection
                    new ExecConstCastPoint(DP1real, DP1), new ExecTextToOutput(DP1real), new ExecDimension(DP1real),
                    new ExecConstCastPoint(DP2real, DP2), new ExecTextToOutput(DP2real), new ExecDimension(DP2real),
                    new ExecIf(DP3real.Skip + " == 0", false),
                    new ExecConstCastPoint(DP3real, DP3), new ExecTextToOutput(DP3real), new ExecDimension(DP3real),
                    new ExecEndif(),
                    new ExecIf(DP4real.Skip + " == 0", false),
                    new ExecConstCastPoint(DP4real, DP4), new ExecTextToOutput(DP4real), new ExecDimension(DP4real),
                    new ExecEndif(),
					new ExecIf("MeasurementTypeOptTact == 1", false),
                    new ExecConstCornerPoint("PLANE1", "PLANE2", "LINE1", "PLANE3", DP1real, DP2real, DP5),
                    new ExecEndif(),
                    new ExecTextToOutput(DP5), new ExecDimension(DP5),

                    new ExecCopyPoint(DP1real, cmd.GetBasicPointInfoFromId("CenterDef")),

                    new ExecLabelEnd(DP1real),
                };

			return executionCommands;
        }

        /// <summary>
        /// Updates the comments of the five visible points from each one's T3 variable.
        /// DefineCadSelection, DefineCadSelectionAutomation and DefineDrawCommandsInDialog each
        /// append this list last, after the points it reads have been computed.
        /// </summary>
        CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo DP3 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
            MeasurePointInfo DP4 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            MeasurePointInfo DP5 = cmd.GetMeasurePointInfoFromId("DP5FeatureID");

            var cadSelectionCommands =
                new CADSelectionCommands(cmd, "UpdateCommentsList")
                {
                    new CADSelectUpdateCommentMP(DP1, DP1.T3, true),
                    new CADSelectUpdateCommentMP(DP2, DP2.T3, true),
                    new CADSelectUpdateCommentMP(DP3, DP3.T3, true),
                    new CADSelectUpdateCommentMP(DP4, DP4.T3, true),
                    new CADSelectUpdateCommentMP(DP5, DP5.T3, true)
                };
            return cadSelectionCommands;
        }

        /// <summary>
        /// Computes the safe travel points used by the execution moves. Later formulas read
        /// SAFEMOVEPNT_CP_V, SAFEMOVEPNT_PP1 and SAFEMOVEPNT_MIDPT by name, so those three must be
        /// assigned before any _C point. The locals named DP3real and DP4real hold the hidden _DP3
        /// and _DP4 entries.
        /// </summary>
        CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            PerimeterPointInfo PPP1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            MeasurePointInfo PPP2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            MeasurePointInfo DP3real = cmd.GetMeasurePointInfoFromId("_DP3FeatureID");
            MeasurePointInfo DP4real = cmd.GetMeasurePointInfoFromId("_DP4FeatureID");

            var cadList = new CADSelectionCommands(cmd, "SafePointCalculation");

            // Cross product of the two hit vectors, perpendicular to both: for a PPP1 vector of
            // (0,0,1) and a PPP2 vector of (1,0,0) it is (0,1,0), and swapping the operands flips
            // its sign.
            cadList.Add(new CADSelectFormula(string.Format("SAFEMOVEPNT_CP_V = Cmd.CADManager.CrossProduct({0},{1})", PPP1.TheoVector, PPP2.TheoVector)));
            // Offset from the first hit along its own vector by the retract distance: PPP1 at
            // (10,0,0) with vector (0,0,1) and ProbeRadiusMaxPrehitRetract 5 gives (10,0,5).
            cadList.Add(new CADSelectFormula(string.Format("SAFEMOVEPNT_PP1 = {0} + {1} * Cmd.ProbeRadiusMaxPrehitRetract", PPP1.TheoCoord, PPP1.TheoVector)));
            // Offset from the second hit along its own vector by MaxSafeDistanceAT: PPP2 at
            // (0,0,-5) with vector (1,0,0) and a distance of 20 gives (20,0,-5).
            cadList.Add(new CADSelectFormula(string.Format("SAFEMOVEPNT_MIDPT = {0} + {1} * Cmd.MaxSafeDistanceAT", PPP2.TheoCoord, PPP2.TheoVector)));
            // The call receives CP_V, then PP1 with PPP2's vector, then MIDPT with PPP1's vector,
            // so each start point is paired with the other hit's direction.
            cadList.Add(new CADSelectFormula(string.Format("SAFEMOVEPNT_PP1_C = Cmd.CADManager.IntersectLineLine({0},{1},{2},{3},{4})", "SAFEMOVEPNT_CP_V", "SAFEMOVEPNT_PP1", PPP2.TheoVector, "SAFEMOVEPNT_MIDPT", PPP1.TheoVector)));
            // TG1 and TG1_C repeat the PP1 pattern for _DP3, reusing CP_V, MIDPT and the same two
            // hit vectors for the corner point.
            cadList.Add(new CADSelectFormula(string.Format("SAFEMOVEPNT_TG1 = {0} + {1} * Cmd.ProbeRadiusMaxPrehitRetract", DP3real.TheoCoord, DP3real.TheoVector)));
            cadList.Add(new CADSelectFormula(string.Format("SAFEMOVEPNT_TG1_C = Cmd.CADManager.IntersectLineLine({0},{1},{2},{3},{4})", "SAFEMOVEPNT_CP_V", "SAFEMOVEPNT_TG1", PPP2.TheoVector, "SAFEMOVEPNT_MIDPT", PPP1.TheoVector)));
            // TG2 and TG2_C do the same for _DP4.
            cadList.Add(new CADSelectFormula(string.Format("SAFEMOVEPNT_TG2 = {0} + {1} * Cmd.ProbeRadiusMaxPrehitRetract", DP4real.TheoCoord, DP4real.TheoVector)));
            cadList.Add(new CADSelectFormula(string.Format("SAFEMOVEPNT_TG2_C = Cmd.CADManager.IntersectLineLine({0},{1},{2},{3},{4})", "SAFEMOVEPNT_CP_V", "SAFEMOVEPNT_TG2", PPP2.TheoVector, "SAFEMOVEPNT_MIDPT", PPP1.TheoVector)));

            return cadList;
        }

        /// <summary>
        /// Interactive CAD selection. It slices the model and finds the runout edge point, derives
        /// the hit and measure points from it, then computes DP5, CenterDef, the safe points and
        /// the comments. Each step reads values written by earlier ones, so the order cannot be
        /// shuffled.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            PerimeterPointInfo PPP1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo DP1 = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;
            MeasurePointInfo DP1real = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo PPP2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID");
            MeasurePointInfo DP2real = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo DP3 = cmd.GetMeasurePointInfoFromId("_DP3FeatureID");
            MeasurePointInfo DP4 = cmd.GetMeasurePointInfoFromId("_DP4FeatureID");
            MeasurePointInfo DP3real = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
            MeasurePointInfo DP4real = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            MeasurePointInfo DP5 = cmd.GetMeasurePointInfoFromId("DP5FeatureID");
            BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");

            var cadSelectionCommands = new CADSelectionCommands(cmd);

            // The slice steps run first because SliceCAD is read by later steps and by execution.
            // The third one also depends on the SliceCADInWorkplane variable, which defaults to 0.
            cadSelectionCommands.Add(new CADSelectSliceCAD("error during slicing CAD", Color.Black));
            cadSelectionCommands.Add(new CADSelectSliceCADCalculate(SliceCAD, "error during slicing CAD"));
            cadSelectionCommands.Add(new CADSelectSliceInWorkplaneCADCalculate(SliceCAD, "SliceCADInWorkplane", "error during slicing CAD"));

            // Runout1 is the edge point that the perimeter points and the tangent and middle
            // points are derived from.
            cadSelectionCommands.Add(new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", Color.Blue, Color.Green));

            // PPP1 and _DP1 are both placed relative to the runout point; only the _DP1 step gets
            // the extra true argument.
            cadSelectionCommands.Add(new CADSelectPerimeterPoint(PPP1, runout1, "cannot get first hit", Color.Red));
            cadSelectionCommands.Add(new CADSelectPerimeterPoint(DP1, runout1, "cannot get first measured point", Color.Orange, true));
            // Carries the _DP1 result into the visible DP1, which execution and CenterDef read
            // later.
            cadSelectionCommands.Add(new CADSelectCopyPoint(DP1, DP1real));

            // The tangent and middle step takes the visible DP2, DP3 and DP4. The copies below
            // then pass their values on to PPP2, _DP2, _DP3 and _DP4, so PPP2 and _DP2 share one
            // theoretical point.
            cadSelectionCommands.Add(new CADSelectTangentAndMidPoints(runout1, DP2real, DP3real, DP4real, "error during calculation of middle and tangent points", Color.Black, Color.Fuchsia, Color.Indigo, false));
            cadSelectionCommands.Add(new CADSelectCopyPoint(DP2real, PPP2));
            cadSelectionCommands.Add(new CADSelectCopyPoint(DP2real, DP2));
            cadSelectionCommands.Add(new CADSelectCopyPoint(DP3real, DP3));
            cadSelectionCommands.Add(new CADSelectCopyPoint(DP4real, DP4));

            // DP5's theoretical coordinate is the intersection point computed from _DP1 and PPP2,
            // each given by a coordinate and a vector. The next line sets DP5's vector to the
            // cross product of those vectors, which runs along the line where two planes meet when
            // the vectors are their normals.
            cadSelectionCommands.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.CalculatePlanePlaneIntersectionPoint({1},{2},{3},{4})", DP5.TheoCoord, DP1.TheoCoord, DP1.TheoVector, PPP2.TheoCoord, PPP2.TheoVector)));
            cadSelectionCommands.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.CrossProduct({1},{2})", DP5.TheoVector, DP1.TheoVector, PPP2.TheoVector)));
            // The same pair of formulas fills DP5's measured coordinate and vector from the
            // measured values of _DP1 and PPP2.
            cadSelectionCommands.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.CalculatePlanePlaneIntersectionPoint({1},{2},{3},{4})", DP5.MeasCoord, DP1.MeasCoord, DP1.MeasVector, PPP2.MeasCoord, PPP2.MeasVector)));
            cadSelectionCommands.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.CrossProduct({1},{2})", DP5.MeasVector, DP1.MeasVector, PPP2.MeasVector)));

            // CenterDef takes DP1's values here, and execution repeats this copy at its end, so
            // after a run CenterDef follows the measured DP1.
            cadSelectionCommands.Add(new CADSelectCopyPoint(DP1real, cmd.GetBasicPointInfoFromId("CenterDef")));

            // The safe points come after every theoretical point they read, and the comment update
            // comes last.
            cadSelectionCommands.AddRange(DefineSafePointCalculationList(cmd));
            cadSelectionCommands.AddRange(DefineUpdateCommentsList(cmd));
            return cadSelectionCommands;
        }

        /// <summary>
        /// Short refresh: it sets the selection point from _DP1, reslices and recomputes the runout
        /// point, without rebuilding the other points, the safe moves or the comments.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            PerimeterPointInfo DP1 = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;
            BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");

            var cadSelectionCommands = new CADSelectionCommands(cmd)
                {
                    new CADSelectSetSelectionPoint(DP1, "error during calculation of slice via update"),
                    new CADSelectSliceCAD("error during slicing CAD", Color.Black),
                    new CADSelectSliceCADCalculate(SliceCAD, "error during slicing CAD"),
                    new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", Color.Blue, Color.Green)
                };
            return cadSelectionCommands;
        }

        /// <summary>
        /// Automation path that starts from the stored visible points. It invalidates the runout
        /// point and copies the visible values into the hidden and hit entries. The slice is then
        /// recomputed from _DP1 and PPP2, and the safe points and comments are rebuilt as in
        /// DefineCadSelection.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            PerimeterPointInfo DP1 = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;
            MeasurePointInfo DP1real = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo PPP2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID");
            MeasurePointInfo DP2real = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo DP3 = cmd.GetMeasurePointInfoFromId("_DP3FeatureID");
            MeasurePointInfo DP4 = cmd.GetMeasurePointInfoFromId("_DP4FeatureID");
            MeasurePointInfo DP3real = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
            MeasurePointInfo DP4real = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");

            // Here DP1 to DP4 are the copy sources, the reverse of DefineCadSelection, so their
            // stored values overwrite the hidden entries before the slice is recalculated from
            // them.
            var cadSelectionCommands = new CADSelectionCommands(cmd)
                {
                    new CADSelectInvalidateRunOut(runout1),
                    new CADSelectCopyPoint(DP1real, DP1),
                    new CADSelectCopyPoint(DP2real, PPP2),
                    new CADSelectCopyPoint(DP2real, DP2),
                    new CADSelectCopyPoint(DP3real, DP3),
                    new CADSelectCopyPoint(DP4real, DP4),
                    new CADSelectSliceCADCalculate2(DP1, PPP2, SliceCAD),

                    new CADSelectCopyPoint(DP1real, cmd.GetBasicPointInfoFromId("CenterDef"))
                };

            cadSelectionCommands.AddRange(DefineSafePointCalculationList(cmd));
            cadSelectionCommands.AddRange(DefineUpdateCommentsList(cmd));

            return cadSelectionCommands;
        }

        /// <summary>
        /// Dialog drawing, all inside the non-contact condition. With ShowOpticalParameter set,
        /// PPP1, _DP1, PPP2, _DP2 and _DP3 each get two yellow circles sized by SphereDiameter, one
        /// with +2 and one with -2, plus their segregated points in orange. With ShowMeasuredPoints
        /// set, the measured points are drawn with PointSizeMP, PlusTolMP and MinusTolMP.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            PerimeterPointInfo PPP1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo DP1 = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;
            MeasurePointInfo PPP2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID");
            MeasurePointInfo DP3real = cmd.GetMeasurePointInfoFromId("_DP3FeatureID");

            // Each CADSelectEndif closes the innermost open CADSelectIf. The first two close the
            // ShowOpticalParameter and ShowMeasuredPoints blocks, and the last one closes the
            // outer MeasurementTypeOptTact != 1 block.
            var cadSelectionCommands = new CADSelectionCommands(cmd)
                {
                    new CADSelectIf("MeasurementTypeOptTact != 1"),

                    new CADSelectIf("ShowOpticalParameter"),

                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, PPP1, "SphereDiameter", +2, Color.Yellow),
                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, PPP1, "SphereDiameter", -2, Color.Yellow),
                    new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, PPP1, "SphereDiameter", "", "", Color.Orange),

                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP1, "SphereDiameter", +2, Color.Yellow),
                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP1, "SphereDiameter", -2, Color.Yellow),
                    new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, DP1, "SphereDiameter", "", "", Color.Orange),

                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, PPP2, "SphereDiameter", +2, Color.Yellow),
                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, PPP2, "SphereDiameter", -2, Color.Yellow),
                    new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, PPP2, "SphereDiameter", "", "", Color.Orange),

                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP2, "SphereDiameter", +2, Color.Yellow),
                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP2, "SphereDiameter", -2, Color.Yellow),
                    new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, DP2, "SphereDiameter", "", "", Color.Orange),

                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP3real, "SphereDiameter", +2, Color.Yellow),
                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, DP3real, "SphereDiameter", -2, Color.Yellow),
                    new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, DP3real, "SphereDiameter", "", "", Color.Orange),

                    new CADSelectEndif(),

                    new CADSelectIf("ShowMeasuredPoints"),
                    new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
                    new CADSelectEndif(),
                    
                    new CADSelectEndif(),
                };

            // The comment update sits outside every CADSelectIf block here, so it also runs in
            // contact mode.
            cadSelectionCommands.AddRange(DefineUpdateCommentsList(cmd));

            return cadSelectionCommands;
        }
    }
}
