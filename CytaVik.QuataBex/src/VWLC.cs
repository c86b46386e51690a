/*
 * Configures a command that takes a circle and a direction picked on a CAD model, measures a
 * sphere-type artifact there and reports the result as feature "LC". Init resets the command's
 * data list with the selection defaults and builds the click-selection script. StrategyInit then
 * adds the strategy variables and helper features, builds the execution sequence that probes
 * (tactile) or scans (optical) the sphere, and adds the formulas that regenerate theoretical
 * geometry plus the dialog drawing. The parts share values only through string IDs in
 * InternalDatatypes, so every formula, condition and command argument must name an ID registered
 * there. Init clears CADSelectionCommands, so it has to run before StrategyInit appends its
 * generator and comment commands to that list.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Holds no state of its own; everything it sets up lives on the command object passed in.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class VWLC : IInit
    {
        /// <summary>
        /// Replaces the command's data list and selection script, then sets the artifact to a full
        /// 360° sphere with 4 points per level. Every value the selection conditions read
        /// (MultiClickCounter, SingleClickSelection) is added before AddInternalDatatypes runs.
        /// </summary>
        public void Init(QuataBex cmd)
        {
            // Drops every earlier entry, so all defaults below start fresh each time Init runs.
            cmd.InternalDatatypes.Clear();

            cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_TEMPLATE", Value = "LC.xml" });

            cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_IDPREFIX", Value = "LC" });
            cmd.InternalDatatypes.Add(new DataString { Id = "CounterName", Value = "VWMP" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ACTIVEALIGNMENTNAME", Value = "" });

            cmd.InternalDatatypes.Add(new DataInteger { Id = "NumberOfIDs", Value = 1 });
            // AvoidanceMove 1 approaches above the first hit and retracts above the last; 2 does
            // only the approach and 3 only the retract (see the ExecIf pairs in StrategyInit).
            cmd.InternalDatatypes.Add(new DataInteger { Id = "AvoidanceMove", Value = 1 });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "ThicknessToggle", Value = 1 });
            // MeasurementTypeOptTact picks the mode read throughout StrategyInit: 1 runs the
            // tactile branch with probing and avoidance moves, any other value the optical scan,
            // and 2 also draws height-offset circles in the dialog.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 });
            cmd.InternalDatatypes.Add(new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT" });

            cmd.InternalDatatypes.Add(new DataString { Id = "PointCloudName", Value = "" });

            // Point-cloud parameters that are passed by ID to ExecScanSphere in the optical
            // branch.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SmoothingFactor", Value = 0.007 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MaxDistBetweenPoints", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MaxAvgDistance", Value = 0.3 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ForceComputation", Value = false });

            // Cylinder1/2 and Height1/2 are combined pairwise into the four optical-parameter
            // circles drawn in the dialog; FromAbove/FromBelow feed ExecScanSphere, and the draw
            // commands recompute the MinusFrom* values.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1", Value = 3 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2", Value = 5 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromAbove", Value = +2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelow", Value = +2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromAbove", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromBelow", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height1", Value = +2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height2", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowOpticalParameter", Value = false });

            cmd.InternalDatatypes.Add(new DataBool { Id = "HasUserClickedOnCAD", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowMeasuredPoints", Value = false });

            // Circle filled by the first CAD click. Its TheoCenter/TheoVector IDs are the same
            // ones used by the feature, base circle and base plane in StrategyInit, so this pick
            // positions all of them.
            var circle = new CircleInfo
            {
                Name = "ClickSelect",
                Id = "ClickSelect_ID",
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                TheoDiameter = "ClickSelect_TheoDiameter",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasDiameter = "ClickSelect_MeasDiameter",
                ReportVector = "TheoReportVector",
                Color = "Color"
            };
            cmd.InternalDatatypes.Add(circle);

            // Target of the second pick; StrategyInit looks it up as "ClickSelect2_ID".
            const string nameProjectedPoint2 = "ClickSelect2";
            var projectedPoint2 = new MeasurePointInfo("TempPoint104", nameProjectedPoint2);
            cmd.InternalDatatypes.Add(projectedPoint2);

            // While SingleClickSelection is false, the first click also sets SINGLECLICK to 0 and
            // moves MultiClickCounter to 2, so the next pass of the script takes the point-pick
            // branch.
            cmd.InternalDatatypes.Add(new DataBool { Id = "SingleClickSelection", Value = false });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MultiClickCounter", Value = 1 });

            // These helpers add their entries before AddInternalDatatypes, and they must already
            // be in the list when it runs.
            cmd.InternalDatatypes.AddDatatypesRMeas();
            cmd.InternalDatatypes.AddDatatypesSymmetrical();
            cmd.AddInternalDatatypes();

            // The selection script is a flat list of If/Else/Endif markers that nest by order.
            // Each If needs a matching Endif further down, and the DataOnly check wraps
            // everything.
            cmd.CADSelectionCommands.Clear();

            // No picking happens when the manager runs in DataOnly mode.
            cmd.CADSelectionCommands.Add(new CADSelectIf("Cmd.CADManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly"));
            // Counter 1 picks the circle; any other counter value falls to the Else branch and
            // picks a point.
            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 1"));

            cmd.CADSelectionCommands.Add(new CADSelectCircle(circle, "Please select circle", Color.Blue));
            // Formula text is "<artifact diameter ID>=ClickSelect_TheoDiameter", so the picked
            // diameter becomes the artifact's theoretical diameter.
            cmd.CADSelectionCommands.Add(new CADSelectFormula(cmd.ARTIFACT_INFO.TheoDiameter.Id + "=" + circle.TheoDiameter));
            cmd.CADSelectionCommands.Add(new CADSelectIf("SingleClickSelection == false"));
            cmd.CADSelectionCommands.Add(new CADSelectFormula("SINGLECLICK=0"));
            // Counter 2 makes the next pass pick the point instead of the circle.
            cmd.CADSelectionCommands.Add(new CADSelectFormula("MultiClickCounter=2"));

            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            cmd.CADSelectionCommands.Add(new CADSelectElse());
            cmd.CADSelectionCommands.Add(new CADSelectPointOnCAD(projectedPoint2, "Please select point", Color.Green));
            // The picked point's vector overwrites the shared "TheoVector" value, which the
            // feature and the sphere offset formulas also read.
            cmd.CADSelectionCommands.Add(new CADSelectFormula(circle.TheoVector + "=" + projectedPoint2.TheoVector));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());

            cmd.CADSelectionCommands.Add(new CADSelectEndif());

            // Left empty here; StrategyInit fills CADSelectionAutomationCommands afterwards.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationUpdateCommands.Clear();

            // Artifact type and the 360° span with 4 points per level describe the sphere that
            // StrategyInit later reads through GetSphereInfo; the base plane is not measured as
            // part of the artifact.
            cmd.ARTIFACT_INFO.Type.Value = "KUGEL";
            cmd.ARTIFACT_INFO.MeasureBasePlane.Value = false;

            cmd.ARTIFACT_INFO.SpanAngle.Value = 360d;
            cmd.ARTIFACT_INFO.NumberOfPointsPerLevel.Value = 4;
        }

        /// <summary>
        /// Adds strategy variables and helper features without clearing the list, rebuilds
        /// ExecutionCommands, appends the generator and comment commands to the selection script,
        /// and sets up the automation, version-update and dialog draw commands. It relies on Init's
        /// entries (ClickSelect_ID, MeasurementTypeOptTact and others) and on ARTIFACT_INFO.
        /// </summary>
        public static void StrategyInit(IQuataBex cmd)
        {
            // SINGLECLICK starts at 5; the first circle click sets it to 0 while
            // SingleClickSelection is false.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK", Value = 5 });

            cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK1", Value = 5 });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK2", Value = 0 });

            // Shared 0 value, passed as an argument to the ExecMovePointInDistance calls and bound
            // as BaseCircle's TheoDiameter.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Zero", Value = 0 });
            cmd.InternalDatatypes.Add(new DataPoint { Id = "TheoCenterWithThickness", Value = new Point3() });

            // The default of 10 is replaced by the generator formula ActlThickness +
            // ArtifactBaseHeight, which gives 0 with both defaults at 0.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TotalOffset", Value = 10 });
            cmd.InternalDatatypes.Add(new DataPoint { Id = "ZeroAngleVector" });
            // The generator sets ArtifactCounterClockwise to the negation of this flag, so the
            // default false yields true there.
            cmd.InternalDatatypes.Add(new DataBool { Id = "FeatureCounterClockwise", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ArtifactCounterClockwise", Value = true });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShankOffset", Value = 10 });
            // Version stays 1 until a selection or automation run sets it to 2;
            // DefineVersionUpdateCommands checks Version==1 to upgrade older definitions.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "Version", Value = 1 });

            //Input
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTol_D", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTol_D", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTol_L", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTol_L", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "LongSpacer", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortSpacer", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortDepth", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Distance", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString { Id = "CA_CCW", Value = "" });

            // Same IDs and defaults as in Init; keep both methods in step when changing either.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1", Value = 3 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2", Value = 5 });

            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromAbove", Value = +2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelow", Value = +2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromAbove", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromBelow", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height1", Value = +2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height2", Value = -2.0 });

            cmd.InternalDatatypes.Add(new DataBool { Id = "HasUserClickedOnCAD", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowMeasuredPoints", Value = false });

            // FeatureID is created only if the command does not already have it, so an existing
            // feature keeps its tolerances and counter offset.
            if (cmd.GetBaseDatatypeFromID("FeatureID") == null)
            {
                // Reported feature "LC". Its TheoCenter/TheoVector IDs are shared with ClickSelect
                // and the helper features, so they all follow the CAD pick. T3 is also passed to
                // CADSelectUpdateCommentMP.
                cmd.InternalDatatypes.Add(new MeasurePointInfo
                {
                    Name = "LC",
                    Id = "FeatureID",
                    Skip = "Skip",
                    ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                    // 3D
                    TheoCoord = "TheoCenter",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",

                    MeasCoord = "MeasCenter",
                    MeasVector = "MeasVector",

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

                    IsDimensionX = "IsDimensionX",
                    IsDimensionY = "IsDimensionY",
                    IsDimensionZ = "IsDimensionZ",
                    IsDimensionRT = "IsDimensionRT",

                    IsVisibleInDialog = true,
                    IsDrawable = true,

                    CounterOffset = new DataInteger
                    {
                        Id = "CounterOffset",
                        Value = 0
                    },
                    Color = "Color"
                });
            }
            // Hidden helper circle with its TheoDiameter bound to "Zero". It supplies start/span
            // angle IDs, the point count (AC1_CirclePoints, 3) and the direction flag to
            // CADSelectGPlanePointsAroundCircle2 for the base plane.
            cmd.InternalDatatypes.Add(new CircleInfo
            {
                Name = "TempCircle1",
                Id = "BaseCircle",
                ActualThickness = new DataDouble { Id = "Zero", Value = 0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "Zero",

                MeasCoord = "MeasTempCircle2Coord",
                MeasVector = "MeasTempCircle2Vector",
                MeasDiameter = "MeasTempCircle2Diameter",

                Depth = new DataDouble { Id = "LongDepth", Value = 3.5 },
                NumberOfPoints = new DataInteger { Id = "AC1_CirclePoints", Value = 3 },
                StartAngle = new DataDouble { Id = "StartAngle" },
                SpanAngle = new DataDouble { Id = "SpanAngle" },
                CounterClockwise = new DataBool { Id = "FeatureCounterClockwise" },

                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // Hidden plane whose points are generated around BaseCircle at MeasureBaseSpacer; its
            // first and last generated hits become FirstPlanePoint and LastPlanePoint.
            cmd.InternalDatatypes.Add(new PlaneInfo
            {
                Name = "TempPlane2",
                Id = "BasePlane",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                NumberOfPoints = new DataInteger { Id = "APL2_NumberOfPoints", Value = 3 },
                CounterClockwise = "FeatureCounterClockwise",

                MeasCoord = "MeasAPL2_Coord",
                MeasVector = "MeasAPL2_Vector",

                IsVisibleInDialog = false,
                IsDrawable = false,
            });

            // Helper points, looked up below by their second argument plus "_ID".
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint1", "ProjectedPoint1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint2", "OffsetPoint1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint100", "FirstArtifactPoint"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint101", "LastArtifactPoint"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint102", "FirstPlanePoint"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint103", "LastPlanePoint"));

            //Fixed Values
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MEASURE_BASE", Value = 0 });
            // SafeDistance 9 is the clearance for the approach and retract moves along TheoVector.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SafeDistance", Value = 9 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FindSpacer", Value = 5 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TopPlaneSpacer", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "BasePlaneSpacer", Value = 3 });
            // The default MeasureBaseSpacer of 13 equals ArtifactBaseRadius 10 + BasePlaneSpacer
            // 3, and the generator recomputes it from those two.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ArtifactBaseRadius", Value = 10 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureBaseSpacer", Value = 13 });
            // Names for the coordinate systems the execution commands write. ORIGINALCS saves the
            // starting system for ExecRecallCS, while ALIGNRMEAS and ALIGN1–ALIGN6 receive the
            // intermediate alignments.
            cmd.InternalDatatypes.Add(new DataString { Id = "ORIGINALCS", Value = "TempAlign0" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN1", Value = "TempAlign1" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN2", Value = "TempAlign2" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN3", Value = "TempAlign3" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN4", Value = "TempAlign4" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN5", Value = "TempAlign5" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN6", Value = "TempAlign6" });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Prehit", Value = -1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Retract", Value = -1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ActlThickness", Value = 0 });

            cmd.InternalDatatypes.Add(new DataDouble { Id = "ArtifactBaseHeight", Value = 0 });

            // Every lookup below comes after this call and casts with "as", so a missing or
            // differently typed entry yields null. A later member access such as
            // firstArtifactPoint.TheoCoord would then throw NullReferenceException.
            cmd.AddInternalDatatypes();

            // Sphere description of the artifact; its vector, angle and diameter IDs drive
            // alignment, hit generation, offsets and drawing.
            var sphere = cmd.ARTIFACT_INFO.GetSphereInfo();

            var aPoint = cmd.GetBaseDatatypeFromID("ClickSelect_ID") as CircleInfo;

            var circleInfo = cmd.GetBaseDatatypeFromID("BaseCircle") as CircleInfo;
            var planeInfo = cmd.GetBaseDatatypeFromID("BasePlane") as PlaneInfo;

            var aPoint1 = cmd.GetBaseDatatypeFromID("ClickSelect2_ID") as MeasurePointInfo;

            var firstArtifactPoint = cmd.GetBaseDatatypeFromID("FirstArtifactPoint_ID") as BasicPointInfo;
            var lastArtifactPoint = cmd.GetBaseDatatypeFromID("LastArtifactPoint_ID") as BasicPointInfo;
            var firstPlanePoint = cmd.GetBaseDatatypeFromID("FirstPlanePoint_ID") as BasicPointInfo;
            var lastPlanePoint = cmd.GetBaseDatatypeFromID("LastPlanePoint_ID") as BasicPointInfo;

            var offsetPoint = cmd.GetBaseDatatypeFromID("OffsetPoint1_ID") as BasicPointInfo;
            var projectedPoint = cmd.GetBaseDatatypeFromID("ProjectedPoint1_ID") as MeasurePointInfo;
            var feature = cmd.GetBaseDatatypeFromID("FeatureID") as MeasurePointInfo;

            // Rebuilt from scratch. Like the selection script, its If/Else/Endif entries nest by
            // order, so inserting or removing one changes which block the following commands
            // belong to.
            cmd.ExecutionCommands.Clear();

            cmd.ExecutionCommands.Add(new ExecLabelStart(feature));
            // AvoidanceMove is exposed as a variable only for tactile measurement.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Saves the current system so ExecRecallCS can restore it after the temporary
            // alignments below.
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

            // Tactile branch; the ExecElse further down switches to the optical scan, and the
            // Endif after ExecScanSphere closes both.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));

            //move cs to theo pos (without thickness)
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));
            // Two nearest-axis alignments, first on the sphere's theoretical and measured vectors
            // and then on ZeroAngleVector, each writing into its own pair of ALIGN names.
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", sphere.TheoVector, sphere.MeasVector));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN4", "ALIGN5", "ZeroAngleVector", "ZeroAngleVector"));

            // With zero thickness the system stays at TheoCenter. Otherwise it moves to
            // TheoCenterWithThickness = TheoCenter + ActlThickness·TheoVector; for example,
            // thickness 1.5 along (0,0,1) shifts it by 1.5 in Z.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN6", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Approach move for AvoidanceMove 1 or 2: goes SafeDistance along TheoVector from the
            // first artifact hit before probing.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(firstArtifactPoint.TheoCoord, "TheoVector", "Zero", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(firstArtifactPoint.TheoCoord, "TheoVector", "Zero", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecEndif());

            // Probes the sphere, then builds OffsetPoint from the result using TotalOffset, with
            // -1 as the last argument.
            cmd.ExecutionCommands.Add(new ExecMeasureSphere(sphere));
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(offsetPoint, sphere, "TotalOffset", -1));

            // Retract move for AvoidanceMove 1 or 3, taken from the last artifact hit.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(lastArtifactPoint.TheoCoord, "TheoVector", "Zero", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(lastArtifactPoint.TheoCoord, "TheoVector", "Zero", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Optical branch: scans the sphere, passing the point-cloud, Cylinder and From*
            // parameters by ID instead of probing.
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecScanSphere(sphere, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2", "FromAbove", "FromBelow"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Runs in both branches: ProjectedPoint1 is built from OffsetPoint while the temporary
            // alignment is still active, before the original system is restored.
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(projectedPoint, offsetPoint));

            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            // In tactile mode the result is the projected point; in optical mode it is the sphere
            // with thickness removed.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(feature, projectedPoint));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecConstRemoveThicknessFromPoint(feature, sphere));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Output and dimension run only after ORIGINALCS has been recalled.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(feature));
            cmd.ExecutionCommands.Add(new ExecDimension(feature));

            cmd.ExecutionCommands.Add(new ExecLabelEnd(feature));
            cmd.InternalDatatypes.Add(new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() });

            //Automation
            var updateList = new CADSelectionCommands(cmd, "CADSelectionGenerator");

            // Generator that recomputes the theoretical helper geometry from the current pick. The
            // interpolations only insert literals, so the first formula reads
            // "TheoCenterWithThickness = TheoCenter +  ( ActlThickness * TheoVector )".
            updateList.Add(new CADSelectUpdateStandardPart());

            updateList.Add(new CADSelectFormula($"TheoCenterWithThickness = {"TheoCenter"} +  ( {"ActlThickness"} * {nameof(CircleInfo.TheoVector)} )"));
            // Worked example: ActlThickness 1.5 and ArtifactBaseHeight 4 give TotalOffset 5.5, and
            // with TheoCenter (0,0,0) and TheoVector (0,0,1) they give ArtifactTheoCoord
            // (0,0,5.5). TotalOffset must be set before the formulas that read it.
            updateList.Add(new CADSelectFormula($"{"TotalOffset"} = {"ActlThickness"} + {"ArtifactBaseHeight"}"));
            updateList.Add(new CADSelectFormula($"{"ArtifactTheoCoord"} = {"TheoCenter"} + ({nameof(CircleInfo.TheoVector)} * {"TotalOffset"})"));

            // The artifact runs opposite to the feature direction.
            updateList.Add(new CADSelectFormula("ArtifactCounterClockwise=!FeatureCounterClockwise"));

            // Generates the sphere hits from ZeroAngleVector, both start angles and the span; the
            // hit copies below take index 0 and -1 of this result.
            updateList.Add(new CADSelectGPointsOnSphere(sphere,
                    "ZeroAngleVector",
                    sphere.StartAngle.Id,
                    sphere.StartAngle2.Id,
                    sphere.SpanAngle.Id,
                    "FeatureCounterClockwise"));

            // With the defaults this is 10 + 3 = 13, set before the plane-point generator reads
            // it.
            updateList.Add(new CADSelectFormula("MeasureBaseSpacer=ArtifactBaseRadius+BasePlaneSpacer"));
            updateList.Add(new CADSelectGPlanePointsAroundCircle2(
                    circleInfo,
                    planeInfo,
                    "MeasureBaseSpacer",
                    "ZeroAngleVector",
                    circleInfo.StartAngle.Id,
                    circleInfo.SpanAngle.Id,
                    "FeatureCounterClockwise",
                    circleInfo.NumberOfPoints.Id,
                    null));

            // Index 0 and -1 select the first and last generated hit, which the approach and
            // retract moves of the execution list use.
            updateList.Add(new CADSelectGCopyHitToPoint(sphere, 0, firstArtifactPoint));
            updateList.Add(new CADSelectGCopyHitToPoint(sphere, -1, lastArtifactPoint));

            updateList.Add(new CADSelectGCopyHitToPoint(planeInfo, 0, firstPlanePoint));
            updateList.Add(new CADSelectGCopyHitToPoint(planeInfo, -1, lastPlanePoint));

            //Compute the parametrized dist. between feature and probe tip.
            updateList.Add(new CADSelectFormula($"{offsetPoint.TheoCoord} = {sphere.TheoCoord} + {sphere.TheoVector} * {"TotalOffset"}"));

            // ProjectedPoint1 takes OffsetPoint's values; then sphere, offset point, projected
            // point and feature get their theoretical values copied into their measured ones.
            updateList.Add(new CADSelectCopyPoint(offsetPoint, projectedPoint, false));
            updateList.Add(new CADSelectCopyTheoToMeas(new BasicPointInfo[] { sphere, offsetPoint, projectedPoint, feature }));

            // Appended after Init's selection script, so a selection run marks the definition as
            // Version 2 and then regenerates the geometry.
            cmd.CADSelectionCommands.Add(new CADSelectFormula("Version=2"));
            cmd.CADSelectionCommands.AddRange(updateList);

            // Updates the feature's comment from T3; the same steps are reused for selection,
            // automation and dialog drawing.
            var listFeature = new CADSelectionCommands(cmd, "UpdateCommentsList");

            listFeature.Add(new CADSelectUpdateCommentMP(feature, feature.T3, true));

            cmd.CADSelectionCommands.AddRange(listFeature);

            // Automation sets Version=2, then replays the generator and comment steps from
            // CloneList results of both lists.
            cmd.CADSelectionAutomationCommands.Add(new CADSelectFormula("Version=2"));
            cmd.CADSelectionAutomationCommands.AddRange(updateList.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(listFeature.CloneList());

            // Upgrade path for definitions still at Version 1: fills ProjectedPoint1 from
            // OffsetPoint and sets Version 2, so the block runs only once.
            cmd.DefineVersionUpdateCommands.Add(new CADSelectIf("Version==1"));
            cmd.DefineVersionUpdateCommands.Add(new CADSelectCopyPoint(offsetPoint, projectedPoint, false));
            cmd.DefineVersionUpdateCommands.Add(new CADSelectFormula("Version=2"));
            cmd.DefineVersionUpdateCommands.Add(new CADSelectEndif());

            //Draw

            cmd.DefineDrawCommandsInDialog.Clear();

            // Drawn only outside tactile mode and only when ShowOpticalParameter is set; the four
            // circles show each Cylinder diameter at each Height, all in yellow.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, sphere, "Cylinder1", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, sphere, "Cylinder1", "Height2", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, sphere, "Cylinder2", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, sphere, "Cylinder2", "Height2", Color.Yellow));

            // Mode 2 also draws height circles. For example, sphere diameter 20 and FromAbove 2
            // give MinusFromAbove = -(20*0.5-2) = -8, and FromBelow 2 gives MinusFromBelow = -2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula($"MinusFromAbove=-({sphere.TheoDiameter.Id}*0.5-FromAbove)"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula($"MinusFromBelow=-FromBelow"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, sphere, "MinusFromAbove", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, sphere, "MinusFromBelow", Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            // Closes the ShowOpticalParameter block and then the non-tactile block; the comment
            // update below is appended outside both, so it runs in every mode.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            cmd.DefineDrawCommandsInDialog.AddRange(listFeature.CloneList());
        }
    }
}
