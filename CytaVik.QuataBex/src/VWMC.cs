/*
 * Builds a two-click measurement between a point and a gauge-side point on CAD by giving the
 * InitFeature base its named data values and its command lists. DefineInternalDatatypes registers
 * every value under a string Id. The selection, automation, draw and execution methods look those
 * values up by the same Ids, or name them inside formula strings. In interactive selection the
 * shared MultiClickCounter decides which click is being handled: the first click places DP1 and
 * slices the CAD, and the second places DP2 and computes runout points R1 and R2 and the DP5
 * result. DefineCadSelectionReset puts the counters back so the next click starts again at DP1.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Utils;

namespace CytaVik.QuataBex
{
    /// <summary>
    ///   Class for Measure Clearance / Flush & Gap.
    /// </summary>
    class VWMC : InitFeature
    {
        /// <summary>
        /// 
        /// This class serves as a stub layer to wrap around the actual command logic. This layer ideally would never need to change, but may adapt
        /// to changes to the pcdml template.
        /// 
        /// This class contains all the parts that will be inserted when pasting a command.
        /// 
        /// 
        /// </summary>
        #region InitFeatureOverloads


        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // Each entry's Id is the key used by the methods below and by formula strings such as
            // "MultiClickCounter == 1", so an Id changed here has to be changed wherever it is
            // named. The Value given here is the starting value, and DefineDefaultValues adds
            // nothing to it. MultiClickCounter starts at 1 and MAXIMUMMULTICLICKCOUNTER is 2,
            // which matches the two click blocks in DefineCadSelection. The EdgePoint Color and
            // EdgeColor properties hold the Ids of the DataColor entries, not colours: R1Color is
            // Blue and R1EdgeColor is Green.
            List<BaseDatatype> datatypes = new List<BaseDatatype>
            {
                // Configuration Settings
                new DataString()
                {
                   // Configuration strings come first. The template file name and Id prefix are
                   // plain values stored like any other entry in the list.
                   Id = "FEATURE_TEMPLATE",
                   Value = "MC.xml"
                },

                new DataString(){
                    Id = "FEATURE_IDPREFIX",
                    Value = "MC",
                },

                new DataString(){
                    Id = "CounterName",
                    Value = "VWMP",
                },

                new DataString(){
                    Id = "ACTIVEALIGNMENTNAME",
                    Value = "",
                },

                new DataInteger()
                {
                    Id = "SINGLECLICK",
                    Value = 0,
                },

                new DataBool()
                {
                    Id = "SnapToGrid",
                    Value = false,
                },

                new DataBool()
                {
                    Id = "SNAPTOCUTPLANE",
                    Value = false,
                },

                new DataDouble()
                {
                    Id = "SliceRotationAngle",
                    Value = 0.0,
                },

                new DataInteger()
                {
                    Id = "SliceCADInWorkplane",
                    Value = 0,
                },

                new DataBool()
                {
                    Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE",
                    Value = false,
                },

                new DataBool()
                {
                    Id = "SingleClickSelection",
                    Value = false,
                },

                new DataInteger()
                {
                    Id = "MultiClickCounter",
                    Value = 1,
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
                    Id = "TheoCenter",
                },

                new DataInteger()
                {
                    Id = "NumberOfIDs",
                    Value = 3,
                },

                new DataInteger()
                {
                   Id = "ThicknessToggle",
                   Value = 1,
                },

                new DataInteger()
                {
                    Id = "CADCutoffDistance",
                    Value = 0,
                },

                new DataInteger()
                {
                    Id = "MeasurementTypeOptTact",
                    Value = 2,
                },

                new DataString()
                {
                    Id = "MeasurementTypeDescr",
                    Value = "LASER",
                },

                new DataString()
                {
                    Id = "PointCloudName",
                    Value = "",
                },

                new DataDouble()
                {
                    Id = "SphereDiameter",
                    Value = 2.0,
                },

                new DataDouble()
                {
                    Id = "SmoothingFactor",
                    Value = 0.007,
                },

                new DataDouble()
                {
                    Id = "MaxDistBetweenPoints",
                    Value = 1.0,
                },

                new DataDouble()
                {
                    Id = "MaxAvgDistance",
                    Value = 0.3,
                },

                // Optimize performance when D.Scan passes a point cloud
                new DataBool()
                {
                    Id = "ForceComputation",
                    Value = false,
                },

                new DataBool(){
                    Id = "ShowOpticalParameter",
                    Value = false,
                },

                new DataBool(){
                    Id = "ShowMeasuredPoints",
                    Value = false,
                },

                new DataBool(){
                    Id = "HasUserClickedOnCAD",
                    Value = false,
                },

                new BasicPoint("SliceCAD"),
                new BasicPoint("SliceCADGaugeSide"),

                new DataColor()
                {
                    Id = "R1Color",
                    Value =  Color.Blue,
                },

                new DataColor()
                {
                    Id = "R1EdgeColor",
                    Value =  Color.Green,
                },

                new DataColor()
                {
                    Id = "R2Color",
                    Value =  Color.Magenta ,
                },

                new DataColor()
                {
                    Id = "R2EdgeColor",
                    Value =  Color.Brown,
                },

                new DataDouble()
                {
                    Id = "HeightClipping",
                    Value = FGDefaultClippingParams.HEIGHTCLIPPINGVALUE,
                },

                new DataDouble()
                {
                    Id = "WidthClipping",
                    Value = FGDefaultClippingParams.WIDTHCLIPPINGVALUE,
                },

                new DataDouble()
                {
                    Id = "LengthClipping",
                    Value = FGDefaultClippingParams.LENGTHCLIPPINGVALUE,
                },

                new DataBool()
                {
                    Id = "ComputeActualOnMesh",
                    Value = true,
                },

                new DataBool()
                {
                    Id = "LengthClippingLocked",
                    Value = true,
                },

                new DataInteger()
                {
                    Id = "ClickOnCadCounter",
                    Value = 0,
                },

                new DataDouble()
                {
                   Id = "PointSizeMP",
                   Value = 1.0,
                },

                new DataDouble()
                {
                   Id = "PlusTolMP",
                   Value = 0.1,
                },

                new DataDouble()
                {
                   Id = "MinusTolMP",
                   Value = 0.1,
                },

                new DataBool()
                {
                   Id = "GraphicalAnalisys",
                   Value = false,
                },

                new EdgePoint()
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
                    IsDrawable = true
                },

                new EdgePoint()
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
                    IsDrawable = true
                },

            };

            // Temp point datatypes
            datatypes.Add(new MeasurePointInfo()
            {
                Name = "ClickPoint1",
                Id = "CP1FeatureID",
                TheoCoord = "CP1TheoCenter",
                TheoVector = "CP1TheoVector",
                Skip = "DP1SKIP",
                CanBeSkipped = new DataBool()
                {
                    Id = "DP1CanBeSkipped",
                    Value = false,
                },

                ActualThickness = new DataDouble()
                {
                    Id = "ActlThickness",
                    Value = 0.0,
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
                CounterOffset = new DataInteger()
                {
                   Id = "DP1CounterOffset",
                   Value = 0,
                }
            });
            // TempPoint1 is the first clicked point, looked up as DP1FeatureID. ClickPoint1 above
            // uses the same keys for Skip, CanBeSkipped, MeasCoord, tolerances, Color,
            // CounterOffset and the other DP1 fields, so both entries refer to the same DP1
            // values. The two differ only in Name, Id, TheoCoord and TheoVector. The
            // ActualThickness Id ActlThickness is shared by all three MeasurePointInfo entries.
            datatypes.Add(new MeasurePointInfo()
            {
                Name = "TempPoint1",
                Id = "DP1FeatureID",
                Skip = "DP1SKIP",
                CanBeSkipped = new DataBool()
                {
                    Id = "DP1CanBeSkipped",
                    Value = false,
                },

                ActualThickness = new DataDouble()
                {
                    Id = "ActlThickness",
                    Value = 0.0,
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
                CounterOffset = new DataInteger()
                {
                   Id = "DP1CounterOffset",
                   Value = 0,
                }
            });
            // TempPoint2 is the second, gauge-side click, looked up as DP2FeatureID. Its keys all
            // use the DP2 prefix. Its CounterOffset is 1, where the DP1 entries and DP5 use 0.
            datatypes.Add(new MeasurePointInfo()
            {
                Name = "TempPoint2",
                Id = "DP2FeatureID",
                Skip = "DP2SKIP",
                CanBeSkipped = new DataBool()
                {
                    Id = "DP2CanBeSkipped",
                    Value = false,
                },

                ActualThickness = new DataDouble()
                {
                    Id = "ActlThickness",
                    Value = 0.0,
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
                CounterOffset = new DataInteger()
                {
                   Id = "DP2CounterOffset",
                   Value = 1,
                }
            });
            // DP5 has no click of its own. Its theoretical and measured gap keys (DP5TheoDistance,
            // DP5MeasDistance) and the single L tolerance pair carry the result. The gauge-side
            // slice calculation and ExecDimension both receive this entry.
            datatypes.Add(new FlushAndGapInfo()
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
                CounterOffset = new DataInteger()
                {
                   Id = "DP5CounterOffset",
                   Value = 0,
                },

                IsDimInfo = "DP5IsDimInfo"
            });

            // Align file indication of the original cs, shared by many features. 
            datatypes.Add(new DataString()
            {
                Id = "ORIGINALCS",
                Value = "TempAlign0"
            });
            // This adds further shared datatypes after the feature-specific ones. CenterDef and
            // RMEASTYPE are both read later in this class, and neither is declared in the list
            // above.
            datatypes.AddDatatypesRMeas();
            // This appends the CenterDef-related datatypes. Every selection list below ends by
            // copying DP1 into the CenterDef point, and the execution list also copies DP1 there.
            datatypes.AddDatatypesCenterDef();
            // The list is returned unchanged after the additions. Entry order is the order of the
            // initializer followed by the Add calls.
            return datatypes;
        }

        /// <summary>
        /// No probing entries are defined for this feature. The method returns a StringList with Id
        /// FeatureProbings and an empty item list.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            // Items is a fresh empty SerializableList. The list therefore exists even though it
            // holds nothing.
            StringList plist = new StringList
            {
                Id = "FeatureProbings",
                Items = new SerializableList<string>()
            };
            // An empty list is returned on every call. A new instance is built each time.
            return plist;
        }


        /// <summary>
        /// This method is left empty. Every default for this feature comes from the Value
        /// initializers in DefineInternalDatatypes.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }


        /// <summary>
        /// This builds the ordered command list run when the feature executes, bracketed by a start
        /// label and an end label that both use DP1. The scan fills the point data first. DP1 and
        /// DP2 are then cast onto the runout points, DP5 is dimensioned against DP1, and DP1 is
        /// copied into CenterDef.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // These lookup keys are the Id values given in DefineInternalDatatypes. DP1FeatureID
            // here is TempPoint1, not ClickPoint1, whose Id is CP1FeatureID.
            MeasurePointInfo tempPoint1MeasurePointInfo = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo tempPoint2MeasurePointInfo = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            // The runout points are fetched by the EdgePoint Id (Runout1, Runout2), not by their
            // Name (R1, R2).
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");

            // DP5 is fetched with the flush-and-gap lookup because it was registered as a
            // FlushAndGapInfo, not as a MeasurePointInfo.
            FlushAndGapInfo tempPoint5MeasurePointInfo = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            // Commands run in collection order. ExecScanFlushAndGap takes the point cloud name,
            // smoothing factor and ForceComputation flag as datatype Id strings rather than
            // values, so those three entries must keep these Ids. The cast, dimension and copy
            // steps come after the scan and use the point objects it was given.
            ExecutionCommands es = new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {
                new ExecLabelStart(tempPoint1MeasurePointInfo),

                new ExecScanFlushAndGap(
                    tempPoint1MeasurePointInfo,
                    tempPoint2MeasurePointInfo,
                    runout1,
                    runout2,
                    tempPoint5MeasurePointInfo,
                    "PointCloudName",
                    "SmoothingFactor",
                    "ForceComputation"),

                new ExecConstCastPoint(
                   tempPoint1MeasurePointInfo,
                   runout1
                ),

                new ExecConstCastPoint(
                   tempPoint2MeasurePointInfo,
                   runout2
                ),

                new ExecDimension(
                   tempPoint5MeasurePointInfo,
                   tempPoint1MeasurePointInfo
                ),

                new ExecCopyPoint(
                    tempPoint1MeasurePointInfo,
                    cmd.GetBasicPointInfoFromId("CenterDef")
                ),

                new ExecLabelEnd(tempPoint1MeasurePointInfo),

            };
            // The ExecutionCommands collection is returned as built. Its constructor receives
            // cmd.InternalCmdCreator and null for its second and fourth arguments.
            return es;
        }


        /// <summary>
        /// This returns a named, empty CADSelectionCommands list called UpdateCommentsList. Callers
        /// append it at the end of their own lists with AddRange.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            // Only a name is given, and no commands are added here.
            return new CADSelectionCommands(cmd, "UpdateCommentsList");
        }


        /// <summary>
        /// This returns the SafePointCalculation list. DefineCadSelection and
        /// DefineCadSelectionAutomation both append it just before UpdateCommentsList.
        /// </summary>
        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            // As with the comments list, only the list name is set.
            return new CADSelectionCommands(cmd, "SafePointCalculation");
        }


        /// <summary>
        /// This handles each CAD click, and MultiClickCounter chooses the block. For example,
        /// starting at 1 with no drawing, the first block runs and the toggle sets the counter to
        /// 2. The next click runs the second block, and the toggle sets it back to 1. When
        /// Cmd.CADManager.IsDraw is true, both blocks run and the toggle is skipped, so redrawing
        /// does not advance the click sequence.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            MeasurePointInfo tempPoint1MeasurePointInfo = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo tempPoint2MeasurePointInfo = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            // CP1FeatureID is the ClickPoint1 entry. The first block copies DP1 into it and draws
            // it in red, and the second block invalidates it.
            MeasurePointInfo clickPoint1MeasurePointInfo = cmd.GetMeasurePointInfoFromId("CP1FeatureID");
            // The key is SliceCAD_ID, not the SliceCAD name passed to the BasicPoint constructor.
            // Because of the as cast, an entry that is not a BasicPoint yields null instead of an
            // exception.
            BasicPoint sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            FlushAndGapInfo tempPoint5MeasurePointInfo = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            // If/Else/Endif entries pair up like nested brackets, in list order. The indentation
            // is for reading only, so every CADSelectIf needs its matching CADSelectEndif.
            CADSelectionCommands cs = new CADSelectionCommands(cmd, "")

            {
                new CADSelectIf("MultiClickCounter == 1 || Cmd.CADManager.IsDraw"),
                  new CADSelectFormula("ClickOnCadCounter = 1"),
                  new CADSelectGetSelectionPoint(tempPoint1MeasurePointInfo, "Please select a point on CAD."),
                  new CADSelectCopyPoint(tempPoint1MeasurePointInfo, clickPoint1MeasurePointInfo, false),
                  new CADSelectDrawBasicPoint(clickPoint1MeasurePointInfo, Color.Red, true),

                  new CADSelectSliceCAD(
                      "error during slicing CAD",
                      Color.Red
                  ),

                  new CADSelectDrawHelperSegment(tempPoint1MeasurePointInfo, Color.Purple),

                  new CADSelectEndif(),

                new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"),
                    new CADSelectFormula("ClickOnCadCounter = 2"), 

                    new CADSelectGetSelectionPointGauge(
                       tempPoint2MeasurePointInfo,
                       "Please select a point on CAD."
                    ),

                    new CADSelectSliceCADCalculate(
                      sliceCAD, 
                      "error during slicing CAD", 
                      null
                    ),

                    new CADSelectRunOutPointForFlushAndGap(
                       runout1,
                       1,
                       "error during calculation of runout point",
                       Color.Blue,
                       Color.Green
                    ),

                    new CADSelectSliceCADGaugeSide(
                       "error during slicing CAD on Gauge side",
                       Color.Red
                    ),

                    new CADSelectSliceCADGaugeSideCalculate(
                      sliceCAD,
                      runout1,
                      tempPoint1MeasurePointInfo,
                      tempPoint2MeasurePointInfo,
                      runout2,
                      tempPoint5MeasurePointInfo,
                      "error during slicing CAD on gaugeSide",
                      true
                    ),

                    new CADSelectRunOutPointForFlushAndGap(
                       runout2,
                       2,
                       "error during calculation of runout point",
                       Color.Magenta,
                       Color.Brown
                    ),

                    new CADSelectInvalidatePoint(clickPoint1MeasurePointInfo),
                new CADSelectEndif(),
                new CADSelectIf("!Cmd.CADManager.IsDraw && !Cmd.CADManager.FlippingVector"),
                    new CADSelectIf("MultiClickCounter == 1"),
                        new CADSelectFormula("MultiClickCounter = 2"),
                    new CADSelectElse(),
                        new CADSelectFormula("MultiClickCounter = 1"),
                    new CADSelectEndif(),
                new CADSelectEndif(),

                new CADSelectCopyPoint(tempPoint1MeasurePointInfo, cmd.GetBasicPointInfoFromId("CenterDef"), false),
            };
            // Appended commands run after the final CenterDef copy. The safe-point list comes
            // before the comments list.
            cs.AddRange(DefineSafePointCalculationList(cmd));
            // The comments list is appended last, so it runs after every other step in the
            // selection.
            cs.AddRange(DefineUpdateCommentsList(cmd));

            // The returned list holds the click blocks, the counter toggle, the CenterDef copy and
            // the two appended lists, in that order.
            return cs;
        }


        /// <summary>
        /// Both slice points are invalidated and the counters return to their starting values,
        /// MultiClickCounter 1 and ClickOnCadCounter 0. The next click therefore runs the first
        /// block of DefineCadSelection again.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionReset(QuataBex cmd)
        {

            // This function will contain the funcionality to be processed in CAD Selection if user selects 
            // other tools wich requires the command to be reseted.
            // For instance, this is mainly used for commands containing sub-sequence logic where we need to
            // reset the Measured Point examples).

            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            // Runout1 and Runout2 are fetched here, but the reset list below does not reset them.
            // Only the two slices and the two counters are touched.
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            // Both slice lookups use the _ID-suffixed keys, like DefineCadSelection does. Each
            // cast gives null if the entry is not a BasicPoint.
            BasicPoint sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            // The gauge-side slice is looked up separately because it is a second BasicPoint entry
            // (SliceCADGaugeSide). It is reset alongside the first slice.
            BasicPoint sliceCADGaugeSide = cmd.GetBaseDatatypeFromID("SliceCADGaugeSide_ID") as BasicPoint;

            // The counter formulas come after the slice invalidation. Both are plain assignments,
            // so running the reset twice leaves the same state.
            CADSelectionCommands cs = new CADSelectionCommands(cmd, "")
            {
                new CADSelectInvalidateSlice(sliceCAD),
                new CADSelectInvalidateSlice(sliceCADGaugeSide),
                new CADSelectFormula("MultiClickCounter = 1"),
                new CADSelectFormula("ClickOnCadCounter = 0"),
            };
            // The reset list is returned without the safe-point or comments lists appended.
            return cs;


        }

        /// <summary>
        /// This repeats the second-click calculation without user clicks, for an update. It sets
        /// the DP1 selection point, slices, then sets DP2 and computes the slice, R1, the
        /// gauge-side slice and R2 in the same order as the interactive second block. There is no
        /// MultiClickCounter test, so every step runs each time.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            // These are the same lookups as in DefineCadSelection, minus ClickPoint1. No click
            // marker is drawn or invalidated during an update.
            MeasurePointInfo tempPoint1MeasurePointInfo = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo tempPoint2MeasurePointInfo = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            // Because of the as cast, sliceCAD is null if SliceCAD_ID does not resolve to a
            // BasicPoint. It is passed on to two slice commands.
            BasicPoint sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            FlushAndGapInfo tempPoint5MeasurePointInfo = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");

            // Unlike the interactive path, the slice calculation receives DP1 instead of null as
            // its third argument. The gauge-side calculation receives false instead of true as its
            // last argument. The DP1 and DP2 set-point commands also differ in their last flag,
            // false and true.
            CADSelectionCommands cs = new CADSelectionCommands(cmd, "")
            {
                new CADSelectSetSelectionPoint(
                  tempPoint1MeasurePointInfo,
                  "error during calculation of slice via update",
                  false
                ),

                // Slice in DP1
                new CADSelectSliceCAD(
                    "error during slicing CAD",
                    Color.Red
                ),

                new CADSelectSetSelectionPoint(
                  tempPoint2MeasurePointInfo,
                  "Please select a point on CAD.",
                  true
                ),


                new CADSelectSliceCADCalculate(
                  sliceCAD, 
                  "error during slicing CAD", 
                  tempPoint1MeasurePointInfo
                ),

                new CADSelectRunOutPointForFlushAndGap(
                   runout1,
                   1,
                   "error during calculation of runout point",
                   Color.Blue,
                   Color.Green
                ),

                    new CADSelectSliceCADGaugeSide(
                       "error during slicing CAD on Gauge side via update",
                       Color.Red
                    ),

                    new CADSelectSliceCADGaugeSideCalculate(
                      sliceCAD,
                      runout1,
                      tempPoint1MeasurePointInfo,
                      tempPoint2MeasurePointInfo,
                      runout2,
                      tempPoint5MeasurePointInfo,
                      "error during slicing CAD on gaugeSide",
                      false
                    ),

                    new CADSelectRunOutPointForFlushAndGap(
                       runout2,
                       2,
                       "error during calculation of runout point",
                       Color.Magenta,
                       Color.Brown
                    ),

                new CADSelectCopyPoint(
                    tempPoint1MeasurePointInfo,
                    cmd.GetBasicPointInfoFromId("CenterDef"),    
                    false),
            };
            // No safe-point or comments list is appended to the update list. Only the CenterDef
            // copy closes it.
            return cs;
        }

        /// <summary>
        /// While pasting, DP1 and DP2 are dropped onto the CAD, and DP1 is then copied into
        /// CenterDef whether or not pasting is in progress. The safe-point and comments lists
        /// follow, as in interactive selection.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            // Only the two clicked points are needed. The runout points and DP5 are not touched on
            // this path.
            MeasurePointInfo tempPoint1MeasurePointInfo = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo tempPoint2MeasurePointInfo = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            // The Cmd.IsPasting test limits the two drops to paste time. DP1 is dropped before
            // DP2.
            CADSelectionCommands cs = new CADSelectionCommands(cmd, "")
            {
                new CADSelectIf("Cmd.IsPasting"),
                    new CADDropPointOnCAD(
                        tempPoint1MeasurePointInfo
                    ),
                    new CADDropPointOnCAD(
                       tempPoint2MeasurePointInfo
                    ),
                new CADSelectEndif(),

                new CADSelectCopyPoint(
                  tempPoint1MeasurePointInfo,
                  cmd.GetBasicPointInfoFromId("CenterDef"),
                  false
                ),
            };
            // The safe-point list follows the CenterDef copy here as well, so it sees the updated
            // CenterDef.
            cs.AddRange(DefineSafePointCalculationList(cmd));
            // UpdateCommentsList is last, matching DefineCadSelection.
            cs.AddRange(DefineUpdateCommentsList(cmd));

            // The returned list ends with the two appended named lists.
            return cs;

        }


        /// <summary>
        /// This draws optional overlays in the dialog. The offset drawing and the measured points
        /// each depend on a flag, and both sit inside an outer test on MeasurementTypeOptTact. With
        /// the defaults (MeasurementTypeOptTact 2, ShowOpticalParameter false, ShowMeasuredPoints
        /// false), the outer test passes but nothing is drawn.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {

            // The runout points and slice are passed to the offset drawing, which draws in yellow.
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");

            // This is the same SliceCAD_ID lookup and as cast as in the selection methods.
            BasicPoint sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // DP1 and DP2 are the two clicked points, passed with the runouts to the offset
            // drawing.
            MeasurePointInfo tempPoint1MeasurePointInfo = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            // Only DP2 is taken here. DP5 and ClickPoint1 play no part in dialog drawing.
            MeasurePointInfo tempPoint2MeasurePointInfo = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            // The first CADSelectEndif closes ShowOpticalParameter, so the ShowMeasuredPoints
            // block is still inside the MeasurementTypeOptTact test. The last CADSelectEndif
            // closes that outer test. When MeasurementTypeOptTact is 1, neither overlay is drawn.
            // The measured-point drawing takes the point size and tolerance values as datatype Id
            // strings.
            CADSelectionCommands cs = new CADSelectionCommands(cmd, "")

            {
                new CADSelectIf("MeasurementTypeOptTact != 1"),
                new CADSelectIf("ShowOpticalParameter"),

                    new CADSelectDrawFlushAndGapOffset(
                       "RMEASTYPE", 
                       cmd.RelativeMeasurementKeys, 
                       tempPoint1MeasurePointInfo,
                       tempPoint2MeasurePointInfo,
                       runout1,
                       runout2,
                       sliceCAD,
                       System.Drawing.Color.Yellow
                    ),

                new CADSelectEndif(),

                //Draw Measured Points
                new CADSelectIf("ShowMeasuredPoints"),
                    
                    new CADSelectDrawMeasuredPointsCop(
                        "PointSizeMP",
                        "PlusTolMP",
                        "MinusTolMP",
                        System.Drawing.Color.Green
                        ),

                new CADSelectEndif(),

                new CADSelectEndif()
            
            };

            // Only the comments list is appended here. The safe-point calculation is not part of
            // dialog drawing.
            cs.AddRange(DefineUpdateCommentsList(cmd));

            // The draw list is returned with its nested conditions intact. Each call builds a new
            // list.
            return cs;
        }

        #endregion

    }
}
