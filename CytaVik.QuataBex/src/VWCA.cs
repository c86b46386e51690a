/*
 * Builds the round-hole contact measurement by resetting a QuataBex command and filling three
 * kinds of lists: named data entries, an ordered execution script, and CAD selection step lists.
 * The data entries are registered before their info objects are fetched back by id. Those objects
 * are then handed to the execution and selection steps, so every step reads and writes the same
 * named values, such as TheoCenter, TheoVector, ActlThickness and SafeDistance. The execution list
 * is a flat script whose ExecIf, ExecElse and ExecEndif entries must stay balanced and in order.
 * The CAD lists turn one clicked circle into the circles, planes and points that the script
 * probes.
 */
namespace CytaVik.QuataBex
{
    /// <summary>
    /// Round hole measured by contact. One click on a CAD circle gives the hole; the plane around
    /// it is probed at ShortSpacer from the edge, the hole on the circles AC1 (LongDepth) and AC2
    /// (ShortDepth). The green-hole sibling VWHA measures the same way and also optically.
    /// </summary>
    class VWCA : IInit
    {
        /// <summary>
        /// Every list that this method fills is cleared first, so calling Init again rebuilds the
        /// command instead of appending duplicate entries or steps.
        /// </summary>
        public void Init(QuataBex cmd)
        {
            cmd.InternalDatatypes.Clear();
            // The id prefix also appears in the jogbox prompt built below: with "CA" the operator
            // reads "Move to the center of the measured hole CA with jogbox".
            cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_TEMPLATE", Value = "CA.xml" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_IDPREFIX", Value = "CA" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "CounterName", Value = "VWMP" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ACTIVEALIGNMENTNAME", Value = "" });
            // The single-click mode is set to the circle selection type, which matches the
            // CADSelectCircle step that picks the hole.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK", Value = (int)SingleClickSelectionType.Circle });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HasUserClickedOnCAD", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ThicknessChanged", Value = false });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "TheoThickness", Value = 0.0 });

            cmd.InternalDatatypes.Add(new DataInteger() { Id = "NumberOfIDs", Value = 1 });
            // RMEASTYPE and ALIGNRMEAS are the names handed to ExecRMeas2 at the start of the
            // script, together with the command's relative measurement keys.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "RMEASTYPE", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATURE", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREX", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREY", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREZ", Value = "" });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeas", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeasSingle", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeasMulti", Value = false });
            // 1 retreats to the safe distance before and after the hole, 2 only before, 3 only
            // after.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "AvoidanceMove", Value = 1 });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "ThicknessToggle", Value = 1 });

            // AC1, the contact points and APL1 share this center, which is offset by the
            // thickness.
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "TheoCenterWithThickness", Value = new Toolkit.MathTools.Point3() });

            cmd.InternalDatatypes.Add(new DataBool() { Id = "CCW", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "Symmetrical", Value = false });

            // This is the reported hole, fetched back under "FeatureID". Its string properties
            // name other entries rather than holding values, and its nested Data objects carry
            // their own ids and defaults: four points over a full 360-degree span starting at 0.
            cmd.InternalDatatypes.Add(new CircleInfo() { Name = "CA", Id = "FeatureID", Skip = "CASKIP",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasDiameter = "MeasDiameter",
                StartAngle = new DataDouble() { Id = "StartAngle", Value = 0 },
                SpanAngle = new DataDouble() { Id = "SpanAngle", Value = 360 },
                CounterClockwise = new DataBool() { Id = "CCW", Value = true },
                Depth = new DataDouble() { Id = "ShortDepth", Value = 0.3 },
                NumberOfPoints = new DataInteger() { Id = "NumberOfPoints", Value = 4 },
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
                LowerToleranceD = "MinusTol_D",
                UpperToleranceD = "PlusTol_D",
                IsDimensionX = "IsDimensionX",
                IsDimensionY = "IsDimensionY",
                IsDimensionZ = "IsDimensionZ",
                IsDimensionRT = "IsDimensionRT",
                IsDimensionD = "IsDimensionD",
                IsVisibleInDialog = true,
                IsDrawable = true,
                Color = "CAColor",
                CounterOffset = new DataInteger() { Id = "CounterOffset", Value = 0 },
            });

            // AC1 and AC2 are both centered on TheoCenterWithThickness. AC1, with 3 points, is
            // measured only in search mode 1 to align XY. AC2, with 4 points, is the circle that
            // is finally projected into CA.
            cmd.InternalDatatypes.Add(new CircleInfo("TempCircle3", "AC1") { TheoCoord = "TheoCenterWithThickness", TheoVector = "TheoVector", ReportVector = "TheoReportVector", TheoDiameter = "TheoDiameter", NumberOfPoints = new DataInteger() { Id = "AC1NumberOfPoints", Value = 3 }, });
            cmd.InternalDatatypes.Add(new CircleInfo("TempCircle4", "AC2") { TheoCoord = "TheoCenterWithThickness", TheoVector = "TheoVector", ReportVector = "TheoReportVector", TheoDiameter = "TheoDiameter", NumberOfPoints = new DataInteger() { Id = "AC2NumberOfPoints", Value = 4 }, });
            // CP and RP are hidden from the dialog and not drawn. CP is the target of the
            // existence check in search mode 2, and RP is the target of the jogbox move in search
            // mode 0.
            cmd.InternalDatatypes.Add(new MeasurePointInfo() { Name = "TempPoint3", Id = "CP_ID", ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 }, TheoCoord = "TheoCenterWithThickness", TheoVector = "TheoVector", ReportVector = "TheoReportVector", MeasCoord = "CPMeasCoord", MeasVector = "CPMeasVector", IsVisibleInDialog = false, IsDrawable = false });
            cmd.InternalDatatypes.Add(new MeasurePointInfo() { Name = "TempPoint4", Id = "RP_ID", ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 }, TheoCoord = "TheoCenterWithThickness", TheoVector = "TheoVector", ReportVector = "TheoReportVector", MeasCoord = "RPMeasCoord", MeasVector = "RPMeasVector", IsVisibleInDialog = false, IsDrawable = false });
            // AP1 is the move point that the generator places around AC1 at LongSpacer. It is
            // measured first in search mode 1.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint5", "AP1"));
            // The safe point gets a copy of one APL1 hit during CAD selection and is then used as
            // a retreat target after the plane is measured.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint6", "SAFE_PLANE"));
            // APL1 is the plane that is actually probed around the hole, on the thickness-offset
            // center. APL2 sits at the plain TheoCenter and is only defined from CAD when the
            // thickness is not zero.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane0", "APL1") { TheoCoord = "TheoCenterWithThickness", TheoVector = "TheoVector", ReportVector = "TheoReportVector", CounterClockwise = "CCW", NumberOfPoints = new DataInteger() { Id = "APL1NumberOfPoints", Value = 3 }, });
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane1", "APL2") { TheoCoord = "TheoCenter", TheoVector = "TheoVector", ReportVector = "TheoReportVector", NumberOfPoints = new DataInteger() { Id = "APL2NumberOfPoints", Value = 3 }, });

            // The search modes are: 0, the operator jogs to the hole; 1, AP1 and AC1 are measured
            // to align; 2, only an existence check is made. Any other value runs none of these
            // blocks and goes straight to the plane.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "HOLE_SEARCH", Value = 1 });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", Value = true });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HOLE_CHECKSTAMPED", Value = true });
            // This is the distance entry that ExecMoveCheck receives for the existence probe in
            // search mode 2.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "HOLE_CHECKDISTANCESTAMPED", Value = 2 });

            // SafeDistance is used by every retreat move except the one in search mode 0, which
            // passes null.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SafeDistance", Value = 9 });
            // The long spacer places the move point around AC1, the short spacer the plane points.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "LongSpacer", Value = 5 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShortSpacer", Value = 3 });
            // These two depths only take effect through the depth formulas in the generator list,
            // which may negate and shift them by the thickness.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "LongDepth", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShortDepth", Value = 0.5 });

            // The current coordinate system is saved under this name before any alignment and
            // recalled before projection. The alignments from ALIGN1 to ALIGN12 therefore apply
            // only to the probing in between.
            cmd.InternalDatatypes.Add(new DataString() { Id = "ORIGINALCS", Value = "TempAlign0" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN1", Value = "TempAlign1" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN2", Value = "TempAlign2" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN3", Value = "TempAlign3" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN31", Value = "TempAlign31" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN4", Value = "TempAlign4" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN5", Value = "TempAlign5" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN8", Value = "TempAlign8" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN9", Value = "TempAlign9" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN10", Value = "TempAlign10" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN12", Value = "TempAlign12" });

            cmd.InternalDatatypes.Add(new DataInteger() { Id = "VARFINDHOLE", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString() { Id = "HOLE_T_SKIP_COMMENT", Value = "" });

            // Prehit and Retract are the slots that the set and restore steps use to bracket the
            // AC1 measurement.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Prehit", Value = -1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Retract", Value = -1 });
            // With 0.0, every block guarded by "ActlThickness != 0.0" is skipped and CA is
            // projected onto the measured APL1. The shift formula also leaves AC1 where it is,
            // because 0 * TheoVector adds nothing.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ActlThickness", Value = 0.0 });

            // Registration runs after all entries above are added and before the lookups below,
            // which ask for the "_ID" form of the prefixes (e.g. "APL1" is fetched as "APL1_ID").
            cmd.AddInternalDatatypes();

            // Each lookup uses "as", so an entry with a missing id or the wrong type gives null.
            // Dereferences such as movePointInfo.TheoCoord and safePointInfo.TheoCoord would then
            // throw NullReferenceException.
            PlaneInfo planeInfoDefine = cmd.GetBaseDatatypeFromID("APL1_ID") as PlaneInfo;
            PlaneInfo planeInfoCADDefine = cmd.GetBaseDatatypeFromID("APL2_ID") as PlaneInfo;
            CircleInfo CAInfo = cmd.GetBaseDatatypeFromID("FeatureID") as CircleInfo;
            CircleInfo AC1Info = cmd.GetBaseDatatypeFromID("AC1_ID") as CircleInfo;
            CircleInfo AC2Info = cmd.GetBaseDatatypeFromID("AC2_ID") as CircleInfo;
            MeasurePointInfo RPInfo = cmd.GetBaseDatatypeFromID("RP_ID") as MeasurePointInfo;
            MeasurePointInfo movePointInfo = cmd.GetBaseDatatypeFromID("AP1_ID") as MeasurePointInfo;
            MeasurePointInfo CPInfo = cmd.GetBaseDatatypeFromID("CP_ID") as MeasurePointInfo;
            BasicPointInfo safePointInfo = cmd.GetBaseDatatypeFromID("SAFE_PLANE_ID") as BasicPointInfo;

            // The script runs between this label start and the label end that is paired with
            // CAInfo. ExecGotoEnd names the same label.
            cmd.ExecutionCommands.Clear();
            cmd.ExecutionCommands.Add(new ExecLabelStart(CAInfo));
            // These four settings are declared as script variables, because later ExecIf
            // conditions test them by name.
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SEARCH"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_CHECKSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"));

            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

            // Local system at the hole, turned towards the nearest axis of the hole vector.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));
            // The nearest-axis alignment is built from both TheoVector and MeasVector and stored
            // under ALIGN2 and ALIGN3.
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", "TheoVector", "MeasVector"));
            // With a thickness, the system is moved once more, onto the offset center that AC1,
            // the contact points and APL1 use.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN31", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Two separate ifs are used for the approach. Value 3 or any value other than 1 or 2
            // skips the approach move.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Search mode 0: the operator brings the probe to the hole with the jogbox.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==0", true));
            cmd.ExecutionCommands.Add(new ExecDualArmSync());
            cmd.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(RPInfo, $"Move to the center of the measured hole {cmd.Get<string>("FEATURE_IDPREFIX")} with jogbox"));
            // ALIGN4 is placed at RP once the operator has jogged there. The move after it passes
            // null instead of SafeDistance.
            cmd.ExecutionCommands.Add(new ExecMoveCSToPoint("ALIGN4", RPInfo));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", null));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==1", true));
            // Order matters here: AP1 is measured first and the system moved to it. Then the probe
            // retreats and AC1 is measured with adjusted prehit and retract. ALIGN8 aligns XY to
            // AC1 before prehit and retract are restored.
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(movePointInfo));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", movePointInfo));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(movePointInfo.TheoCoord, movePointInfo.TheoVector, "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecMeasureCircle(AC1Info));
            cmd.ExecutionCommands.Add(new ExecAlignXY("ALIGN8", AC1Info, "TheoVector"));
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The plane around the hole gives the alignment the hole is measured in.
            cmd.ExecutionCommands.Add(new ExecMeasurePlaneWithMovePoints(planeInfoDefine, "SafeDistance"));
            // The measured APL1 defines ALIGN9 and ALIGN10. ALIGN12 then moves the system onto the
            // plane, and the probe retreats via the safe point and the hole center.
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN9", "ALIGN10", planeInfoDefine));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN12", planeInfoDefine));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(safePointInfo.TheoCoord, safePointInfo.TheoVector, "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));

            // Search mode 2 only checks whether the hole exists before AC2 is measured; a missed
            // check probe sets VARFINDHOLE and the hole is skipped.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==2", true));
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_CHECKSTAMPED", true));
            // VARFINDHOLE is reset to 0 before the check, so a miss from an earlier run cannot
            // skip this hole.
            cmd.ExecutionCommands.Add(new ExecVariable("VARFINDHOLE", 0));
            cmd.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"));
            cmd.ExecutionCommands.Add(new ExecMoveCheck(CPInfo, "HOLE_CHECKDISTANCESTAMPED"));
            // Error capture is switched off right after the single check move, so later probe
            // misses are not turned into a skip.
            cmd.ExecutionCommands.Add(new ExecOnErrorOff());
            cmd.ExecutionCommands.Add(new ExecIf("VARFINDHOLE==1", true));
            // Both following ifs test the same setting with different second arguments. One leads
            // to an operator comment and the other to a comment tied to HOLE_T_SKIP_COMMENT.
            cmd.ExecutionCommands.Add(new ExecSkipExecution());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", true));
            cmd.ExecutionCommands.Add(new ExecOperatorComment("Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false));
            cmd.ExecutionCommands.Add(new ExecComment("HOLE_T_SKIP_COMMENT", "Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecGotoEnd(CAInfo));
            // These close VARFINDHOLE==1, HOLE_CHECKSTAMPED and HOLE_SEARCH==2.
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());

            // AC2 is reached in every search mode unless the mode-2 check skipped the hole.
            cmd.ExecutionCommands.Add(new ExecMeasureCircle(AC2Info));

            // The retreat after the hole runs for modes 1 and 3, matching the approach blocks
            // above.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // With a thickness, the plane defined from CAD at the hole carries the circle.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            // The CAD plane APL2 is defined at the plain TheoCenter under ALIGN10, which here
            // reuses the name that the plane alignment wrote earlier.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN10", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(planeInfoCADDefine));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The recall comes before projection and output, so CA is expressed in the system
            // saved at the start.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            // The hole is the circle projected onto the CAD plane with a thickness, onto the
            // measured plane without.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecProjectCircleOnPlane(CAInfo, planeInfoCADDefine, AC2Info));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecProjectCircleOnPlane(CAInfo, planeInfoDefine, AC2Info));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Output and dimensioning come last, just before the label end that a skipped hole
            // also jumps to.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(CAInfo));
            cmd.ExecutionCommands.Add(new ExecDimension(CAInfo));
            cmd.ExecutionCommands.Add(new ExecLabelEnd(CAInfo));

            // The probing list is added after registration and starts empty.
            cmd.InternalDatatypes.Add(new StringList() { Id = "FeatureProbings", Items = new Toolkit.Command.CommandData.SerializableList<string>() });

            // The reset list is cleared and left empty.
            cmd.CADSelectionResetCommands.Clear();

            // In draw mode the center and the vector are only drawn; otherwise a click selects
            // the circle.
            cmd.CADSelectionCommands.Clear();
            cmd.CADSelectionCommands.Add(new CADSelectIf("Cmd.CADSelectionManager.IsDraw"));
            cmd.CADSelectionCommands.Add(new CADSelectDrawVector("TheoCenter", "TheoVector", System.Drawing.Color.Blue));
            cmd.CADSelectionCommands.Add(new CADSelectElse());
            cmd.CADSelectionCommands.Add(new CADSelectCircle(CAInfo, "Please select circle", System.Drawing.Color.Blue));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());

            // The generator steps run in order: copy the clicked circle, shift AC1, derive points
            // from it, then set the depths and generate the probe points.
            var cad = new CADSelectionCommands(cmd, "CADSelectionGenerator");
            // The clicked CA geometry is copied into AC1, AC2 and the CAD plane APL2.
            cad.Add(new CADSelectCopyCircle(CAInfo, AC1Info));
            cad.Add(new CADSelectCopyCircle(CAInfo, AC2Info));
            cad.Add(new CADSelectCopyPoint(CAInfo, planeInfoCADDefine, false));
            // AC1 is shifted along TheoVector by the thickness: 1.5 moves its center 1.5 along
            // the vector.
            cad.Add(new CADSelectFormula($"{AC1Info.TheoCoord} += ActlThickness * TheoVector"));
            // This must follow the shift, so that AC1's measured coordinate starts from the
            // shifted center.
            cad.Add(new CADSelectFormula($"{AC1Info.MeasCoord} = {AC1Info.TheoCoord}"));

            // APL1, RP and AP1 take the shifted AC1 center. AP1 lies LongSpacer, by default 5,
            // from the circle.
            cad.Add(new CADSelectCopyPoint(AC1Info, planeInfoDefine, false));
            cad.Add(new CADSelectCopyPoint(AC1Info, RPInfo, false));
            cad.Add(new CADSelectGPointAroundCircle(AC1Info, movePointInfo, "LongSpacer", false));
            // When the report vector points against the theo vector, the depths flip sign and are
            // shifted by the thickness.
            cad.Add(new CADSelectIf("TheoVector.Dot(TheoReportVector) < 0.0"));
            // Example with LongDepth 1, ShortDepth 0.5 and a thickness of 1.5: AC1 gets -1 + 1.5 =
            // 0.5 and AC2 gets -0.5 + 1.5 = 1.0. In the else branch they are simply 1 and 0.5.
            cad.Add(new CADSelectFormula($"{AC1Info.Depth.Id} = -LongDepth + ActlThickness"));
            cad.Add(new CADSelectFormula($"{AC2Info.Depth.Id} = -ShortDepth + ActlThickness"));
            cad.Add(new CADSelectElse());
            cad.Add(new CADSelectFormula($"{AC1Info.Depth.Id} = LongDepth"));
            cad.Add(new CADSelectFormula($"{AC2Info.Depth.Id} = ShortDepth"));
            cad.Add(new CADSelectEndif());

            // The probe points of both circles are generated after their depths are set. The APL1
            // points are placed ShortSpacer, by default 3, around AC1.
            cad.Add(new CADSelectGPointsCircle(AC1Info, false));
            cad.Add(new CADSelectGPointsCircle(AC2Info, false));
            cad.Add(new CADSelectGPlanePointsAroundCircle(AC1Info, planeInfoDefine, "ShortSpacer", false));
            // Reversed so that the hit copied to the safe point below is the first one generated.
            cad.Add(new CADSelectRevertHitOrder(planeInfoDefine));
            // The index is computed once here from APL1NumberOfPoints, giving 2 with the default 3
            // points. A later change to the point count does not move this index.
            cad.Add(new CADSelectGCopyHitToPoint(planeInfoDefine, planeInfoDefine.NumberOfPoints.Value - 1, safePointInfo));
            cmd.CADSelectionCommands.AddRange(cad);

            var adda = new CADSelectionCommands(cmd, "UpdateCommentsList");
            // The comment list refreshes CA's T3 entry after each selection.
            adda.Add(new CADSelectUpdateCommentMP(CAInfo, CAInfo.T3, true));
            cmd.CADSelectionCommands.AddRange(adda);

            // Clones, so the automation list shares no command objects with the interactive one.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationCommands.AddRange(cad.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(adda.CloneList());

            // These lists are cleared and left empty for this hole type.
            cmd.CADSelectionAutomationUpdateCommands.Clear();
            cmd.DefineVersionUpdateCommands.Clear();
            cmd.DefineDrawCommandsInDialog.Clear();
        }
    }
}
