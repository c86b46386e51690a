/*
 * Sets up a round slot measurement command by filling its variable table, its execution program,
 * and its CAD selection and dialog drawing lists, all tied together by string variable names. Init
 * first registers the variables and geometry descriptors. It then looks the descriptors up by id
 * and wires them into the command lists. The execution program branches on MeasurementTypeOptTact:
 * value 1 runs a contact sequence of alignments, locating probes, a reference plane and the slot
 * itself, while values 2 and 3 each run one scan step. CAD selection picks the slot with one or
 * two clicks, then generates the theoretical probing points that the contact steps later measure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using CytaVik.QuataBex;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;


namespace CytaVik.QuataBex
{
	/// <summary>
	/// Implements IInit with one method; Init works only by mutating the lists of the command
	/// object it receives and returns nothing.
	/// </summary>
	class VWIG : IInit
	{
		/// <summary>
		/// Works in phases that depend on each other by name: register variables, resolve
		/// descriptors, build the execution program, build the CAD reset and selection lists, copy
		/// the generator into automation, then build the dialog drawing. Renaming a variable in the
		/// first phase means updating every formula string and argument that mentions it below.
		/// </summary>
		public void Init(QuataBex cmd)
		{
			// Each list Init fills is cleared before it is filled, so a repeated Init call
			// rebuilds the command instead of appending a second copy.
			cmd.InternalDatatypes.Clear();

			// Feature identification strings; the template name and id prefix are plain data read
			// elsewhere.
			cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_TEMPLATE", Value = "IG.xml"});
			cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_IDPREFIX", Value = "IG" });
			cmd.InternalDatatypes.Add(new DataString { Id = "CounterName", Value = "VWMP" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ACTIVEALIGNMENTNAME", Value = "" });

			// Click-state defaults; the reset list further down overwrites SingleClickSelection,
			// SINGLECLICK, ISMULTICLICKCOUNTER, MultiClickCounter and ClickOnCadCounter, so these
			// values matter only before the first reset runs.
			cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK", Value = 2 });
			cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK1", Value = 2 });
			cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK2", Value = 0 });
			cmd.InternalDatatypes.Add(new DataBool{ Id = "SingleClickSelection", Value = false});
			cmd.InternalDatatypes.Add(new DataInteger { Id = "MultiClickCounter", Value = 1 });
			cmd.InternalDatatypes.Add(new DataBool{ Id = "HasUserClickedOnCAD", Value = false});
			cmd.InternalDatatypes.Add(new DataInteger { Id = "ClickOnCadCounter", Value = 0 });
			cmd.InternalDatatypes.Add(new DataBool { Id = "ISMULTICLICKCOUNTER", Value = true });
			cmd.InternalDatatypes.Add(new DataBool { Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE", Value = false });
			
			// ShowOpticalParameter and ShowMeasuredPoints gate the dialog drawing at the end of
			// Init; both start off.
			cmd.InternalDatatypes.Add(new DataBool { Id = "ShowOpticalParameter", Value = false });
			cmd.InternalDatatypes.Add(new DataBool { Id = "ShowMeasuredPoints", Value = false });
			cmd.InternalDatatypes.Add(new DataInteger { Id = "NumberOfIDs", Value = 1 });
			// RMEASTYPE is the selector passed together with cmd.RelativeMeasurementKeys to
			// ExecRMeas2 and to every dialog drawing step.
			cmd.InternalDatatypes.Add(new DataInteger { Id = "RMEASTYPE", Value = 0 });
			cmd.InternalDatatypes.Add(new DataString { Id = "RELATIVEMEASUREFEATURE", Value = "" });
			cmd.InternalDatatypes.Add(new DataString { Id = "RELATIVEMEASUREFEATUREX", Value = "" });
			cmd.InternalDatatypes.Add(new DataString { Id = "RELATIVEMEASUREFEATUREY", Value = "" });
			cmd.InternalDatatypes.Add(new DataString { Id = "RELATIVEMEASUREFEATUREZ", Value = "" });
			cmd.InternalDatatypes.Add(new DataBool { Id = "ShowRMeas", Value = false });
			cmd.InternalDatatypes.Add(new DataBool { Id = "ShowRMeasSingle", Value = false });
			cmd.InternalDatatypes.Add(new DataBool { Id = "ShowRMeasMulti", Value = false });
			// AvoidanceMove picks when the probe backs off along TheoVector by SafeDistance in
			// contact mode: 1 both before and after the slot measurement, 2 only before, 3 only
			// after, as the ExecIf pairs in the execution program show.
			cmd.InternalDatatypes.Add(new DataInteger { Id = "AvoidanceMove", Value = 1 });
			cmd.InternalDatatypes.Add(new DataInteger { Id = "ThicknessToggle", Value = 1 });
			// Spacing parameters for probing-point generation: DistanceFromRadialRunout feeds the
			// LINE2 points and SymmetryPointDistanceFromCenter feeds the shank points for long
			// slots.
			cmd.InternalDatatypes.Add(new DataDouble { Id = "DistanceFromRadialRunout", Value = 1.0 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "SymmetryPointDistanceFromCenter", Value = 2.0 });
			// TheoCenterWithThickness is TheoCenter shifted along TheoVector by ActlThickness,
			// computed in the generator; CADSelectPointSlot is scratch space for the two-click
			// depth calculation.
			cmd.InternalDatatypes.Add(new DataPoint { Id = "TheoCenterWithThickness", Value = new Point3() });
			cmd.InternalDatatypes.Add(new DataPoint { Id = "CADSelectPointSlot", Value = new Point3() });
			cmd.InternalDatatypes.Add(new DataBool { Id = "Symmetrical", Value = false });
			// MeasurementTypeOptTact chooses the branch of the execution program: 1 contact
			// probing, 2 ExecScanIG, 3 ExecScanIGNM.
			cmd.InternalDatatypes.Add(new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 });
			cmd.InternalDatatypes.Add(new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT" });
			cmd.InternalDatatypes.Add(new DataString { Id = "PointCloudName", Value = "" });
			// Scan parameters passed by name to the scan steps; FromAbove and FromBelow go only to
			// ExecScanIG, the mode 2 branch.
			cmd.InternalDatatypes.Add(new DataDouble { Id = "SmoothingFactor", Value = 0.007 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "MaxDistBetweenPoints", Value = 1.0 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "MaxAvgDistance", Value = 0.3 });
			cmd.InternalDatatypes.Add(new DataBool { Id = "ForceComputation", Value = false });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "SlotDistance1", Value = 6.0 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "SlotDistance2", Value = 10.0 });
			// ShowFromAbove and ShowFromBelow are recalculated from FromAbove and FromBelow each
			// time the dialog draws, so their initial values are overwritten there.
			cmd.InternalDatatypes.Add(new DataDouble { Id = "ShowFromAbove", Value = 0.1 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "ShowFromBelow", Value = 0.1 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "FromAbove", Value = 0.1 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelow", Value = 0.1 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "Radius", Value = 0d });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "Height", Value = 0d });
			// Height1 and Height2 give the two offsets, +2.0 and -2.0, at which the square-slot
			// outlines are drawn in the dialog.
			cmd.InternalDatatypes.Add(new DataDouble { Id = "Height1", Value = 2.0d });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "Height2", Value = -2.0d });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "PointSizeMP", Value = 1.0d });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTolMP", Value = 0.1d });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTolMP", Value = 0.1d });
			// The result slot, held in the local ResultId after lookup. Each property maps a role
			// onto a variable name, so slots that name the same variable, such as TheoVector or
			// TheoDiameter, share that value.
			cmd.InternalDatatypes.Add(new RoundSlotInfo
			{
				Name = "IG",
				Id = "FeatureID",
				Skip = "IG_SKIP",
				ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0 },

				TheoCoord = "TheoCenter",
				TheoVector = "TheoVector",
				ReportVector = "TheoReportVector",
				TheoWidth = "TheoDiameter",
				TheoLength = "TheoLength",

				MeasCoord = "MeasCenter",
				MeasVector = "MeasVector",
				MeasWidth = "MeasDiameter",
				MeasLength = "MeasLength",

				Depth = new DataDouble { Id = "ShortDepth", Value = 0.3 },
				TheoAxisVector = "TheoAxisVector",
				MeasAxisVector = "MeasAxisVector",
								
				T1 = "T1",
				T2 = "T2",
				T3 = "T3",

				ERule = "ERuleString",
				DimensionName = "DimensionID",

				LowerToleranceX = "MinusTol_X",
				UpperToleranceX = "PlusTol_X",

				LowerToleranceY = "MinusTol_Y",
				UpperToleranceY = "PlusTol_Y",

				LowerToleranceZ = "MinusTol_Z",
				UpperToleranceZ = "PlusTol_Z",

				LowerToleranceRT = "MinusTol_RT",
				UpperToleranceRT = "PlusTol_RT",

				LowerToleranceW = "MinusTol_W",
				UpperToleranceW = "PlusTol_W",

				LowerToleranceL = "MinusTol_L",
				UpperToleranceL = "PlusTol_L",

				IsDimensionX = "IsDimensionX",
				IsDimensionY = "IsDimensionY",
				IsDimensionZ = "IsDimensionZ",
				IsDimensionRT = "IsDimensionRT",
				IsDimensionW = "IsDimensionW",
				IsDimensionL = "IsDimensionL",

				Color = "IGColor",
				AxisColor = "IGAxisColor",

				IsVisibleInDialog = true,
				IsDrawable = true,
				CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0},
			});
			// Helper slot for the shank, held in ShankIG_ID. It sits at the thickness-shifted
			// center, and its depth is rewritten in the generator from LongDepth. The hits it
			// generates become the theoretical positions of AP2 to AP7.
			cmd.InternalDatatypes.Add(new RoundSlotInfo
			{
				Name = "TempSlot0",
				Id = "ShankIG_ID",
				Skip = "ShankIG_SKIP",
				ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0 },
				TheoCoord = "TheoCenterWithThickness",
				TheoVector = "TheoVector",
				ReportVector = "TheoReportVector",
				TheoWidth = "TheoDiameter",
				TheoLength = "TheoLength",
				MeasCoord = "ShankIG_MeasCoord",
				MeasVector = "ShankIG_MeasVector",
				MeasWidth = "ShankIG_MeasDiameter",
				MeasLength = "ShankIG_MeasLength",
				Depth = new DataDouble { Id = "ShankIG_LongDepth", Value = 3.5 },
				NumberOfPoints = new DataInteger { Id = "ShankIG_NumberOfPoints", Value = 4 },
				TheoAxisVector = "ShankIG_TheoAxisVector",
				MeasAxisVector = "ShankIG_MeasAxisVector",
				IsVisibleInDialog = false,
				IsDrawable = false,
			});
			// Helper slot held in the local named FeatureID and measured by ExecMeasureRoundslot.
			// It shares the theoretical vector, diameter and length with the result slot but keeps
			// its own measured variables.
			cmd.InternalDatatypes.Add(new RoundSlotInfo
			{
				Name = "TempSlot1",
				Id = "IG_ID",
				Skip = "IG_SKIP",
				ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0 },
				TheoCoord = "TheoCenterWithThickness",
				TheoVector = "TheoVector",
				ReportVector = "TheoReportVector",
				TheoWidth = "TheoDiameter",
				TheoLength = "TheoLength",
				MeasCoord = "IG_MeasCoord",
				MeasVector = "IG_MeasVector",
				MeasWidth = "IG_MeasDiameter",
				MeasLength = "IG_MeasLength",
				Depth = new DataDouble { Id = "IG_ShortDepth", Value = 0.3 },
				NumberOfPoints = new DataInteger { Id = "IG_NumberOfPoints", Value = 6 },
				TheoAxisVector = "IG_TheoAxisVector",
				MeasAxisVector = "IG_MeasAxisVector",
				IsVisibleInDialog = false,
				IsDrawable = false,
			});
			// CP is used for the stamped-hole check and RP for the jog-box move. Both sit at
			// TheoCenterWithThickness, and the generator copies the helper slot into RP.
			cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint3", "CP")
			{
				ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0 },
				TheoCoord = "TheoCenterWithThickness",
				TheoVector = "TheoVector",
				ReportVector = "TheoReportVector",
			});
			cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint4", "RP")
			{
				ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0 },
				TheoCoord = "TheoCenterWithThickness",
				TheoVector = "TheoVector",
				ReportVector = "TheoReportVector",
			});
			// AP1 gets its position from the generator using LongSpacer; AP2 to AP7 get theirs
			// from shank hits 0 to 5.
			cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint5", "AP1"));
			cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint6", "AP2"));
			cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint7", "AP3"));
			cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint8", "AP4"));
			cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint9", "AP5"));
			cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint10", "AP6"));
			cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint11", "AP7"));
			// First reference plane, measured with four points generated with ShortSpacer. The
			// slot is projected onto it when ActlThickness is 0.
			cmd.InternalDatatypes.Add(new PlaneInfo()
			{
				Name = "TempPlane0",
				Id = "APL1_ID",
				ActualThickness = new DataDouble { Id = "ZeroThickness" , Value = 0},
				TheoCoord = "TheoCenterWithThickness",
				TheoVector = "TheoVector",
				ReportVector = "TheoReportVector",
				NumberOfPoints = new DataInteger { Id = "APL1_NumberOfPoints", Value = 4 },
				StartAngle = "StartAngle",
				CounterClockwise = "CounterClockwise",
				MeasCoord = "APL1MeasCoord",
				MeasVector = "APL1MeasVector",
				IsVisibleInDialog = false,
				IsDrawable = false,
			});
			// Second plane, located at TheoCenter rather than the shifted center. It is defined
			// generically when ActlThickness is not 0 and then used for the projection instead of
			// APL1.
			cmd.InternalDatatypes.Add(new PlaneInfo()
			{
				Name = "TempPlane1",
				Id = "APL2_ID",
				ActualThickness = new DataDouble { Id = "ZeroThickness" , Value = 0},
				TheoCoord = "TheoCenter",
				TheoVector = "TheoVector",
				ReportVector = "TheoReportVector",
				NumberOfPoints = new DataInteger { Id = "APL2_NumberOfPoints", Value = 3 },
				StartAngle = "StartAngle",
				CounterClockwise = "CounterClockwise",
				MeasCoord = "APL2MeasCoord",
				MeasVector = "APL2MeasVector",
				IsVisibleInDialog = false,
				IsDrawable = false,
			});
			// Plane captured by the second click of a multi-click selection and intersected with
			// the result slot to derive its depth.
			cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane199", "CADPlaneVector")
			{
				TheoCoord = "TheoTempPlane2Coord",
				TheoVector = "TempTheoPlane2Vector",
				ReportVector = "TheoReportVector",
				MeasCoord = "MeasTempPlane2Coord",
				MeasVector = "MeasTheoPlane2Vector",
				CounterClockwise = "CCW",
				IsDrawable = false,
				Color = "TempPlane199Color",
				IsVisibleInDialog = false,
			});
			// SP1 to SP3 receive symmetry points of probe pairs. LINE1 is built through SP1 and
			// SP2, and LINE2 is measured directly from generated points.
			cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint30", "SP1"));
			cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint31", "SP2"));
			cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint32", "SP3"));
			cmd.InternalDatatypes.Add(new LineInfo("TempLine0", "LINE1"));
			cmd.InternalDatatypes.Add(new LineInfo("TempLine1", "LINE2"));
			cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint33", "INTERSECT_PO"));
			cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint34", "OFFSET_PO"));
			// Binds its measured coordinate and vector to the same variable names as the first
			// plane's measurement.
			cmd.InternalDatatypes.Add(new LineInfo("TempLine3", "LINEAPL1")
			{
				TheoCoord = "TheoCenter",
				TheoVector = "TheoVector",
				MeasCoord = "APL1MeasCoord",
				MeasVector = "APL1MeasVector",
			});
			// HOLE_SEARCH selects the locating strategy: 0 jog box to RP, 1 probe AP1 and the
			// symmetry pairs, 2 check at CP that the hole exists. The stamped-check options apply
			// within mode 2.
			cmd.InternalDatatypes.Add(new DataInteger { Id = "HOLE_SEARCH", Value = 1 });
			cmd.InternalDatatypes.Add(new DataBool { Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", Value = true });
			cmd.InternalDatatypes.Add(new DataBool { Id = "HOLE_CHECKSTAMPED", Value = true });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "HOLE_CHECKDISTANCESTAMPED", Value = 2.0 });
			// SafeDistance, 9.0, is the back-off used by every ExecMovePointInDistance. The
			// spacers and depths here are the source values the generator copies into the slot
			// depths.
			cmd.InternalDatatypes.Add(new DataDouble { Id = "SafeDistance", Value = 9.0 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "LongSpacer", Value = 5.0 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortSpacer", Value = 3.0 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "LongDepth", Value = 3.5 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortDepth", Value = 0.3 });
			// Names of the coordinate systems that successive alignment steps create, so each step
			// can refer to its own system. ORIGINALCS holds the system copied at program start and
			// recalled before reporting.
			cmd.InternalDatatypes.Add(new DataString { Id = "ORIGINALCS", Value = "TempAlign0" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN1", Value = "TempAlign1" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN2", Value = "TempAlign2" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN3", Value = "TempAlign3" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN4", Value = "TempAlign4" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN41", Value = "TempAlign41" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN5", Value = "TempAlign4" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN5", Value = "TempAlign5" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN6", Value = "TempAlign6" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN7", Value = "TempAlign7" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN81", Value = "TempAlign81" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN9", Value = "TempAlign9" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN8", Value = "TempAlign8" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN10", Value = "TempAlign10" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN11", Value = "TempAlign11" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN12", Value = "TempAlign12" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN13", Value = "TempAlign13" });
			cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN14", Value = "TempAlign14" });
			// VARFINDHOLE is set to 1 by the probe-miss handler in the stamped check. Prehit and
			// Retract hold the values saved by ExecSetPrehitAndRetractDiameter, which
			// ExecRestorePrehitAndRetract later restores.
			cmd.InternalDatatypes.Add(new DataInteger { Id = "VARFINDHOLE", Value = 0 });
			cmd.InternalDatatypes.Add(new DataString { Id = "HOLE_T_SKIP_COMMENT", Value = "" });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "Prehit", Value = -1.0 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "Retract", Value = -1.0 });
			cmd.InternalDatatypes.Add(new DataDouble { Id = "ActlThickness", Value = 0.0 });

			// The id lookups below come after this call, once every entry added above has been
			// handed to the command.
			cmd.AddInternalDatatypes();

			// The local FeatureID holds the slot registered as IG_ID, while ResultId holds the one
			// registered with Id "FeatureID". The execution and selection steps rely on this
			// pairing.
			var FeatureID = cmd.GetBaseDatatypeFromID("IG_ID") as RoundSlotInfo;
			var ResultId = cmd.GetBaseDatatypeFromID("FeatureID") as RoundSlotInfo;
			var ShankIG_ID = cmd.GetBaseDatatypeFromID("ShankIG_ID") as RoundSlotInfo;
			// The as casts give null wherever the registered object is not of the requested type;
			// the steps below pass these locals on unchecked.
			var RP_ID = cmd.GetBaseDatatypeFromID("RP_ID") as MeasurePointInfo;
			var AP1_ID = cmd.GetBaseDatatypeFromID("AP1_ID") as MeasurePointInfo;
			var AP2_ID = cmd.GetBaseDatatypeFromID("AP2_ID") as BasicPointInfo;
			var AP3_ID = cmd.GetBaseDatatypeFromID("AP3_ID") as BasicPointInfo;
			var AP4_ID = cmd.GetBaseDatatypeFromID("AP4_ID") as BasicPointInfo;
			var AP5_ID = cmd.GetBaseDatatypeFromID("AP5_ID") as BasicPointInfo;
			var SP1_ID = cmd.GetBaseDatatypeFromID("SP1_ID") as BasicPointInfo;
			var SP2_ID = cmd.GetBaseDatatypeFromID("SP2_ID") as BasicPointInfo;
			var LINE1_ID = cmd.GetBaseDatatypeFromID("LINE1_ID") as LineInfo;
			var AP6_ID = cmd.GetBaseDatatypeFromID("AP6_ID") as BasicPointInfo;
			var AP7_ID = cmd.GetBaseDatatypeFromID("AP7_ID") as BasicPointInfo;
			var SP3_ID = cmd.GetBaseDatatypeFromID("SP3_ID") as BasicPointInfo;
			var LINE2_ID = cmd.GetBaseDatatypeFromID("LINE2_ID") as LineInfo;
			var APL1_ID = cmd.GetBaseDatatypeFromID("APL1_ID") as PlaneInfo;
			var APL2_ID = cmd.GetBaseDatatypeFromID("APL2_ID") as PlaneInfo;
			var CP_ID = cmd.GetBaseDatatypeFromID("CP_ID") as MeasurePointInfo;
			var CADPlaneVector_ID = cmd.GetBaseDatatypeFromID("CADPlaneVector_ID") as MeasurePointInfo;
			
			
			// The program is bracketed by ExecLabelStart and ExecLabelEnd on ResultId, which
			// ExecGotoEnd targets when the hole is not found.
			cmd.ExecutionCommands.Clear();
			cmd.ExecutionCommands.Add(new ExecLabelStart(ResultId));
			// The four Define steps are included only in contact mode.
			cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
			cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
			cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SEARCH"));
			cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_CHECKSTAMPED"));
			cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"));
			cmd.ExecutionCommands.Add(new ExecEndif());
			// Saves the starting coordinate system so that ExecRecallCS at the end can restore it
			// after all the alignments built in between.
			cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));
			cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));
			// Contact-mode block, closed by the second ExecEndif after ExecDefineGenericPlane. It
			// aligns, locates the slot, measures the reference plane and the slot, and backs off.
			cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
			// Builds the coordinate-system chain step by step: origin at TheoCenter, nearest axis
			// to the slot vector, then a rotation of TheoVector onto TheoAxisVector. The following
			// steps depend on each earlier one.
			cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));
			cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", FeatureID.TheoVector, FeatureID.MeasVector));
			cmd.ExecutionCommands.Add(new ExecAlignRotateAroundVectorToVector("ALIGN4", FeatureID.TheoVector, FeatureID.TheoAxisVector));
			// When a thickness is set, moves the origin again to the shifted center; with
			// ActlThickness 0 the ALIGN4 origin stays at TheoCenter.
			cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
			cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN41", "TheoCenterWithThickness", true));
			cmd.ExecutionCommands.Add(new ExecEndif());
			// Pre-measure back-off, run for AvoidanceMove 1 or 2; the matching post-measure pair
			// below covers 1 or 3.
			cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
			cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
			cmd.ExecutionCommands.Add(new ExecEndif());
			cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"));
			cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
			cmd.ExecutionCommands.Add(new ExecEndif());
			// Manual locating: the operator jogs to RP, the coordinate system is moved to the
			// measured RP, and the probe backs off.
			cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==0", true));
			cmd.ExecutionCommands.Add(new ExecDualArmSync());
			cmd.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(RP_ID, "Move to the center of the measured IG round slot with jogbox"));
			cmd.ExecutionCommands.Add(new ExecMoveCSToPoint("ALIGN6", RP_ID));
			cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
			cmd.ExecutionCommands.Add(new ExecEndif());
			// Probing locating: AP1 anchors ALIGN7, and the probe retracts first above AP1 and
			// then above the center. Prehit and retract are set from TheoDiameter for the short
			// probes inside the slot.
			cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==1", true));
			cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP1_ID));
			cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN7", AP1_ID));
			cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP1_ID.TheoCoord, AP1_ID.TheoVector, "ActlThickness", "SafeDistance"));
			cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
			cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
			// Long-slot test on the straight part, length minus diameter. For example, length 20
			// and diameter 8 leave 12 and take the long branch, while length 14 and diameter 8
			// leave 6 and take the short one.
			cmd.ExecutionCommands.Add(new ExecIf("(TheoLength - TheoDiameter) >= 7 && (TheoLength - TheoDiameter) >= TheoDiameter || (TheoLength - TheoDiameter) >= 12", false));
			cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP2_ID));
			cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP3_ID));
			// Long branch: two symmetry points give LINE1, its direction rotates ALIGN81 around
			// the measured vector, and the origin moves to SP1.
			cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP2_ID, AP3_ID, SP1_ID, false));
			cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP4_ID));
			cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP5_ID));
			cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP4_ID, AP5_ID, SP2_ID, false));
			cmd.ExecutionCommands.Add(new ExecConstBfLine(SP1_ID, SP2_ID, LINE1_ID));
			cmd.ExecutionCommands.Add(new ExecAlignActualRotateAroundVectorToVector("ALIGN81", FeatureID.MeasVector, LINE1_ID));
			cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8", SP1_ID));
			// Short branch: only one symmetry point, so no line or rotation; the origin still
			// moves to SP1.
			cmd.ExecutionCommands.Add(new ExecElse());
			cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP2_ID));
			cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP3_ID));
			cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP2_ID, AP3_ID, SP1_ID, false));
			cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8", SP1_ID));
			cmd.ExecutionCommands.Add(new ExecEndif());
			// The third pair, AP6 and AP7, gives SP3 and the ALIGN9 origin on both branches.
			// Prehit and retract are then restored before the move away.
			cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP6_ID));
			cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP7_ID));
			cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP6_ID, AP7_ID, SP3_ID, false));
			cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN9", SP3_ID));
			cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));
			cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
			cmd.ExecutionCommands.Add(new ExecEndif());
			// The reference plane is measured on every contact run, whatever HOLE_SEARCH is, and
			// ALIGN10 to ALIGN12 orient and place the system on it.
			cmd.ExecutionCommands.Add(new ExecMeasurePlaneWithMovePoints(APL1_ID, "SafeDistance"));
			cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN10", "ALIGN11", APL1_ID));
			cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN12", APL1_ID));
			cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
			cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==2", true));
			cmd.ExecutionCommands.Add(new ExecIf("HOLE_CHECKSTAMPED", true));
			// The flag is reset before the check so that a value of 1 can only come from this
			// run's miss handler, which is active just around ExecMoveCheck.
			cmd.ExecutionCommands.Add(new ExecVariable("VARFINDHOLE", 0));
			cmd.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"));
			cmd.ExecutionCommands.Add(new ExecMoveCheck(CP_ID, "HOLE_CHECKDISTANCESTAMPED"));
			cmd.ExecutionCommands.Add(new ExecOnErrorOff());
			// On a miss the step skips execution, reports through an operator comment or through
			// HOLE_T_SKIP_COMMENT, chosen by the two opposite ExecIf blocks on
			// HOLE_SHOWERRORMESSAGEIFNOTSTAMPED, and jumps to the end label.
			cmd.ExecutionCommands.Add(new ExecIf("VARFINDHOLE==1", true));
			cmd.ExecutionCommands.Add(new ExecSkipExecution());
			cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", true));
			cmd.ExecutionCommands.Add(new ExecOperatorComment("Hole not found (probably not stamped)"));
			cmd.ExecutionCommands.Add(new ExecEndif());
			cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false));
			cmd.ExecutionCommands.Add(new ExecComment("HOLE_T_SKIP_COMMENT", "Hole not found (probably not stamped)"));
			cmd.ExecutionCommands.Add(new ExecEndif());
			cmd.ExecutionCommands.Add(new ExecGotoEnd(ResultId));
			cmd.ExecutionCommands.Add(new ExecEndif());
			cmd.ExecutionCommands.Add(new ExecEndif());
			cmd.ExecutionCommands.Add(new ExecEndif());
			// Prehit and retract are set again around the slot measurement and restored right
			// after it.
			cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
			// Same long-slot test with an extra TheoDiameter >= 10 on the last term; when it
			// holds, LINE2 is measured and ALIGN13 rotates onto it before the slot.
			cmd.ExecutionCommands.Add(new ExecIf("(TheoLength - TheoDiameter) >= 7 && (TheoLength - TheoDiameter) >= TheoDiameter || (TheoLength - TheoDiameter) >= 12 && TheoDiameter >= 10", false));
			cmd.ExecutionCommands.Add(new ExecMeasureLine(LINE2_ID));
			cmd.ExecutionCommands.Add(new ExecAlignActualRotateAroundVectorToVector("ALIGN13", FeatureID.MeasVector, LINE2_ID));
			cmd.ExecutionCommands.Add(new ExecEndif());
			cmd.ExecutionCommands.Add(new ExecMeasureRoundslot(FeatureID));
			cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));

			// Post-measure back-off, run for AvoidanceMove 1 or 3.
			cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
			cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
			cmd.ExecutionCommands.Add(new ExecEndif());
			cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"));
			cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
			cmd.ExecutionCommands.Add(new ExecEndif());
			// With a thickness, APL2 is defined at TheoCenter in a fresh ALIGN14 system, since the
			// projection below uses it instead of the measured APL1.
			cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));		
			cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN14", "TheoCenter", true));
			cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(APL2_ID));
			cmd.ExecutionCommands.Add(new ExecEndif());
			cmd.ExecutionCommands.Add(new ExecEndif());
			// Scan branches; each passes the helper slot and the scan parameters by variable name.
			cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 2", false));
			cmd.ExecutionCommands.Add(new ExecScanIG
			(
				FeatureID,
				"PointCloudName",
				"SmoothingFactor",
				"MaxDistBetweenPoints",
				"MaxAvgDistance",
				"ForceComputation",
				"SlotDistance1",
				"SlotDistance2",
				"FromAbove",
				"FromBelow"
			));
			cmd.ExecutionCommands.Add(new ExecEndif());
			cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 3", false));
			cmd.ExecutionCommands.Add(new ExecScanIGNM
			(
				FeatureID,
				"PointCloudName",
				"SmoothingFactor",
				"MaxDistBetweenPoints",
				"MaxAvgDistance",
				"ForceComputation",
				"SlotDistance1",
				"SlotDistance2"
			));
			cmd.ExecutionCommands.Add(new ExecEndif());
			// Reporting runs in the original coordinate system restored here.
			cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));
			// The measured helper slot is projected into the result slot: onto the measured APL1
			// when ActlThickness is 0, otherwise onto the generic APL2.
			cmd.ExecutionCommands.Add(new ExecIf("ActlThickness == 0.0", false));
			cmd.ExecutionCommands.Add(new ExecConstProjectRoundslotOnPlane(ResultId, APL1_ID, FeatureID));
			cmd.ExecutionCommands.Add(new ExecElse());
			cmd.ExecutionCommands.Add(new ExecConstProjectRoundslotOnPlane(ResultId, APL2_ID, FeatureID));
			cmd.ExecutionCommands.Add(new ExecEndif());
			cmd.ExecutionCommands.Add(new ExecTextToOutput(ResultId));
			cmd.ExecutionCommands.Add(new ExecDimension(ResultId));
			cmd.ExecutionCommands.Add(new ExecLabelEnd(ResultId));
			// FeatureProbings is added after AddInternalDatatypes and starts as an empty string
			// list.
			cmd.InternalDatatypes.Add(new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() });
			
			// Runs when selection restarts. Surface-select mode enables multi-click (slot, then
			// plane), otherwise single-click; either way the click type is RoundSlot and the
			// counters go back to 1 and 0.
			cmd.CADSelectionResetCommands.Clear();
			cmd.CADSelectionResetCommands.Add(new CADSelectIf("Cmd.IsCADSurfaceSelectMode"));
			cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SingleClickSelection = false"));
			cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.RoundSlot"));
			cmd.CADSelectionResetCommands.Add(new CADSelectFormula("ISMULTICLICKCOUNTER = true"));
			cmd.CADSelectionResetCommands.Add(new CADSelectElse());
			cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SingleClickSelection = true"));
			cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.RoundSlot"));
			cmd.CADSelectionResetCommands.Add(new CADSelectFormula("ISMULTICLICKCOUNTER = false"));
			cmd.CADSelectionResetCommands.Add(new CADSelectEndif());
			cmd.CADSelectionResetCommands.Add(new CADSelectFormula("MultiClickCounter= 1"));
			cmd.CADSelectionResetCommands.Add(new CADSelectFormula("ClickOnCadCounter= 0"));

			// In draw mode only the theoretical and axis vectors are drawn; otherwise the slot is
			// selected with one click or with the two-click sequence below.
			cmd.CADSelectionCommands.Clear();
			cmd.CADSelectionCommands.Add(new CADSelectIf("Cmd.CADSelectionManager.IsDraw"));
			cmd.CADSelectionCommands.Add(new CADSelectDrawVector("TheoCenter", "TheoVector", Color.Blue));
			cmd.CADSelectionCommands.Add(new CADSelectDrawVector("TheoCenter", "TheoAxisVector", Color.Green));
			cmd.CADSelectionCommands.Add(new CADSelectElse());
			cmd.CADSelectionCommands.Add(new CADSelectIf("SingleClickSelection"));
			cmd.CADSelectionCommands.Add(new CADSelectRoundSlot(ResultId, "Please select round slot", Color.Blue, Color.Green));
			cmd.CADSelectionCommands.Add(new CADSelectElse());
			// First click of the multi-click sequence selects the slot. Unless the manager runs
			// data-only, SINGLECLICK becomes 0 and the counters advance so the next click goes to
			// the plane branch.
			cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter==1"));
			cmd.CADSelectionCommands.Add(new CADSelectRoundSlot(ResultId, "Please select round slot", Color.Blue, Color.Green));
			cmd.CADSelectionCommands.Add(new CADSelectIf("Cmd.CADSelectionManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly"));	
			cmd.CADSelectionCommands.Add(new CADSelectFormula(FormattableString.Invariant($"SINGLECLICK=0")));
			cmd.CADSelectionCommands.Add(new CADSelectFormula("MultiClickCounter=2"));
			cmd.CADSelectionCommands.Add(new CADSelectFormula("ClickOnCadCounter= 1"));
			cmd.CADSelectionCommands.Add(new CADSelectEndif());
			cmd.CADSelectionCommands.Add(new CADSelectElse());
			// Second click: the plane is selected, TheoCenter is saved in CADSelectPointSlot, and
			// the slot is intersected with the plane. The offset between the new and saved centers
			// gives the depth.
			cmd.CADSelectionCommands.Add(new CADSelectPlane(CADPlaneVector_ID, "please select plane", Color.Red));
			cmd.CADSelectionCommands.Add(new CADSelectFormula(string.Format("CADSelectPointSlot={0}", ResultId.TheoCoord)));
			cmd.CADSelectionCommands.Add(new CADSelectIntersectLinePlane(ResultId, CADPlaneVector_ID, ResultId));
			// Depth is the length of that offset, negated if any component is below 0. For
			// example, a save of (10,5,0) and a new center of (10,5,-3) give an offset of
			// (0,0,-3), so the depth is 3 and then -3.
			cmd.CADSelectionCommands.Add(new CADSelectFormula(string.Format("CADSelectPointSlot={0}-CADSelectPointSlot", ResultId.TheoCoord)));
			cmd.CADSelectionCommands.Add(new CADSelectFormula(string.Format("{0}= CADSelectPointSlot.Norm()", ResultId.Depth.Id)));
			cmd.CADSelectionCommands.Add(new CADSelectIf(string.Format("CADSelectPointSlot.X < 0.0 || CADSelectPointSlot.Y < 0.0 || CADSelectPointSlot.Z < 0.0")));
			cmd.CADSelectionCommands.Add(new CADSelectFormula(string.Format("{0}= -{1}", ResultId.Depth.Id, ResultId.Depth.Id)));
			cmd.CADSelectionCommands.Add(new CADSelectEndif());
			// Restores round-slot clicking and the first-click counter so a new selection starts
			// over.
			cmd.CADSelectionCommands.Add(new CADSelectFormula(FormattableString.Invariant($"SINGLECLICK=(int)SingleClickSelectionType.RoundSlot")));
			cmd.CADSelectionCommands.Add(new CADSelectFormula("MultiClickCounter=1"));
			cmd.CADSelectionCommands.Add(new CADSelectFormula("ClickOnCadCounter= 2"));
			cmd.CADSelectionCommands.Add(new CADSelectEndif());
			cmd.CADSelectionCommands.Add(new CADSelectEndif());
			cmd.CADSelectionCommands.Add(new CADSelectEndif());
			
			// Show theoretical feature points for automation by MP tools
			var showProbingPoint = new CADSelectionCommands(cmd, "CADSelectionGenerator");
			// Generator for theoretical probing points. It copies the result slot into the helper
			// slot, shifts the helper's center along TheoVector by ActlThickness, for example
			// (0,0,0) with vector (0,0,1) and thickness 1.5 becomes (0,0,1.5), and mirrors
			// theoretical values into measured ones.
			showProbingPoint.Add(new CADSelectCopyRoundSlot(ResultId, FeatureID));
			showProbingPoint.Add(new CADSelectFormula(FormattableString.Invariant($"{FeatureID.TheoCoord} += ActlThickness * {FeatureID.TheoVector}")));
			showProbingPoint.Add(new CADSelectTheoToMeas(FeatureID));
			// APL1 and RP take the shifted helper position; APL2 takes the unshifted result
			// position, matching where the second plane is defined.
			showProbingPoint.Add(new CADSelectCopyPoint(FeatureID, APL1_ID, false));
			showProbingPoint.Add(new CADSelectCopyPoint(ResultId, APL2_ID, false));
			showProbingPoint.Add(new CADSelectCopyPoint(FeatureID, RP_ID, false));
			showProbingPoint.Add(new CADSelectGPointAroundRoundSlot(FeatureID, AP1_ID, "LongSpacer"));
			showProbingPoint.Add(new CADSelectCopyRoundSlot(FeatureID, ShankIG_ID));
			// When TheoVector points against ReportVector, the depths become negative and are
			// offset by thickness. For example, LongDepth 3.5 with ActlThickness 1.0 gives -2.5;
			// otherwise the depths are +3.5 and +0.3, with no thickness term.
			showProbingPoint.Add(new CADSelectIf(FormattableString.Invariant($"{FeatureID.TheoVector}.Dot({FeatureID.ReportVector}) < 0.0")));
			showProbingPoint.Add(new CADSelectFormula(FormattableString.Invariant($"{ShankIG_ID.Depth.Id} = -{"LongDepth"} + ActlThickness")));
			showProbingPoint.Add(new CADSelectFormula(FormattableString.Invariant($"{FeatureID.Depth.Id} = -{"ShortDepth"} + ActlThickness")));
			showProbingPoint.Add(new CADSelectElse());
			showProbingPoint.Add(new CADSelectFormula(FormattableString.Invariant($"{ShankIG_ID.Depth.Id} = {"LongDepth"}")));
			showProbingPoint.Add(new CADSelectFormula(FormattableString.Invariant($"{FeatureID.Depth.Id} = {"ShortDepth"}")));
			showProbingPoint.Add(new CADSelectEndif());
			// Same long-slot test as the execution program, so the generated shank points match
			// the branch that will probe them. Long slots use SymmetryPointDistanceFromCenter,
			// short ones pass null.
			showProbingPoint.Add(new CADSelectIf(@"(TheoLength - TheoDiameter) >= 7 && (TheoLength - TheoDiameter) >= TheoDiameter || (TheoLength - TheoDiameter) >= 12"));
			showProbingPoint.Add(new CADSelectGPointsRoundSlot(ShankIG_ID, "SymmetryPointDistanceFromCenter"));
			showProbingPoint.Add(new CADSelectElse());
			showProbingPoint.Add(new CADSelectGPointsRoundSlot(ShankIG_ID, null));
			showProbingPoint.Add(new CADSelectEndif());
			// Shank hits 0 to 5 become the theoretical positions of AP2 to AP7, in that order, so
			// changing the hit order changes which pairs form SP1 to SP3.
			showProbingPoint.Add(new CADSelectGCopyHitToPoint(ShankIG_ID, 0, AP2_ID));
			showProbingPoint.Add(new CADSelectGCopyHitToPoint(ShankIG_ID, 1, AP3_ID));
			showProbingPoint.Add(new CADSelectGCopyHitToPoint(ShankIG_ID, 2, AP4_ID));
			showProbingPoint.Add(new CADSelectGCopyHitToPoint(ShankIG_ID, 3, AP5_ID));
			showProbingPoint.Add(new CADSelectGCopyHitToPoint(ShankIG_ID, 4, AP6_ID));
			showProbingPoint.Add(new CADSelectGCopyHitToPoint(ShankIG_ID, 5, AP7_ID));
			showProbingPoint.Add(new CADSelectGPlanePointsAroundRoundSlot(FeatureID, APL1_ID, "ShortSpacer"));
			showProbingPoint.Add(new CADSelectGLinePointsRoundSlot2(FeatureID, LINE2_ID, "DistanceFromRadialRunout"));
			showProbingPoint.Add(new CADSelectGPointAroundRoundSlotMeasure6pt(FeatureID));

			// The generator is skipped while the click type is Point.
			cmd.CADSelectionCommands.Add(new CADSelectIf("SINGLECLICK!=(int)SingleClickSelectionType.Point"));
			cmd.CADSelectionCommands.AddRange(showProbingPoint);
			cmd.CADSelectionCommands.Add(new CADSelectEndif());

			// Refreshes the result slot's comment from its T3 variable after every selection.
			var updateCommentsList = new CADSelectionCommands(cmd, "UpdateCommentsList");
			updateCommentsList.Add(new CADSelectUpdateCommentMP(ResultId, ResultId.T3, true));
			cmd.CADSelectionCommands.AddRange(updateCommentsList);

			// Automation runs the same generator and comment update, taken through CloneList
			// instead of the instances already added to CADSelectionCommands.
			cmd.CADSelectionAutomationCommands.Clear();
			cmd.CADSelectionAutomationCommands.AddRange(showProbingPoint.CloneList());
			cmd.CADSelectionAutomationCommands.AddRange(updateCommentsList.CloneList());

			// Both lists are cleared and left empty.
			cmd.CADSelectionAutomationUpdateCommands.Clear();
			cmd.DefineVersionUpdateCommands.Clear();
			
			cmd.DefineDrawCommandsInDialog.Clear();
			// Both display offsets are the negated scan limits, for example FromBelow 0.1 gives
			// ShowFromBelow -0.1; they are recalculated on every dialog draw.
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("ShowFromBelow= -FromBelow"));
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("ShowFromAbove= -FromAbove"));
			// Everything drawn here needs a non-contact mode. The optical outlines also need
			// ShowOpticalParameter, and the measured-point display needs ShowMeasuredPoints.
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
			// Four outlines, one for each combination of SlotDistance1 or SlotDistance2 with
			// Height1 or Height2.
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, FeatureID, "SlotDistance1", "Height1", Color.Yellow));
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, FeatureID, "SlotDistance1", "Height2", Color.Yellow));
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, FeatureID, "SlotDistance2", "Height1", Color.Yellow));
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, FeatureID, "SlotDistance2", "Height2", Color.Yellow));
			// Height offsets at ShowFromAbove and ShowFromBelow are drawn only for mode 2, whose
			// scan step is the one that receives FromAbove and FromBelow.
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawRoundslotHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, FeatureID, "ShowFromAbove", Color.Yellow));
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawRoundslotHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, FeatureID, "ShowFromBelow", Color.Green));
			
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
			// Points inside the SlotDistance2 box are drawn in both scan modes while
			// ShowOpticalParameter is on.
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInBox("RMEASTYPE", cmd.RelativeMeasurementKeys, FeatureID, "SlotDistance2", Color.Orange));

			cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
			// Measured points are drawn with the MP point size and plus/minus tolerances, still
			// inside the non-contact condition.
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green));
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
			cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
		}
	}
	
}
