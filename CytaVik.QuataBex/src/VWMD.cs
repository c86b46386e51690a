/*
 * Defines a two-click flush-and-gap feature on CAD. It declares the feature's named values with
 * their defaults, then builds command scripts that read and write those values through string IDs.
 * Interactive selection alternates MultiClickCounter between 1 and 2: the first click places DP1
 * and slices the CAD, and the second places DP2, slices the gauge side and runs the Runout1,
 * Runout2 and DP5 steps. Automation scripts replay that chain from stored points. The execution
 * script scans the point cloud, pairs the picks with the runouts and dimensions DP5. Most
 * selection scripts and the execution script copy DP1 into CenterDef.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Utils;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Supplies the feature through InitFeature overrides. Each Define method looks up the records
    /// it needs by string ID on its own, so renaming an ID requires the same change in every lookup
    /// string and formula that names it.
    /// </summary>
    internal class VWMD : InitFeature
    {
        /// <summary>
        /// Returns a fresh list on each call, holding each named value with its default. Entries
        /// are keyed by Id, or by Name for the point records, and the scripts and formula strings
        /// below refer to them only through these strings.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // Several IDs recur across entries. ActlThickness appears in three point records.
            // ClickPoint1 and TempPoint1 share DP1SKIP, DP1CanBeSkipped and the DP1 measured,
            // tolerance, dimension and color IDs. Only their feature IDs and their theoretical
            // coordinate and vector IDs differ, so both records name the same measured values.
            List<BaseDatatype> newMembers = new List<BaseDatatype>()
            {
                new DataString
                {
                    // MultiClickCounter starts at 1, and the formulas in this class only ever set
                    // it to 1 or 2, matching MAXIMUMMULTICLICKCOUNTER. ClickOnCadCounter records
                    // which click block last ran and is 0 after reset. MeasurementTypeOptTact
                    // defaults to 2, the laser entry in its own comment, which matches the LASER
                    // default of MeasurementTypeDescr.
                    Id = "FEATURE_TEMPLATE",
                    Value = "MD.xml"
                },
                new DataString
                {
                    Id = "FEATURE_IDPREFIX",
                    Value = "MD"
                },
                new DataString
                {
                    Id = "CounterName",
                    Value = "VWMP"
                },
                new DataString()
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
                    Id = "SliceRotationAngle",
                    Value = 0.0
                },
                new DataInteger
                {
                    Id = "SliceCADInWorkplane",
                    Value = 0
                },


                new DataBool()
                {
                    Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE",
                    Value = false
                },

                new DataBool()
                {
                    Id = "SingleClickSelection",
                    Value = false
                },

                new DataInteger()
                {
                    Id = "MultiClickCounter",
                    Value = 1
                },

                new DataBool()
                {
                    Id = "ISMULTICLICKCOUNTER",
                    Value = true,
                },

                new DataInteger()
                {
                    Id = "MAXIMUMMULTICLICKCOUNTER",
                    Value = 2,
                },

                new DataPoint()
                {
                    Id = "TheoCenter"
                },

                new DataInteger()
                {
                    Id = "NumberOfIDs",
                    Value = 3
                },

                new DataInteger()
                {
                    Id = "ThicknessToggle",
                    Value = 1
                },

                new DataInteger()
                {
                    Id = "CADCutoffDistance",
                    Value = 0,
                },

                new DataInteger() //0=Optical, 1=ToolIntersect, 2=Laser, 3=TouchProbe, 4=PointCloud
                {
					Id = "MeasurementTypeOptTact",
					Value = 2
                },

                new DataString()
                {
					Id = "MeasurementTypeDescr",
					Value = "LASER"
                },

				new DataString() //name of the PointCloud
                {
					Id = "PointCloudName",
					Value = ""
                },

                new DataDouble()
                {
                    Id = "SphereDiameter",
                    Value = 2.0
                },

                new DataDouble()
                {
                    Id = "SmoothingFactor",
                    Value = 0.007
                },

				new DataDouble()
                {
                    Id = "MaxDistBetweenPoints",
                    Value = 1.0
                },

                new DataDouble()
                {
                    Id = "MaxAvgDistance",
                    Value = 0.3
                },
                new DataBool()
                {
                    Id = "ForceComputation",
                    Value = false
                },
                new DataBool()
                {
                    Id = "ShowOpticalParameter",
                    Value = false
                },
                new DataBool()
                {
                    Id = "ShowMeasuredPoints",
                    Value = false
                },
                new DataBool()
                {
                    Id = "HasUserClickedOnCAD",
                    Value = false
                },
                new BasicPoint("SliceCAD"),
                new BasicPoint("SliceCADGaugeSide"),
                new DataColor()
                {
                    Id = "R1Color",
                    Value = Color.Blue
                },
                new DataColor()
                {
                    Id = "R1EdgeColor",
                    Value = Color.Green
                },
                new DataColor()
                {
                    Id = "R2Color",
                    Value = Color.Magenta
                },
                new DataColor()
                {
                    Id = "R2EdgeColor",
                    Value = Color.Brown
                },
                new DataDouble()
                {
                    Id = "HeightClipping",
                    Value = FGDefaultClippingParams.HEIGHTCLIPPINGVALUE
                },
                new DataDouble()
                {
                    Id = "WidthClipping",
                    Value = FGDefaultClippingParams.WIDTHCLIPPINGVALUE
                },
                new DataDouble()
                {
                    Id = "LengthClipping",
                    Value = FGDefaultClippingParams.LENGTHCLIPPINGVALUE
                },
                new DataBool()
                {
                    Id = "ComputeActualOnMesh",
                    Value = true
                },
                new DataBool()
                {
                    Id = "LengthClippingLocked",
                    Value = true
                },
                new DataInteger()
                {
                    Id = "ClickOnCadCounter",
                    Value = 0
                },
                new DataDouble()
                {
                    Id = "PointSizeMP",
                    Value = 1.0
                },
                new DataDouble()
                {
                    Id = "PlusTolMP",
                    Value = 0.1
                },
                new DataDouble()
                {
                    Id = "MinusTolMP",
                    Value = 0.1
                },
                new DataBool()
                {
                    Id = "GraphicalAnalisys",
                    Value = false
                },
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
                },
                new MeasurePointInfo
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
                    ActualThickness = new DataDouble()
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
                        Value = 0,
                    }
                },
                new MeasurePointInfo
                {
                    Name = "TempPoint1",
                    Id = "DP1FeatureID",
                    Skip = "DP1SKIP",
                    CanBeSkipped = new DataBool
                    {
                        Id = "DP1CanBeSkipped",
                        Value = false
                    },
                    ActualThickness = new DataDouble()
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
                        Value = 0,
                    }
                },
                new MeasurePointInfo
                {
                    Name = "TempPoint2",
                    Id = "DP2FeatureID",
                    Skip = "DP2SKIP",
                    CanBeSkipped = new DataBool
                    {
                        Id = "DP2CanBeSkipped",
                        Value = false
                    },
                    ActualThickness = new DataDouble()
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
                        Value = 1,
                    }
                },
                new FlushAndGapInfo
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
                        Value = 0,
                    },
                    IsDimInfo = "DP5IsDimInfo",
                },
                new DataString()
                {
                    Id = "ORIGINALCS",
                    Value = "TempAlign0"
                }
            };

            // add datatypes of the rotated measure
            newMembers.AddDatatypesRMeas();

            // add datatypes for center correction
            newMembers.AddDatatypesCenterDef();

            // Any return value of the two extension calls above is discarded, so they act on this
            // list only through their effect on newMembers before it is returned.
            return newMembers;
        }

        /// <summary>
        /// No probing steps are defined, so the feature-probing list is returned empty rather than
        /// null.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            return new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() };
        }

        /// <summary>
        /// Adds nothing beyond the defaults declared in DefineInternalDatatypes.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }

        /// <summary>
        /// Builds the measuring script, run in the listed order between a start label and an end
        /// label tied to DP1. It first runs a flush-and-gap scan over the point cloud named by
        /// PointCloudName, with SmoothingFactor and ForceComputation passed by ID. It then pairs
        /// DP1 with Runout1 and DP2 with Runout2, dimensions DP5 against DP1, and finally copies
        /// DP1 into CenterDef.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // These lookups happen once, when the script is built, and the commands below receive
            // these same record objects.
            MeasurePointInfo info1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo info2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            FlushAndGapInfo info5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            // The second and fourth constructor arguments are null, and cmd's internal command
            // creator is passed through. The collection initializer then adds the steps in
            // execution order.
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {
                new ExecLabelStart(info1),
                new ExecScanFlushAndGap(info1,
                                        info2,
                                        runout1,
                                        runout2,
                                        info5,
                                        "PointCloudName",
                                        "SmoothingFactor",
                                        "ForceComputation"),
                new ExecConstCastPoint(info1, runout1),
                new ExecConstCastPoint(info2, runout2),
                new ExecDimension(info5, info1),
                new ExecCopyPoint(info1, cmd.GetBasicPointInfoFromId("CenterDef")),
                new ExecLabelEnd(info1),
            };
        }

        /// <summary>
        /// Wraps cmd's command list named UpdateCommentsList, building a new wrapper on each call.
        /// It is appended last to the interactive, automation and dialog scripts.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, "UpdateCommentsList");
        }

        /// <summary>
        /// Wraps the list named SafePointCalculation. DefineCadSelection and
        /// DefineCadSelectionAutomation append it just ahead of the comment update.
        /// </summary>
        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, "SafePointCalculation");
        }

        /// <summary>
        /// With MultiClickCounter at 1, a click runs the first block: ClickOnCadCounter becomes 1,
        /// DP1 takes the user's pick, which is copied to ClickPoint1 and drawn in red, and the CAD
        /// is sliced. The closing block then sets the counter to 2, so the next click runs the
        /// second block. That block handles DP2, the slice and gauge-side calculations and both
        /// runout steps, invalidates ClickPoint1 and toggles the counter back to 1. While
        /// Cmd.CADManager.IsDraw is true, both blocks run and the counter is not toggled.
        /// FlippingVector also blocks the toggle.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            // CP1FeatureID names the ClickPoint1 record, which holds a copy of the first pick for
            // drawing until the second click invalidates it.
            MeasurePointInfo info1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo info2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo tempInfo1 = cmd.GetMeasurePointInfoFromId("CP1FeatureID");

            // The as cast yields null when SliceCAD_ID is absent or is not a BasicPoint, and that
            // value is passed on to the slice calculations as is.
            BasicPoint planeSlice = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            FlushAndGapInfo info5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            // In the second block the gauge-side calculation receives the slice, runout1, both
            // picks, runout2 and DP5 together. It runs after the Runout1 step and before the
            // Runout2 step, so reordering these lines changes what each step finds already
            // computed.
            var cadSelectionCommands = new CADSelectionCommands(cmd)
            {
                // first click --> local minimum
                new CADSelectIf("MultiClickCounter == 1 || Cmd.CADManager.IsDraw"),
                    new CADSelectFormula("ClickOnCadCounter = 1"),
                    new CADSelectGetSelectionPoint(info1, "Please select a point on CAD."), // click on CAD
                    new CADSelectCopyPoint(info1, tempInfo1, false),
                    new CADSelectDrawBasicPoint(tempInfo1, Color.Red, true),
                    new CADSelectSliceCAD("error during slicing CAD", Color.Red),
                    new CADSelectDrawHelperSegment(info1, Color.Purple),
                new CADSelectEndif(),

                // second click --> local maximum
                new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"),
                    new CADSelectFormula("ClickOnCadCounter = 2"),
                    new CADSelectGetSelectionPointGauge(info2, "Please select a point on CAD."), // click on CAD
                    new CADSelectSliceCADCalculate(planeSlice, "error during slicing CAD", null),
                    new CADSelectRunOutPointForFlushAndGap(runout1, 1, "error during calculation of runout point", Color.Blue, Color.Green),
                    new CADSelectSliceCADGaugeSide("error during slicing CAD on Gauge side", Color.Red),
                    new CADSelectSliceCADGaugeSideCalculate(planeSlice, runout1, info1, info2, runout2, info5, "error during slicing CAD on gaugeSide", true),
                    new CADSelectRunOutPointForFlushAndGap(runout2, 2, "error during calculation of runout point", Color.Magenta, Color.Brown),
                    new CADSelectInvalidatePoint(tempInfo1),
                new CADSelectEndif(),

                // if the count variable is one and we are not moving we must switch off the counter
                new CADSelectIf("!Cmd.CADManager.IsDraw && !Cmd.CADManager.FlippingVector"),
                    new CADSelectIf("MultiClickCounter == 1"),
                        new CADSelectFormula("MultiClickCounter = 2"),
                    new CADSelectElse(),
                        new CADSelectFormula("MultiClickCounter = 1"),
                    new CADSelectEndif(),
                new CADSelectEndif(),

                new CADSelectCopyPoint(info1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
            };

            // Both appended lists run after the click blocks and the CenterDef copy, on every
            // click, whichever block ran.
            cadSelectionCommands.AddRange(DefineSafePointCalculationList(cmd));
            cadSelectionCommands.AddRange(DefineUpdateCommentsList(cmd));

            return cadSelectionCommands;
        }

        /// <summary>
        /// Invalidates both slices and returns the counters to their starting state,
        /// MultiClickCounter 1 and ClickOnCadCounter 0, so the next interactive click is handled as
        /// a first click again.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionReset(QuataBex cmd)
        {
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");

            BasicPoint planeSlice = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            // SliceCADGaugeSide_ID goes through the same as cast, and a null result reaches
            // CADSelectInvalidateSlice unchanged.
            BasicPoint planeSlice2 = cmd.GetBaseDatatypeFromID("SliceCADGaugeSide_ID") as BasicPoint;

            return new CADSelectionCommands(cmd)
            {
                new CADSelectInvalidateSlice(planeSlice),
                new CADSelectInvalidateSlice(planeSlice2),
                new CADSelectFormula("MultiClickCounter = 1"),
                new CADSelectFormula("ClickOnCadCounter = 0"),
            };
        }

        /// <summary>
        /// Recomputes the feature without user clicks. DP1 and DP2 go through
        /// CADSelectSetSelectionPoint instead of a pick, then the CAD slice, slice calculation,
        /// Runout1, gauge-side slice, gauge-side calculation and Runout2 steps follow in the
        /// interactive order. It differs from the second interactive click by passing info1 rather
        /// than null to the slice calculation and false rather than true as the last gauge-side
        /// argument. It does not change MultiClickCounter or ClickOnCadCounter.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            MeasurePointInfo info1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo info2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            BasicPoint planeSlice = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            FlushAndGapInfo info5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            // Unlike DefineCadSelectionAutomation, this script appends neither the safe-point list
            // nor the comment list.
            var cadSelectionCommands = new CADSelectionCommands(cmd)
            {
                new CADSelectSetSelectionPoint(info1, "error during calculation of slice via update", false),
                new CADSelectSliceCAD("error during slicing CAD", Color.Red),
                new CADSelectSetSelectionPoint(info2, "Please select a point on CAD.", true),
                new CADSelectSliceCADCalculate(planeSlice, "error during slicing CAD", info1),
                new CADSelectRunOutPointForFlushAndGap(runout1, 1, "error during calculation of runout point", Color.Blue, Color.Green),
                new CADSelectSliceCADGaugeSide("error during slicing CAD on Gauge side via update", Color.Red),
                new CADSelectSliceCADGaugeSideCalculate(planeSlice, runout1, info1, info2, runout2, info5, "error during slicing CAD on gaugeSide", false),
                new CADSelectRunOutPointForFlushAndGap(runout2, 2, "error during calculation of runout point", Color.Magenta, Color.Brown),

                new CADSelectCopyPoint(info1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
            };

            return cadSelectionCommands;
        }

        /// <summary>
        /// DP1 and DP2 are dropped onto the CAD only while Cmd.IsPasting is true. In every case DP1
        /// is then copied to CenterDef, and the safe-point and comment lists are appended in the
        /// same order as in the interactive script.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            MeasurePointInfo info1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo info2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            var cadSelectionCommands = new CADSelectionCommands(cmd)
            {
                new CADSelectIf("Cmd.IsPasting"),
                    new CADDropPointOnCAD(info1),
                    new CADDropPointOnCAD(info2),
                new CADSelectEndif(),

                new CADSelectCopyPoint(info1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
            };

            cadSelectionCommands.AddRange(DefineSafePointCalculationList(cmd));
            cadSelectionCommands.AddRange(DefineUpdateCommentsList(cmd));

            return cadSelectionCommands;
        }

        /// <summary>
        /// The outer condition skips all drawing when MeasurementTypeOptTact is 1, the
        /// ToolIntersect entry by its comment. Inside it, ShowOpticalParameter and
        /// ShowMeasuredPoints each gate one draw command independently, and with both at their
        /// default of false neither draws. The measured points use PointSizeMP, PlusTolMP and
        /// MinusTolMP by ID, defaulting to 1.0, 0.1 and 0.1.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");

            // planeSlice comes from the same as cast and may be null. It is handed to the offset
            // drawing together with both picks and both runouts.
            BasicPoint planeSlice = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            MeasurePointInfo info1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo info2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            var cadSelectionCommands = new CADSelectionCommands(cmd)
            {
                new CADSelectIf("MeasurementTypeOptTact != 1"),

                new CADSelectIf("ShowOpticalParameter"),
                new CADSelectDrawFlushAndGapOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, info1, info2, runout1, runout2, planeSlice, Color.Yellow),
                new CADSelectEndif(),

                new CADSelectIf("ShowMeasuredPoints"),
                new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
                new CADSelectEndif(),

                new CADSelectEndif(),
            };

            // Only the comment list is appended here; the safe-point list is not.
            cadSelectionCommands.AddRange(DefineUpdateCommentsList(cmd));

            return cadSelectionCommands;
        }
    }
}
