/*
 * Builds a two-point measurement feature out of stored data and ordered command lists.
 * DefineInternalDatatypes creates the named values and point records the feature keeps, and each
 * other method looks those records up by their Id strings to assemble command sequences for
 * execution, CAD selection, reset, automation, automation update and drawing in the dialog.
 * Commands reach the stored values either through the looked-up point objects or through condition
 * and formula strings such as "MultiClickCounter == 1", so the Ids chosen in the first method are
 * the state that all the lists share. Interactive selection alternates between a first-click and a
 * second-click block through MultiClickCounter, and reset puts it back to 1. The selection,
 * automation and update lists copy DP1 into the CenterDef point.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Utils;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Supplies the feature's stored items and command lists through the InitFeature overrides; it
    /// keeps no fields, so all state lives in the items returned by DefineInternalDatatypes and is
    /// reached again through the cmd lookups.
    /// </summary>
    internal class VWMB : InitFeature
    {
        /// <summary>
        /// Returns every item this feature stores: the initializer list first, then CP1, DP1, DP2,
        /// DP5 and ORIGINALCS in that order, then whatever the two extension calls append.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // Items here are tied together by their Id strings rather than by references. For
            // example, EdgePoint Runout1 sets Color = "R1Color", which names the DataColor
            // declared above with that Id, and the selection lists test "MultiClickCounter" by
            // name. Renaming an Id therefore means changing every string that names it.
            // MultiClickCounter starts at 1 with MAXIMUMMULTICLICKCOUNTER 2, matching the two
            // click blocks in DefineCadSelection, and ClickOnCadCounter starts at 0, the same
            // values DefineCadSelectionReset writes back.
            List<BaseDatatype> internalDatatypes = new List<BaseDatatype>
            {
                //FID: VWMP

                new DataString
                {
                    Id = "FEATURE_TEMPLATE",
                    Value = "MB.xml"
                },
                new DataString
                {
                    Id = "FEATURE_IDPREFIX",
                    Value = "MB"
                },
                new DataString
                {
                    Id = "CounterName",
                    Value = "VWMP",
                },
                new DataString
                {
                    Id = "ACTIVEALIGNMENTNAME",
                    Value = ""
                },
                new DataInteger
                {
                    Id = "SINGLECLICK",
                    Value = 0
                },
                new DataBool
                {
                    Id = "SnapToGrid",
                    Value = false
                },
                new DataBool
                {
                    Id = "SNAPTOCUTPLANE",
                    Value = false
                },
                new DataDouble
                {
                    Id  = "SliceRotationAngle",
                    Value = 0.0
                },
                new DataInteger
                {
                    Id = "SliceCADInWorkplane",
                    Value = 0
                },
                new DataBool
                {
                    Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE",
                    Value = false
                },
                new DataBool
                {
                    Id = "SingleClickSelection",
                    Value = false,
                },
                new DataInteger
                {
                    Id = "MultiClickCounter",
                    Value = 1
                },
                new DataBool
                {
                    Id = "ISMULTICLICKCOUNTER",
                    Value = true
                },
                new DataInteger
                {
                    Id = "MAXIMUMMULTICLICKCOUNTER",
                    Value = 2
                },
                new DataPoint
                {
                    Id = "TheoCenter",
                },
                new DataInteger
                {
                    Id = "NumberOfIDs",
                    Value = 3
                },
                new DataInteger
                {
                    Id = "ThicknessToggle",
                    Value = 1
                },
                new DataInteger
                {
                    Id = "CADCutoffDistance",
                    Value = 0
                },
                new DataInteger
                {
                    Id = "MeasurementTypeOptTact",
                    Value = 2
                },
                new DataString
                {
                    Id = "MeasurementTypeDescr",
                    Value = "LASER"
                },
                new DataString
                {
                    Id = "PointCloudName",
                    Value = ""
                },
                new DataDouble
                {
                    Id = "SphereDiameter",
                    Value = 2.0
                },
                new DataDouble
                {
                    Id = "SmoothingFactor",
                    Value = 0.007
                },
                new DataDouble
                {
                    Id = "MaxDistBetweenPoints",
                    Value = 1.0
                },
                new DataDouble
                {
                    Id = "MaxAvgDistance",
                    Value = 0.3
                },
                new DataBool
                {
                    Id = "ForceComputation",
                    Value = false
                },
                new DataBool
                {
                    Id = "ShowOpticalParameter",
                    Value = false
                },
                new DataBool
                {
                    Id = "ShowMeasuredPoints",
                    Value = false
                },
                new DataBool
                {
                    Id = "HasUserClickedOnCAD",
                    Value = false
                },
                new BasicPoint("SliceCAD"),
                new BasicPoint("SliceCADGaugeSide"),
                new DataColor
                {
                    Id = "R1Color",
                    Value = Color.Blue
                },
                new DataColor
                {
                    Id = "R1EdgeColor",
                    Value = Color.Green
                },
                new DataColor
                {
                    Id = "R2Color",
                    Value = Color.Magenta
                },
                new DataColor
                {
                    Id = "R2EdgeColor",
                    Value = Color.Brown
                },
                new DataDouble
                {
                    Id = "HeightClipping",
                    Value = FGDefaultClippingParams.HEIGHTCLIPPINGVALUE,
                },
                new DataDouble
                {
                    Id = "WidthClipping",
                    Value = FGDefaultClippingParams.WIDTHCLIPPINGVALUE,
                },
                new DataDouble
                {
                    Id = "LengthClipping",
                    Value = FGDefaultClippingParams.LENGTHCLIPPINGVALUE
                },
                new DataBool
                {
                    Id = "ComputeActualOnMesh",
                    Value = true
                },
                new DataBool
                {
                    Id = "LengthClippingLocked",
                    Value = true
                },
                new DataInteger
                {
                    Id = "ClickOnCadCounter",
                    Value = 0
                },
                new DataDouble
                {
                    Id = "PointSizeMP",
                    Value = 1.0
                },
                new DataDouble
                {
                    Id = "PlusTolMP",
                    Value = 0.1
                },
                new DataDouble
                {
                    Id = "MinusTolMP",
                    Value = 0.1
                },
                new DataBool
                {
                    Id = "GraphicalAnalisys",
                    Value = false
                },

                // RUNOUT 1 POINT
                new EdgePoint
                {
                    Id = "Runout1",
                    Name = "R1",
                    TheoCoord = "RUNOUTPNT1THEOCENTER",
                    TheoVector = "RUNOUTPNT1THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
                    MeasCoord = "RunoutPnt1MeasCenter",
                    MeasVector = "RunoutPnt1MeasVector",
                    Valid = "R1Valid",
                    Color = "R1Color",
                    EdgeColor = "R1EdgeColor",
                    IsDrawable = true,
                },
                // RUNOUT 2 POINT
                new EdgePoint
                {
                    Id = "Runout2",
                    Name = "R2",
                    TheoCoord = "RUNOUTPNT2THEOCENTER",
                    TheoVector = "RUNOUTPNT2THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT2THEOEDGEVECTOR",
                    MeasCoord = "RunoutPnt2MeasCenter",
                    MeasVector = "RunoutPnt2MeasVector",
                    Valid = "R2Valid",
                    Color = "R2Color",
                    EdgeColor = "R2EdgeColor",
                    IsDrawable = true,
                }
            };
            //FID: CP1
            internalDatatypes.Add(new MeasurePointInfo
            {
                Name = "ClickPoint1",
                Id = "CP1FeatureID",
                TheoCoord = "CP1TheoCenter",
                TheoVector = "CP1TheoVector",
                Skip = "DP1SKIP",
                CanBeSkipped = new DataBool
                {
                    Id = "DP1CanBeSkipped",
                    Value = false
                },
                ActualThickness = new DataDouble
                {
                    Id = "ActlThickness",
                    Value = 0
                },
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
                CounterOffset = new DataInteger
                {
                    Id = "DP1CounterOffset",
                    Value = 0
                }
            });
            //FID: DP1
            internalDatatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint1",
                Id = "DP1FeatureID",
                Skip = "DP1SKIP",
                CanBeSkipped = new DataBool
                {
                    Id = "DP1CanBeSkipped",
                    Value = false
                },
                ActualThickness = new DataDouble
                {
                    Id = "ActlThickness",
                    Value = 0
                },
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
                CounterOffset = new DataInteger
                {
                    Id = "DP1CounterOffset",
                    Value = 0
                }
            });
            //FID: DP2
            internalDatatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint2",
                Id = "DP2FeatureID",
                Skip = "DP2SKIP",
                CanBeSkipped = new DataBool
                {
                    Id = "DP2CanBeSkipped",
                    Value = false
                },
                ActualThickness = new DataDouble
                {
                    Id = "ActlThickness",
                    Value = 0
                },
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
                CounterOffset = new DataInteger
                {
                    Id = "DP2CounterOffset",
                    Value = 1
                }
            });
            //FID: DP5
            internalDatatypes.Add(new FlushAndGapInfo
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
                CounterOffset = new DataInteger
                {
                    Id = "DP5CounterOffset",
                    Value = 0
                },
                IsDimInfo = "DP5IsDimInfo"

            });

            // Added after the point records, so it follows DP5 in the returned list.
            internalDatatypes.Add(new DataString
            {
                Id = "ORIGINALCS",
                Value = "TempAlign0"
            });

            // Both extension calls append to the same list after the feature's own items, so
            // anything they add comes after ORIGINALCS.
            internalDatatypes.AddDatatypesRMeas();
            internalDatatypes.AddDatatypesCenterDef();

            // The caller receives the list with all items appended in the order above.
            return internalDatatypes;
        }

        /// <summary>
        /// No probing items are defined for this feature.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            // Returns a StringList with Id "FeatureProbings" and an empty item list rather than
            // null.
            return new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() };
        }

        /// <summary>
        /// Sets nothing. The starting values are the Value initializers given in
        /// DefineInternalDatatypes.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }

        /// <summary>
        /// Builds the measurement run as one labelled block. The scan fills DP1, DP2, both runout
        /// edge points and DP5 from the point cloud, with the settings passed by the Ids of stored
        /// items. Each DP point is then paired with its runout point, DP5 is dimensioned against
        /// DP1, and DP1 is copied into CenterDef before the closing label.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // These Id strings must match the Ids given to the records in DefineInternalDatatypes,
            // such as "DP1FeatureID" and "Runout1".
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            EdgePoint runout1EdgePoint = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2EdgePoint = cmd.GetEdgePointInfoFromId("Runout2");
            FlushAndGapInfo DP5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            // Commands run in the order listed. ExecLabelStart and ExecLabelEnd both take DP1, so
            // the block is keyed to that point.
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {
                new ExecLabelStart(DP1),
                new ExecScanFlushAndGap(DP1, DP2, runout1EdgePoint, runout2EdgePoint, DP5, "PointCloudName", "SmoothingFactor", "ForceComputation"),
                new ExecConstCastPoint(DP1, runout1EdgePoint),
                new ExecConstCastPoint(DP2, runout2EdgePoint),
                new ExecDimension((MeasurePointInfo)DP5, DP1),
                new ExecCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef")),
                new ExecLabelEnd(DP1),
            };
        }
        /// <summary>
        /// Wraps the command list registered under the name "UpdateCommentsList" so it can be
        /// appended to the selection, automation and dialog lists.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, "UpdateCommentsList");
        }

        /// <summary>
        /// Wraps the command list registered under "SafePointCalculation". It is appended only to
        /// the interactive and automation selection lists, not to the update or dialog lists.
        /// </summary>
        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, "SafePointCalculation");
        }

        /// <summary>
        /// Builds the interactive CAD selection, split into two click blocks chosen by
        /// MultiClickCounter. In draw mode both blocks run in one pass. Worked example: with the
        /// counter at 1, a click runs the first block, which sets ClickOnCadCounter to 1, takes
        /// DP1, mirrors it into CP1 and slices the CAD; the toggle then sets the counter to 2. The
        /// next click runs the second block, which takes DP2, computes both runout points and
        /// clears CP1; the toggle then sets the counter back to 1.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo CP1 = cmd.GetMeasurePointInfoFromId("CP1FeatureID");
            // The `as` cast leaves basicPointCAD null when the found item is not a BasicPoint.
            BasicPoint basicPointCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint runout1EdgePoint = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2EdgePoint = cmd.GetEdgePointInfoFromId("Runout2");

            FlushAndGapInfo flushAndGapInfo5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            // Commands run top to bottom, and each CADSelectIf is closed by its matching
            // CADSelectEndif. Within the second block, runout1 is computed before the gauge-side
            // calculation that receives it, and runout2 is computed only after that calculation,
            // so each step reads the values produced by the step before it in the same pass.
            CADSelectionCommands commands = new CADSelectionCommands(cmd)
            {
                new CADSelectIf("MultiClickCounter == 1 || Cmd.CADManager.IsDraw"),
                new CADSelectFormula("ClickOnCadCounter = 1"),
                new CADSelectGetSelectionPoint(DP1, "Please select a point on CAD."),
                new CADSelectCopyPoint(DP1, CP1),
                new CADSelectDrawBasicPoint(CP1, Color.Red, true),
                new CADSelectSliceCAD("error during slicing CAD",Color.Red),
                new CADSelectDrawHelperSegment(DP1,Color.Purple),
                new CADSelectEndif(),

                new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"),
                new CADSelectFormula("ClickOnCadCounter = 2"),
                new CADSelectGetSelectionPointGauge(DP2, "Please select a point on CAD."),

                new CADSelectSliceCADCalculate(basicPointCAD, "error during slicing CAD",null),

                new CADSelectRunOutPointForFlushAndGap(runout1EdgePoint, 1, "error during calculation of runout point", Color.Blue, Color.Green),

                new CADSelectSliceCADGaugeSide("error during slicing CAD on Gauge side", Color.Red),
                new CADSelectSliceCADGaugeSideCalculate(basicPointCAD, runout1EdgePoint, DP1, DP2, runout2EdgePoint, flushAndGapInfo5 ,"error during slicing CAD on gaugeSide", true),
                new CADSelectRunOutPointForFlushAndGap(runout2EdgePoint, 2, "error during calculation of runout point", Color.Magenta, Color.Brown),

                new CADSelectInvalidatePoint(CP1),
                new CADSelectEndif(),

                new CADSelectIf("!Cmd.CADManager.IsDraw && !Cmd.CADManager.FlippingVector"),
                    new CADSelectIf("MultiClickCounter == 1"),
                    new CADSelectFormula("MultiClickCounter = 2"),
                    new CADSelectElse(),
                    new CADSelectFormula("MultiClickCounter = 1"),
                    new CADSelectEndif(),
                new CADSelectEndif(),

                new CADSelectCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef")),
            };

            // Appended after the toggle and the CenterDef copy, so the safe-point list runs on
            // both clicks and sees DP1 already copied.
            commands.AddRange(DefineSafePointCalculationList(cmd));

            // The comment update runs last, after the safe-point list.
            commands.AddRange(DefineUpdateCommentsList(cmd));

            // The returned list holds the selection commands, followed by the safe-point commands
            // and then the comment-update commands.
            return commands;
        }

        /// <summary>
        /// Clears both slices and returns both counters to the starting values declared in
        /// DefineInternalDatatypes, so the next interactive click runs the first-click block again.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionReset(QuataBex cmd)
        {

            EdgePoint runout1EdgePoint = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2EdgePoint = cmd.GetEdgePointInfoFromId("Runout2");
            // Either lookup yields null through `as` when the item found is not a BasicPoint.
            BasicPoint basicPointCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            BasicPoint basicPointCADGaugeSide = cmd.GetBaseDatatypeFromID("SliceCADGaugeSide_ID") as BasicPoint;


            // Resetting MultiClickCounter to 1 is what makes the next click run the first block.
            // ClickOnCadCounter 0 is the value it had before any click.
            CADSelectionCommands commands = new CADSelectionCommands(cmd)
            {
                new CADSelectInvalidateSlice(basicPointCAD),
                new CADSelectInvalidateSlice(basicPointCADGaugeSide),
                new CADSelectFormula("MultiClickCounter = 1"),
                new CADSelectFormula("ClickOnCadCounter = 0")
            };

            return commands;
        }

        /// <summary>
        /// Recomputes the whole selection in one pass without interactive prompts. DP1 and DP2 are
        /// set rather than picked, so no MultiClickCounter tests or toggle are needed. The step
        /// order matches the interactive second block.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            // The `as` cast leaves basicPointCAD null when the item found is not a BasicPoint.
            BasicPoint basicPointCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint runout1EdgePoint = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2EdgePoint = cmd.GetEdgePointInfoFromId("Runout2");
            FlushAndGapInfo flushAndGapInfo5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            // This list differs from the interactive one in three places.
            // CADSelectSliceCADCalculate gets DP1 instead of null, the gauge-side calculation gets
            // false instead of true, and CP1 is neither drawn nor invalidated.
            CADSelectionCommands commands = new CADSelectionCommands(cmd)
            {
                new CADSelectSetSelectionPoint(DP1, "error during calculation of slice via update", false),

                new CADSelectSliceCAD("error during slicing CAD",Color.Red),

                new CADSelectSetSelectionPoint(DP2, "Please select a point on CAD.", true),
                new CADSelectSliceCADCalculate(basicPointCAD, "error during slicing CAD", DP1),

                new CADSelectRunOutPointForFlushAndGap(runout1EdgePoint, 1, "error during calculation of runout point", Color.Blue, Color.Green),
                new CADSelectSliceCADGaugeSide("error during slicing CAD on Gauge side via update", Color.Red),
                new CADSelectSliceCADGaugeSideCalculate(basicPointCAD, runout1EdgePoint, DP1, DP2, runout2EdgePoint, flushAndGapInfo5, "error during slicing CAD on gaugeSide", false),
                new CADSelectRunOutPointForFlushAndGap(runout2EdgePoint, 2, "error during calculation of runout point", Color.Magenta, Color.Brown),

                new CADSelectCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef")),
            };

            // No safe-point or comment-update list is appended here, unlike the interactive and
            // automation lists.
            return commands;
        }

        /// <summary>
        /// Builds the automation selection list. DP1 and DP2 are dropped onto the CAD only while a
        /// paste is in progress. The CenterDef copy and both appended lists run either way.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            // The CenterDef copy sits after CADSelectEndif, so it runs whether or not the paste
            // branch was taken.
            CADSelectionCommands commands = new CADSelectionCommands(cmd)
            {
                new CADSelectIf("Cmd.IsPasting"),
                new CADDropPointOnCAD(DP1),
                new CADDropPointOnCAD(DP2),
                new CADSelectEndif(),
                new CADSelectCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef")),
            };

            // Appended in the same order as in DefineCadSelection: safe-point commands first, then
            // comment updates.
            commands.AddRange(DefineSafePointCalculationList(cmd));

            commands.AddRange(DefineUpdateCommentsList(cmd));

            return commands;
        }

        /// <summary>
        /// Builds the overlays drawn in the dialog. Both overlays are skipped when
        /// MeasurementTypeOptTact is 1. With the declared defaults (MeasurementTypeOptTact 2,
        /// ShowOpticalParameter false, ShowMeasuredPoints false), neither overlay is drawn until
        /// one of the flags is set.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {

            EdgePoint runout1EdgePoint = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2EdgePoint = cmd.GetEdgePointInfoFromId("Runout2");

            // The `as` cast leaves basicPointCAD null when the found item is not a BasicPoint. The
            // value is passed unchecked to the offset drawing command.
            BasicPoint basicPointCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            // The two inner conditions are independent, so both overlays can be drawn in the same
            // pass when both flags are set. The measured-point overlay reads its size and
            // tolerances from the items named "PointSizeMP", "PlusTolMP" and "MinusTolMP".
            CADSelectionCommands commands = new CADSelectionCommands(cmd)
            {
                new CADSelectIf("MeasurementTypeOptTact != 1"),

                new CADSelectIf("ShowOpticalParameter"),
                new CADSelectDrawFlushAndGapOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, DP1, DP2, runout1EdgePoint, runout2EdgePoint, basicPointCAD, Color.Yellow),
                new CADSelectEndif(),

                new CADSelectIf("ShowMeasuredPoints"),
                new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
                new CADSelectEndif(),

                new CADSelectEndif(),
            };

            // Appended outside the conditional block, so the comment update runs even when
            // MeasurementTypeOptTact is 1 and nothing is drawn.
            commands.AddRange(DefineUpdateCommentsList(cmd));

            // The safe-point list is not included in the dialog drawing commands.
            return commands;
        }
    }
}
