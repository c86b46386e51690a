/*
 * Sets up one square-slot measurement command by filling the command's lists in a fixed order:
 * first named values and feature descriptors, then the run-time execution steps, then the CAD
 * selection, automation and in-dialog drawing steps. Steps refer to values by string id, so every
 * name used in a condition or formula must match an Id registered in the first part. After
 * registration, descriptors are fetched back by id, and those same objects are passed to both the
 * execution and the CAD steps, so run-time measurement and CAD-time point generation share their
 * theoretical and measured slots. MeasurementTypeOptTact chooses between a tactile probing path
 * and two scanning paths, and ActlThickness decides whether frames and the projection plane are
 * offset by material thickness.
 */
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex {
    /// <summary>
    /// Implements IInit; all of its work is done inside Init.
    /// </summary>
    class VWEG : IInit {
        /// <summary>
        /// Each list it fills is cleared first, so calling Init again on the same command replaces
        /// the lists instead of adding to them. CADSelectionAutomationUpdateCommands and
        /// DefineVersionUpdateCommands are cleared and left empty.
        /// </summary>
        public void Init(QuataBex cmd) {
            /********************
             * InternalDatatypes
             ********************/
            cmd.InternalDatatypes.Clear();
            // The template name and id prefix are used as given; they tie this command to its
            // feature kind.
            cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_TEMPLATE", Value = "EG.xml" });
            cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_IDPREFIX", Value = "EG" });
            cmd.InternalDatatypes.Add(new DataString { Id = "CounterName", Value = "DALSARIX" });

            // General
            cmd.InternalDatatypes.Add(new DataString { Id = "ACTIVEALIGNMENTNAME", Value = "" });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK", Value = 3 });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "NumberOfIDs", Value = 1 });

            // UI Elements
            cmd.InternalDatatypes.Add(new DataInteger { Id = "AvoidanceMove", Value = 1 });
            // ThicknessChanged is tested by the CAD generator: when true, FromBelowWithThickness
            // is computed from TheoThickness, otherwise from ActlThickness.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "ThicknessToggle", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TheoThickness", Value = 0 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ThicknessChanged", Value = false });
            // DistanceFromCorner (1) feeds the length test that decides whether LINE2 is measured,
            // and it sets where the CAD generator places the LINE2 points and the eight points
            // around the slot.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "DistanceFromCorner", Value = 1 });
            // ShowOpticalParameter gates the yellow and orange outlines that the dialog draws for
            // the scanning modes.
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "HasUserClickedOnCAD", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowMeasuredPoints", Value = false });

            // Measurement Strategy
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SymmetryPointDistanceFromCenter", Value = 2 });
            // Starts as a default Point3. The CAD generator writes it as the working slot's
            // TheoCoord: the feature is first copied into the working slot, then ActlThickness
            // times TheoVector is added.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "TheoCenterWithThickness", Value = new Point3() });
            // 1 selects the tactile block and matches the CONTACT description; 2 and 3 select the
            // two scanning steps near the end of the execution list.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 });
            cmd.InternalDatatypes.Add(new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT" });

            // High Density
            cmd.InternalDatatypes.Add(new DataString { Id = "PointCloudName", Value = "" });
            // SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance and ForceComputation are
            // passed by name to both scan steps.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SmoothingFactor", Value = 0.007 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MaxDistBetweenPoints", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MaxAvgDistance", Value = 0.3 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ForceComputation", Value = false });
            // SlotDistance1 and SlotDistance2 are passed to both scans and to the dialog outlines.
            // SlotDistance2 also sizes the orange box of segregated points.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SlotDistance1", Value = 3 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SlotDistance2", Value = 5 });
            // FromAbove goes only to the type 2 scan and its yellow outline. FromBelow is never
            // passed directly and is only used as the subtrahend in the generator formula.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromAbove", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelow", Value = 0.1 });
            // The initial 0.1 is overwritten by the CAD generator. With ThicknessChanged false,
            // ActlThickness 0 and FromBelow 0.1, it becomes 0 - 0.1 = -0.1.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelowWithThickness", Value = 0.1 });
            // Height1 (2) and Height2 (-2) are used only by the dialog drawing. Paired with each
            // SlotDistance, they give four yellow outlines.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height1", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height2", Value = -2.0 });
            // Size and plus/minus tolerances passed by name to the measured-point drawing in the
            // dialog.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PointSizeMP", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTolMP", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTolMP", Value = 0.1 });

            // Square Slot
            cmd.InternalDatatypes.Add(new SquareSlotInfo {
                Name = "EG",
                //Common
                Id = "FeatureID",
                Skip = "EG_SKIP",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0},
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

                //Dimension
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

                //Draw
                Color = "EGColor",
                AxisColor = "EGAxisColor",
                IsVisibleInDialog = true,
                IsDrawable = true,
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 },
            });
            // Point descriptor for the projected centre used when the slot is small. It shares the
            // slot's value names (TheoCenter, MeasCenter, tolerances, EGColor), so both
            // descriptors read and write the same values. Its own DimensionName keeps its
            // dimension separate.
            cmd.InternalDatatypes.Add(new MeasurePointInfo {
                Name = "APEG",
                //Common
                Id = "APEG_ID",
                Skip = "EG_SKIP",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                T1 = "T1",
                T2 = "T2",
                T3 = "T3",
                ERule = "ERuleString",

                //Dimension
                DimensionName = "APEG_DimensionID",
                LowerToleranceX = "MinusTol_X",
                UpperToleranceX = "PlusTol_X",
                LowerToleranceY = "MinusTol_Y",
                UpperToleranceY = "PlusTol_Y",
                LowerToleranceZ = "MinusTol_Z",
                UpperToleranceZ = "PlusTol_Z",
                LowerToleranceRT = "MinusTol_RT",
                UpperToleranceRT = "PlusTol_RT",
                IsDimensionX = "IsDimensionX",
                IsDimensionY = "IsDimensionY",
                IsDimensionZ = "IsDimensionZ",
                IsDimensionRT = "IsDimensionRT",

                //Draw
                Color = "EGColor",
                IsVisibleInDialog = true,
                IsDrawable = true,
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 },
            });

            // Hidden shank slot whose only role here is to produce CAD probe hits that are copied
            // into AP2 to AP7. Its measured values use ShankEG_ names, so they do not overwrite
            // the working slot's results. It uses LongDepth instead of ShortDepth.
            cmd.InternalDatatypes.Add(new SquareSlotInfo {
                Name = "TempSlot0",
                //Common
                Id = "ShankEG_ID",
                Skip = "ShankEG_SKIP",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0},
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoWidth = "TheoDiameter",
                TheoLength = "TheoLength",
                MeasCoord = "ShankEG_MeasCoord",
                MeasVector = "ShankEG_MeasVector",
                MeasWidth = "ShankEG_MeasDiameter",
                MeasLength = "ShankEG_MeasLength",
                Depth = new DataDouble { Id = "LongDepth", Value = 0.3 },
                NumberOfPoints = new DataInteger { Id = "ShankEG_NumberOfPoints", Value = 4 },
                TheoAxisVector = "ShankEG_TheoAxisVector",
                MeasAxisVector = "ShankEG_MeasAxisVector",

                //Draw
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // Hidden working slot, fetched as squareslot. The tactile steps align and measure it,
            // and the scans fill it. It shares EG_SKIP with the visible feature, and its TheoCoord
            // is the thickness-offset centre.
            cmd.InternalDatatypes.Add(new SquareSlotInfo {
                Name = "TempSlot1",
                //Common
                Id = "EG_ID",
                Skip = "EG_SKIP",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0},
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoWidth = "TheoDiameter",
                TheoLength = "TheoLength",
                MeasCoord = "EG_MeasCoord",
                MeasVector = "EG_MeasVector",
                MeasWidth = "EG_MeasDiameter",
                MeasLength = "EG_MeasLength",
                Depth = new DataDouble { Id = "ShortDepth", Value = 0.3 },
                NumberOfPoints = new DataInteger { Id = "EG_NumberOfPoints", Value = 6 },
                TheoAxisVector = "EG_TheoAxisVector",
                MeasAxisVector = "EG_MeasAxisVector",

                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // CP has the thickness-offset centre. It is the target of the stamped-hole check move.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint3", "CP") {
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
            });
            // RP is the target of the jog-box move and of the frame move when HOLE_SEARCH is 0.
            // The generator copies the slot centre into it.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint4", "RP") {
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
            });
            // AP1 is the search probe placed around the slot at LongSpacer. AP2 to AP7 receive the
            // shank slot's CAD hits 0 to 5, which the execution steps pair as (AP2,AP3),
            // (AP4,AP5), (AP6,AP7).
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint5", "AP1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint6", "AP2"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint7", "AP3"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint8", "AP4"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint9", "AP5"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint10", "AP6"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint11", "AP7"));
            // plane1 is probed with four points around the slot at ShortSpacer, centred on the
            // thickness-offset centre. It sets a frame during tactile measurement and is the
            // projection plane when ActlThickness is 0.
            cmd.InternalDatatypes.Add(new PlaneInfo {
                Name = "TempPlane0",
                //Common
                Id = "APL1_ID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0},
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                NumberOfPoints = new DataInteger { Id = "APL1_NumberOfPoints", Value = 4 },
                StartAngle = "StartAngle",
                CounterClockwise = "CounterClockwise",
                MeasCoord = "APL1MeasCoord",
                MeasVector = "APL1MeasVector",

                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // plane2 has three points and the unoffset TheoCenter. When ActlThickness is nonzero
            // it is defined rather than probed, and it becomes the projection plane.
            cmd.InternalDatatypes.Add(new PlaneInfo {
                Name = "TempPlane1",
                //Common
                Id = "APL2_ID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                NumberOfPoints = new DataInteger { Id = "APL2_NumberOfPoints", Value = 3 },
                StartAngle = "StartAngle",
                CounterClockwise = "CounterClockwise",
                MeasCoord = "APL2MeasCoord",
                MeasVector = "APL2MeasVector",

                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // SP1, SP2 and SP3 receive the symmetry points of the three probe pairs. SP1 and SP2
            // form LINE1, and the frame is moved to SP1 and SP3.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint30", "SP1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint31", "SP2"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint32", "SP3"));
            // LINE1 is built as a best-fit line through SP1 and SP2. LINE2 is probed with
            // generator points placed at DistanceFromCorner.
            cmd.InternalDatatypes.Add(new LineInfo("TempLine0", "LINE1"));
            cmd.InternalDatatypes.Add(new LineInfo("TempLine1", "LINE2"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint33", "INTERSECT_PO"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint34", "OFFSET_PO"));
            // Reads plane1's measured coordinate and vector names, so it sees the plane's results
            // through the shared ids.
            cmd.InternalDatatypes.Add(new LineInfo("TempLine3", "LINEAPL1") {
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                MeasCoord = "APL1MeasCoord",
                MeasVector = "APL1MeasVector"
            });
            // SP103 and SP104 are the symmetry points of the blue pairs. AP106 to AP109 receive
            // the final slot's CAD hits 0, 1, 4 and 5.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint35", "SP103"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint36", "SP104"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint37", "AP106"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint38", "AP107"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint39", "AP108"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint40", "AP109"));

            // Search
            cmd.InternalDatatypes.Add(new DataInteger { Id = "HOLE_SEARCH", Value = 1 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", Value = true });
            cmd.InternalDatatypes.Add(new DataBool { Id = "HOLE_CHECKSTAMPED", Value = true });
            // Distance passed by name to the check move. A probe miss during that move marks the
            // hole as not found.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "HOLE_CHECKDISTANCESTAMPED", Value = 2 });
            // SafeDistance (9) is used by the avoidance moves both before and after measurement.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SafeDistance", Value = 9 });
            // LongSpacer (5) offsets the search point AP1 from the slot. ShortSpacer (3) offsets
            // the plane points.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "LongSpacer", Value = 5 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortSpacer", Value = 3 });
            // Names the frame saved before any alignment and recalled after scanning, so
            // projection and output run in that frame.
            cmd.InternalDatatypes.Add(new DataString { Id = "ORIGINALCS", Value = "TempAlign0" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            // Each ALIGN id names the frame one alignment step produces. Execution steps refer to
            // these ids, so a renamed value must match in both places.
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
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN15", Value = "TempAlign15" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN16", Value = "TempAlign16" });
            // Flag for the stamped-hole check. It is reset to 0 just before the error handler is
            // armed, so only a miss from that check move can leave it at 1.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "VARFINDHOLE", Value = 0 });
            // Its name is given to ExecComment when the hole is not found and operator messages
            // are off.
            cmd.InternalDatatypes.Add(new DataString { Id = "HOLE_T_SKIP_COMMENT", Value = "" });
            // Prehit and Retract are the names shared by each set/restore pair around
            // slot-interior probing.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Prehit", Value = -1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Retract", Value = -1 });
            // At the default 0, every thickness branch is skipped and plane1 is used for
            // projection.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ActlThickness", Value = 0 });
            cmd.InternalDatatypes.AddDatatypesRMeas();
            cmd.InternalDatatypes.AddDatatypesSymmetrical();
            // Registers everything collected above with the command. The id lookups below follow
            // this call.
            cmd.AddInternalDatatypes();

            // Each cast must match the descriptor type registered under that id. squareslot is the
            // hidden working slot, squareslotFinal the visible feature, squareslotShank the shank
            // slot that supplies probe hits.
            var squareslot = (SquareSlotInfo)cmd.GetBaseDatatypeFromID("EG_ID");
            var squareslotFinal = (SquareSlotInfo)cmd.GetBaseDatatypeFromID("FeatureID");
            var squareslotShank = (SquareSlotInfo)cmd.GetBaseDatatypeFromID("ShankEG_ID");
            var rpt = (MeasurePointInfo)cmd.GetBaseDatatypeFromID("RP_ID");
            var ap1 = (MeasurePointInfo)cmd.GetBaseDatatypeFromID("AP1_ID");
            var ap2 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP2_ID");
            var ap3 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP3_ID");
            var ap4 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP4_ID");
            var ap5 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP5_ID");
            var sp1 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("SP1_ID");
            var sp2 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("SP2_ID");
            var Line1 = (LineInfo)cmd.GetBaseDatatypeFromID("LINE1_ID");
            var ap6 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP6_ID");
            var ap7 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP7_ID");
            var sp3 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("SP3_ID");
            var Line2 = (LineInfo)cmd.GetBaseDatatypeFromID("LINE2_ID");
            var blueShank1 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("SP103_ID");
            var blueShank2 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("SP104_ID");
            var blue1 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP106_ID");
            var blue2 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP107_ID");
            var blue3 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP108_ID");
            var blue4 = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP109_ID");
            // mp is the APEG point. plane1 and plane2 are the two candidate projection planes.
            // projected is CP, the check-move target.
            var mp = (MeasurePointInfo)cmd.GetBaseDatatypeFromID("APEG_ID");
            var plane1 = (PlaneInfo)cmd.GetBaseDatatypeFromID("APL1_ID");
            var plane2 = (PlaneInfo)cmd.GetBaseDatatypeFromID("APL2_ID");
            var projected = (MeasurePointInfo)cmd.GetBaseDatatypeFromID("CP_ID");

            /********************
             * ExecutionCommands
             ********************/
            cmd.ExecutionCommands.Clear();
            // Opens the feature's labelled block, paired with ExecLabelEnd and used by ExecGotoEnd
            // with the same descriptor.
            cmd.ExecutionCommands.Add(new ExecLabelStart(squareslotFinal));

            /*****************
             * Variables
             *****************/
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SEARCH"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_CHECKSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            /*******************
             * Apply Alignment
             *******************/
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));
            // The RMEASTYPE name and the command's relative-measurement keys given here are also
            // passed to every dialog outline.
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

            /*****************
             * Measurement
             *****************/
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1"));
            // Builds the starting frame in steps. First the origin is set at TheoCenter. Then the
            // nearest axis is taken from the working slot's theoretical and measured vectors.
            // Finally the frame rotates so TheoAxisVector lines up. Later frames build on this
            // one.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", squareslot.TheoVector, squareslot.MeasVector));
            cmd.ExecutionCommands.Add(new ExecAlignRotateAroundVectorToVector("ALIGN4", squareslot.TheoVector, squareslot.TheoAxisVector));
            // For example, with ActlThickness 1.5 and TheoVector (0,0,1), the origin moves 1.5
            // along z to the thickness-offset centre.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0"));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN41", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Move to a safe distance from the hole
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", alternativeCondition: "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", alternativeCondition: "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Jog-box mode: the arms are synchronised, the operator moves to RP, the frame origin
            // moves to RP, and the point move is repeated without a safe distance.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==0", alternativeCondition: "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecDualArmSync());
            cmd.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(rpt, "Move to the center of the measured EG square slot with jogbox"));
            cmd.ExecutionCommands.Add(new ExecMoveCSToPoint("ALIGN6", rpt));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Probing search: AP1 is measured, the frame moves to it relative to the vector, and
            // the slot is then centred from probe pairs.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==1", alternativeCondition: "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(ap1));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN7", ap1));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness"));

            // Sets prehit and retract from TheoDiameter before probing inside the slot. The
            // matching restore uses the same names before this branch closes.
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
            // For example, with ProbeRadius 1: TheoLength 10 gives 10 - 4 - 2 = 4, so the two-pair
            // branch runs. TheoLength 7 gives 1, so only one pair is used. The CAD generator tests
            // the same expression and must stay identical.
            cmd.ExecutionCommands.Add(new ExecIf("(TheoLength - 2 * SymmetryPointDistanceFromCenter - Cmd.ProbeRadius * 2.0) >= 2.0", false));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(ap2));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(ap3));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(ap2, ap3, sp1, false));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(ap4));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(ap5));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(ap4, ap5, sp2, false));
            // The best-fit line through the two symmetry points gives the slot direction. The
            // actual frame rotates about the measured vector onto it, then the origin moves to
            // SP1.
            cmd.ExecutionCommands.Add(new ExecConstBfLine(sp1, sp2, Line1));
            cmd.ExecutionCommands.Add(new ExecAlignActualRotateAroundVectorToVector("ALIGN81", squareslot.MeasVector, Line1));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8", sp1));

            // Short slot: one pair gives SP1, and the origin moves there without any rotation.
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(ap2));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(ap3));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(ap2, ap3, sp1, false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8", sp1));

            cmd.ExecutionCommands.Add(new ExecEndif());

            // The cross pair AP6/AP7 on the slot's ends centres the frame along the slot after the
            // centring across its width.
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(ap6));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(ap7));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(ap6, ap7, sp3, false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN9", sp3));
            // Closes the set/restore pair opened before the symmetry probing, before the point
            // move back to the slot.
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness"));

            cmd.ExecutionCommands.Add(new ExecEndif());
            // In tactile mode plane1 is measured for every HOLE_SEARCH value. Its vector sets
            // ALIGN10/ALIGN11, and its point sets ALIGN12.
            cmd.ExecutionCommands.Add(new ExecMeasurePlane(plane1));
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN10", "ALIGN11", plane1));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN12", plane1));

            // With DistanceFromCorner 1 and ProbeRadius 1: TheoLength 12 gives 12 - 2 - 2 = 8 >=
            // 7, so the move uses LINE2. TheoLength 10 gives 6, so it is skipped. The measuring
            // step uses the same expression.
            cmd.ExecutionCommands.Add(new ExecIf("(TheoLength - 2 * DistanceFromCorner - Cmd.ProbeRadius * 2.0) >= 7"));
            cmd.ExecutionCommands.Add(new ExecMovePointBetweenPlaneAndHole(plane1, squareslot, Line2));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // True when either size exceeds 7. For example, 8 by 5 uses the full slot path, while
            // 6 by 5 uses the blue point pairs. The same test appears in the measuring and
            // post-measurement steps.
            cmd.ExecutionCommands.Add(new ExecIf("!(TheoLength <= 7 && TheoDiameter <= 7)"));
            cmd.ExecutionCommands.Add(new ExecMovePointBetweenPlaneAndHole(plane1, squareslot));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecMovePointBetweenPlaneAndHole(plane1, squareslot, blue1));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Stamped check: reset the flag, arm the probe-miss handler, move toward CP within
            // HOLE_CHECKDISTANCESTAMPED, then disarm the handler so later misses are not caught.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==2", alternativeCondition: "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_CHECKSTAMPED", true));
            cmd.ExecutionCommands.Add(new ExecVariable("VARFINDHOLE", 0));
            cmd.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"));
            cmd.ExecutionCommands.Add(new ExecMoveCheck(projected, "HOLE_CHECKDISTANCESTAMPED"));
            cmd.ExecutionCommands.Add(new ExecOnErrorOff());
            // On a miss, execution is skipped. Either an operator comment or a plain comment is
            // issued, depending on HOLE_SHOWERRORMESSAGEIFNOTSTAMPED, and control jumps to the
            // feature's end label.
            cmd.ExecutionCommands.Add(new ExecIf("VARFINDHOLE==1", true));
            cmd.ExecutionCommands.Add(new ExecSkipExecution());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", true));
            cmd.ExecutionCommands.Add(new ExecOperatorComment("Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false));
            cmd.ExecutionCommands.Add(new ExecComment("HOLE_T_SKIP_COMMENT", "Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecGotoEnd(squareslotFinal));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());
            // These three Endif close the miss, check-enabled and stamped-mode blocks, from inner
            // to outer.
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Second prehit/retract pair, covering LINE2 and the slot or blue-point probing;
            // restored below.
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecIf("(TheoLength - 2 * DistanceFromCorner - Cmd.ProbeRadius * 2.0) >= 7"));
            // LINE2 is probed, and the actual frame rotates about the measured vector onto it
            // (ALIGN13).
            cmd.ExecutionCommands.Add(new ExecMeasureLine(Line2));
            cmd.ExecutionCommands.Add(new ExecAlignActualRotateAroundVectorToVector("ALIGN13", squareslot.MeasVector, Line2));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("!(TheoLength <= 7 && TheoDiameter <= 7)"));
            cmd.ExecutionCommands.Add(new ExecMeasureSquareslot(squareslot));
            cmd.ExecutionCommands.Add(new ExecElse());
            // Small slot: hits 0 and 1 of the final slot give SP103, which aligns the X axis. Hits
            // 4 and 5 give SP104, which aligns the Y axis. SP104 is later projected as mp.
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(blue1));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(blue2));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(blue1, blue2, blueShank1, true));
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN15", blueShank1, "TheoVector", VectorMath.Axis2D.X));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(blue3));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(blue4));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(blue3, blue4, blueShank2, true));
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN16", blueShank2, "TheoVector", VectorMath.Axis2D.Y));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));

            // Move to a safe distance from the hole
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", alternativeCondition: "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", alternativeCondition: "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Closes the tactile block opened after the relative-measurement step.
            cmd.ExecutionCommands.Add(new ExecEndif());

            /*******************
            * High Density
            *******************/
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0"));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN14", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(plane2));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Type 2 scan receives FromAbove and FromBelowWithThickness in addition to the shared
            // values. The type 3 scan below receives only the shared values.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 2"));
            cmd.ExecutionCommands.Add(new ExecScanSquareslot(squareslot,
                "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints",
                "MaxAvgDistance", "ForceComputation", "SlotDistance1", "SlotDistance2",
                "FromAbove", "FromBelowWithThickness"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 3"));
            cmd.ExecutionCommands.Add(new ExecScanSquareslotNm(squareslot,
                "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints",
                "MaxAvgDistance", "ForceComputation", "SlotDistance1", "SlotDistance2"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Returns to the frame saved before alignment, so all ALIGN frames are left behind
            // before output.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            /*******************
             * Post-measurement
             *******************/
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecIf("!(TheoLength <= 7 && TheoDiameter <= 7)", false));
            // With ActlThickness 0 the measured plane1 is used; otherwise the defined plane2.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness == 0.0", false));
            cmd.ExecutionCommands.Add(new ExecConstProjectSquareslotOnPlane(squareslotFinal, plane1, squareslot));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecConstProjectSquareslotOnPlane(squareslotFinal, plane2, squareslot));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecTextToOutput(squareslotFinal));
            // Reports and dimensions the visible feature through its point descriptor.
            cmd.ExecutionCommands.Add(new ExecDimension((MeasurePointInfo)squareslotFinal));
            cmd.ExecutionCommands.Add(new ExecElse());

            // mp is SP104 projected onto the chosen plane, the same choice the CAD generator
            // makes.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness == 0.0", false));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(mp, plane1, blueShank2));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(mp, plane2, blueShank2));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecTextToOutput(mp));
            // The dimension of mp is tied to the visible feature's id.
            cmd.ExecutionCommands.Add(new ExecDimension(mp, squareslotFinal.Id));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecElse());

            // Scanning modes take the working slot's result into the feature without projection.
            cmd.ExecutionCommands.Add(new ExecConstCastSquareslot(squareslotFinal, squareslot));
            cmd.ExecutionCommands.Add(new ExecTextToOutput(squareslotFinal));
            cmd.ExecutionCommands.Add(new ExecDimension((MeasurePointInfo)squareslotFinal));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // End label for the feature block, where the stamped-check jump lands.
            cmd.ExecutionCommands.Add(new ExecLabelEnd(squareslotFinal));

            /*******************
             * DataSets           
             *******************/
            cmd.InternalDatatypes.Add(new StringList {
                Id = "FeatureProbings",
                Items = new SerializableList<string>()
            });

            /********************
             * CADSelectionCommands
             ********************/
            cmd.CADSelectionCommands.Clear();
            // The user picks the slot in CAD; it fills the visible feature.
            cmd.CADSelectionCommands.Add(new CADSelectSquareSlot(squareslotFinal, "Please select square slot", Color.Blue, Color.Green));

            // Generator list. Its steps run in order, and each copy or formula relies on values
            // set by the steps before it.
            var cadSelectionCommands = new CADSelectionCommands(cmd, "CADSelectionGenerator");
            cadSelectionCommands.Add(new CADSelectCopySquareSlot(squareslotFinal, squareslot));
            // For example, TheoCenter (10,20,0), TheoVector (0,0,1) and ActlThickness 1.5 give a
            // working centre of (10,20,1.5).
            cadSelectionCommands.Add(new CADSelectFormula($"{squareslot.TheoCoord} += ActlThickness * TheoVector"));

            // plane1 takes the thickness-offset centre and plane2 the unoffset one, matching their
            // TheoCoord settings. RP takes the working slot's centre.
            cadSelectionCommands.Add(new CADSelectCopyPoint(squareslot, plane1, false));
            cadSelectionCommands.Add(new CADSelectCopyPoint(squareslotFinal, plane2, false));
            cadSelectionCommands.Add(new CADSelectCopyPoint(squareslot, rpt, false));
            // AP1 is placed around the working slot at LongSpacer (5).
            cadSelectionCommands.Add(new CADSelectGPointAroundSquareSlot(squareslot, ap1, "LongSpacer"));

            cadSelectionCommands.Add(new CADSelectCopySquareSlot(squareslot, squareslotShank));
            // Same expression as the execution branch. Shank points are generated at
            // SymmetryPointDistanceFromCenter only when two probe pairs fit.
            cadSelectionCommands.Add(new CADSelectIf("(TheoLength - 2 * SymmetryPointDistanceFromCenter - Cmd.ProbeRadius * 2.0) >= 2.0"));
            cadSelectionCommands.Add(new CADSelectGPointsSquareSlot(squareslotShank, "SymmetryPointDistanceFromCenter"));
            cadSelectionCommands.Add(new CADSelectElse());
            cadSelectionCommands.Add(new CADSelectGPointsSquareSlot(squareslotShank));
            cadSelectionCommands.Add(new CADSelectEndif());
            // Hit indices 0 to 5 go to AP2 to AP7. The pairs (0,1), (2,3) and (4,5) become SP1,
            // SP2 and SP3 at run time, so indices and pairs must stay in step.
            cadSelectionCommands.Add(new CADSelectGCopyHitToPoint(squareslotShank, 0, ap2));
            cadSelectionCommands.Add(new CADSelectGCopyHitToPoint(squareslotShank, 1, ap3));
            cadSelectionCommands.Add(new CADSelectGCopyHitToPoint(squareslotShank, 2, ap4));
            cadSelectionCommands.Add(new CADSelectGCopyHitToPoint(squareslotShank, 3, ap5));
            cadSelectionCommands.Add(new CADSelectGCopyHitToPoint(squareslotShank, 4, ap6));
            cadSelectionCommands.Add(new CADSelectGCopyHitToPoint(squareslotShank, 5, ap7));
            // Plane points at ShortSpacer (3). LINE2 points and the eight points around the slot
            // are placed at DistanceFromCorner.
            cadSelectionCommands.Add(new CADSelectGPlanePointsAroundSquareSlot(squareslot, plane1, "ShortSpacer"));
            cadSelectionCommands.Add(new CADSelectGLinePointsSquareSlot2(squareslot, Line2, "DistanceFromCorner"));
            cadSelectionCommands.Add(new CADSelectGPointsAroundSquareSlotMeasure8pt(squareslot, "DistanceFromCorner"));

            // Hits 0, 1, 4 and 5 of the visible feature feed the blue pairs. Their symmetry points
            // are drawn in black, matching the small-slot execution branch.
            cadSelectionCommands.Add(new CADSelectGPointsSquareSlot(squareslotFinal));
            cadSelectionCommands.Add(new CADSelectGCopyHitToPoint(squareslotFinal, 0, blue1));
            cadSelectionCommands.Add(new CADSelectGCopyHitToPoint(squareslotFinal, 1, blue2));
            cadSelectionCommands.Add(new CADSelectGCopyHitToPoint(squareslotFinal, 4, blue3));
            cadSelectionCommands.Add(new CADSelectGCopyHitToPoint(squareslotFinal, 5, blue4));
            cadSelectionCommands.Add(new CADSelectSymmetryPoint(blueShank1, blue1, blue2, Color.Black));
            cadSelectionCommands.Add(new CADSelectSymmetryPoint(blueShank2, blue3, blue4, Color.Black));
            // Same plane choice as the post-measurement projection, so CAD and run time project
            // SP104 onto the same plane.
            cadSelectionCommands.Add(new CADSelectIf("ActlThickness == 0.0"));
            cadSelectionCommands.Add(new CADSelectProjectPointOnPlane(mp, plane1, blueShank2));
            cadSelectionCommands.Add(new CADSelectElse());
            cadSelectionCommands.Add(new CADSelectProjectPointOnPlane(mp, plane2, blueShank2));
            cadSelectionCommands.Add(new CADSelectEndif());
            // Sets the value named by mp's id to the value read under FeatureId.
            cadSelectionCommands.Add(new CADSelectFormula($"Cmd.Set(\"{mp.Id}\", Cmd.Get(\"FeatureId\"))"));
            cadSelectionCommands.Add(new CADSelectTheoToMeas(rpt, ap1));

            // For example, with ThicknessChanged true, TheoThickness 2 and FromBelow 0.1, the
            // result is 1.9.
            cadSelectionCommands.Add(new CADSelectIf("ThicknessChanged"));
            cadSelectionCommands.Add(new CADSelectFormula("FromBelowWithThickness=TheoThickness-FromBelow"));
            cadSelectionCommands.Add(new CADSelectElse());
            cadSelectionCommands.Add(new CADSelectFormula("FromBelowWithThickness=ActlThickness-FromBelow"));
            cadSelectionCommands.Add(new CADSelectEndif());
            // Debug output labelled VWEG for the listed descriptors.
            cadSelectionCommands.Add(new CADSelectDebug("VWEG", rpt, ap1, ap2, ap3, ap4, ap5, ap6, ap7, blue1, blue2, blue3, blue4, blueShank1, blueShank2, squareslotFinal, mp));
            // The generator steps run after the slot selection step in the CAD selection list.
            cmd.CADSelectionCommands.AddRange(cadSelectionCommands);

            var update = new CADSelectionCommands(cmd, "UpdateCommentsList");
            // Updates the feature's comment entry from its T3 value.
            update.Add(new CADSelectUpdateCommentMP(squareslotFinal, squareslotFinal.T3, true));
            cmd.CADSelectionCommands.AddRange(update);

            /**********************************
             * CADSelectionAutomationCommands            
             **********************************/
            cmd.CADSelectionAutomationCommands.Clear();
            // Automation receives both lists through CloneList, not the instances added to
            // CADSelectionCommands.
            cmd.CADSelectionAutomationCommands.AddRange(cadSelectionCommands.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(update.CloneList());

            /****************************
             * CADSelectionAutomationUpdateCommands
             ****************************/
            cmd.CADSelectionAutomationUpdateCommands.Clear();

            /****************************
             * DefineVersionUpdateCommands
             ****************************/
            cmd.DefineVersionUpdateCommands.Clear();

            /****************************
             * DefineDrawCommandsInDialog
             ****************************/
            cmd.DefineDrawCommandsInDialog.Clear();
            // Every outline is inside the non-tactile condition, so tactile mode draws only the
            // update steps added at the end.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
            // SlotDistance1 and SlotDistance2, each with Height1 and Height2, give four yellow
            // outlines.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, squareslot, "SlotDistance1", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, squareslot, "SlotDistance1", "Height2", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, squareslot, "SlotDistance2", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, squareslot, "SlotDistance2", "Height2", Color.Yellow));

            // Height outlines are drawn only for type 2, the only scan that receives FromAbove and
            // FromBelowWithThickness.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, squareslot, "FromAbove", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, squareslot, "FromBelowWithThickness", Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInBox("RMEASTYPE", cmd.RelativeMeasurementKeys, squareslot, "SlotDistance2", Color.Orange));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // Measured points are drawn only when ShowMeasuredPoints is set and the mode is not
            // tactile.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // The dialog list reuses the update list instance built above.
            cmd.DefineDrawCommandsInDialog.AddRange(update);
        }
    }
}
