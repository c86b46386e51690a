/*
 * Defines one inspection feature for a round slot: the datatypes it stores, the CAD selection
 * sequences that turn a picked slot (or two picked circles) into theoretical probe points, planes
 * and lines, and the execution sequence that measures it. DefineInternalDatatypes creates the ids
 * that the other methods look up through cmd.GetBaseDatatypeFromID, so every lookup depends on
 * that list. Interactive selection and automation both end by running DefineDataSelectionCommands
 * and DefineUpdateCommentsList, which fill the helper slots, points and planes from the selected
 * slot. DefineExecutionCommands then branches on the measurement type, into contact probing with a
 * chosen hole search or into one of two scanning modes. It finally builds the reported slot from
 * the working one in the saved coordinate system.
 */
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Common;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MetrologyStandardCommand.CommandData;


namespace CytaVik.QuataBex
{
    /// <summary>
    /// 1.0.0:
    /// Initial version
    /// </summary>

    internal class VWDG : InitFeature
    {
        /// <summary>
        /// Builds the feature's full datatype set; each id later fetched with GetBaseDatatypeFromID
        /// in this class is added here. The plain values act as defaults that the condition strings
        /// and formulas below read by name, for example SafeDistance 9 for avoidance moves or
        /// LongSpacer 5 for the AP1 offset.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // Selection starts as a single click on a round slot, with circle picking as the
            // alternative, and MultiClickCounter 1 means the first circle is the next pick. The
            // scanning block holds the offsets that the dialog draws and the scan commands read:
            // SlotDistance1 3 and SlotDistance2 5 combined with Height1 2 and Height2 -2 give four
            // outlines.
            var list = new List<BaseDatatype>()
            {
                new DataString() { Id = FrameworkDef.FEATURE_TEMPLATE, Value = "DG.xml"},
                new DataString() { Id = FrameworkDef.FEATURE_IDPREFIX, Value = "DG"},
                new DataString() { Id = FrameworkDef.COUNTERNAME, Value = "VWMP" },

                new DataString() { Id = FrameworkDef.ACTIVEALIGNMENTNAME, Value = "" },

                new DataInteger() { Id = CommonDef.SINGLECLICKSELECTIONTYPE, Value = (int)SingleClickSelectionType.RoundSlot},
                new DataInteger() {Id = CommonDef.SINGLECLICKSELECTIONTYPE1, Value = (int)SingleClickSelectionType.Circle},
                new DataInteger() { Id = CommonDef.SINGLECLICKSELECTIONTYPE2, Value = (int)SingleClickSelectionType.Circle },
                new DataBool() { Id = CommonDef.SINGLECLICKSELECTION, Value = true},
                new DataInteger() {Id = CommonDef.MULTICLICKCOUNTER, Value = 1 },
                new DataBool() { Id = CommonDef.HASMULTICLICKCOUNTER, Value = true},
                new DataBool() { Id = CommonDef.SINGLECLICKSELECTIONCONTROLISVISIBLE, Value = true},


                new DataBool(){Id="ShowOpticalParameter",Value=false },
                new DataBool(){Id="ShowMeasuredPoints",Value=false },

                new DataBool(){Id="HasUserClickedOnCAD",Value=false },

                new DataInteger() { Id = AVFFrameworkDef.NUMBER_OF_ID,  Value = 1 },
                new DataInteger() { Id = "AvoidanceMove", Value = 1 },//  Value = 1 is the default See select.. for detail
                new DataInteger() { Id = "ThicknessToggle", Value = 1 },
                new DataDouble(){Id="TheoThickness", Value=0},
                new DataBool(){Id="ThicknessChanged", Value=false},

                new DataDouble(){Id="DistanceFromRadialRunout",Value=1},//See select command for detail
                new DataDouble(){Id="SymmetryPointDistanceFromCenter",Value=2},//See select command for detail
                new DataPoint() { Id = "TheoCenterWithThickness", Value = new Point3() }, // Used at TempSlot0 "ShankDG_ID" ,TempSlot1 "DG_ID", TempPoint3 "CP_ID", Temp Point4 "RP_ID" and TempPlane0 "APL1_ID"

                //------------ Measurement config
                new DataInteger() { Id = "MeasurementTypeOptTact", Value = (int)MeasurementType.Contact },
                new DataString() { Id = "MeasurementTypeDescr", Value = "CONTACT"  },


                //------------ Scanning config

                new DataString() { Id = "PointCloudName", Value = "" },
                new DataDouble() { Id = "SmoothingFactor", Value = 0.007},
                new DataDouble() { Id = "MaxDistBetweenPoints", Value = 1},
                new DataDouble() { Id = "MaxAvgDistance", Value = 0.3},
                new DataBool() { Id = "ForceComputation", Value = false  },
                new DataDouble() { Id = "SlotDistance1", Value = 3 },
                new DataDouble() { Id = "SlotDistance2", Value = 5 },
                new DataDouble() { Id = "FromAbove", Value = 0.1 },
                new DataDouble() { Id = "FromBelow", Value = 0.1 },
                new DataDouble() { Id = "FromBelowWithThickness", Value = 0.1 },
                new DataDouble() { Id = "Height1", Value = 2 },      //Round slot depth scanning on topside
                new DataDouble() { Id = "Height2", Value = -2 },  //Round slot depth scanning on bottomside
                new DataDouble() { Id = "PointSizeMP", Value = 1.0 },
                new DataDouble() { Id = "PlusTolMP", Value = 0.1 },
                new DataDouble() { Id = "MinusTolMP", Value = 0.1 },

               new CircleInfo("TempCircle1" ,"CAD1"),
                new CircleInfo("TempCircle2" ,"CAD2"),


            };
            // Reported slot under FEATURE_ID: it receives the picked CAD geometry, carries the
            // tolerances and dimension switches, and is the only slot here that is shown in the
            // dialog and drawn; at the end of execution it is rebuilt from the measured working
            // slot before text output and dimensioning.
            list.Add(new RoundSlotInfo
            {
                Name = DGC.DGName,
                Id = FrameworkDef.FEATURE_ID,
                Skip= DGC.DG_SKIP,

                ActualThickness = new DataDouble() { Id = DGC.ZeroThickness, Value = 0 },
                TheoCoord = CommonDef.THEO_CENTER,
                TheoVector = CommonDef.THEO_VECTOR,
                ReportVector = CommonDef.THEO_REPORT_VECTOR,
                TheoWidth = CommonDef.THEO_DIAMETER,
                TheoLength = CommonDef.THEO_LENGTH,
                MeasCoord = CommonDef.MEAS_CENTER,
                MeasVector = CommonDef.MEAS_VECTOR,
                MeasWidth = CommonDef.MEAS_DIAMETER,
                MeasLength = CommonDef.MEAS_LENGTH,
                Depth = new DataDouble() { Id = "ShortDepth",  Value = 0.3},
                TheoAxisVector = CommonDef.THEO_AXIS_VECTOR,
                MeasAxisVector = CommonDef.MEAS_AXIS_VECTOR,
                T1 = DGC.T1,
                T2 = DGC.T2,
                T3 = DGC.T3,

                ERule = DGC.EROUND_SLOTRULE,
                DimensionName = DGC.DIMENSION_ID,
                LowerToleranceX = DGC.MINUS_TOL_X,
                UpperToleranceX = DGC.PLUS_TOL_X,
                LowerToleranceY = DGC.MINUS_TOL_Y,
                UpperToleranceY = DGC.PLUS_TOL_Y,
                LowerToleranceZ = DGC.MINUS_TOL_Z,
                UpperToleranceZ = DGC.PLUS_TOL_Z,
                LowerToleranceRT = DGC.MINUS_TOL_RT,
                UpperToleranceRT = DGC.PLUS_TOL_RT,
                LowerToleranceW = DGC.MINUS_TOL_W,
                UpperToleranceW = DGC.PLUS_TOL_W,
                LowerToleranceL = DGC.MINUS_TOL_L,
                UpperToleranceL = DGC.PLUS_TOL_L,

                IsDimensionX = DGC.IS_DIMENSION_X,
                IsDimensionY = DGC.IS_DIMENSION_Y,
                IsDimensionZ = DGC.IS_DIMENSION_Z,
                IsDimensionRT = DGC.IS_DIMENSION_RT,
                IsDimensionW = DGC.IS_DIMENSION_DIAMETER,
                IsDimensionL = DGC.IS_DIMENSION_L,

                Color = DGC.COLOR_DG,
                AxisColor = DGC.COLOR_DG_AXIS,
                IsVisibleInDialog = true,
                IsDrawable = true, 
                CounterOffset = new DataInteger() { Id = CommonDef.COUNTER_OFFSET  , Value = 0},
            }); 
             // Shank helper slot with the deeper depth of 3.5; selection copies the working slot
             // into it, generates hits on it and copies hits 0 to 5 into AP2 to AP7.
             list.Add(new RoundSlotInfo
            {
                Name = "TempSlot0", //This is not used as a dimension
                 Id = DGC.SHANKDG_ID  ,
                Skip= SHANKDGC.SHANKDG_SKIP,

                ActualThickness = new DataDouble() { Id = DGC.ZeroThickness, Value = 0 },
                TheoCoord = CommonDef.THEO_CENTER_WITH_THICKNESS,
                TheoVector = CommonDef.THEO_VECTOR,
                ReportVector = CommonDef.THEO_REPORT_VECTOR,
                TheoWidth = CommonDef.THEO_DIAMETER,
                TheoLength = CommonDef.THEO_LENGTH,
                MeasCoord = SHANKDGC.SHANKDG_MEAS_COORD,
                MeasVector = SHANKDGC.SHANKDG_MEAS_VECTOR,
                MeasWidth = SHANKDGC.SHANKDG_MEAS_DIAMETER,
                MeasLength = SHANKDGC.SHANKDG_MEAS_LENGTH,
                Depth = new DataDouble() { Id = "LongDepth",  Value = 3.5},
                NumberOfPoints   = new DataInteger() { Id = "ShankDG_NumberOfPoints",Value= 4},
                TheoAxisVector = SHANKDGC.SHANKDG_THEO_AXIS_VECTOR,
                MeasAxisVector = SHANKDGC.SHANKDG_MEAS_AXIS_VECTOR,


                IsVisibleInDialog = false,
                IsDrawable = false,
            });
            // Working slot that is actually probed or scanned; its theoretical center is
            // THEO_CENTER_WITH_THICKNESS, which data selection shifts by ActlThickness, while the
            // reported slot keeps THEO_CENTER.
            list.Add(new RoundSlotInfo
            {
                Name = "TempSlot1",
                 Id = DGC.DG_ID  ,
                Skip= DGC.DG_SKIP,

                ActualThickness = new DataDouble() { Id = DGC.ZeroThickness, Value = 0 },
                TheoCoord = CommonDef.THEO_CENTER_WITH_THICKNESS,
                TheoVector = CommonDef.THEO_VECTOR,
                ReportVector = CommonDef.THEO_REPORT_VECTOR,
                TheoWidth = CommonDef.THEO_DIAMETER,
                TheoLength = CommonDef.THEO_LENGTH,
                MeasCoord = DGC.DG_MEAS_COORD,
                MeasVector = DGC.DG_MEAS_VECTOR,
                MeasWidth = DGC.DG_MEAS_DIAMETER,
                MeasLength = DGC.DG_MEAS_LENGTH,
                Depth = new DataDouble() { Id = "ShortDepth",  Value = 0.3},
                NumberOfPoints   = new DataInteger() { Id = "DG_NumberOfPoints",Value= 6},
                TheoAxisVector = DGC.DG_THEO_AXIS_VECTOR,
                MeasAxisVector = DGC.DG_MEAS_AXIS_VECTOR,


                IsVisibleInDialog = false,
                IsDrawable = false,
               
            });
            // CP point, approached with a move-check only when HOLE_SEARCH is 2 and
            // HOLE_CHECKSTAMPED is set, to tell whether the hole is there.
            list.Add(new MeasurePointInfo("TempPoint3", "CP")
            {
                ActualThickness = new DataDouble() { Id = DGC.ZeroThickness, Value = 0 },
                TheoCoord = CommonDef.THEO_CENTER_WITH_THICKNESS,
                TheoVector = CommonDef.THEO_VECTOR,
                ReportVector = CommonDef.THEO_REPORT_VECTOR,
            });
            // RP centering point, copied from the working slot; it is the jog-box target and the
            // ALIGN6 origin when HOLE_SEARCH is 0.
            list.Add(new MeasurePointInfo("TempPoint4", "RP")
            {
                ActualThickness = new DataDouble() { Id =DGC.ZeroThickness, Value = 0 },
                TheoCoord = CommonDef.THEO_CENTER_WITH_THICKNESS,
                TheoVector = CommonDef.THEO_VECTOR,
                ReportVector = CommonDef.THEO_REPORT_VECTOR,
            });
            // AP1 is placed beside the slot by LongSpacer and is the first point probed when
            // HOLE_SEARCH is 1; its result sets the ALIGN7 origin.
            list.Add(new MeasurePointInfo("TempPoint5", "AP1"));
            // AP2 to AP7 receive shank hits 0 to 5, and the pairs AP2/AP3, AP4/AP5 and AP6/AP7 are
            // each reduced to one symmetry point.
            list.Add(new MeasurePointInfo("TempPoint6", "AP2"));
            list.Add(new MeasurePointInfo("TempPoint7", "AP3"));
            list.Add(new MeasurePointInfo("TempPoint8", "AP4"));
            // AP4 and AP5 are probed only when the long-slot test passes.
            list.Add(new MeasurePointInfo("TempPoint9", "AP5"));
            // AP6 and AP7 are probed in both branches of the HOLE_SEARCH 1 path.
            list.Add(new MeasurePointInfo("TempPoint10", "AP6"));
            list.Add(new MeasurePointInfo("TempPoint11", "AP7"));

            // APL1 has four points placed around the working slot by ShortSpacer; it is probed in
            // every contact run to align the frame (ALIGN10 to ALIGN12) and is the projection
            // surface when ActlThickness is 0.
            list.Add(new PlaneInfo
            {
                Name = "TempPlane0",
                 Id = DGC.DG_APL1_ID  ,

                ActualThickness = new DataDouble() { Id = DGC.ZeroThickness, Value = 0},
                TheoCoord = CommonDef.THEO_CENTER_WITH_THICKNESS,
                TheoVector = CommonDef.THEO_VECTOR,
                ReportVector = CommonDef.THEO_REPORT_VECTOR,
                NumberOfPoints = new DataInteger() { Id = "APL1_NumberOfPoints" , Value = 4},
                StartAngle = CommonDef.START_ANGLE,
                CounterClockwise = CommonDef.COUNTER_CLOCKWISE,
                MeasCoord = CommonDef.APL1_MEAS_COORD,
                MeasVector = CommonDef.APL1_MEAS_VECTOR,
                IsVisibleInDialog = false,
                IsDrawable = false

            });

            // APL2 is a three-point plane at the unshifted THEO_CENTER; it is defined, not probed,
            // and replaces APL1 as the projection surface when ActlThickness is nonzero.
            list.Add(new PlaneInfo
            {
                Name = "TempPlane1",
                 Id = DGC.DG_APL2_ID  ,


                ActualThickness = new DataDouble() { Id = DGC.ZeroThickness, Value = 0},
                TheoCoord = CommonDef.THEO_CENTER,
                TheoVector = CommonDef.THEO_VECTOR,
                ReportVector = CommonDef.THEO_REPORT_VECTOR,
                NumberOfPoints = new DataInteger() { Id = "APL2_NumberOfPoints" , Value = 3},
                StartAngle = CommonDef.START_ANGLE,
                CounterClockwise = CommonDef.COUNTER_CLOCKWISE,
                MeasCoord = CommonDef.APL2_MEAS_COORD,
                MeasVector = CommonDef.APL2_MEAS_VECTOR,
                IsVisibleInDialog = false,
                IsDrawable = false

            });

            // SP1 to SP3 hold the symmetry points of the AP pairs: SP1 and SP2 feed LINE1 on long
            // slots, SP3 gives the ALIGN9 origin.
            list.Add(new BasicPointInfo("TempPoint30", "SP1"));
            list.Add(new BasicPointInfo("TempPoint31", "SP2"));
            list.Add(new BasicPointInfo("TempPoint32", "SP3"));
            // LINE1 is the best-fit line through SP1 and SP2 that rotates the frame along the
            // shank (ALIGN81).
            list.Add(new LineInfo("TempLine0", "LINE1"));
            // LINE2 gets its points from DistanceFromRadialRunout; on long slots it is probed
            // before the slot and rotates the frame once more (ALIGN13).
            list.Add(new LineInfo("TempLine1", "LINE2"));
            list.Add(new BasicPointInfo("TempPoint33", "INTERSECT_PO"));
            list.Add(new BasicPointInfo("TempPoint34", "OFFSET_PO"));
            // LINEAPL1 reads the same measured coordinate and vector ids as APL1.
            list.Add(new LineInfo("TempLine3", "LINEAPL1")
            {
                TheoCoord = CommonDef.THEO_CENTER,
                TheoVector = CommonDef.THEO_VECTOR,
                MeasCoord = CommonDef.APL1_MEAS_COORD,
                MeasVector = CommonDef.APL1_MEAS_VECTOR,               
                

            });

            //The below might be variables in default values in the future
            ///see SelectCommand.GenericRoundSlotSelections if constants were changed
            list.Add(new DataInteger() { Id = "HOLE_SEARCH", Value = 1 });           
            // Hole-search settings read in execution: HOLE_SEARCH 0 jogs by hand to RP, 1 locates
            // the slot from the AP points, 2 runs the stamped check; the two flags decide whether
            // a missing hole is checked for and whether it is reported.
            list.Add(new DataBool() { Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", Value = true });
            list.Add(new DataBool() { Id = "HOLE_CHECKSTAMPED", Value = true });
            // Distance handed to the move-check toward CP; the error handler set up just before it
            // writes VARFINDHOLE, and a value of 1 skips the feature and jumps to its end label.
            list.Add(new DataDouble() { Id = "HOLE_CHECKDISTANCESTAMPED", Value = 2 });
            // Clearance along the slot vector for the avoidance moves: before probing when
            // AvoidanceMove is 1 or 2, after probing when it is 1 or 3.
            list.Add(new DataDouble() { Id = "SafeDistance", Value = 9});
            // LongSpacer offsets AP1 from the slot, and ShortSpacer offsets the APL1 points.
            list.Add(new DataDouble() { Id = "LongSpacer", Value = 5});
            list.Add(new DataDouble() { Id = "ShortSpacer", Value = 3});

            // Coordinate-system names used in execution: ORIGINALCS is saved before any alignment
            // and recalled before the result is built, ALIGNRMEAS is used for relative
            // measurement, and the ALIGN ids name the successive alignments of the contact path.
            list.Add(new DataString() { Id = "ORIGINALCS", Value = DGC.ALIGNORIGINALCS });
            list.Add(new DataString() { Id = "ALIGNRMEAS", Value = DGC.ALIGNRMEAS });
            list.Add(new DataString() { Id = "ALIGN1", Value = DGC.ALIGNCENTER });
            list.Add(new DataString() { Id = "ALIGN2", Value = DGC.ALIGNCENTER2 });
            list.Add(new DataString() { Id = "ALIGN3", Value = DGC.ALIGNCENTER3 });
            list.Add(new DataString() { Id = "ALIGN4", Value = DGC.ALIGNCENTER4 });
            list.Add(new DataString() { Id = "ALIGN41", Value = DGC.ALIGNCENTER41 });
            list.Add(new DataString() { Id = "ALIGN5", Value = "TempAlign4" });
            list.Add(new DataString() { Id = "ALIGN5", Value = DGC.ALIGNCENTER5 });
            list.Add(new DataString() { Id = "ALIGN6", Value = DGC.ALIGNCENTER6 });
            list.Add(new DataString() { Id = "ALIGN7", Value = DGC.ALIGNCENTER7 });
            list.Add(new DataString() { Id = "ALIGN81", Value = DGC.ALIGNCENTER81 });
            list.Add(new DataString() { Id = "ALIGN9", Value = DGC.ALIGNCENTER9 });
            list.Add(new DataString() { Id = "ALIGN8", Value = DGC.ALIGNCENTER8 });
            list.Add(new DataString() { Id = "ALIGN10", Value = DGC.ALIGNCENTER10 });
            list.Add(new DataString() { Id = "ALIGN11", Value = DGC.ALIGNCENTER11 });
            list.Add(new DataString() { Id = "ALIGN12", Value = DGC.ALIGNCENTER12 });
            list.Add(new DataString() { Id = "ALIGN13", Value = DGC.ALIGNCENTER13 });
            list.Add(new DataString() { Id = "ALIGN14", Value = DGC.ALIGNCENTER14 });


            // VARFINDHOLE is set to 0 again right before each move-check, so a value left from an
            // earlier run cannot skip the feature.
            list.Add(new DataInteger() { Id = "VARFINDHOLE", Value = 0 });
            list.Add(new DataString() { Id = "HOLE_T_SKIP_COMMENT", Value = "" });
            // Prehit and Retract are the variables named in each set/restore pair in execution;
            // every SetPrehitAndRetractDiameter is followed by a restore before the next set.
            list.Add(new DataDouble() { Id = "Prehit", Value = -1 });
            list.Add(new DataDouble() { Id = "Retract", Value = -1 });
            // ActlThickness 0 means no offset: the ALIGN41 and ALIGN14 steps are skipped, the data
            // selection formula leaves the working center in place, and the result is projected
            // onto APL1.
            list.Add(new DataDouble() { Id = "ActlThickness", Value = 0 });
            list.AddDatatypesRMeas();
            list.AddDatatypesSymmetrical();

            return list;
        }
        /// <summary>
        /// Returns an empty probing list under FEATURE_PROBINGS; Items is created empty, so callers
        /// get a list and not null.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            StringList stringlist = new StringList()
            {
                Id = AVFFrameworkDef.FEATURE_PROBINGS,
                Items = new SerializableList<string> { },
            };

            return stringlist;
        }

        /// <summary>
        /// Adds no defaults beyond the values already set in DefineInternalDatatypes.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }



        /////////Select commands to transfer cad data into Datatypes       
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // dg is the working slot that is probed and scanned, dgMeas the reported feature; both
            // are dereferenced while the sequence is built, so these ids must resolve to
            // RoundSlotInfo.
            var dg = cmd.GetBaseDatatypeFromID(DGC.DG_ID) as RoundSlotInfo;
            var dgMeas = cmd.GetBaseDatatypeFromID(FrameworkDef.FEATURE_ID) as RoundSlotInfo;

            // The point, line and plane helpers are resolved once and passed into the commands;
            // which of them are measured depends on HOLE_SEARCH and on the long-slot test.
            var rp_id = cmd.GetBaseDatatypeFromID(DGC.RP_ID) as MeasurePointInfo;
            var ap1_id = cmd.GetBaseDatatypeFromID(DGC.AP1_ID) as MeasurePointInfo;
            var ap2_id = cmd.GetBaseDatatypeFromID(DGC.AP2_ID) as BasicPointInfo;
            var ap3_id = cmd.GetBaseDatatypeFromID(DGC.AP3_ID) as BasicPointInfo;
            var ap4_id = cmd.GetBaseDatatypeFromID(DGC.AP4_ID) as BasicPointInfo;
            var ap5_id = cmd.GetBaseDatatypeFromID(DGC.AP5_ID) as BasicPointInfo;
            // SP1 and SP2 receive the symmetry points of AP2/AP3 and AP4/AP5 and define LINE1; SP3
            // comes from AP6/AP7.
            var shankdg_1_id = cmd.GetBaseDatatypeFromID(DGC.SHANKDG_SP1_ID) as BasicPointInfo;
            var shankdg_2_id = cmd.GetBaseDatatypeFromID(DGC.SHANKDG_SP2_ID) as BasicPointInfo;
            // The long-slot test appears three times in execution and once in selection. With &&
            // taken before ||, a length of 20 and a width of 8 give 12, which passes. A length of
            // 18 and a width of 10 give 8, which fails both 8 >= 10 and 8 >= 12, so only AP2/AP3
            // and AP6/AP7 are probed. Keep all copies equal, because selection generates the shank
            // points with the same test.
            var shankdg_line1_id = cmd.GetBaseDatatypeFromID(DGC.SHANKDG_LINE1_ID) as LineInfo;
            var ap6_id = cmd.GetBaseDatatypeFromID(DGC.AP6_ID) as BasicPointInfo;
            var ap7_id = cmd.GetBaseDatatypeFromID(DGC.AP7_ID) as BasicPointInfo;
            var shankdg_3_id = cmd.GetBaseDatatypeFromID(DGC.SHANKDG_SP3_ID) as BasicPointInfo;
            // LINE2 is probed only on long slots, where it is also passed to the move between
            // plane and hole.
            var shankdg_line2_id = cmd.GetBaseDatatypeFromID(DGC.SHANKDG_LINE2_ID) as LineInfo;

            var apl1_id = cmd.GetBaseDatatypeFromID(DGC.DG_APL1_ID) as PlaneInfo;
            var apl2_id = cmd.GetBaseDatatypeFromID(DGC.DG_APL2_ID) as PlaneInfo;

            var cp_id = cmd.GetBaseDatatypeFromID(DGC.DG_CP_ID) as MeasurePointInfo;


            // The whole sequence sits between a start and an end label for dgMeas, so the stamped
            // check can jump to the end. The contact path aligns to the theoretical center and the
            // nearest axis, applies the thickness shift and avoidance move, locates the slot per
            // HOLE_SEARCH, probes APL1 to level the frame, runs the optional stamped check, then
            // probes LINE2 and the slot and retreats. The scanning modes skip all of it. Afterward
            // ORIGINALCS is restored and dgMeas is projected onto APL1 or APL2 for type 1, and
            // cast from dg otherwise.
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {

                new ExecLabelStart(dgMeas),
                new ExecIf($"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecDefineVariable("AvoidanceMove"),
                new ExecDefineVariable("HOLE_SEARCH"),
                new ExecDefineVariable("HOLE_CHECKSTAMPED"),
                new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"),
                new ExecEndif(),
                new ExecCopyCS("ORIGINALCS"),
                new ExecRMeas2("ALIGNRMEAS" , "RMEASTYPE",cmd.RelativeMeasurementKeys),
                
                new ExecIf($"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecMoveCSToTheoPoint("ALIGN1", CommonDef.THEO_CENTER, true), //MoveCSTo... used to realign CSInvT with the current position of the "insert CS"
                new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", dg.TheoVector, dg.MeasVector),//align up the Z of theo, which is 0,0,1
                new ExecAlignRotateAroundVectorToVector("ALIGN4", dg.TheoVector, dg.TheoAxisVector),
                new ExecIf("ActlThickness != 0.0"),
                new ExecMoveCSToTheoPoint("ALIGN41", CommonDef.THEO_CENTER_WITH_THICKNESS, true),
                new ExecEndif(),                
                new ExecIf("AvoidanceMove == 1", $"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecMovePointInDistance(CommonDef.THEO_CENTER, dg.TheoVector, "ActlThickness", "SafeDistance"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 2", $"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecMovePointInDistance(CommonDef.THEO_CENTER, dg.TheoVector, "ActlThickness", "SafeDistance"),
                new ExecEndif(),
                new ExecIf("HOLE_SEARCH==0", $"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecDualArmSync(),
                new ExecMoveJogBoxToPoint(rp_id,"Move to the center of the measured DG round slot with jogbox"),
                new ExecMoveCSToPoint("ALIGN6", rp_id),
                new ExecMovePointInDistance(CommonDef.THEO_CENTER, dg.TheoVector, "ActlThickness"),
                new ExecEndif(),


                new ExecIf("HOLE_SEARCH==1", $"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecMeasurePoint(ap1_id),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN7", ap1_id),
                new ExecMovePointInDistance(CommonDef.THEO_CENTER, dg.TheoVector, "ActlThickness"),
                new ExecSetPrehitAndRetractDiameter(dg.TheoWidth, "Prehit", "Retract"),

                //if SHANKDG  > 7 and SHANKDG> round slot width or SHANKDG > 12, use two 3 point circles for orientation
                new ExecIf($"({dg.TheoLength} - {dg.TheoWidth}) >= 7 && ({dg.TheoLength} - {dg.TheoWidth}) >= {dg.TheoWidth} || ({dg.TheoLength} - {dg.TheoWidth}) >= 12", false),
                new ExecMeasurePoint(ap2_id),
                new ExecMeasurePoint(ap3_id),
                new ExecSymmetryPoint( ap2_id, ap3_id, shankdg_1_id, false),
                new ExecMeasurePoint(ap4_id),
                new ExecMeasurePoint(ap5_id),
                new ExecSymmetryPoint(ap4_id, ap5_id, shankdg_2_id,false),
                new ExecConstBfLine(shankdg_1_id, shankdg_2_id, shankdg_line1_id),                
                
                //rotate around round slot width vector to true up vector to the shank axis
                new ExecAlignActualRotateAroundVectorToVector("ALIGN81", dg.MeasVector, shankdg_line1_id),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8",shankdg_1_id),

                new ExecElse(),
                new ExecMeasurePoint(ap2_id),
                new ExecMeasurePoint(ap3_id),                
                new ExecSymmetryPoint( ap2_id, ap3_id, shankdg_1_id, false),

                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8",shankdg_1_id),
                new ExecEndif(),

                
                new ExecMeasurePoint(ap6_id),
                new ExecMeasurePoint(ap7_id),
                new ExecSymmetryPoint( ap6_id, ap7_id, shankdg_3_id, false),

                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN9",shankdg_3_id),

                new ExecRestorePrehitAndRetract("Prehit", "Retract"),
                new ExecMovePointInDistance(CommonDef.THEO_CENTER, dg.TheoVector, "ActlThickness"),
                new ExecEndif(),

                

                new ExecMeasurePlane(apl1_id),
                new ExecAlignPlaneVector("ALIGN10", "ALIGN11", apl1_id),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN12",apl1_id),

                new ExecIf($"({dg.TheoLength} - {dg.TheoWidth}) >= 7 && ({dg.TheoLength} - {dg.TheoWidth}) >= {dg.TheoWidth} || ({dg.TheoLength} - {dg.TheoWidth}) >= 12"),                
                new ExecMovePointBetweenPlaneAndHole(apl1_id, dg, shankdg_line2_id),
                new ExecElse(),                
                new ExecMovePointBetweenPlaneAndHole(apl1_id, dg,  null),
                new ExecEndif(),

                new ExecIf("HOLE_SEARCH==2", $"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecIf("HOLE_CHECKSTAMPED",$"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecVariable("VARFINDHOLE", 0),
                new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"),
                new ExecMoveCheck(cp_id,"HOLE_CHECKDISTANCESTAMPED"),
                new ExecOnErrorOff(),
                new ExecIf("VARFINDHOLE==1", $"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecSkipExecution(),
                new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", $"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecOperatorComment("Hole not found (probably not stamped)"),
                new ExecEndif(),
                new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"),
                new ExecComment("HOLE_T_SKIP_COMMENT", "Hole not found (probably not stamped)"),    // for TS use.               
                new ExecEndif(),
                new ExecGotoEnd(dgMeas),
                new ExecEndif(),
                new ExecEndif(),
                new ExecEndif(),

                new ExecSetPrehitAndRetractDiameter(dg.TheoWidth, "Prehit", "Retract"),
                new ExecIf($"({dg.TheoLength} - {dg.TheoWidth}) >= 7 && ({dg.TheoLength} - {dg.TheoWidth}) >= {dg.TheoWidth} || ({dg.TheoLength} - {dg.TheoWidth}) >= 12"),
                new ExecMeasureLine(shankdg_line2_id),
                new ExecAlignActualRotateAroundVectorToVector("ALIGN13", dg.MeasVector, shankdg_line2_id),
                new ExecEndif(),
                
                new ExecMeasureRoundslot(dg),
                new ExecRestorePrehitAndRetract("Prehit", "Retract"),
                new ExecIf("AvoidanceMove == 1", $"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecMovePointInDistance(CommonDef.THEO_CENTER, dg.TheoVector, "ActlThickness", "SafeDistance"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 3", $"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Contact}"),
                new ExecMovePointInDistance(CommonDef.THEO_CENTER, dg.TheoVector, "ActlThickness", "SafeDistance"),
                new ExecEndif(),

                new ExecEndif(),

                new ExecIf("ActlThickness != 0.0"),
                new ExecMoveCSToTheoPoint("ALIGN14", CommonDef.THEO_CENTER, true),
                new ExecDefineGenericPlane(apl2_id),
                new ExecEndif(),

                new ExecIf($"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.Scanning}"),
                new ExecScanRoundslot(dg, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "SlotDistance1", "SlotDistance2", "FromAbove", "FromBelowWithThickness"),
                new ExecEndif(),

                new ExecIf($"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == {(int)MeasurementType.ScanningNominals}"),
                new ExecScanRoundslotNm(dg, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "SlotDistance1", "SlotDistance2"),
                new ExecEndif(),

                new ExecRecallCS("ORIGINALCS"),
                new ExecIf($"{CommonDef.MEASUREMENT_TYPE_OPT_TACT} == 1", false),
                new ExecIf("ActlThickness == 0.0", false),
                new ExecConstProjectRoundslotOnPlane(dgMeas, apl1_id, dg),
                new ExecElse(),
                new ExecConstProjectRoundslotOnPlane(dgMeas, apl2_id, dg),
                new ExecEndif(),
                new ExecElse(),
                new ExecConstCastRoundslot(dgMeas,dg),
                new ExecEndif(),

                new ExecTextToOutput(dgMeas),
                new ExecDimension(dgMeas),
                new ExecLabelEnd(dgMeas),
            };
        }

        /// <summary>
        /// Shared by interactive selection and automation; it derives every helper geometry from
        /// the reported slot. Order matters: dg is copied from dgMeas and shifted, then points, the
        /// shank slot and its hits, plane points and line points are generated from it, and
        /// FromBelowWithThickness is computed last.
        /// </summary>
        private IEnumerable<ICADSelectionCommand> DefineDataSelectionCommands(QuataBex cmd)
        {   
            // dg.TheoCoord names the thickness-shifted center, so the formula below moves it along
            // TheoVector: a center at z 10 with vector (0,0,1) and ActlThickness 1.5 ends at z
            // 11.5, and with thickness 0 it is not moved. The copies from dg that follow are made
            // after this shift.
            var dg = cmd.GetBaseDatatypeFromID(DGC.DG_ID) as RoundSlotInfo;
            var dgMeas = cmd.GetBaseDatatypeFromID(FrameworkDef.FEATURE_ID) as RoundSlotInfo;
            var shankdg = cmd.GetBaseDatatypeFromID(DGC.SHANKDG_ID) as RoundSlotInfo;

            var rp_id = cmd.GetBaseDatatypeFromID(DGC.RP_ID) as MeasurePointInfo;
            var ap1_id = cmd.GetBaseDatatypeFromID(DGC.AP1_ID) as MeasurePointInfo;
            var ap2_id = cmd.GetBaseDatatypeFromID(DGC.AP2_ID) as BasicPointInfo;
            var ap3_id = cmd.GetBaseDatatypeFromID(DGC.AP3_ID) as BasicPointInfo;
            var ap4_id = cmd.GetBaseDatatypeFromID(DGC.AP4_ID) as BasicPointInfo;
            var ap5_id = cmd.GetBaseDatatypeFromID(DGC.AP5_ID) as BasicPointInfo;
            var ap6_id = cmd.GetBaseDatatypeFromID(DGC.AP6_ID) as BasicPointInfo;
            var ap7_id = cmd.GetBaseDatatypeFromID(DGC.AP7_ID) as BasicPointInfo;
            var shankdg_line2_id = cmd.GetBaseDatatypeFromID(DGC.SHANKDG_LINE2_ID) as LineInfo;
            var apl1_id = cmd.GetBaseDatatypeFromID(DGC.DG_APL1_ID) as PlaneInfo;
            var apl2_id = cmd.GetBaseDatatypeFromID(DGC.DG_APL2_ID) as PlaneInfo;

            var dataSelectionCommands = new CADSelectionCommands(cmd,"CADSelectionGenerator");

            //We had to copy static CADSelection commands from CommonCommands to here
            //because we need to pass dims of each individual round slot separately
            //variableWidth case. 

            //Create actual round slot DG using instance of DGC, "new id"
            dataSelectionCommands.Add(new CADSelectCopyRoundSlot(dgMeas, dg));
                        //Add Actual Thickness (AT). Negative if cylinder offset is above.
            dataSelectionCommands.Add(new CADSelectFormula(dg.TheoCoord +  " += ActlThickness * TheoVector"));
            //use polaractual to create actual points
            dataSelectionCommands.Add(new CADSelectCopyPoint(dg, apl1_id,false)); 
            // APL2 is copied from the reported slot, not from dg, so it stays at the unshifted
            // center.
            dataSelectionCommands.Add(new CADSelectCopyPoint(dgMeas, apl2_id,false)); 
            
            //create centering point DG_RP            
            dataSelectionCommands.Add(new CADSelectCopyPoint(dg, rp_id,false)); // RP_ID is the centering point

            //use polarcopy to create contact points along theo circle
            dataSelectionCommands.Add(new CADSelectGPointAroundRoundSlot(dg,   ap1_id, "LongSpacer"));
            //create the ShankDG
            dataSelectionCommands.Add(new CADSelectCopyRoundSlot(dg, shankdg));
            // Long-slot test written with the variable names directly; it must match the test in
            // execution. On long slots the shank hits are generated with
            // SymmetryPointDistanceFromCenter (2); on other slots null is passed.
            dataSelectionCommands.Add(new CADSelectIf("(TheoLength - TheoDiameter) >= 7 && (TheoLength - TheoDiameter) >= TheoDiameter || (TheoLength - TheoDiameter) >= 12"));
            dataSelectionCommands.Add(new CADSelectGPointsRoundSlot(shankdg,"SymmetryPointDistanceFromCenter"));
            dataSelectionCommands.Add(new CADSelectElse());
            dataSelectionCommands.Add(new CADSelectGPointsRoundSlot(shankdg,null));
            dataSelectionCommands.Add(new CADSelectEndif());
            
            // Shank hits 0 to 5 are copied to AP2 to AP7 in either branch, although on short slots
            // execution probes only AP2, AP3, AP6 and AP7.
            dataSelectionCommands.Add(new CADSelectGCopyHitToPoint(shankdg,0,ap2_id));
            dataSelectionCommands.Add(new CADSelectGCopyHitToPoint(shankdg,1,ap3_id));
            dataSelectionCommands.Add(new CADSelectGCopyHitToPoint(shankdg,2,ap4_id));
            dataSelectionCommands.Add(new CADSelectGCopyHitToPoint(shankdg,3,ap5_id));
            dataSelectionCommands.Add(new CADSelectGCopyHitToPoint(shankdg,4,ap6_id));
            dataSelectionCommands.Add(new CADSelectGCopyHitToPoint(shankdg,5,ap7_id));

            //use polarcopy to create contact points along theo circle spook
            dataSelectionCommands.Add(new CADSelectGPlanePointsAroundRoundSlot(dg,apl1_id, "ShortSpacer"));  //DistanceFromRoundSlot centering point.

            //create LINEDG_2 for orientation point elimination
            //This should be the last two points measured due to the direction of probing (from inside to outside)
            //There should not be a spook around this line because we use that point to find our way back to the probe

            dataSelectionCommands.Add(new CADSelectGLinePointsRoundSlot2(dg, shankdg_line2_id, "DistanceFromRadialRunout"));
            dataSelectionCommands.Add(new CADSelectGPointAroundRoundSlotMeasure6pt(dg));
            dataSelectionCommands.Add(new CADSelectTheoToMeas(new BasicPointInfo[] { rp_id, ap1_id }));

            //Add Actual Thickness for scanning scenario.
            dataSelectionCommands.Add(new CADSelectIf("ThicknessChanged"));
            // FromBelowWithThickness is the lower scan offset: with ThicknessChanged set, a
            // TheoThickness of 2 and a FromBelow of 0.1 give 1.9; otherwise an ActlThickness of 0
            // gives -0.1. The surface scan and the dialog height outline both read it.
            dataSelectionCommands.Add(new CADSelectFormula("FromBelowWithThickness=TheoThickness-FromBelow"));           
            dataSelectionCommands.Add(new CADSelectElse());
            dataSelectionCommands.Add(new CADSelectFormula("FromBelowWithThickness=ActlThickness-FromBelow"));
            dataSelectionCommands.Add(new CADSelectEndif());
            return dataSelectionCommands;
        }

        /// <summary>
        /// Interactive selection: either one click on a round slot, or two circle clicks combined
        /// into the slot, followed by the shared data selection and the comment update.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            var roundslot1 = cmd.GetBaseDatatypeFromID(FrameworkDef.FEATURE_ID) as RoundSlotInfo;
            var circle1 = cmd.GetBaseDatatypeFromID(AVFFrameworkDef.CAD1_ID) as CircleInfo;
            var circle2 = cmd.GetBaseDatatypeFromID(AVFFrameworkDef.CAD2_ID) as CircleInfo;

            // When not drawing, MultiClickCounter 1 takes the first circle and flips the counter
            // to 2; the next pass takes the second circle, builds roundslot1 from both circles and
            // flips the counter back to 1. During a redraw the counter is left unchanged and the
            // second-circle branch always runs, rebuilding the slot.
            var cadSelectCommands = new CADSelectionCommands(cmd, "")
            {

                new CADSelectIf(CommonDef.SINGLECLICKSELECTION),
                new CADSelectRoundSlot(roundslot1, "Please select the round slot", Color.Blue, Color.Green),
                new CADSelectElse(),
                new CADSelectFormula($"{CommonDef.SINGLECLICKSELECTIONTYPE}=(int)SingleClickSelectionType.Circle" ),
                new CADSelectIf("MultiClickCounter == 1 && !Cmd.CADManager.IsDraw || MultiClickCounter == 2 && Cmd.CADManager.IsDraw"),
                new CADSelectCircle(circle1, "Please select the first circle of the round slot", Color.Red),
                new CADSelectEndif(),
                new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"),
                new CADSelectCircleNoDraw(circle2, "Please select the second circle of the round slot"), //we're going to draw once the round slot has been calculated.
                new CADSelectCircles2RoundSlot(roundslot1, circle1, circle2,"",Color.Blue,Color.Green),
                new CADSelectEndif(),
                new CADSelectIf("!Cmd.CADManager.IsDraw"),
                new CADSelectIf("MultiClickCounter==1"),
                new CADSelectFormula($"MultiClickCounter=2"),
                new CADSelectElse(),
                new CADSelectFormula($"MultiClickCounter=1"),
                new CADSelectEndif(),
                new CADSelectEndif(),
                new CADSelectEndif(),
            };

            // Data selection is appended after the picking commands, so it works on the slot that
            // was just picked.
            cadSelectCommands.AddRange(DefineDataSelectionCommands(cmd));

            cadSelectCommands.AddRange(DefineUpdateCommentsList(cmd));

            return cadSelectCommands;
        }

        /// <summary>
        /// Single command list named UPDATE_COMMENTS_LIST that refreshes the comment from the
        /// reported slot and its T3; selection, automation and dialog drawing all reuse it.
        /// roundslot1 is dereferenced here, so FEATURE_ID must resolve to a RoundSlotInfo.
        /// </summary>
        private IEnumerable<ICADSelectionCommand> DefineUpdateCommentsList(QuataBex cmd)
        {
            var roundslot1 = cmd.GetBaseDatatypeFromID(FrameworkDef.FEATURE_ID) as RoundSlotInfo;      

            return new CADSelectionCommands(cmd, FrameworkDef.UPDATE_COMMENTS_LIST)
            {
                new CADSelectUpdateCommentMP(roundslot1,roundslot1.T3, true),
            };
        }

        /// <summary>
        /// Restores the initial selection state. In surface-select mode it keeps the single-click
        /// choice, maps it to the round-slot or circle type and invalidates both circles; otherwise
        /// it forces single-click round-slot selection. Both paths set MultiClickCounter back to 1
        /// and clear the drawing, so the next circle pick is the first circle again.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionReset(QuataBex cmd)
        {
            var circle1 = cmd.GetBaseDatatypeFromID(AVFFrameworkDef.CAD1_ID) as CircleInfo;
            var circle2 = cmd.GetBaseDatatypeFromID(AVFFrameworkDef.CAD2_ID) as CircleInfo;

            return new CADSelectionCommands(cmd, "")
            {
                new CADSelectIf("Cmd.IsCADSurfaceSelectMode"),
                new CADSelectFormula($"{CommonDef.SINGLECLICKSELECTIONTYPE}={CommonDef.SINGLECLICKSELECTION} ? (int)SingleClickSelectionType.RoundSlot : (int)SingleClickSelectionType.Circle"),
                new CADSelectInvalidatePoint(circle1),
                new CADSelectInvalidatePoint(circle2),
                new CADSelectElse(),
                new CADSelectFormula($"{CommonDef.SINGLECLICKSELECTION} = true"),
                new CADSelectFormula($"{CommonDef.SINGLECLICKSELECTIONTYPE}=(int)SingleClickSelectionType.RoundSlot" ),
                new CADSelectEndif(),
                new CADSelectFormula($"MultiClickCounter=1"),
                new CADSelectFormula($"Cmd.CADManager.ClearDrawing()"),
            

            };
        }

        /// <summary>
        /// Returns an empty list, so automation updates run no selection commands.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            var cadSelectCommands = new CADSelectionCommands(cmd, "")
            {
            };

             return cadSelectCommands;
        }

        /// <summary>
        /// Automation path without user picking: it runs only the shared data selection and the
        /// comment update, so the reported slot must already hold its CAD geometry.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            var roundslot1 = cmd.GetBaseDatatypeFromID(FrameworkDef.FEATURE_ID) as RoundSlotInfo;      

            var cadSelectCommands = new CADSelectionCommands(cmd, "");

            cadSelectCommands.AddRange(DefineDataSelectionCommands(cmd));

            cadSelectCommands.AddRange(DefineUpdateCommentsList(cmd));

            return cadSelectCommands;
        }

        /// <summary>
        /// Dialog overlays, drawn only when the measurement type is not 1. With
        /// ShowOpticalParameter set, it draws four outlines from SlotDistance1/2 (3, 5) combined
        /// with Height1/2 (2, -2), the FromAbove and FromBelowWithThickness height offsets for type
        /// 2, and the segregation box at SlotDistance2. ShowMeasuredPoints adds the measured points
        /// with their size and tolerances.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
           
            var dg = cmd.GetBaseDatatypeFromID(DGC.DG_ID) as RoundSlotInfo;
           

            var commentsCommands = new CADSelectionCommands(cmd, "")
            {
                new CADSelectIf("MeasurementTypeOptTact != 1"),
                new CADSelectIf("ShowOpticalParameter"),

                new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, dg, "SlotDistance1", "Height1", Color.Yellow),
                new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, dg, "SlotDistance1", "Height2", Color.Yellow),
                new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, dg, "SlotDistance2", "Height1", Color.Yellow),
                new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, dg, "SlotDistance2", "Height2", Color.Yellow),

                new CADSelectIf("MeasurementTypeOptTact == 2"),
                new CADSelectDrawRoundslotHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, dg, "FromAbove", Color.Yellow),
                new CADSelectDrawRoundslotHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, dg, "FromBelowWithThickness", Color.Green),

                new CADSelectEndif(),

                new CADSelectDrawSegregatedPointsInBox("RMEASTYPE", cmd.RelativeMeasurementKeys, dg, "SlotDistance2", Color.Orange),
                new CADSelectEndif(),

                new CADSelectIf("ShowMeasuredPoints"),
                new CADSelectDrawMeasuredPointsCop("PointSizeMP","PlusTolMP","MinusTolMP",Color.Green),
                new CADSelectEndif(),

                new CADSelectEndif()
            };
            // The comment update is appended last, as in selection.
            commentsCommands.AddRange(DefineUpdateCommentsList(cmd));
            return commentsCommands;
        }

    }
}
