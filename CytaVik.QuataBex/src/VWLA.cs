/*
 * Sets up a cone-based point feature for a measurement command. Init resets the command's datatype
 * list, adds the user-facing defaults and one circle click, and StrategyInit then appends the
 * internal geometry, an execution script and the CAD-selection, automation and dialog-drawing
 * command lists. Init has to run before StrategyInit: Init clears InternalDatatypes and
 * CADSelectionCommands, while StrategyInit only appends to them and looks up ids that Init
 * created. Commands, formulas and info objects share data by string id (TheoCenter, ActlThickness,
 * MiddleRadius and others), so renaming an id means renaming every string that names it.
 * MeasurementTypeOptTact chooses the path through the script: 1 runs the probing sequence of
 * points, planes and the cone, and any other value runs the scan command and the dialog drawing
 * branch.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Implements IInit and holds no fields, so all state lives in the QuataBex command passed to
    /// its methods.
    /// </summary>
    class VWLA : IInit
    {
        /// <summary>
        /// Rebuilds the command's defaults from an empty list, then replaces the CAD selection with
        /// one circle click and empties the automation, automation-update and version-update lists.
        /// The values set here feed the script StrategyInit builds: MeasurementTypeOptTact 1
        /// selects the probing branch, AvoidanceMove 1 enables both safety moves, and the scan
        /// values go to ExecScanLA by id.
        /// </summary>
        public void Init(QuataBex cmd)
        {
            // Every datatype added before this call is lost here, including anything a previous
            // StrategyInit appended, so StrategyInit must run after Init.
            cmd.InternalDatatypes.Clear();
            cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_TEMPLATE", Value = "LA.xml" });
            cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_IDPREFIX", Value = "LA" });

            cmd.InternalDatatypes.Add(new DataString { Id = "CounterName", Value = "VWMP" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ACTIVEALIGNMENTNAME", Value = "" });

            cmd.InternalDatatypes.Add(new DataInteger { Id = "NumberOfIDs", Value = 1 });

            // The script tests AvoidanceMove against 1, 2 and 3. With 1, both the safety move
            // before probing and the one after the cone run. With 2 only the first runs, with 3
            // only the second, and any other value runs neither.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "AvoidanceMove", Value = 1 });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "ThicknessToggle", Value = 1 });
            // The script runs its probing commands for 1 and ExecScanLA for any other value; the
            // dialog draw commands also test for exactly 2 to add the height circles.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 });
            cmd.InternalDatatypes.Add(new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT" });

            // These scan settings reach ExecScanLA by id, and that command runs only when
            // MeasurementTypeOptTact is not 1; Cylinder1 and Cylinder2 are also the offsets of the
            // circles drawn around the cone in the dialog.
            cmd.InternalDatatypes.Add(new DataString { Id = "PointCloudName", Value = "" });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SmoothingFactor", Value = 0.007 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MaxDistBetweenPoints", Value = 1.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MaxAvgDistance", Value = 0.3 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ForceComputation", Value = false });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1", Value = 3.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2", Value = 5.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromAbove", Value = 2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelow", Value = 2.0 });

            //TOLERANCES EDITOR
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromAbove", Value = -2.0 });
            // The starting values of MinusFromAbove, MinusFromBelow, DiameterIncrement,
            // DiameterFromAbove and DiameterFromBelow are overwritten by the CAD formulas in
            // StrategyInit each time the selection generator runs.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromBelow", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "DiameterFromAbove", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "DiameterFromBelow", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "DiameterIncrement", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromAbove", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromBelow", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1PlusBaseDiameter", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2PlusBaseDiameter", Value = -2.0 });
            // Height1 and Height2 bound the cylinder in which the segregated points are drawn in
            // the scan branch of the dialog.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height1", Value = 2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height2", Value = -2.0 });

            // ShowOpticalParameter and ShowMeasuredPoints gate parts of the dialog drawing, and
            // both are read only inside the block for MeasurementTypeOptTact other than 1;
            // PointSizeMP, PlusTolMP and MinusTolMP go to the measured-points drawing.
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowMeasuredPoints", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "HasUserClickedOnCAD", Value = false });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PointSizeMP", Value = 1.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTolMP", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTolMP", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "SingleClickSelection", Value = true });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MultiClickCounter", Value = 1 });

            #region CIRCLE INFO

            // This circle is the target of the only interactive click. StrategyInit looks it up by
            // ClickSelect_ID, and its coordinate, vector and colour fields hold the ids
            // TheoCenter, TheoVector, MeasCenter, MeasVector and Color rather than values.
            var ClickSelectCircle = new CircleInfo { Name = "ClickSelect", Id = "ClickSelect_ID", TheoCoord = "TheoCenter", TheoVector = "TheoVector", TheoDiameter = "ClickSelect_TheoDiameter", MeasCoord = "MeasCenter", MeasVector = "MeasVector", MeasDiameter = "ClickSelect_MeasDiameter", ReportVector = "TheoReportVector", Color = "Color" };
            cmd.InternalDatatypes.Add(ClickSelectCircle);

            #endregion CIRCLE INFO

            //SHARED DATATYPES 
            SharedDatatypesExtension.AddDatatypesRMeas(cmd.InternalDatatypes);
            // The shared relative-measurement and symmetrical sets are added after the feature's
            // own defaults, and AddInternalDatatypes runs after both.
            SharedDatatypesExtension.AddDatatypesSymmetrical(cmd.InternalDatatypes);

            InternalDatatypeExtensions.AddInternalDatatypes(cmd);

            cmd.CADSelectionCommands.Clear();
            // The click goes into a freshly cleared list, and StrategyInit later appends its
            // generated groups, so this blue circle click comes first in the interactive
            // selection.
            cmd.CADSelectionCommands.Add(new CADSelectCircle(ClickSelectCircle, "Please select circle", Color.Blue));
            // The automation list is refilled only by StrategyInit, with cloned groups; nothing in
            // this class adds to the automation-update list.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationUpdateCommands.Clear();

            cmd.DefineVersionUpdateCommands.Clear();

            // ARTIFACT_INFO is the cone that StrategyInit obtains through GetConeInfo, and its
            // internal features reuse its coordinate, vector, diameter, length, clearance and
            // angle fields.
            cmd.ARTIFACT_INFO.Type.Value = "KEGEL";
            cmd.ARTIFACT_INFO.MeasureBasePlane.Value = true;
        }

        /// <summary>
        /// Appends the internal features, fixed parameters and alignment names, then builds the
        /// execution script, the CAD-selection generator and comment-update groups, their
        /// automation clones and the dialog draw list. It never clears InternalDatatypes, so it
        /// relies on Init's defaults; the execution and draw lists are cleared here before they are
        /// rebuilt. Each later lookup uses an as cast, so an id that is missing or of another type
        /// yields null, and the first member access on it throws.
        /// </summary>
        public static void StrategyInit(IQuataBex cmd)
        {
            cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK", Value = 5 });
            // Zero is passed wherever a zero offset or thickness id is needed, for example in the
            // approach moves and the find-step moves.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Zero", Value = 0.0 });
            // The CAD formula sets this to TheoCenter + ActlThickness * TheoVector. For example,
            // TheoCenter (0,0,0), TheoVector (0,0,1) and ActlThickness 0.5 give (0,0,0.5). The
            // script aligns to it only when ActlThickness is not 0.0.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "TheoCenterWithThickness", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint { Id = "ArtifactTopTheoCoord", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint { Id = "BasePlaneMeasCoord", Value = new CytaVik.Toolkit.MathTools.Point3() });
            // This upward default lasts only until CAD selection, where formulas copy TheoCenter
            // and TheoVector into BasePlaneMeasCoord and BasePlaneMeasVector.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "BasePlaneMeasVector", Value = new CytaVik.Toolkit.MathTools.Point3(0.0, 0.0, 1.0) });
            // Added without a value. ZeroAngleVector is the reference direction passed to every
            // point generator in the selection group and to the second nearest-axis alignment.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "ZeroAngleVector" });

            // A CAD formula sets ArtifactCounterClockwise to the negation of
            // FeatureCounterClockwise, and these defaults already agree with it. The find ring
            // around the base and the main cone points use the artifact direction, while the
            // middle cone, the top ring and the measuring base ring use the feature direction.
            cmd.InternalDatatypes.Add(new DataBool { Id = "FeatureCounterClockwise", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ArtifactCounterClockwise", Value = true });

            // ShankOffset is passed to both shank probes together with SHANKPOINT1 or SHANKPOINT2.
            // MiddleRadius is the distance by which the offset points are pulled back along their
            // vectors.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShankOffset", Value = 10.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MiddleRadius", Value = 0.0 });

            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTol_D", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTol_D", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTol_L", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTol_L", Value = 0.0 });

            cmd.InternalDatatypes.Add(new DataDouble { Id = "LongSpacer", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortSpacer", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortDepth", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Distance", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataString { Id = "CA_CCW", Value = "" });

            //TOLERANCES EDITOR
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromAbove", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromBelow", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "DiameterFromAbove", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "DiameterFromBelow", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "DiameterIncrement", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromAbove", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromBelow", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1PlusBaseDiameter", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2PlusBaseDiameter", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height1", Value = 2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height2", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "HasUserClickedOnCAD", Value = false });

            // FeatureID is created only when the command has none, so an existing datatype with
            // that id is kept. The script and comment update below use whichever object the lookup
            // returns.
            if (cmd.GetBaseDatatypeFromID("FeatureID") == null)
            {
                // Apart from ActualThickness, CounterOffset and the two flags, each field of this
                // feature names another datatype by id instead of holding a value.
                cmd.InternalDatatypes.Add(new MeasurePointInfo
                {
                    Name = "LA",
                    Id = "FeatureID",
                    Skip = "Skip",
                    ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },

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
                    CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 },

                    Color = "Color"
                });
            }

            #region INTERNAL

            // CONE
            var ArtifactMiddle = new ConeInfo
            {
                Name = "ArtifactMiddle",
                Id = "ARTIFACT_MIDDLE",
                TheoCoord = cmd.ARTIFACT_INFO.TheoCoord,
                TheoVector = cmd.ARTIFACT_INFO.TheoVector,
                ReportVector = "TheoReportVector",
                MeasCoord = cmd.ARTIFACT_INFO.MeasCoord,
                MeasVector = cmd.ARTIFACT_INFO.MeasVector,
                TheoDiameter = cmd.ARTIFACT_INFO.TheoDiameter,
                MeasDiameter = cmd.ARTIFACT_INFO.MeasDiameter,
                TheoLength = cmd.ARTIFACT_INFO.TheoLength,
                MeasLength = cmd.ARTIFACT_INFO.MeasLength,
                TheoTopDiameter = cmd.ARTIFACT_INFO.TheoTopDiameter,
                MeasTopDiameter = cmd.ARTIFACT_INFO.MeasTopDiameter,
                NumberOfPointsPerLevel = new DataInteger { Id = "ArtifactMiddleNumberOfPoints", Value = 3 },
                NumberOfLevels = new DataInteger { Id = "ArtifactMiddleNumLevels", Value = 1 },
                ActualThickness = new DataDouble { Id = "Zero", Value = 0.0 },
                TopClearanceDistance = cmd.ARTIFACT_INFO.TopClearanceDistance,
                BottomClearanceDistance = cmd.ARTIFACT_INFO.BottomClearanceDistance,
                CounterClockwise = new DataBool { Id = "FeatureCounterClockwise" },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                SpanAngle = new DataDouble { Id = "ArtifactMiddleSpanAngle", Value = 180.0 },
            };
            // ArtifactMiddle reuses the main artifact's coordinate, vector, diameter, length,
            // clearance and start angle, so it describes the same cone. Its own settings are three
            // points on one level over a 180-degree span, and those hits become the two side
            // points and the front point.
            cmd.InternalDatatypes.Add(ArtifactMiddle);

            // BaseCircle takes the artifact's TheoDiameter id and its angles but writes its
            // measured centre, vector and diameter to ids of its own. It is hidden and not drawn,
            // and the code here uses it only as the ring around which BasePlane's points are
            // generated.
            var BaseCircle = new CircleInfo
            {
                Name = "TempCircle1",
                Id = "BaseCircle",
                ActualThickness = new DataDouble { Id = "Zero", Value = 0.0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = cmd.ARTIFACT_INFO.TheoDiameter.Id,
                MeasCoord = "BaseCircleMeasCoord",
                MeasVector = "BaseCircleMeasVector",
                MeasDiameter = "BaseCircleMeasDiameter",
                Depth = new DataDouble { Id = "Zero", Value = 0.0 },
                NumberOfPoints = new DataInteger { Id = "BaseCircleNumPoints", Value = 3 },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                SpanAngle = cmd.ARTIFACT_INFO.SpanAngle,
                CounterClockwise = new DataBool { Id = "FeatureCounterClockwise" },
                IsVisibleInDialog = false,
                IsDrawable = false
            };
            cmd.InternalDatatypes.Add(BaseCircle);

            // TopCircle's MeasDiameter is the artifact's MeasTopDiameter id, so both objects name
            // the same datatype. It has no span angle, and the top-ring generator is passed null
            // for the span.
            var TopCircle = new CircleInfo
            {
                Name = "TempCircle2",
                Id = "TopCircle",
                ActualThickness = new DataDouble { Id = "Zero", Value = 0.0 },
                TheoCoord = "TopCircleTheoCoord",
                TheoVector = "TopCircleTheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = cmd.ARTIFACT_INFO.TheoTopDiameter.Id,
                MeasCoord = "TopCircleMeasCoord",
                MeasVector = "TopCircleMeasVector",
                MeasDiameter = cmd.ARTIFACT_INFO.MeasTopDiameter.Id,
                Depth = new DataDouble { Id = "Zero", Value = 0.0 },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                NumberOfPoints = new DataInteger { Id = "TopCircleNumPoints", Value = 3 },
                CounterClockwise = new DataBool { Id = "FeatureCounterClockwise" },
                IsVisibleInDialog = false,
                IsDrawable = false
            };
            cmd.InternalDatatypes.Add(TopCircle);

            // TopPlane uses the artifact's theoretical vector. Its points are generated around
            // TopCircle at TopPlaneSpacer, which defaults to -2.
            var TopPlane = new PlaneInfo
            {
                Name = "TempPlane1",
                Id = "TopPlane",
                ActualThickness = new DataDouble { Id = "Zero", Value = 0.0 },
                TheoCoord = "ArtifactTopTheoCoord",
                TheoVector = cmd.ARTIFACT_INFO.TheoVector,
                ReportVector = "TheoReportVector",
                NumberOfPoints = new DataInteger { Id = "TopPlaneNumPoints", Value = 3 },
                CounterClockwise = "FeatureCounterClockwise",
                MeasCoord = "TopPlaneMeasCoord",
                MeasVector = "TopPlaneMeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false
            };
            cmd.InternalDatatypes.Add(TopPlane);

            // Unlike the other internal features, BasePlane's thickness is ActlThickness rather
            // than Zero.
            var BasePlane = new PlaneInfo
            {
                Name = "TempPlane2",
                Id = "BasePlane",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                NumberOfPoints = new DataInteger { Id = "BasePlaneNumPoints", Value = 3 },
                CounterClockwise = "FeatureCounterClockwise",
                MeasCoord = "BasePlaneMeasCoord",
                MeasVector = "BasePlaneMeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false
            };
            cmd.InternalDatatypes.Add(BasePlane);

            // The lookups below use each constructor's second argument followed by _ID, for
            // example BasePlaneFindPoint_ID, so renaming one of these means changing its lookup
            // too.
            var BasePlanePoint = new MeasurePointInfo("TempPoint1", "BasePlaneFindPoint");
            cmd.InternalDatatypes.Add(BasePlanePoint);

            var ArtifactSidePoint1 = new MeasurePointInfo("TempPoint2", "FindArtifactSidePoint1");
            cmd.InternalDatatypes.Add(ArtifactSidePoint1);

            var ArtifactSidePoint2 = new MeasurePointInfo("TempPoint3", "FindArtifactSidePoint2");
            cmd.InternalDatatypes.Add(ArtifactSidePoint2);

            var FrontArtifactPoint = new MeasurePointInfo("TempPoint4", "FindArtifactFrontPoint");
            cmd.InternalDatatypes.Add(FrontArtifactPoint);

            var FindArtifactSymmetryPoint = new BasicPointInfo("TempPoint5", "FindArtifactSymmetryPoint");
            cmd.InternalDatatypes.Add(FindArtifactSymmetryPoint);

            BasicPointInfo ProjectedPoint = new MeasurePointInfo("TempPoint6", "ProjectedPoint");
            cmd.InternalDatatypes.Add(ProjectedPoint);

            // The two shank probe names are held as strings and passed by id to the shank
            // measurements.
            cmd.InternalDatatypes.Add(new DataString { Id = "SHANKPOINT1", Value = "TempPoint7" });
            cmd.InternalDatatypes.Add(new DataString { Id = "SHANKPOINT2", Value = "TempPoint8" });

            var OffsetPoint1 = new BasicPointInfo("TempPoint9", "OffsetPoint1");
            cmd.InternalDatatypes.Add(OffsetPoint1);

            var OffsetPoint2 = new BasicPointInfo("TempPoint10", "OffsetPoint2");
            cmd.InternalDatatypes.Add(OffsetPoint2);

            // FirstPlanePoint and LastArtifactPoint receive hits copied from BasePlane's generated
            // points and serve as start points for the clearance move and the closing safety
            // moves.
            var FirstPlanePoint = new BasicPointInfo("TempPoint100", "FirstPlanePoint");
            cmd.InternalDatatypes.Add(FirstPlanePoint);

            var LastArtifactPoint = new BasicPointInfo("TempPoint101", "LastArtifactPoint");
            cmd.InternalDatatypes.Add(LastArtifactPoint);

            // FIND_ARTIFACT defaults to true, so the probing branch first locates the artifact
            // with the base, side and front points.
            cmd.InternalDatatypes.Add(new DataBool { Id = QuataBex.FIND_ARTIFACT, Value = true });
            // CAD formulas recompute several of these values. PlaneSafeDistance = SafeDistance +
            // ArtifactTheoLength, so 9 + 20 = 29. PlaneClearanceDistance = ArtifactTheoLength +
            // TopClearanceDistance, so 20 + 1 = 21. FindBaseSpacer = 10 + 5 = 15 and
            // MeasureBaseSpacer = 10 + 3 = 13, which match these defaults.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SafeDistance", Value = 9.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlaneSafeDistance", Value = 30.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlaneClearanceDistance", Value = 10.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FindSpacer", Value = 5.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TopPlaneSpacer", Value = -2.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "BasePlaneSpacer", Value = 3.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ArtifactBaseRadius", Value = 10.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureBaseSpacer", Value = 13.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FindBaseSpacer", Value = 15.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TopClearanceDistance", Value = 1.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "BottomClearanceDistance", Value = 1.0 });
            // ORIGINALCS is copied at the start of the script and recalled near its end.
            // ALIGNRMEAS and ALIGN1 to ALIGN16 name the intermediate alignments, each with a
            // distinct TempAlign name.
            cmd.InternalDatatypes.Add(new DataString { Id = "ORIGINALCS", Value = "TempAlign0" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN1", Value = "TempAlign1" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN2", Value = "TempAlign2" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN3", Value = "TempAlign3" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN4", Value = "TempAlign4" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN5", Value = "TempAlign5" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN6", Value = "TempAlign6" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN7", Value = "TempAlign7" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN8", Value = "TempAlign8" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN9", Value = "TempAlign9" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN10", Value = "TempAlign10" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN11", Value = "TempAlign11" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN12", Value = "TempAlign12" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN13", Value = "TempAlign13" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN14", Value = "TempAlign14" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN15", Value = "TempAlign15" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN16", Value = "TempAlign16" });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Prehit", Value = -1.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Retract", Value = -1.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ActlThickness", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ArtifactBaseHeight", Value = 0.0 });

            #endregion INTERNAL

            // AddInternalDatatypes runs again here, after the internal features; Init calls it as
            // well.
            InternalDatatypeExtensions.AddInternalDatatypes(cmd);

            // ArtifactMain comes straight from ARTIFACT_INFO. The other features are fetched back
            // by id, so the commands below bind to the objects actually in the list, including a
            // FeatureID that existed before this call.
            var ArtifactMain = cmd.ARTIFACT_INFO.GetConeInfo();
            var ArtifactMiddle2 = cmd.GetBaseDatatypeFromID("ARTIFACT_MIDDLE") as ConeInfo;
            var ClickSelect = cmd.GetBaseDatatypeFromID("ClickSelect_ID") as CircleInfo;
            var BaseCircle2 = cmd.GetBaseDatatypeFromID("BaseCircle") as CircleInfo;
            var TopCircle2 = cmd.GetBaseDatatypeFromID("TopCircle") as CircleInfo;
            var TopPlane2 = cmd.GetBaseDatatypeFromID("TopPlane") as PlaneInfo;
            var BasePlane2 = cmd.GetBaseDatatypeFromID("BasePlane") as PlaneInfo;
            var BasePlanePoint2 = cmd.GetBaseDatatypeFromID("BasePlaneFindPoint_ID") as MeasurePointInfo;
            var ArtifactSidePoint1_2 = cmd.GetBaseDatatypeFromID("FindArtifactSidePoint1_ID") as MeasurePointInfo;
            var ArtifactSidePoint2_2 = cmd.GetBaseDatatypeFromID("FindArtifactSidePoint2_ID") as MeasurePointInfo;
            var FrontArtifactPoint2 = cmd.GetBaseDatatypeFromID("FindArtifactFrontPoint_ID") as MeasurePointInfo;
            var FindArtifactSymmetryPoint2 = cmd.GetBaseDatatypeFromID("FindArtifactSymmetryPoint_ID") as BasicPointInfo;
            var OffsetPoint1_2 = cmd.GetBaseDatatypeFromID("OffsetPoint1_ID") as BasicPointInfo;
            var OffsetPoint2_2 = cmd.GetBaseDatatypeFromID("OffsetPoint2_ID") as BasicPointInfo;
            var LastArtifactPoint2 = cmd.GetBaseDatatypeFromID("LastArtifactPoint_ID") as BasicPointInfo;
            var FirstPlanePointInfo2 = cmd.GetBaseDatatypeFromID("FirstPlanePoint_ID") as BasicPointInfo;
            var ProjectedPoint2 = cmd.GetBaseDatatypeFromID("ProjectedPoint_ID") as MeasurePointInfo;


            var FeatureID = cmd.GetBaseDatatypeFromID("FeatureID") as MeasurePointInfo;

            #region EXECUTION COMMANDS
            // The script is a flat list in which ExecIf and ExecEndif pairs nest by position. A
            // new command must sit between the right pair, and every ExecIf needs its matching
            // ExecEndif.
            cmd.ExecutionCommands.Clear();
            // ExecLabelStart here and ExecLabelEnd at the end bracket the whole script for
            // FeatureID.
            cmd.ExecutionCommands.Add(new ExecLabelStart(FeatureID));

            // AvoidanceMove and FIND_ARTIFACT are defined as variables only for the probing type,
            // the only branch that tests them.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable(QuataBex.FIND_ARTIFACT));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The current coordinate system is saved before any alignment, so it can be recalled
            // after both branches.
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));

            // Sits outside every ExecIf, so the relative-measurement step runs for both
            // measurement types.
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

            // This ExecIf stays open through the find sequence, the base plane, the cone and the
            // closing safety moves; its ExecEndif is the one just before the scan test.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1"));
            // The coordinate system is moved to TheoCenter, turned to the nearest axes of the
            // feature vector and of ZeroAngleVector, and moved again to TheoCenterWithThickness
            // only when ActlThickness is nonzero.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", "TheoVector", "MeasVector"));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN4", "ALIGN5", "ZeroAngleVector", "ZeroAngleVector"));
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0"));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN6", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // With AvoidanceMove 1 or 2, the probe first moves PlaneSafeDistance along TheoVector
            // from the base-plane find point. The two tests are kept separate so that 2 runs this
            // move without the closing one.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlanePoint2.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlanePoint2.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1"));
            // Find sequence: probe the base-plane point and align to it; probe the first side
            // point with the shank and align to its offset; probe the second side point; align to
            // the symmetry point of the two sides; probe the front point and align to its offset;
            // then measure TopPlane and align to its vector and position.
            cmd.ExecutionCommands.Add(new ExecIf(QuataBex.FIND_ARTIFACT, true));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(BasePlanePoint2));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN7", BasePlanePoint2));
            // Each find probe has a move of FindSpacer along its theoretical vector before and
            // after it, except the base-plane point, which gets only the move after.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlanePoint2.TheoCoord, BasePlanePoint2.TheoVector, "Zero", "FindSpacer"));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(ArtifactSidePoint1_2.TheoCoord, ArtifactSidePoint1_2.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePointWithShank(ArtifactSidePoint1_2, "SHANKPOINT1", "ShankOffset"));
            // The offset point is the side point shifted by MiddleRadius with factor -1, matching
            // the CAD formula for OffsetPoint1TheoCenter. For example, vector (1,0,0) with
            // MiddleRadius 4 gives a point 4 units along -x. With the default MiddleRadius of 0 it
            // coincides with the side point.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(OffsetPoint1_2, ArtifactSidePoint1_2, "MiddleRadius", -1.0));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8", OffsetPoint1_2));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(ArtifactSidePoint1_2.TheoCoord, ArtifactSidePoint1_2.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FrontArtifactPoint2.TheoCoord, FrontArtifactPoint2.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(ArtifactSidePoint2_2.TheoCoord, ArtifactSidePoint2_2.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePointWithShank(ArtifactSidePoint2_2, "SHANKPOINT2", "ShankOffset"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(ArtifactSidePoint2_2.TheoCoord, ArtifactSidePoint2_2.TheoVector, "Zero", "FindSpacer"));

            // ALIGN9 is placed at the symmetry point of the two side points, so both side probes
            // must come before it.
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(ArtifactSidePoint1_2, ArtifactSidePoint2_2, FindArtifactSymmetryPoint2, false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN9", FindArtifactSymmetryPoint2));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FrontArtifactPoint2.TheoCoord, FrontArtifactPoint2.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(FrontArtifactPoint2));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FrontArtifactPoint2.TheoCoord, FrontArtifactPoint2.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(OffsetPoint2_2, FrontArtifactPoint2, "MiddleRadius", -1.0));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN10", OffsetPoint2_2));

            // The move before the top plane uses PlaneClearanceDistance, which is
            // ArtifactTheoLength + TopClearanceDistance.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlanePoint2.TheoCoord, "TheoVector", "Zero", "PlaneClearanceDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePlane(TopPlane2));
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN11", "ALIGN12", TopPlane2));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN13", TopPlane2));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());

            // FirstPlanePoint is copied from hit 0 of BasePlane's generated points, which are then
            // measured with circular moves.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FirstPlanePointInfo2.TheoCoord, "TheoVector", "Zero", "PlaneClearanceDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePlaneWithCircularMoves(BasePlane2));
            // BasePlane provides the last alignment, ALIGN16, and the cone is measured under it.
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN14", "ALIGN15", BasePlane2));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN16", BasePlane2));

            // After the cone is measured, ProjectedPoint is built as the intersection of BasePlane
            // with the line taken from ArtifactMain; for the probing type this point is later cast
            // into FeatureID.
            cmd.ExecutionCommands.Add(new ExecMeasureCone(ArtifactMain));
            cmd.ExecutionCommands.Add(new ExecConstIntersectionPlaneLine(ProjectedPoint2, BasePlane2, ArtifactMain));
            // The closing move passes ActlThickness, where the approach move passes Zero.
            // AvoidanceMove 1 or 3 enables it.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(LastArtifactPoint2.TheoCoord, "TheoVector", "ActlThickness", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(LastArtifactPoint2.TheoCoord, "TheoVector", "ActlThickness", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Non-probing types skip everything in the block above and run only the scan, using
            // the parameters set in Init.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact != 1"));
            cmd.ExecutionCommands.Add(new ExecScanLA(ArtifactMain, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2", "FromBelow", "FromAbove"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // The recall sits outside every condition, so both branches return to the saved system
            // before FeatureID is built.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            // FeatureID is filled according to the type: from ArtifactMain with the thickness
            // removed for the scan, or by casting ProjectedPoint for probing.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact != 1", false));
            cmd.ExecutionCommands.Add(new ExecConstRemoveThicknessFromPoint(FeatureID, ArtifactMain));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(FeatureID, ProjectedPoint2));
            cmd.ExecutionCommands.Add(new ExecEndif());


            // Output, dimensioning and the label end run for both types, after FeatureID has been
            // filled.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(FeatureID));
            cmd.ExecutionCommands.Add(new ExecDimension(FeatureID));
            cmd.ExecutionCommands.Add(new ExecLabelEnd(FeatureID));

            #endregion EXECUTION COMMANDS

            //Extra datatype
            cmd.InternalDatatypes.Add(new StringList { Id = "FeatureProbings", Items = new CytaVik.Toolkit.Command.CommandData.SerializableList<string>() });

            #region CAD SELECTION COMMANDS

            // This group runs in order on each CAD selection, so every formula must come after the
            // values it reads and before the commands that use its result.
            var CadCommandGen = new CADSelectionCommands(cmd, "CADSelectionGenerator");

            CadCommandGen.Add(new CADSelectUpdateStandardPart());

            CadCommandGen.Add(new CADSelectFormula("TheoCenterWithThickness = TheoCenter +  ( ActlThickness * TheoVector )"));
            CadCommandGen.Add(new CADSelectFormula("ArtifactCounterClockwise=!FeatureCounterClockwise"));
            // FindBaseSpacer has to be computed before the ring generation that reads it.
            CadCommandGen.Add(new CADSelectFormula("FindBaseSpacer=ArtifactBaseRadius+FindSpacer"));
            // Base-plane points are generated around BaseCircle at FindBaseSpacer, and hit 0 is
            // copied to the find point right away, before the same ring is generated again at
            // MeasureBaseSpacer further down.
            CadCommandGen.Add(new CADSelectGPlanePointsAroundCircle2(BaseCircle2, BasePlane2, "FindBaseSpacer", "ZeroAngleVector", BaseCircle2.StartAngle.Id, BaseCircle2.SpanAngle.Id, "ArtifactCounterClockwise", null, "ActlThickness"));
            CadCommandGen.Add(new CADSelectGCopyHitToPoint(BasePlane2, 0, BasePlanePoint2));
            // BasePlane's measured coordinate and vector are taken from TheoCenter and TheoVector.
            CadCommandGen.Add(new CADSelectFormula($"BasePlaneMeasCoord=TheoCenter"));
            CadCommandGen.Add(new CADSelectFormula($"BasePlaneMeasVector=TheoVector"));
            // ArtifactMiddle's hits feed the find points: hits 0 and 2 go to the two side points
            // and hit 1 to the front point.
            CadCommandGen.Add(new CADSelectGPointsOnCone(ArtifactMiddle2, "ZeroAngleVector", "MiddleRadius", ArtifactMiddle2.StartAngle.Id, ArtifactMiddle2.SpanAngle.Id, "FeatureCounterClockwise"));
            CadCommandGen.Add(new CADSelectGCopyHitToPoint(ArtifactMiddle2, 0, ArtifactSidePoint1_2));
            CadCommandGen.Add(new CADSelectGCopyHitToPoint(ArtifactMiddle2, 2, ArtifactSidePoint2_2));
            CadCommandGen.Add(new CADSelectGCopyHitToPoint(ArtifactMiddle2, 1, FrontArtifactPoint2));
            // The offset points start as copies of their probe points and are then pulled back by
            // MiddleRadius along their own vectors, mirroring the ExecConstOffsetPoint steps in
            // the script.
            CadCommandGen.Add(new CADSelectCopyPoint(ArtifactSidePoint1_2, OffsetPoint1_2, false));
            CadCommandGen.Add(new CADSelectCopyPoint(FrontArtifactPoint2, OffsetPoint2_2, false));
            CadCommandGen.Add(new CADSelectFormula("OffsetPoint1TheoCenter -= OffsetPoint1TheoVector * MiddleRadius"));
            CadCommandGen.Add(new CADSelectFormula("OffsetPoint2TheoCenter -= OffsetPoint2TheoVector * MiddleRadius"));


            // The top circle is placed one artifact length along the axis. For example, coordinate
            // (0,0,0), vector (0,0,1) and TheoLength 20 give (0,0,20). This must come before the
            // top-ring generation that circles it.
            CadCommandGen.Add(new CADSelectFormula($"{TopCircle2.TheoCoord} = {cmd.ARTIFACT_INFO.TheoCoord} + ({cmd.ARTIFACT_INFO.TheoVector} * ({cmd.ARTIFACT_INFO.TheoLength.Id}))"));
            CadCommandGen.Add(new CADSelectFormula($"{TopCircle2.TheoVector} = {cmd.ARTIFACT_INFO.TheoVector}"));

            // No span id is passed for the top ring, and the point count comes from
            // TopCircleNumPoints, which is 3 by default.
            CadCommandGen.Add(new CADSelectGPlanePointsAroundCircle2(TopCircle2, TopPlane2, "TopPlaneSpacer", "ZeroAngleVector", TopCircle2.StartAngle.Id, null, "FeatureCounterClockwise", TopCircle2.NumberOfPoints.Id, null));

            // MeasureBaseSpacer = ArtifactBaseRadius + BasePlaneSpacer, so 10 + 3 = 13 by default,
            // against 15 for the find ring.
            CadCommandGen.Add(new CADSelectFormula("MeasureBaseSpacer=ArtifactBaseRadius+BasePlaneSpacer"));
            CadCommandGen.Add(new CADSelectGPlanePointsAroundCircle2(BaseCircle2, BasePlane2, "MeasureBaseSpacer", "ZeroAngleVector", BaseCircle2.StartAngle.Id, BaseCircle2.SpanAngle.Id, "FeatureCounterClockwise", BaseCircle2.NumberOfPoints.Id, null));


            // The main cone's points use the artifact direction with no middle radius.
            // FirstPlanePoint and LastArtifactPoint are then copied from BasePlane's hits 0 and
            // -1.
            CadCommandGen.Add(new CADSelectGPointsOnCone(ArtifactMain, "ZeroAngleVector", (string)null, ArtifactMain.StartAngle.Id, ArtifactMain.SpanAngle.Id, "ArtifactCounterClockwise"));
            CadCommandGen.Add(new CADSelectGCopyHitToPoint(BasePlane2, 0, FirstPlanePointInfo2));
            CadCommandGen.Add(new CADSelectGCopyHitToPoint(BasePlane2, -1, LastArtifactPoint2));

            // These two distances are recomputed from the artifact length on every selection,
            // before CADSelectCopyTheoToMeas.
            CadCommandGen.Add(new CADSelectFormula($"PlaneSafeDistance = SafeDistance + ArtifactTheoLength"));
            CadCommandGen.Add(new CADSelectFormula($"PlaneClearanceDistance = ArtifactTheoLength + TopClearanceDistance"));

            // Example with length 20, base diameter 10, top diameter 6, and FromAbove and
            // FromBelow both 2: MinusFromAbove = -(20 - 2) = -18, MinusFromBelow = -2,
            // DiameterIncrement = (10 - 6) / 20 = 0.2, DiameterFromAbove = 6 + 2 * 0.2 = 6.4 and
            // DiameterFromBelow = 10 - 2 * 0.2 = 9.6. DiameterIncrement must be computed before
            // the two diameters, and a zero ArtifactTheoLength makes it a division by zero.
            CadCommandGen.Add(new CADSelectFormula($"MinusFromAbove = -(ArtifactTheoLength - FromAbove)"));
            CadCommandGen.Add(new CADSelectFormula($"MinusFromBelow = -FromBelow"));
            CadCommandGen.Add(new CADSelectFormula($"DiameterIncrement = (ArtifactTheoDiameter - ArtifactTheoTopDiameter) / ArtifactTheoLength"));
            CadCommandGen.Add(new CADSelectFormula($"DiameterFromAbove = ArtifactTheoTopDiameter + FromAbove * DiameterIncrement"));
            CadCommandGen.Add(new CADSelectFormula($"DiameterFromBelow = ArtifactTheoDiameter - FromBelow * DiameterIncrement"));

            // Runs after every theoretical value above is in place, covering the find, offset,
            // plane, cone, projected and feature points.
            CadCommandGen.Add(new CADSelectCopyTheoToMeas(BasePlanePoint2, ArtifactSidePoint1_2, OffsetPoint1_2, ArtifactSidePoint2_2, FrontArtifactPoint2, OffsetPoint2_2, TopPlane2, BasePlane2, ArtifactMain, ProjectedPoint2, FeatureID));

            cmd.CADSelectionCommands.AddRange(CadCommandGen);

            // This second group is appended to the selection list after the generator, and as
            // clones to the automation list and the dialog draw list.
            var CadCommandGenPost = new CADSelectionCommands(cmd, "UpdateCommentsList");

            CadCommandGenPost.Add(new CADSelectUpdateCommentMP(FeatureID, FeatureID.T3, true));

            cmd.CADSelectionCommands.AddRange(CadCommandGenPost);

            // The automation list gets clones of both groups, in the same order as the interactive
            // list.
            cmd.CADSelectionAutomationCommands.AddRange(CadCommandGen.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(CadCommandGenPost.CloneList());

            #region DRAW COMMANDS IN DIALOG

            // The draw list is also flat, with CADSelectIf and CADSelectEndif pairs nesting by
            // position. The optical drawings, the type-2 height circles and the measured points
            // all sit inside the test for non-probing types.
            cmd.DefineDrawCommandsInDialog.Clear();
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
            // The diameter-offset circles for Cylinder1 and Cylinder2 are drawn in yellow from the
            // cone's theoretical position, vector, thickness, diameter and length.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", ArtifactMain.TheoCoord, ArtifactMain.TheoVector, ArtifactMain.ActualThickness.Id, ArtifactMain.TheoDiameter.Id, "Cylinder1", ArtifactMain.TheoLength.Id, Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", ArtifactMain.TheoCoord, ArtifactMain.TheoVector, ArtifactMain.ActualThickness.Id, ArtifactMain.TheoDiameter.Id, "Cylinder1", ArtifactMain.TheoLength.Id, Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", ArtifactMain.TheoCoord, ArtifactMain.TheoVector, ArtifactMain.ActualThickness.Id, ArtifactMain.TheoDiameter.Id, "Cylinder2", ArtifactMain.TheoLength.Id, Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", ArtifactMain.TheoCoord, ArtifactMain.TheoVector, ArtifactMain.ActualThickness.Id, ArtifactMain.TheoDiameter.Id, "Cylinder2", ArtifactMain.TheoLength.Id, Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
            // The height circles use the formula results; with the example numbers, diameter 6.4
            // at offset -18 is drawn in yellow and diameter 9.6 at offset -2 in green.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", ArtifactMain.TheoCoord, ArtifactMain.TheoVector, ArtifactMain.ActualThickness.Id, "DiameterFromAbove", "MinusFromAbove", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", ArtifactMain.TheoCoord, ArtifactMain.TheoVector, ArtifactMain.ActualThickness.Id, "DiameterFromBelow", "MinusFromBelow", Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // Segregated points are drawn in orange for the Cylinder2 cylinder bounded by Height1
            // and Height2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, ArtifactMain, "Cylinder2", "Height1", "Height2", Color.Orange));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // ShowMeasuredPoints is tested only inside the non-probing block, so this list draws
            // no measured points when MeasurementTypeOptTact is 1.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // The dialog draw list ends with a clone of the comment-update group.
            cmd.DefineDrawCommandsInDialog.AddRange(CadCommandGenPost.CloneList());

            #endregion DRAW COMMANDS IN DIALOG

            #endregion CAD SELECTION COMMANDS
        }
    }
}
