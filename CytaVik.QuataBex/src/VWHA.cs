/*
 * Sets up one hole-feature command by filling `cmd` with named variables and feature descriptors,
 * then building the command lists that use them. The lists are an execution program, a CAD click
 * state machine with its reset script, a point-generation sublist that is reused for automation,
 * and the dialog drawing rules. Every condition, formula and command names its variables by
 * string, so the IDs registered at the top must match those strings exactly. Descriptors are
 * looked up by ID only after `AddInternalDatatypes` has run. Several later lines read members of
 * the looked-up objects, so the registration block has to come first.
 */
using System.Linq;

namespace CytaVik.QuataBex
{
    class VWHA : IInit
    {
        public void Init(QuataBex cmd)
        {
            // Clearing first means a repeated `Init` rebuilds the variable set from empty instead
            // of appending a second copy of every entry.
            cmd.InternalDatatypes.Clear();
            cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_TEMPLATE", Value = "HA.xml" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_IDPREFIX", Value = "HA" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "CounterName", Value = "VWMP" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ACTIVEALIGNMENTNAME", Value = "" });
            // This starting value does not last. The reset script sets `SINGLECLICK` to the
            // Cylinder or Circle selection type, and the click state machine below also writes 0
            // and Cylinder into it.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK", Value = 5 });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK1", Value = 1 });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK2", Value = 0 });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "SingleClickSelection", Value = false });
            // `MultiClickCounter` drives the two-click selection. At 1 the next click picks the
            // hole (cylinder or circle), and the script then sets it to 2. At 2 the next click
            // picks a plane for the depth, and the script sets it back to 1.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "MultiClickCounter", Value = 1 });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HasUserClickedOnCAD", Value = false });
            // Records the click progress: 1 after the hole pick, 2 after the plane pick, and 0
            // after the reset script.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "ClickOnCadCounter", Value = 0 });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ISMULTICLICKCOUNTER", Value = true });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ThicknessChanged", Value = false });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "TheoThickness", Value = 0.0 });

            // Selects the measuring path. With 1, the whole contact block of the execution program
            // runs. With 2, `ExecScanHA` runs, and with 3, `ExecScanHANM` runs. Any value other
            // than 1 also enables the optical drawing in the dialog.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "MeasurementTypeOptTact", Value = 1 });
            cmd.InternalDatatypes.Add(new DataString() { Id = "MeasurementTypeDescr", Value = "CONTACT" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "PointCloudName", Value = "" });
            // The smoothing, point-distance, averaging and cylinder values are passed by name to
            // both scan commands. `FromAbove` and `FromBelow` are passed only to the type-2 scan.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SmoothingFactor", Value = 0.007 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MaxDistBetweenPoints", Value = 1.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MaxAvgDistance", Value = 0.3 });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ForceComputation", Value = false });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder1", Value = 3 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder2", Value = 5 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromAbove", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromBelow", Value = 0.1 });
            // These are display copies that the dialog draw commands recompute as the negatives of
            // `FromAbove` and `FromBelow`. For example, `FromAbove` 0.1 gives `ShowFromAbove`
            // -0.1, so the defaults written here are replaced before drawing.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShowFromAbove", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShowFromBelow", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Radius", Value = 0.0 });

            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height", Value = 0.0 });
            // Used only by the type-2 segregated-points drawing, as the lower bound in place of
            // `FromBelow`. Nothing in this method recomputes it.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromBelowWithThickness", Value = 0.1 });
            // `Height1` and `Height2` (2 and -2) are the two offsets at which circles of diameter
            // `Cylinder1` and `Cylinder2` are drawn, which gives four circles. They also bound the
            // type-3 segregated-points drawing.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height1", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height2", Value = -2 });

            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowMeasuredPoints", Value = false });
            // The measured-point size and tolerances are read only by the measured-points drawing,
            // which sits inside the non-contact branch of the dialog rules.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "PointSizeMP", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "PlusTolMP", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusTolMP", Value = 0.1 });

            cmd.InternalDatatypes.Add(new DataInteger() { Id = "NumberOfIDs", Value = 1 });
            // `RMEASTYPE` is passed together with `cmd.RelativeMeasurementKeys` to `ExecRMeas2`
            // and to every dialog draw command, so the same relative-measurement choice applies to
            // both measuring and display.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "RMEASTYPE", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATURE", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREX", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREY", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREZ", Value = "" });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeas", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeasSingle", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeasMulti", Value = false });
            // The avoidance moves are keyed by value. Both 1 and 2 trigger the move before the
            // hole search, and both 1 and 3 trigger the move after AC2 is measured. A value
            // outside 1 to 3 skips both moves.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "AvoidanceMove", Value = 1 });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "ThicknessToggle", Value = 1 });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "VersionVectorInWorkplane", Value = 1 });

            // This is the thickness-shifted center. It is the `TheoCoord` of AC1, AC2, CP, RP and
            // APL1. `ALIGN31` moves the coordinate system onto it when `ActlThickness` is nonzero,
            // and the generator shifts it along `TheoVector`.
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "TheoCenterWithThickness", Value = new Toolkit.MathTools.Point3() });
            //Automation only
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "CADSelectPointCircle", Value = new Toolkit.MathTools.Point3() });

            cmd.InternalDatatypes.Add(new DataBool() { Id = "CCW", Value = false  });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "Symmetrical", Value = false });

            // This is the main hole feature, and the execution labels, scans, projection,
            // dimension and circle selection all act on it. Its string properties bind it to
            // shared variables such as `TheoCenter` and `TheoVector`. A span of 360 from start
            // angle 0 covers the full circle. The variable for its depth is named `ShortDepth`,
            // which is also the name the generator reads for AC2's depth.
            cmd.InternalDatatypes.Add(new CircleInfo() { Name = "HA", Id = "FeatureID", Skip = "HASKIP",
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
                Color = "HAColor",
                CounterOffset = new DataInteger() { Id = "CounterOffset", Value = 0 },
            });

            // This cylinder form of the hole is picked on the first click in surface-select mode.
            // It writes to the same `TheoCenter`, `TheoVector`, `MeasCenter` and `MeasVector`
            // names as HA, so either pick leaves the center and axis where the rest of the code
            // reads them.
            cmd.InternalDatatypes.Add(new CylinderInfo() { Name = "HACAD", Id = "FeatureIDCAD", Skip = "HASKIP",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = new DataDouble() { Id = "TheoDiameter", Value = 0 },
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasDiameter = new DataDouble() { Id = "MeasDiameter", Value = 0 },
                TheoLength = new DataDouble() { Id = "TheoLength", Value = 0 },
                MeasLength = new DataDouble() { Id = "MeasLength", Value = 0 },
                StartAngle = new DataDouble() { Id = "StartAngle", Value = 0 },
                SpanAngle = new DataDouble() { Id = "SpanAngle", Value = 360 },
                CounterClockwise = new DataBool() { Id = "CCW", Value = true },
                IsDrawable = true,
                Color = "HAColor",
            });

            // AC1 (3 points) and AC2 (4 points) are auxiliary circles around the thickness-shifted
            // center. AC1 is measured in search mode 1 for the XY alignment. AC2 is always
            // measured in the contact path and is projected onto a plane to give HA's result.
            cmd.InternalDatatypes.Add(new CircleInfo("TempCircle3", "AC1") { TheoCoord = "TheoCenterWithThickness", TheoVector = "TheoVector", ReportVector = "TheoReportVector", TheoDiameter = "TheoDiameter", NumberOfPoints = new DataInteger() { Id = "AC1NumberOfPoints", Value = 3 }, });
            cmd.InternalDatatypes.Add(new CircleInfo("TempCircle4", "AC2") { TheoCoord = "TheoCenterWithThickness", TheoVector = "TheoVector", ReportVector = "TheoReportVector", TheoDiameter = "TheoDiameter", NumberOfPoints = new DataInteger() { Id = "AC2NumberOfPoints", Value = 4 }, });
            // CP and RP are hidden points (not drawn and not in the dialog), each with its own
            // measured coordinate and vector names. CP is the target of the stamped-hole move
            // check, and RP is the jogbox target and origin for `ALIGN4`.
            cmd.InternalDatatypes.Add(new MeasurePointInfo() { Name = "TempPoint3", Id = "CP_ID", ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 }, TheoCoord = "TheoCenterWithThickness", TheoVector = "TheoVector", ReportVector = "TheoReportVector", MeasCoord = "CPMeasCoord", MeasVector = "CPMeasVector", IsVisibleInDialog = false, IsDrawable = false });
            cmd.InternalDatatypes.Add(new MeasurePointInfo() { Name = "TempPoint4", Id = "RP_ID", ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 }, TheoCoord = "TheoCenterWithThickness", TheoVector = "TheoVector", ReportVector = "TheoReportVector", MeasCoord = "RPMeasCoord", MeasVector = "RPMeasVector", IsVisibleInDialog = false, IsDrawable = false });
            // AP1 is the point probed in search mode 1. The generator places it around AC1 at the
            // `LongSpacer` distance.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint5", "AP1"));
            // This point is filled by copying a hit of APL1 in the generator, and the contact path
            // then moves along its vector by `SafeDistance`.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint6", "SAFE_PLANE"));
            // APL1 is the plane measured in the contact path. Its 3 points are generated around
            // AC1 at `ShortSpacer`. It is also the projection plane when there is no thickness.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane0", "APL1") { TheoCoord = "TheoCenterWithThickness", TheoVector = "TheoVector", ReportVector = "TheoReportVector", CounterClockwise = "CCW", NumberOfPoints = new DataInteger() { Id = "APL1NumberOfPoints", Value = 3 }, });
            // This plane is picked on the second CAD click. The depth is then found by
            // intersecting HA's axis with it.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane199", "CADPlaneVector") { TheoCoord = "TheoTempPlane2Coord", TheoVector = "TempTheoPlane2Vector", ReportVector = "TheoReportVector", MeasCoord = "MeasTempPlane2Coord", MeasVector = "MeasTheoPlane2Vector", CounterClockwise = "CCW", IsDrawable = false, Color = "TempPlane199Color", IsVisibleInDialog = false });
            // APL2 is defined from the CAD data when `ActlThickness` is nonzero, and HA is then
            // projected onto it instead of APL1.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane1", "APL2") { TheoCoord = "TheoCenter", TheoVector = "TheoVector", ReportVector = "TheoReportVector", NumberOfPoints = new DataInteger() { Id = "APL2NumberOfPoints", Value = 3 }, });

            // Chooses how the hole is located in the contact path: 0 uses the jogbox, 1 probes AP1
            // and measures AC1, and 2 checks whether the hole is stamped after the plane has been
            // measured.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "HOLE_SEARCH", Value = 1 });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", Value = true });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HOLE_CHECKSTAMPED", Value = true });
            // This is the distance given to the move check toward CP. A probe miss during that
            // move is what marks the hole as not found.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "HOLE_CHECKDISTANCESTAMPED", Value = 2 });

            // `SafeDistance` is the clearance used by the avoidance and retract moves along
            // `TheoVector`. The spacers set how far AP1 and the plane points lie from AC1.
            // `LongDepth` and `ShortDepth` feed the AC1 and AC2 depths in the generator.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SafeDistance", Value = 9 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "LongSpacer", Value = 5 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShortSpacer", Value = 3 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "LongDepth", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShortDepth", Value = 0.5 });

            //aligning for defining
            cmd.InternalDatatypes.Add(new DataString() { Id = "ORIGINALCS", Value = "TempAlign0" });
            // The values are names of coordinate systems that the alignment commands write into.
            // `ORIGINALCS` is saved at the start of the program and recalled after the scans, so
            // every alignment in between stays local to this feature.
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN1", Value = "TempAlign1" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN2", Value = "TempAlign2" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN3", Value = "TempAlign3" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN31", Value = "TempAlign31" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN4", Value = "TempAlign4" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN42", Value = "TempAlign42" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN5", Value = "TempAlign5" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN6", Value = "TempAlign6" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN7", Value = "TempAlign7" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN8", Value = "TempAlign8" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN81", Value = "TempAlign81" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN82", Value = "TempAlign82" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN83", Value = "TempAlign83" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN84", Value = "TempAlign84" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN9", Value = "TempAlign9" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN10", Value = "TempAlign10" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN12", Value = "TempAlign12" });

            // The probe-miss handler sets this flag during the stamped check, and a value of 1
            // leads to the skip branch. It is reset to 0 just before that check, so a value left
            // from an earlier run cannot cause a skip.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "VARFINDHOLE", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString() { Id = "HOLE_T_SKIP_COMMENT", Value = "" });

            // These hold the values that `ExecSetPrehitAndRetractDiameter` writes and
            // `ExecRestorePrehitAndRetract` reads, which brackets the AC1 measurement.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Prehit", Value = -1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Retract", Value = -1 });
            // Every thickness-dependent branch tests `ActlThickness != 0.0`, so the default of 0.0
            // disables the `ALIGN31` move, the APL2 definition and projection onto APL2. The
            // generator's center shift then adds nothing.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ActlThickness", Value = 0.0 });

            // The `GetBaseDatatypeFromID` lookups below come after this call.
            cmd.AddInternalDatatypes();

            //execution list
            PlaneInfo planeInfoDefine = cmd.GetBaseDatatypeFromID("APL1_ID") as PlaneInfo;
            // Each `as` cast yields null when an ID is not found or has another type. Later lines
            // read `movePointInfo.TheoCoord`, `safePointInfo.TheoCoord`,
            // `planeInfoDefine.NumberOfPoints` and `HAInfo.Depth`, so a mismatched ID or type
            // fails inside `Init` with a NullReferenceException.
            PlaneInfo planeInfoCADDefine = cmd.GetBaseDatatypeFromID("APL2_ID") as PlaneInfo;
            CircleInfo HAInfo = cmd.GetBaseDatatypeFromID("FeatureID") as CircleInfo;
            CylinderInfo HAInfoCAD = cmd.GetBaseDatatypeFromID("FeatureIDCAD") as CylinderInfo;
            CircleInfo AC1Info = cmd.GetBaseDatatypeFromID("AC1_ID") as CircleInfo;
            CircleInfo AC2Info = cmd.GetBaseDatatypeFromID("AC2_ID") as CircleInfo;
            MeasurePointInfo RPInfo = cmd.GetBaseDatatypeFromID("RP_ID") as MeasurePointInfo;
            MeasurePointInfo movePointInfo = cmd.GetBaseDatatypeFromID("AP1_ID") as MeasurePointInfo;
            MeasurePointInfo CPInfo = cmd.GetBaseDatatypeFromID("CP_ID") as MeasurePointInfo;
            BasicPointInfo safePointInfo = cmd.GetBaseDatatypeFromID("SAFE_PLANE_ID") as BasicPointInfo;
            MeasurePointInfo vectorInWorkPlane = cmd.GetBaseDatatypeFromID("CADPlaneVector_ID") as MeasurePointInfo;

            // From here the execution program is a flat list in which `ExecIf`, `ExecElse` and
            // `ExecEndif` entries form the nesting. Each added `ExecIf` needs a matching
            // `ExecEndif` at the right place.
            cmd.ExecutionCommands.Clear();

            // The start label pairs with `ExecLabelEnd` at the end. `ExecGotoEnd` for the same
            // feature jumps there when the hole is not found.
            cmd.ExecutionCommands.Add(new ExecLabelStart(HAInfo));

            //nominal measurement only
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // These variables are defined only in the contact path, and they are the ones that
            // control the contact branches below.
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SEARCH"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_CHECKSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            //reset alignment
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));

            //rotate CS around theo vector
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

            // This contact block is closed only by the second `ExecEndif` after the APL2
            // definition. The hole search, plane measurement, stamped check, AC2 measurement and
            // the thickness plane all lie inside it.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            //move CS to point
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));

            //align CS towards dimension vector
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", "TheoVector", "MeasVector"));

            // When the part has a thickness, the origin moves again from `TheoCenter` to the
            // shifted center, after the nearest-axis alignment.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN31", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Each avoidance `ExecIf` carries a second condition string. The value 1 or 2 gives a
            // move to `SafeDistance` along `TheoVector`, adjusted by `ActlThickness`, before the
            // search.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            //search
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==0", true));
            //move

            cmd.ExecutionCommands.Add(new ExecDualArmSync());
            // The message text is built when `Init` runs, so it uses the `FEATURE_IDPREFIX` value
            // current at that point.
            cmd.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(RPInfo, $"Move to the center of the measured hole {cmd.Get<string>("FEATURE_IDPREFIX")} with jogbox"));

            //local alignment
            cmd.ExecutionCommands.Add(new ExecMoveCSToPoint("ALIGN4", RPInfo));

            //move CS in theo vector from theo coordintate to surface with thickness
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", null));

            cmd.ExecutionCommands.Add(new ExecEndif());

            // Search mode 1 probes AP1, aligns to it, moves clear, and measures AC1 with a
            // diameter-based prehit and retract. It then aligns XY on AC1, restores the prehit and
            // retract, and moves clear again.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==1", true));
            //measure point
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(movePointInfo));

            //local alignment
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", movePointInfo));

            //move CS in theo vector from theo coordintate to surface with thickness
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(movePointInfo.TheoCoord, movePointInfo.TheoVector, "ActlThickness", "SafeDistance"));
            // This is the second of two clearance moves. The first uses AP1's own coordinate and
            // vector names, and this one uses the hole center and axis.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));

            //set prehit and retract
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));

            //measure AC1
            cmd.ExecutionCommands.Add(new ExecMeasureCircle(AC1Info));

            //local alignment
            cmd.ExecutionCommands.Add(new ExecAlignXY("ALIGN8", AC1Info, "TheoVector"));

            //restore prehit and retract
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));

            //move CS in theo vector from theo coordintate to surface with thickness
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecEndif());

            // The plane is measured in every contact search mode, outside the `HOLE_SEARCH`
            // branches. APL1 then sets the plane-vector alignment and the `ALIGN12` output vector.
            cmd.ExecutionCommands.Add(new ExecMeasurePlaneWithMovePoints(planeInfoDefine, "SafeDistance"));

            //local alignment
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN9", "ALIGN10", planeInfoDefine));

            //output vector
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN12", planeInfoDefine));

            //move CS in theo vector from theo coordintate to surface with thickness
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(safePointInfo.TheoCoord, safePointInfo.TheoVector, "ActlThickness", "SafeDistance"));
            // As after AP1, the clearance is done first from the safe point and then from the hole
            // center, both by `SafeDistance`.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));

            // Search mode 2 runs only after the plane measurement. With `HOLE_CHECKSTAMPED` on, it
            // clears `VARFINDHOLE` and then moves toward CP by `HOLE_CHECKDISTANCESTAMPED` while a
            // probe miss is turned into `VARFINDHOLE = 1`.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==2", true));
            //check if stamped
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_CHECKSTAMPED", true));
            //define variable
            cmd.ExecutionCommands.Add(new ExecVariable("VARFINDHOLE", 0));

            // The error handler is switched on just around the move check and off right after it,
            // so only a miss during that one move sets the flag.
            cmd.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"));
            cmd.ExecutionCommands.Add(new ExecMoveCheck(CPInfo, "HOLE_CHECKDISTANCESTAMPED"));
            cmd.ExecutionCommands.Add(new ExecOnErrorOff());

            // When the hole was not found, execution of the measurement is skipped. Depending on
            // `HOLE_SHOWERRORMESSAGEIFNOTSTAMPED`, there is either an operator message or a report
            // comment written to `HOLE_T_SKIP_COMMENT`. The jump then goes to the feature's end
            // label.
            cmd.ExecutionCommands.Add(new ExecIf("VARFINDHOLE==1", true));
            //skip measurement
            cmd.ExecutionCommands.Add(new ExecSkipExecution());

            //operator message
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", true));
            // This message runs in the branch with the flag value true.
            cmd.ExecutionCommands.Add(new ExecOperatorComment("Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // The same condition is tested again with the opposite flag value, and that branch
            // writes the report comment instead of the operator message.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false));
            //mark as skip in the report
            cmd.ExecutionCommands.Add(new ExecComment("HOLE_T_SKIP_COMMENT", "Hole not found (probably not stamped)"));
            // This closes the comment branch. The three `ExecEndif` entries that follow close
            // `VARFINDHOLE==1`, `HOLE_CHECKSTAMPED` and `HOLE_SEARCH==2`, in that order.
            cmd.ExecutionCommands.Add(new ExecEndif());

            //goto end
            cmd.ExecutionCommands.Add(new ExecGotoEnd(HAInfo));

            // Closes the `VARFINDHOLE==1` branch.
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Closes the `HOLE_CHECKSTAMPED` branch.
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Closes the `HOLE_SEARCH==2` branch, so AC2 is measured for every search mode in the
            // contact path.
            cmd.ExecutionCommands.Add(new ExecEndif());

            //measure AC2
            cmd.ExecutionCommands.Add(new ExecMeasureCircle(AC2Info));

            //move CS in theo vector from theo coordintate to surface with thickness
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
            // The value 1 or 3 gives the clearance move after AC2, so mode 1 moves both before the
            // search and here.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"));
            // Mode 3 moves only here, after AC2, and skips the move before the search.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());


            //compute plane with thickness
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));

            //local alignment0
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN10", "TheoCenter", true));

            //define plane with thickness
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(planeInfoCADDefine));
            // Closes the thickness branch.
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Closes the contact block opened before the first alignment.
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Mode 2 scans the hole from the point cloud using all the scan variables, including
            // the `FromAbove` and `FromBelow` band.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 2", false));

            //get parameters from cad and/or pointcloud
            cmd.ExecutionCommands.Add(new ExecScanHA(HAInfo, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2", "FromAbove", "FromBelow"));

            cmd.ExecutionCommands.Add(new ExecEndif());

            // Mode 3 uses the scan variant that takes the same parameters minus the two `From`
            // values.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 3", false));

            cmd.ExecutionCommands.Add(new ExecScanHANM(HAInfo, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2"));

            cmd.ExecutionCommands.Add(new ExecEndif());

            //set cs original
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            // In the contact path, HA's theoretical and measured circle comes from AC2 projected
            // onto a plane. APL2 is used when `ActlThickness` is nonzero and APL1 otherwise.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            //define theo and meas circle with thickness
            cmd.ExecutionCommands.Add(new ExecProjectCircleOnPlane(HAInfo, planeInfoCADDefine, AC2Info));
            cmd.ExecutionCommands.Add(new ExecElse());
            // This is the zero-thickness case, where the projection uses the measured APL1 plane.
            cmd.ExecutionCommands.Add(new ExecProjectCircleOnPlane(HAInfo, planeInfoDefine, AC2Info));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Closes the contact branch around the projection.
            cmd.ExecutionCommands.Add(new ExecEndif());

            //simulation
            cmd.ExecutionCommands.Add(new ExecTextToOutput(HAInfo));

            //define as toleranced dimension
            cmd.ExecutionCommands.Add(new ExecDimension(HAInfo));

            // This is the jump target of `ExecGotoEnd`, so a skipped hole gets no output text or
            // dimension.
            cmd.ExecutionCommands.Add(new ExecLabelEnd(HAInfo));

            // This list starts empty and is added after `AddInternalDatatypes` has already run.
            cmd.InternalDatatypes.Add(new StringList() { Id = "FeatureProbings", Items = new Toolkit.Command.CommandData.SerializableList<string>() });
            //Automation
            cmd.CADSelectionResetCommands.Clear();
            // The reset script picks the selection style. Surface-select mode uses the cylinder
            // with the multi-click counter. Otherwise a single click picks a circle. Both counters
            // return to their first-click values.
            cmd.CADSelectionResetCommands.Add(new CADSelectIf("Cmd.IsCADSurfaceSelectMode"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SingleClickSelection = false"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Cylinder"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("ISMULTICLICKCOUNTER = true"));
            cmd.CADSelectionResetCommands.Add(new CADSelectElse());
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SingleClickSelection = true"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Circle"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("ISMULTICLICKCOUNTER = false"));
            cmd.CADSelectionResetCommands.Add(new CADSelectEndif());
            // These run after either branch, so every reset leaves the state machine waiting for
            // its first click.
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("MultiClickCounter=1"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("ClickOnCadCounter = 0"));

            // The selection script either only draws the axis vectors or handles one click
            // according to the click state that the reset set up.
            cmd.CADSelectionCommands.Clear();
            cmd.CADSelectionCommands.Add(new CADSelectIf("Cmd.CADSelectionManager.IsDraw"));
            cmd.CADSelectionCommands.Add(new CADSelectDrawVector("TheoCenter", "TheoVector", System.Drawing.Color.Blue));
            // `TheoPinVector` is drawn in red next to the blue `TheoVector`, but it is not
            // registered in this method.
            cmd.CADSelectionCommands.Add(new CADSelectDrawVector("TheoCenter", "TheoPinVector", System.Drawing.Color.Red));
            cmd.CADSelectionCommands.Add(new CADSelectElse());
            // In single-click mode the circle pick is the whole selection, and no depth step
            // follows it.
            cmd.CADSelectionCommands.Add(new CADSelectIf("SingleClickSelection"));
            cmd.CADSelectionCommands.Add(new CADSelectCircle(HAInfo, "Please select circle", System.Drawing.Color.Blue));
            cmd.CADSelectionCommands.Add(new CADSelectElse());
            // On the first multi-click, the hole is picked as a cylinder in surface-select mode
            // and as a circle otherwise.
            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter==1"));
            cmd.CADSelectionCommands.Add(new CADSelectIf("Cmd.IsCADSurfaceSelectMode"));
            cmd.CADSelectionCommands.Add(new CADSelectCylinder(HAInfoCAD, "Please select cylinder", System.Drawing.Color.Blue));
            cmd.CADSelectionCommands.Add(new CADSelectElse());
            cmd.CADSelectionCommands.Add(new CADSelectCircle(HAInfo, "Please select circle", System.Drawing.Color.Blue));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());


            //switch to depth selection
            cmd.CADSelectionCommands.Add(new CADSelectIf("Cmd.CADSelectionManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly"));
            // This sets the selection type to 0 for the plane pick.
            cmd.CADSelectionCommands.Add(new CADSelectFormula("SINGLECLICK=0"));
            cmd.CADSelectionCommands.Add(new CADSelectFormula("MultiClickCounter=2"));
            cmd.CADSelectionCommands.Add(new CADSelectFormula("ClickOnCadCounter = 1"));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            // Second click: the hole axis is intersected with a picked plane. The formulas
            // subtract the center saved before the intersection from HA's center after it, and
            // they take the length as the depth. For example, (0,0,10) then (0,0,7) gives
            // (0,0,-3), which has length 3. The Z component is below zero, so the depth becomes
            // -3.
            cmd.CADSelectionCommands.Add(new CADSelectElse());
            //get depth
            cmd.CADSelectionCommands.Add(new CADSelectPlane(vectorInWorkPlane, $"please select plane", System.Drawing.Color.Red));
            // The formula text is assembled from HA's coordinate name, so renaming `TheoCoord`
            // changes the variable these formulas read.
            cmd.CADSelectionCommands.Add(new CADSelectFormula("CADSelectPointCircle=" + HAInfo.TheoCoord));
            cmd.CADSelectionCommands.Add(new CADSelectIntersectLinePlane(HAInfo, vectorInWorkPlane, HAInfo));
            cmd.CADSelectionCommands.Add(new CADSelectFormula("CADSelectPointCircle=" + HAInfo.TheoCoord + "-CADSelectPointCircle"));
            cmd.CADSelectionCommands.Add(new CADSelectFormula(HAInfo.Depth.Id + "= CADSelectPointCircle.Norm()"));
            // The sign test is per component, not along the axis. A difference of (2,-1,0) is also
            // made negative because its Y is below zero.
            cmd.CADSelectionCommands.Add(new CADSelectIf("CADSelectPointCircle.X < 0.0 || CADSelectPointCircle.Y < 0.0 || CADSelectPointCircle.Z < 0.0"));
            cmd.CADSelectionCommands.Add(new CADSelectFormula(HAInfo.Depth.Id + "= -" + HAInfo.Depth.Id));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            // After the depth step the state returns to the cylinder first click, and
            // `ClickOnCadCounter` 2 marks both clicks as done.
            cmd.CADSelectionCommands.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Cylinder"));
            cmd.CADSelectionCommands.Add(new CADSelectFormula("MultiClickCounter=1"));
            cmd.CADSelectionCommands.Add(new CADSelectFormula("ClickOnCadCounter = 2"));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            // This closes the outer `IsDraw` branch.
            cmd.CADSelectionCommands.Add(new CADSelectEndif());

            // The generator derives AC1, AC2, RP, AP1, the APL1 points and the safe point from HA.
            // It is built here but added to the selection script only further down, behind the
            // point-type check.
            var cad = new CADSelectionCommands(cmd, "CADSelectionGenerator");
            cad.Add(new CADSelectCopyCircle(HAInfo, AC1Info));
            cad.Add(new CADSelectCopyCircle(HAInfo, AC2Info));
            // APL2 takes its point from HA, while APL1 and RP take theirs from AC1 after the
            // thickness shift.
            cad.Add(new CADSelectCopyPoint(HAInfo, planeInfoCADDefine, false));
            // This shifts AC1's center, `TheoCenterWithThickness`, along the axis by the
            // thickness. With thickness 2 and `TheoVector` (0,0,1), the center moves by (0,0,2).
            // The measured center is then set equal to the shifted theoretical one.
            cad.Add(new CADSelectFormula($"{AC1Info.TheoCoord} += ActlThickness * TheoVector"));
            cad.Add(new CADSelectFormula($"{AC1Info.MeasCoord} = {AC1Info.TheoCoord}"));

            cad.Add(new CADSelectCopyPoint(AC1Info, planeInfoDefine, false));
            cad.Add(new CADSelectCopyPoint(AC1Info, RPInfo, false));
            cad.Add(new CADSelectGPointAroundCircle(AC1Info, movePointInfo, "LongSpacer", false));
            // When the axis points against the report vector, the depths are negated and offset by
            // the thickness. For example, with thickness 0.2, AC1 gets -1+0.2 = -0.8 and AC2 gets
            // -0.5+0.2 = -0.3. Otherwise the depths are simply 1 and 0.5.
            cad.Add(new CADSelectIf("TheoVector.Dot(TheoReportVector) < 0.0"));
            cad.Add(new CADSelectFormula($"{AC1Info.Depth.Id} = -LongDepth + ActlThickness"));
            cad.Add(new CADSelectFormula($"{AC2Info.Depth.Id} = -ShortDepth + ActlThickness"));
            cad.Add(new CADSelectElse());
            cad.Add(new CADSelectFormula($"{AC1Info.Depth.Id} = LongDepth"));
            cad.Add(new CADSelectFormula($"{AC2Info.Depth.Id} = ShortDepth"));
            cad.Add(new CADSelectEndif());

            // The circle points are generated after the depths are set, so they use the depth from
            // the branch above.
            cad.Add(new CADSelectGPointsCircle(AC1Info, false));
            cad.Add(new CADSelectGPointsCircle(AC2Info, false));
            // The plane points are placed around AC1 at `ShortSpacer`. The change of hit order
            // runs before the copy below, so the index used there refers to the reordered hits.
            cad.Add(new CADSelectGPlanePointsAroundCircle(AC1Info, planeInfoDefine, "ShortSpacer", false));
            cad.Add(new CADSelectRevertHitOrder(planeInfoDefine));
            // The index is evaluated once, when `Init` runs. With 3 plane points it is 2, and a
            // later change to `APL1NumberOfPoints` does not move it.
            cad.Add(new CADSelectGCopyHitToPoint(planeInfoDefine, planeInfoDefine.NumberOfPoints.Value - 1, safePointInfo));

            //ADD CAD SELECTION
            cmd.CADSelectionCommands.Add(new CADSelectIf("SINGLECLICK!=(int)SingleClickSelectionType.Point"));
            // This appends the generator's steps inside the point-type check.
            cmd.CADSelectionCommands.AddRange(cad);
            cmd.CADSelectionCommands.Add(new CADSelectEndif());

            // The comment-list update for HA's T3 is added after the point-type check, so it runs
            // on every pass of the selection script.
            var adda = new CADSelectionCommands(cmd, "UpdateCommentsList");
            adda.Add(new CADSelectUpdateCommentMP(HAInfo, HAInfo.T3, true));
            cmd.CADSelectionCommands.AddRange(adda);

            //Automation
            cmd.CADSelectionAutomationCommands.Clear();
            // Automation gets only the generator and the comment update, as clones, and not the
            // click state machine.
            cmd.CADSelectionAutomationCommands.AddRange(cad.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(adda.CloneList());

            // These two lists are cleared and left empty.
            cmd.CADSelectionAutomationUpdateCommands.Clear();
            cmd.DefineVersionUpdateCommands.Clear();

            // The dialog drawing first recomputes the display offsets. It then draws only for
            // non-contact measuring: the optical shapes when `ShowOpticalParameter` is set, and
            // the measured points when `ShowMeasuredPoints` is set.
            cmd.DefineDrawCommandsInDialog.Clear();
            //vector offset
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("ShowFromBelow= -FromBelow"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("ShowFromAbove= -FromAbove"));

            //show
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));

            // There are four yellow circles, one for each combination of the
            // `Cylinder1`/`Cylinder2` diameters and the `Height1`/`Height2` offsets.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, HAInfo, "Cylinder1", "Height1", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, HAInfo, "Cylinder1", "Height2", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, HAInfo, "Cylinder2", "Height1", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, HAInfo, "Cylinder2", "Height2", System.Drawing.Color.Yellow));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
            // The type-2 drawing shows the scan band as height-offset circles and highlights the
            // points that fall inside `Cylinder2` between `FromAbove` and
            // `FromBelowWithThickness`.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, HAInfo, "ShowFromAbove", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, HAInfo, "ShowFromBelow", System.Drawing.Color.Green));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, HAInfo, "Cylinder2", "FromAbove", "FromBelowWithThickness", System.Drawing.Color.Orange));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectElif("MeasurementTypeOptTact == 3"));
            // Type 3 uses `Height1` and `Height2` as the band for the segregated points.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, HAInfo, "Cylinder2", "Height1", "Height2", System.Drawing.Color.Orange));
            // This closes the type-2/type-3 chain.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            // Closes the `ShowOpticalParameter` branch.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // The measured-points display is inside the non-contact branch, so it never appears
            // when `MeasurementTypeOptTact` is 1.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", System.Drawing.Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // This closes the non-contact branch.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
        }
    }
}
