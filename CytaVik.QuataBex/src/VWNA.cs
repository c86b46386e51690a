/*
 * Configures a feature that measures a flush-and-gap pair and two runout edge points on a CAD
 * model. It supplies the data items, the execution sequence and the CAD-selection sequences that
 * the InitFeature base class asks for through its overrides. Data items are declared once, under
 * string Ids, in DefineInternalDatatypes. Every other method fetches them back from the QuataBex
 * command by those Ids, or names them inside formula strings such as "MultiClickCounter == 1", so
 * an Id changed in one place must be changed everywhere it appears. Interactive selection takes
 * two clicks, toggled by MultiClickCounter, while the reset, automation and automation-update
 * sequences rebuild the same slice and runout results without any clicks.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.QuataBex;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Utils;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Holds no fields; every value it configures is registered as a datatype and read back by Id
    /// from the QuataBex command passed to each override.
    /// </summary>
    class VWNA : InitFeature
	{
        #region Init
        /// <summary>
        /// Builds the list in a fixed order: first the literal items, then three MeasurePointInfo
        /// entries, one FlushAndGapInfo entry and ORIGINALCS. Last, the extension methods
        /// AddDatatypesRMeas and AddDatatypesCenterDef append their own items.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
		{
			// MultiClickCounter starts at 1 and MAXIMUMMULTICLICKCOUNTER is 2, matching the
			// two-click toggle in DefineCadSelection. SmoothingFactor evaluates to 7.0 * 0.001 =
			// 0.007. The EdgePoint entries refer to R1Color, R1EdgeColor, R2Color and R2EdgeColor
			// by Id string, so those color items must keep these exact Ids.
			List<BaseDatatype> internalDatatypes = new List<BaseDatatype>()
			{
                // Common Options Datatypes
				new DataString() { Id = "FEATURE_TEMPLATE", Value = "NA.xml" },
				new DataString() { Id = "FEATURE_IDPREFIX", Value = "NA" },
                new DataString() { Id = "CounterName", Value = "VWMP" },
                new DataString() { Id = "ACTIVEALIGNMENTNAME", Value = "" },
                new DataInteger() { Id = "SINGLECLICK", Value = 0 },
				new DataBool() { Id = "SnapToGrid", Value = false },
                new DataBool() { Id = "SNAPTOCUTPLANE", Value = false },
                new DataDouble() { Id = "SliceRotationAngle", Value = 0.0 },
                new DataInteger() { Id = "SliceCADInWorkplane", Value = 0 },
                // Command Option Datatypes
                new DataBool() { Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE", Value = false },
                new DataBool() { Id = "SingleClickSelection", Value = false },
                new DataInteger() { Id = "MultiClickCounter", Value = 1 },
                new DataBool() { Id = "ISMULTICLICKCOUNTER", Value = true },
                new DataInteger() { Id = "MAXIMUMMULTICLICKCOUNTER", Value = 2 },
                new DataPoint() { Id = "TheoCenter" },
                new DataInteger() { Id = "NumberOfIDs", Value = 3 },
                new DataInteger() { Id = "ThicknessToggle", Value = 1 },
                new DataInteger() { Id = "CADCutoffDistance", Value = 0 },
                new DataInteger() { Id = "MeasurementTypeOptTact", Value = 2 },	/* 0-->Blue/2-->Scan */
                new DataString() { Id = "MeasurementTypeDescr", Value = "LASER" },
                new DataString() { Id = "PointCloudName", Value = "" },
                new DataDouble() { Id = "SphereDiameter", Value = 2.0 },
                new DataDouble() { Id = "SmoothingFactor", Value = 7.0 * 0.001 },
                new DataDouble() { Id = "MaxDistBetweenPoints", Value = 1.0 },
                new DataDouble() { Id = "MaxAvgDistance", Value = 0.3 },
                new DataBool() { Id = "ForceComputation", Value = false },
                new DataBool() { Id = "ShowOpticalParameter", Value = false },
                new DataBool() { Id = "ShowMeasuredPoints", Value = false },
                new DataBool() { Id = "HasUserClickedOnCAD", Value = false },
                new BasicPoint("SliceCAD"),
                new BasicPoint("SliceCADGaugeSide"),
                new DataColor() { Id = "R1Color", Value = Color.Blue },
                new DataColor() { Id = "R1EdgeColor", Value = Color.Green },
                new DataColor() { Id = "R2Color", Value = Color.Magenta },
                new DataColor() { Id = "R2EdgeColor", Value = Color.Brown },
                new DataDouble() { Id = "HeightClipping", Value = FGDefaultClippingParams.HEIGHTCLIPPINGVALUE },
                new DataDouble() { Id = "WidthClipping", Value = FGDefaultClippingParams.WIDTHCLIPPINGVALUE },
                new DataDouble() { Id = "LengthClipping", Value = FGDefaultClippingParams.LENGTHCLIPPINGVALUE },
                new DataBool() { Id = "ComputeActualOnMesh", Value = true },
                new DataBool() { Id = "LengthClippingLocked", Value = true },
                new DataInteger() { Id = "ClickOnCadCounter", Value = 0 },
                new DataInteger() { Id = "ComputationStrategy", Value = 0 },
                new DataDouble() { Id = "ComputationDistance", Value = 0.0 },
                new DataBool() { Id = "UpdateFeatureFromStrategy", Value = false },
                new DataDouble() { Id = "PointSizeMP", Value = 1.0 },
                new DataDouble() { Id = "PlusTolMP", Value = 0.1 },
                new DataDouble() { Id = "MinusTolMP", Value = 0.1 },
                new DataBool() { Id = "GraphicalAnalisys", Value = false },
                new DataInteger() { Id = "UpdatedSign", Value = 0 },
                // Probing Datatypes
                new EdgePoint()
                {
                    Id = "Runout1",
                    Name = "R1",
                    TheoCoord ="RUNOUTPNT1THEOCENTER",
                    TheoVector="RUNOUTPNT1THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
                    MeasCoord = "RunoutPnt1MeasCenter",
                    MeasVector = "RunoutPnt1MeasVector",
                    Valid ="R1Valid",
                    Color = "R1Color",
                    EdgeColor = "R1EdgeColor",
                    IsDrawable = true
                },
                new EdgePoint()
                {
                    Id = "Runout2",
                    Name = "R2",
                    TheoCoord ="RUNOUTPNT2THEOCENTER",
                    TheoVector ="RUNOUTPNT2THEOVECTOR",
                    TheoEdgeVector ="RUNOUTPNT2THEOEDGEVECTOR",
                    MeasCoord = "RunoutPnt2MeasCenter",
                    MeasVector = "RunoutPnt2MeasVector",
                    Valid ="R2Valid",
                    Color = "R2Color",
                    EdgeColor = "R2EdgeColor",
                    IsDrawable = true
                },
			};
            // ClickPoint1 has its own Id (CP1FeatureID) and its own theoretical coordinate and
            // vector keys. Its skip, measured, tolerance, dimension, color and counter-offset keys
            // are the same DP1-prefixed names that TempPoint1 uses. DefineCadSelection copies DP1
            // into it after the first click and invalidates it after the second.
            internalDatatypes.Add(new MeasurePointInfo()
			{
				Name = "ClickPoint1",
				Id = "CP1FeatureID",
				TheoCoord = "CP1TheoCenter", TheoVector = "CP1TheoVector",
				Skip = "DP1SKIP",
				CanBeSkipped = new DataBool() { Id = "DP1CanBeSkipped", Value = false },
                ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0 },
                ReportVector = "DP1TheoReportVector",
				MeasCoord = "DP1MeasCenter", MeasVector = "DP1MeasVector",
				T1 = "DP1T1", T2 = "DP1T2", T3 = "DP1T3",
				ERule = "DP1ERuleString",
				DimensionName = "DP1DimensionID",
				LowerToleranceX = "DP1minusTol_X",UpperToleranceX = "DP1plusTol_X",
				LowerToleranceY = "DP1minusTol_Y", UpperToleranceY = "DP1plusTol_Y",
				LowerToleranceZ = "DP1minusTol_Z",UpperToleranceZ = "DP1plusTol_Z",
				LowerToleranceRT = "DP1minusTol_RT",UpperToleranceRT = "DP1plusTol_RT",
				IsDimensionX = "DP1IsDimensionX",IsDimensionY = "DP1IsDimensionY",IsDimensionZ = "DP1IsDimensionZ",IsDimensionRT = "DP1IsDimensionRT",
				IsVisibleInDialog = true, IsDrawable = true,
				Color = "DP1Color",
				CounterOffset = new DataInteger() { Id = "DP1CounterOffset", Value = 0 }
			});
			// TempPoint1 is the item fetched everywhere as DP1 through "DP1FeatureID": it takes
			// the first click, receives the cast from Runout1, feeds the dimension and is copied
			// into CenterDef.
			internalDatatypes.Add(new MeasurePointInfo()
			{
				Name = "TempPoint1", Id = "DP1FeatureID", Skip = "DP1SKIP", 
				CanBeSkipped = new DataBool() { Id = "DP1CanBeSkipped", Value = false },
                ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP1TheoCenter", TheoVector = "DP1TheoVector",
                ReportVector = "DP1TheoReportVector",
                MeasCoord = "DP1MeasCenter", MeasVector = "DP1MeasVector",
				T1 = "DP1T1", T2 = "DP1T2", T3 = "DP1T3",
				ERule = "DP1ERuleString",
				DimensionName = "DP1DimensionID",
				LowerToleranceX = "DP1minusTol_X",UpperToleranceX = "DP1plusTol_X",
				LowerToleranceY = "DP1minusTol_Y", UpperToleranceY = "DP1plusTol_Y",
				LowerToleranceZ = "DP1minusTol_Z",UpperToleranceZ = "DP1plusTol_Z",
				LowerToleranceRT = "DP1minusTol_RT",UpperToleranceRT = "DP1plusTol_RT",
				IsDimensionX = "DP1IsDimensionX",IsDimensionY = "DP1IsDimensionY",IsDimensionZ = "DP1IsDimensionZ",IsDimensionRT = "DP1IsDimensionRT",
				IsVisibleInDialog = true, IsDrawable = true,
				Color = "DP1Color",
				CounterOffset = new DataInteger() { Id = "DP1CounterOffset", Value = 0 }
			});
			// TempPoint2, fetched as DP2, takes the second click and receives the cast from
			// Runout2. Its CounterOffset is 1, where DP1's is 0.
			internalDatatypes.Add(new MeasurePointInfo()
			{
				Name = "TempPoint2", Id = "DP2FeatureID", Skip = "DP2SKIP",
                CanBeSkipped = new DataBool() { Id = "DP2CanBeSkipped", Value = false },
                ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP2TheoCenter", TheoVector = "DP2TheoVector",
                ReportVector = "DP2TheoReportVector",
                MeasCoord = "DP2MeasCenter", MeasVector = "DP2MeasVector",
				T1 = "DP2T1", T2 = "DP2T2", T3 = "DP2T3",
				ERule = "DP2ERuleString",
				DimensionName = "DP2DimensionID",
				LowerToleranceX = "DP2minusTol_X",UpperToleranceX = "DP2plusTol_X",
				LowerToleranceY = "DP2minusTol_Y", UpperToleranceY = "DP2plusTol_Y",
				LowerToleranceZ = "DP2minusTol_Z",UpperToleranceZ = "DP2plusTol_Z",
				LowerToleranceRT = "DP2minusTol_RT",UpperToleranceRT = "DP2plusTol_RT",
				IsDimensionX = "DP2IsDimensionX",IsDimensionY = "DP2IsDimensionY",IsDimensionZ = "DP2IsDimensionZ",IsDimensionRT = "DP2IsDimensionRT",
				IsVisibleInDialog = true, IsDrawable = true,
				Color = "DP2Color",
				CounterOffset = new DataInteger() { Id = "DP2CounterOffset", Value = 1 }
			});
            // The flush-and-gap item, fetched as DP5, carries theoretical and measured gap keys
            // and a length tolerance (L) besides the X, Y, Z and RT dimension flags. It is passed
            // to the scan, to both gauge-side slice calculations and to ExecDimension together
            // with DP1.
            internalDatatypes.Add(new FlushAndGapInfo()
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
				T1 = "DP5T1", T2 = "DP5T2", T3 = "DP5T5",
				IsVisibleInDialog = true,
				UpperToleranceL = "DP5UpperToleranceL",
				LowerToleranceL = "DP5LowerToleranceL",
				IsDimensionL = "DP5IsDimensionL",
				IsDimensionX = "DP5IsDimensionX",
				IsDimensionY = "DP5IsDimensionY",
				IsDimensionZ = "DP5IsDimensionZ",
				IsDimensionRT = "DP5IsDimensionRT",
				CounterOffset = new DataInteger() { Id = "DP5CounterOffset", Value = 0 },
				IsDimInfo = "DP5IsDimInfo"
			});
			// ORIGINALCS defaults to the name TempAlign0.
			internalDatatypes.Add(new DataString() { Id = "ORIGINALCS", Value = "TempAlign0" });
            // The two extension calls run after every literal entry, so whatever they append comes
            // last in the returned list.
            internalDatatypes.AddDatatypesRMeas();
            internalDatatypes.AddDatatypesCenterDef();
			return internalDatatypes;
		}

		/// <summary>
		/// Returns an empty probing list under Id FeatureProbings, so this feature declares no
		/// probing entries of its own.
		/// </summary>
		protected override StringList DefineFeatureProbings(QuataBex cmd)
		{
			return new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() };
		}

		/// <summary>
		/// Left empty; every default is already set by the initializers in DefineInternalDatatypes.
		/// </summary>
		protected override void DefineDefaultValues(QuataBex cmd)
		{            
		}

		#endregion Init

		#region Execution

		/// <summary>
		/// Fetches DP1, DP2, both runout points and DP5 by Id, then returns them wired into one
		/// ordered execution sequence.
		/// </summary>
		protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
		{
			/// get the info points
			MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
			MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            EdgePoint Runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint Runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            var DP5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");
            // The order matters. The two casts come after the scan, which receives both runout
            // points, the point-cloud name, the smoothing factor and ForceComputation. The
            // dimension comes after the casts, so it sees DP1 as cast from Runout1. DP1 is copied
            // to CenterDef only after all of that, and the label start and end, both keyed on DP1,
            // wrap the whole sequence.
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
			{
				/// begin the feature label
				new ExecLabelStart(DP1),
                /// measuring commands
                new ExecScanFlushAndGap(DP1, DP2, Runout1, Runout2,DP5, "PointCloudName","SmoothingFactor","ForceComputation"),
                /// cast RunoutDP1 to DP1 and RunoutDP2 to DP2 
                new ExecConstCastPoint(DP1, Runout1),
                new ExecConstCastPoint(DP2, Runout2),
				/// calculate dimension
				new ExecDimension(DP5, DP1),
                /// compute Theo Center and vector
                new ExecCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef")),
				/// end the feature label
				new ExecLabelEnd(DP1)
			};
		}

        /// <summary>
        /// Returns a new list tagged UpdateCommentsList and adds no commands here; the selection
        /// sequences append it at their end through AddRange.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, "UpdateCommentsList");
        }

        /// <summary>
        /// Returns a new list tagged SafePointCalculation; DefineCadSelection and
        /// DefineCadSelectionAutomation append it before the UpdateCommentsList tag.
        /// </summary>
        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, "SafePointCalculation");
        }



		/// <summary>
		/// Has two branches. When UpdateFeatureFromStrategy is true, it clears the flag and
		/// recomputes only the gauge-side slice and Runout2, with no clicks. Otherwise it runs the
		/// interactive branch. Both branches then copy DP1 into CenterDef and append the safe-point
		/// and comment lists.
		/// </summary>
		protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
		{
            // retrive class needed
			MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo CP1 = cmd.GetMeasurePointInfoFromId("CP1FeatureID");
			// Because of the "as" cast, SliceCAD is null whenever the item found under SliceCAD_ID
			// is missing or is not a BasicPoint; the same holds in the other methods that fetch it
			// this way.
			BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint Runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint Runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            var DP5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");
            // Each CADSelectIf needs a matching CADSelectEndif, with an optional CADSelectElse.
            // The three Endifs at the end close, in order, the counter toggle, the drawing guard
            // and the outer strategy If. Moving any of them changes which commands run in which
            // branch.
            return new CADSelectionCommands(cmd, "")
			{
                // update command
                new CADSelectIf("UpdateFeatureFromStrategy"),
                new CADSelectFormula("UpdateFeatureFromStrategy = false"),
                new CADSelectSliceCADGaugeSideCalculate(SliceCAD, Runout1, DP1, DP2, Runout2,DP5,  "error during slicing CAD on gaugeSide", true),
                new CADSelectRunOutPointForFlushAndGap(Runout2, 2, "error during calculation of runout point", Color.Magenta, Color.Brown),
                /// interactive command
                new CADSelectElse(),
                new CADSelectIf("MultiClickCounter == 1 || Cmd.CADManager.IsDraw"),
                new CADSelectFormula("ClickOnCadCounter = 1"),
				new CADSelectGetSelectionPoint(DP1, "Please select a point on CAD."),
				new CADSelectCopyPoint(DP1, CP1, false),
				new CADSelectDrawBasicPoint(CP1, Color.Red, true),
				new CADSelectSliceCAD("error during slicing CAD", Color.Red), // SliceCAD is always Red
                new CADSelectDrawHelperSegment(DP1, Color.Purple),
                new CADSelectEndif(),
                new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"), // if in second click of multiclick or is a manual drawing
                new CADSelectFormula("ClickOnCadCounter = 2"),
				new CADSelectGetSelectionPointGauge(DP2, "Please select a point on CAD."),
				new CADSelectSliceCADCalculate(SliceCAD, "error during slicing CAD", null), // SliceCAD does not need to be updated
                // scansione Runout1
                new CADSelectRunOutPointForFlushAndGap(Runout1, 1, "error during calculation of runout point", Color.Blue, Color.Green),
                // scansione Runout2
                new CADSelectSliceCADGaugeSide("error during slicing CAD on Gauge side", Color.Red),
                new CADSelectSliceCADGaugeSideCalculate(SliceCAD,Runout1, DP1,DP2,Runout2,DP5,"error during slicing CAD on gaugeSide", true),
                new CADSelectRunOutPointForFlushAndGap(Runout2, 2, "error during calculation of runout point", Color.Magenta, Color.Brown),
                new CADSelectInvalidatePoint(CP1),
                new CADSelectEndif(),
                new CADSelectIf("!Cmd.CADManager.IsDraw && !Cmd.CADManager.FlippingVector"),
                // multi-click logic
                new CADSelectIf("MultiClickCounter == 1"),
                new CADSelectFormula("MultiClickCounter = 2"),
                new CADSelectElse(),
                new CADSelectFormula("MultiClickCounter = 1"),
                new CADSelectEndif(),
                new CADSelectEndif(),
                new CADSelectEndif(),
				/// compute theoretic center
                new CADSelectCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
                }.AddRange(DefineSafePointCalculationList(cmd))
                .AddRange(DefineUpdateCommentsList(cmd));
		}

		/// <summary>
		/// Invalidates both slices and sets MultiClickCounter to 1 and ClickOnCadCounter to 0, so
		/// the next interactive pass starts again at the first-click block.
		/// </summary>
		protected override CADSelectionCommands DefineCadSelectionReset(QuataBex cmd)
		{
            EdgePoint Runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint Runout2 = cmd.GetEdgePointInfoFromId("Runout2");

			// The gauge-side slice is fetched under SliceCADGaugeSide_ID and invalidated along
			// with the main slice.
			BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
			BasicPoint SliceCADGaugeSide = cmd.GetBaseDatatypeFromID("SliceCADGaugeSide_ID") as BasicPoint;
			return new CADSelectionCommands(cmd, "")
			{
                new CADSelectInvalidateSlice(SliceCAD),
                new CADSelectInvalidateSlice(SliceCADGaugeSide),
                new CADSelectFormula("MultiClickCounter = 1"), // invalidate the multiclick counter, it will be set back to 1 on new selection loop
                new CADSelectFormula("ClickOnCadCounter = 0"),
            };
		}

		/// <summary>
		/// Rebuilds the geometry without user clicks. It sets the selection points from the stored
		/// DP1 and then DP2, and follows the same slice, Runout1, gauge-side slice and Runout2
		/// order as the second-click path. It differs in passing DP1 rather than null to
		/// CADSelectSliceCADCalculate and false rather than true as the last argument of the
		/// gauge-side calculation. Finally it copies DP1 to CenterDef.
		/// </summary>
		protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
		{
            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
			MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
			BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            EdgePoint Runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint Runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            var DP5 = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");
            return new CADSelectionCommands(cmd, "")
			{
				new CADSelectSetSelectionPoint(DP1, "error during calculation of slice via update", false), // SliceCAD needs to be calculated using DP1
                new CADSelectSliceCAD("error during slicing CAD", Color.Red),
				new CADSelectSetSelectionPoint(DP2, "Please select a point on CAD.",true), // SliceCAD needs to be calculated using DP2
                new CADSelectSliceCADCalculate(SliceCAD, "error during slicing CAD",DP1), // SliceCAD does not need to be updated
                // scansione Runout1
                new CADSelectRunOutPointForFlushAndGap(Runout1, 1, "error during calculation of runout point", Color.Blue, Color.Green),
                // scansione Runout2
                new CADSelectSliceCADGaugeSide("error during slicing CAD on Gauge side via update", Color.Red),
				new CADSelectSliceCADGaugeSideCalculate(SliceCAD,Runout1, DP1,DP2,Runout2,DP5,"error during slicing CAD on gaugeSide",false),
                new CADSelectRunOutPointForFlushAndGap(Runout2, 2, "error during calculation of runout point", Color.Magenta, Color.Brown),
                new CADSelectCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
            };
		}

		/// <summary>
		/// Drops DP1 and DP2 onto the CAD only when the command is being pasted. Every run, though,
		/// copies DP1 to CenterDef and appends the safe-point and comment lists.
		/// </summary>
		protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
		{
			MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
			MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            return new CADSelectionCommands(cmd, "")
			{
				new CADSelectIf("Cmd.IsPasting"),
				new CADDropPointOnCAD(DP1),
                new CADDropPointOnCAD(DP2),
                new CADSelectEndif(),
                new CADSelectCopyPoint(DP1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
                }.AddRange(DefineSafePointCalculationList(cmd))
                .AddRange(DefineUpdateCommentsList(cmd));
		}

		/// <summary>
		/// Draws dialog overlays only when MeasurementTypeOptTact is not 1, so with the default of
		/// 2 they are allowed. Offsets are drawn only when ShowOpticalParameter is true, and
		/// measured points only when ShowMeasuredPoints is true. Both default to false, so nothing
		/// is drawn until one is switched on. Only the comment list is appended here, not the
		/// safe-point list.
		/// </summary>
		protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
		{
            EdgePoint Runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint Runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            BasicPoint SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            MeasurePointInfo DP1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo DP2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            return new CADSelectionCommands(cmd, "")
			{
                new CADSelectIf("MeasurementTypeOptTact != 1"), // if optical
                new CADSelectIf("ShowOpticalParameter"),
                new CADSelectDrawFlushAndGapOffset("RMEASTYPE",cmd.RelativeMeasurementKeys, DP1, DP2, Runout1, Runout2, SliceCAD, Color.Yellow),
                new CADSelectEndif(),
                new CADSelectIf("ShowMeasuredPoints"),
                new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
                new CADSelectEndif(),
                new CADSelectEndif()
            }.AddRange(DefineUpdateCommentsList(cmd));
		}

		#endregion Execution
	}
}
