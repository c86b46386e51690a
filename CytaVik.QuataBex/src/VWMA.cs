/*
 * Defines one measurement feature that pairs two points clicked on the CAD with two runout edge
 * points and a flush-and-gap result. DefineInternalDatatypes registers every value the feature
 * uses under a string id. The other overrides fetch those objects again from the command by id and
 * chain them into ordered command lists. Interactive CAD selection takes the two points over two
 * alternating clicks, tracked by MultiClickCounter, and slices the CAD after each click; the
 * automation lists replay or drop the same points without clicks. Execution scans the point cloud,
 * builds cast points from each clicked point and its runout point, dimensions the gap against DP1,
 * and copies DP1 to CenterDef.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Utils;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Every Define override gets the owning command and looks records up by the ids registered in
    /// DefineInternalDatatypes. Those ids also appear inside formula and condition strings such as
    /// "MultiClickCounter = 2" and "ShowMeasuredPoints". If an id is renamed, every lookup and
    /// every formula string that names it must be renamed as well.
    /// </summary>
    internal class VWMA : InitFeature
    {
        /// <summary>
        /// The list order is declaration order only; records are found later by id, not by
        /// position, through calls such as GetMeasurePointInfoFromId and GetEdgePointInfoFromId.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // These defaults set up the two-click state. MultiClickCounter starts at 1 with a
            // maximum of 2, and ClickOnCadCounter starts at 0; DefineCadSelectionReset writes the
            // same two values back. MeasurementTypeOptTact is 2, so the dialog draw condition
            // "MeasurementTypeOptTact != 1" holds by default. The two EdgePoint entries at the end
            // name R1Color/R1EdgeColor (blue, green) and R2Color/R2EdgeColor (magenta, brown), the
            // same colors the CAD selection passes when it draws runout 1 and runout 2.
            var intTypes = new List<BaseDatatype>()
            {
                new DataString() { Id = "FEATURE_TEMPLATE", Value = "MA.xml"},
                new DataString() { Id = "FEATURE_IDPREFIX", Value = "MA"},
                new DataString() { Id = "CounterName", Value = "VWMP"},
                new DataString() { Id = "ACTIVEALIGNMENTNAME", Value = ""},
                new DataInteger() { Id = "SINGLECLICK", Value = 0},
                new DataBool() { Id = "SnapToGrid", Value = false},
                new DataBool() { Id = "SNAPTOCUTPLANE", Value = false},
                new DataDouble() { Id = "SliceRotationAngle", Value = 0},
                new DataInteger() { Id = "SliceCADInWorkplane", Value = 0},
                new DataBool() { Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE", Value = false},
                new DataBool() { Id = "SingleClickSelection", Value = false},
                new DataInteger() { Id = "MultiClickCounter", Value = 1},
                new DataBool() { Id = "ISMULTICLICKCOUNTER", Value = true},
                new DataInteger() { Id = "MAXIMUMMULTICLICKCOUNTER", Value = 2},
                new DataPoint() { Id = "TheoCenter" },
                new DataInteger() { Id = "NumberOfIDs", Value = 3},
                new DataInteger() { Id = "ThicknessToggle", Value = 1},
                new DataInteger() { Id = "CADCutoffDistance", Value = 0},

                new DataInteger() { Id = "MeasurementTypeOptTact", Value = 2},
                new DataString() { Id = "MeasurementTypeDescr", Value = "LASER"},

                new DataString() { Id = "PointCloudName", Value = ""},
                new DataDouble() { Id = "SphereDiameter", Value = 2.0},
                new DataDouble() { Id = "SmoothingFactor", Value = 0.007},
                new DataDouble() { Id = "MaxDistBetweenPoints", Value = 1.0},
                new DataDouble() { Id = "MaxAvgDistance", Value = 0.3},
                new DataBool() { Id = "ForceComputation", Value = false},

                new DataBool() { Id = "ShowOpticalParameter", Value = false},
                new DataBool() { Id = "ShowMeasuredPoints", Value = false},

                new DataBool() { Id = "HasUserClickedOnCAD", Value = false},

                new BasicPoint("SliceCAD"),
                new BasicPoint("SliceCADGaugeSide"),

                new DataColor() { Id = "R1Color", Value = Color.Blue },
                new DataColor() { Id = "R1EdgeColor", Value = Color.Green },

                new DataColor() { Id = "R2Color", Value = Color.Magenta },
                new DataColor() { Id = "R2EdgeColor", Value = Color.Brown },

                new DataDouble() { Id = "HeightClipping", Value = FGDefaultClippingParams.HEIGHTCLIPPINGVALUE},
                new DataDouble() { Id = "WidthClipping", Value = FGDefaultClippingParams.WIDTHCLIPPINGVALUE},
                new DataDouble() { Id = "LengthClipping", Value = FGDefaultClippingParams.LENGTHCLIPPINGVALUE},

                new DataBool() { Id = "ComputeActualOnMesh", Value = true},
                new DataBool() { Id = "LengthClippingLocked", Value = true},

                new DataInteger() { Id = "ClickOnCadCounter", Value = 0},
                new DataInteger() { Id = "ComputationStrategy", Value = 0},
                new DataDouble() { Id = "ComputationDistance", Value = 0.0},
                new DataBool() { Id = "UpdateFeatureFromStrategy", Value = false},

                new DataDouble() { Id = "PointSizeMP", Value = 1.0},
                new DataDouble() { Id = "PlusTolMP", Value = 0.1},
                new DataDouble() { Id = "MinusTolMP", Value = 0.1},

                new DataBool() { Id = "GraphicalAnalisys", Value = false},

                new EdgePoint() { Id = "Runout1", Name = "R1",
                                    TheoCoord = "RUNOUTPNT1THEOCENTER", TheoVector = "RUNOUTPNT1THEOVECTOR", TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
                                    MeasCoord = "RunoutPnt1MeasCenter", MeasVector = "RunoutPnt1MeasVector",
                                    Valid = "R1Valid", Color = "R1Color", EdgeColor = "R1EdgeColor",
                                    IsDrawable = true },

                new EdgePoint() { Id = "Runout2", Name = "R2",
                                    TheoCoord = "RUNOUTPNT2THEOCENTER",TheoVector = "RUNOUTPNT2THEOVECTOR", TheoEdgeVector = "RUNOUTPNT2THEOEDGEVECTOR",
                                    MeasCoord = "RunoutPnt2MeasCenter",MeasVector = "RunoutPnt2MeasVector",
                                    Valid = "R2Valid", Color = "R2Color", EdgeColor = "R2EdgeColor",
                                    IsDrawable = true },
            };

            // ClickPoint1 has its own id and its own theoretical center and vector (CP1 keys). Its
            // skip, measured, tolerance, dimension and color keys are the DP1 ones, so it shares
            // those values with TempPoint1. DefineCadSelection copies DP1 into it on the first
            // click, draws it red, and invalidates it at the end of the second click.
            intTypes.Add(new MeasurePointInfo()
            {
                Name = "ClickPoint1",
                Id = "CP1FeatureID",
                TheoCoord = "CP1TheoCenter",
                TheoVector = "CP1TheoVector",
                Skip = "DP1SKIP",
                CanBeSkipped = new DataBool() { Id = "DP1CanBeSkipped", Value = false },
                ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0.0 },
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
                CounterOffset = new DataInteger() { Id = "DP1CounterOffset", Value = 0}
            });

            // TempPoint1 is the first clicked point (DP1FeatureID). Its label start and end wrap
            // the execution list, and it is copied to CenterDef at the end of each CAD selection
            // list.
            intTypes.Add(new MeasurePointInfo()
            {
                Name = "TempPoint1",
                Id = "DP1FeatureID",
                Skip = "DP1SKIP",
                CanBeSkipped = new DataBool() { Id = "DP1CanBeSkipped", Value = false },
                ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0.0 },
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
                CounterOffset = new DataInteger() { Id = "DP1CounterOffset", Value = 0}
            });

            // TempPoint2 is the second clicked point, the one taken with the gauge-side selection.
            // It uses only DP2 keys, and its CounterOffset is 1 where DP1's is 0.
            intTypes.Add(new MeasurePointInfo()
            {
                Name = "TempPoint2",
                Id = "DP2FeatureID",
                Skip = "DP2SKIP",
                CanBeSkipped = new DataBool() { Id = "DP2CanBeSkipped", Value = false },
                ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0.0 },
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
                CounterOffset = new DataInteger() { Id = "DP2CounterOffset", Value = 1}
            });

            // The flush-and-gap record carries theoretical and measured distance keys and a single
            // length tolerance pair (L) alongside the X/Y/Z/RT dimension flags. It is passed to
            // the scan, to the gauge-side slice calculation and to ExecDimension together with
            // DP1.
            intTypes.Add(new FlushAndGapInfo()
            {
                Name = "TempPoint5",
                Id = "DP5FeatureID",
                Skip = "DP5SKIP",
                TheoGap = "DP5TheoDistance",
                MeasGap = "DP5MeasDistance",
                DimensionName = "DP5DimensionID",

                TheoCoord = "DP5TheoCenter",
                TheoVector = "DP5TheoVector",
                ReportVector = "DP5TheoReportVector",
                MeasCoord = "DP5MeasCenter",
                MeasVector = "DP5MeasVector",
                ERule = "DP5ERuleString",
                T1 = "DP5T1",
                T2 = "DP5T2",
                T3 = "DP5T5",
                IsVisibleInDialog = true,
                UpperToleranceL = "DP5UpperToleranceL",
                LowerToleranceL = "DP5LowerToleranceL",
                IsDimensionL = "DP5IsDimensionL",
                IsDimensionX = "DP5IsDimensionX",
                IsDimensionY = "DP5IsDimensionY",
                IsDimensionZ = "DP5IsDimensionZ",
                IsDimensionRT = "DP5IsDimensionRT",
                CounterOffset = new DataInteger() { Id = "DP5CounterOffset", Value = 0},
                IsDimInfo = "DP5IsDimInfo"
            });

            // ORIGINALCS is added after the point records. The two extension calls that follow
            // then append further shared datatypes to the same list.
            intTypes.Add(new DataString() { Id = "ORIGINALCS", Value = "TempAlign0" });
            intTypes.AddDatatypesRMeas();
            intTypes.AddDatatypesCenterDef();
            // The caller receives the whole list, including whatever the two extension methods
            // appended.
            return intTypes;
        }

        /// <summary>
        /// This feature defines no probings: the list carries only its id and an empty item
        /// collection.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            return new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() };
        }

        protected override void DefineDefaultValues(QuataBex cmd)
        {
            
        }

        /// <summary>
        /// The steps run in the order listed. The label pair on DP1 wraps everything else. The scan
        /// gets the point cloud, smoothing and force-computation settings as datatype ids rather
        /// than values. Each cast step pairs one clicked point with its runout point. The gap
        /// dimension uses DP5 with DP1, and the copy of DP1 to CenterDef comes last.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // The runout lookups use the EdgePoint Ids ("Runout1", "Runout2"), not their short
            // Names ("R1", "R2").
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            var runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            var dp5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");
            
            // The collection initializer adds the steps to ExecutionCommands one by one, so their
            // order here is their order in the list.
            var execCommands = new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {
                new ExecLabelStart(dp1),
                new ExecScanFlushAndGap(dp1, dp2, runout1, runout2, dp5, "PointCloudName", "SmoothingFactor", "ForceComputation"),
                new ExecConstCastPoint(dp1, runout1),
                new ExecConstCastPoint(dp2, runout2),
                new ExecDimension(dp5, dp1),
                new ExecCopyPoint(dp1, cmd.GetBasicPointInfoFromId("CenterDef")),
                new ExecLabelEnd(dp1),
            };
            // The same list instance that the initializer filled is returned.
            return execCommands;
        }

        /// <summary>
        /// Builds a command list from the owning command and a name only. CAD selection, automation
        /// and dialog drawing all append it at their end.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, "UpdateCommentsList");
        }

        /// <summary>
        /// Builds another named list from the owning command and a name only. Interactive selection
        /// and automation append it, but dialog drawing does not.
        /// </summary>
        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, "SafePointCalculation");
        }

        /// <summary>
        /// When UpdateFeatureFromStrategy is true, the list first sets the flag back to false, so
        /// that branch runs once per request. It then recomputes only the gauge-side slice and
        /// runout 2 from the points already stored, without asking for a click. When the flag is
        /// false, the click branch runs instead.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var clickPoint1 = cmd.GetMeasurePointInfoFromId("CP1FeatureID");
            // SliceCAD is fetched by "SliceCAD_ID" and cast with as, so the variable is null if
            // the record is not a BasicPoint.
            var sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            var runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            var dp5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            // Trace of the click branch: MultiClickCounter starts at 1, so the first click sets
            // ClickOnCadCounter to 1, takes DP1, copies it to the red ClickPoint1 marker and
            // slices the CAD, and the closing toggle sets the counter to 2. The second click takes
            // DP2 on the gauge side, then computes the slice, runout 1, the gauge-side slice and
            // runout 2, and invalidates the marker; the toggle then sets the counter back to 1.
            // While Cmd.CADManager.IsDraw is true, both blocks run and the toggle is skipped; the
            // toggle is also skipped while FlippingVector is true.
            var commands = new CADSelectionCommands(cmd, "")
            {
                new CADSelectIf("UpdateFeatureFromStrategy"),
                    new CADSelectFormula("UpdateFeatureFromStrategy = false"),
                    new CADSelectSliceCADGaugeSideCalculate(sliceCAD, runout1, dp1, dp2, runout2, dp5, "error during slicing CAD on gaugeSide", true),
                    new CADSelectRunOutPointForFlushAndGap(runout2, 2, "error during calculation of runout point", Color.Magenta, Color.Brown),
                new CADSelectElse(),
                    new CADSelectIf("MultiClickCounter == 1 || Cmd.CADManager.IsDraw"),
                        new CADSelectFormula("ClickOnCadCounter = 1"),
                        new CADSelectGetSelectionPoint(dp1, "Please select a point on CAD."),
                        new CADSelectCopyPoint(dp1, clickPoint1, false),
                        new CADSelectDrawBasicPoint(clickPoint1, Color.Red, true),
                        new CADSelectSliceCAD("error during slicing CAD", Color.Red),
                        new CADSelectDrawHelperSegment(dp1, Color.Purple),
                    new CADSelectEndif(),

                    new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"),
                        new CADSelectFormula("ClickOnCadCounter = 2"),
                        new CADSelectGetSelectionPointGauge(dp2, "Please select a point on CAD."),
                        new CADSelectSliceCADCalculate(sliceCAD, "error during slicing CAD"),
                        new CADSelectRunOutPointForFlushAndGap(runout1, 1, "error during calculation of runout point", Color.Blue, Color.Green),
                        new CADSelectSliceCADGaugeSide("error during slicing CAD on Gauge side", Color.Red),
                        new CADSelectSliceCADGaugeSideCalculate(sliceCAD, runout1, dp1, dp2, runout2, dp5,"error during slicing CAD on gaugeSide", true),
                        new CADSelectRunOutPointForFlushAndGap(runout2, 2, "error during calculation of runout point",Color.Magenta, Color.Brown),
                        new CADSelectInvalidatePoint(clickPoint1),
                    new CADSelectEndif(),

                    new CADSelectIf("!Cmd.CADManager.IsDraw && !Cmd.CADManager.FlippingVector"),
                        new CADSelectIf("MultiClickCounter == 1"),
                            new CADSelectFormula("MultiClickCounter = 2"),
                        new CADSelectElse(),
                            new CADSelectFormula("MultiClickCounter = 1"),
                        new CADSelectEndif(),
                    new CADSelectEndif(),

                new CADSelectEndif(),
                new CADSelectCopyPoint(dp1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
            };

            // The two named lists are appended after the CenterDef copy, so they follow every step
            // of the main sequence.
            commands.AddRange(DefineSafePointCalculationList(cmd));
            commands.AddRange(DefineUpdateCommentsList(cmd));

            // Both branches end at the same CenterDef copy, so DP1 is copied there whether the
            // strategy branch or a click branch ran.
            return commands;
        }

        /// <summary>
        /// Reset invalidates both slices and writes back the initial counter values. The next click
        /// is then handled by the MultiClickCounter == 1 block again, as a first click.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionReset(QuataBex cmd)
        {
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            var runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            var sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            // SliceCADGaugeSide is fetched and cast here only so that it can be invalidated; the
            // other lists pass the SliceCAD record to their gauge-side steps instead.
            var sliceCADGaugeSide = cmd.GetBaseDatatypeFromID("SliceCADGaugeSide_ID") as BasicPoint;

            return new CADSelectionCommands(cmd, "")
            {
                new CADSelectInvalidateSlice(sliceCAD),
                new CADSelectInvalidateSlice(sliceCADGaugeSide),
                new CADSelectFormula("MultiClickCounter = 1"),
                new CADSelectFormula("ClickOnCadCounter = 0"),
            };
        }

        /// <summary>
        /// Replays the whole click sequence without user input. DP1 and DP2 are set as selection
        /// points from their stored values instead of being read from clicks, and every step runs
        /// regardless of MultiClickCounter, which this list never changes. Unlike the interactive
        /// second click, the slice calculation also receives DP1, and the gauge-side calculation is
        /// given false where the interactive list passes true. The two named lists are not
        /// appended.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            var runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            var dp5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            return new CADSelectionCommands(cmd, "")
            {
                new CADSelectSetSelectionPoint(dp1, "error during calculation of slice via update"),
                new CADSelectSliceCAD("error during slicing CAD", Color.Red),

                new CADSelectSetSelectionPoint(dp2, "Please select a point on CAD.", true),
                new CADSelectSliceCADCalculate(sliceCAD, "error during slicing CAD", dp1),
                new CADSelectRunOutPointForFlushAndGap(runout1, 1, "error during calculation of runout point", Color.Blue, Color.Green),
                new CADSelectSliceCADGaugeSide("error during slicing CAD on Gauge side via update", Color.Red),
                new CADSelectSliceCADGaugeSideCalculate(sliceCAD, runout1, dp1, dp2, runout2, dp5, "error during slicing CAD on gaugeSide", false),
                new CADSelectRunOutPointForFlushAndGap(runout2, 2, "error during calculation of runout point",Color.Magenta, Color.Brown),
                new CADSelectCopyPoint(dp1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
            };
        }

        /// <summary>
        /// DP1 and DP2 are dropped onto the CAD only while Cmd.IsPasting is true. Otherwise, only
        /// the CenterDef copy and the two appended lists apply.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            var commands = new CADSelectionCommands(cmd, "")
            {
                new CADSelectIf("Cmd.IsPasting"),
                    new CADDropPointOnCAD(dp1),
                    new CADDropPointOnCAD(dp2),
                new CADSelectEndif(),
                new CADSelectCopyPoint(dp1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
            };

            commands.AddRange(DefineSafePointCalculationList(cmd));
            commands.AddRange(DefineUpdateCommentsList(cmd));

            return commands;
        }

        /// <summary>
        /// Dialog drawing is gated by an outer condition that passes with the default
        /// MeasurementTypeOptTact of 2. Inside it, each display flag adds one drawing: the yellow
        /// flush-and-gap offset for ShowOpticalParameter, and the measured points for
        /// ShowMeasuredPoints. The measured-points step receives size and tolerance datatype ids
        /// whose defaults are 1.0, 0.1 and 0.1.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            var runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            var sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            var commands = new CADSelectionCommands(cmd, "")
            {
                new CADSelectIf("MeasurementTypeOptTact != 1"),
                    new CADSelectIf("ShowOpticalParameter"),
                        new CADSelectDrawFlushAndGapOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, dp1, dp2,runout1, runout2, sliceCAD, Color.Yellow),
                    new CADSelectEndif(),
                    new CADSelectIf("ShowMeasuredPoints"),
                        new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
                    new CADSelectEndif(),
                new CADSelectEndif()
            };
            // Only the comments list is appended here; the safe point list is not.
            commands.AddRange(DefineUpdateCommentsList(cmd));
            return commands;
        }
    }
}
