/*
 * Configures a QuataBex command for one feature type. Everything it sets up is stored in
 * cmd.InternalDatatypes under string Ids, and every later command names its inputs and outputs by
 * those Id strings, so an Id typed differently in two places links nothing. Init resets the
 * datatype and selection lists, then registers the user-editable parameters and the ClickSelect
 * circle that the CAD pick fills. StrategyInit adds the strategy's own values and helper features,
 * then builds three things: the execution program (a flat list in which ExecIf/ExecElse/ExecEndif
 * entries nest blocks), the CAD selection generator that derives theoretical points through
 * formulas, and the dialog draw list. StrategyInit also looks up "ClickSelect_ID", which only Init
 * registers.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class VWLD : IInit
    {
        /// <summary>
        /// Starts by clearing InternalDatatypes, CADSelectionCommands and the automation, update
        /// and version lists, so the command keeps nothing from an earlier setup. StrategyInit adds
        /// to that list without clearing it.
        /// </summary>
        public void Init(QuataBex cmd)
        {
            cmd.InternalDatatypes.Clear();
            // FEATURE_IDPREFIX "LD" matches the Name given to the FeatureID point in StrategyInit.
            cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_TEMPLATE", Value = "LD.xml" });
            cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_IDPREFIX", Value = "LD" });
            cmd.InternalDatatypes.Add(new DataString { Id = "CounterName", Value = "VWMP" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ACTIVEALIGNMENTNAME", Value = "" });

            // AvoidanceMove picks which safety moves the contact program runs. With 1, a move
            // happens both before the base plane is probed and after the cylinder is measured.
            // With 2, only the move before runs. With 3, only the move after runs. Any other value
            // runs neither.
            cmd.InternalDatatypes.Add(new DataInteger{Id = "NumberOfIDs", Value = 1});
            cmd.InternalDatatypes.Add(new DataInteger {Id = "AvoidanceMove", Value = 1 });
            cmd.InternalDatatypes.Add(new DataInteger {Id = "ThicknessToggle", Value = 1 });
            // MeasurementTypeOptTact 1, described as "CONTACT", selects the probing branch of the
            // program. Any other value selects the ExecScanLD branch and enables the dialog
            // drawing. The value 2 also draws the two height-offset circles.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 });
            cmd.InternalDatatypes.Add(new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT" });

            // These four values and ForceComputation are passed by Id to ExecScanLD, so they only
            // take effect in the non-contact branch.
            cmd.InternalDatatypes.Add(new DataString{Id="PointCloudName", Value=""});
            cmd.InternalDatatypes.Add(new DataDouble{Id="SmoothingFactor", Value=0.007});
            cmd.InternalDatatypes.Add(new DataDouble{Id="MaxDistBetweenPoints", Value=1});
            cmd.InternalDatatypes.Add(new DataDouble{Id="MaxAvgDistance", Value=0.3});
            cmd.InternalDatatypes.Add(new DataBool { Id = "ForceComputation", Value = false });

            // Cylinder1 and Cylinder2 feed the PlusBaseDiameter formulas in StrategyInit.
            // FromAbove and FromBelow feed the MinusFrom formulas. The Minus, Measure and
            // PlusBaseDiameter defaults below are overwritten once those generator formulas run.
            cmd.InternalDatatypes.Add(new DataDouble{Id="Cylinder1", Value=3});
            cmd.InternalDatatypes.Add(new DataDouble{Id="Cylinder2", Value=5});
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromAbove", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelow", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromAbove", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromBelow", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromAbove", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromBelow", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1PlusBaseDiameter", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2PlusBaseDiameter", Value = -2 });
            // Height1 (2) and Height2 (-2) are the two height offsets. The dialog pairs each of
            // them with each PlusBaseDiameter value, giving four circles.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height1", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height2", Value = -2 });

            // ShowOpticalParameter and ShowMeasuredPoints each gate one block of the dialog draw
            // list. That whole list sits inside the non-contact condition.
            cmd.InternalDatatypes.Add(new DataBool {Id = "ShowOpticalParameter", Value = false});
            cmd.InternalDatatypes.Add(new DataBool {Id = "ShowMeasuredPoints", Value = false});
            cmd.InternalDatatypes.Add(new DataBool { Id = "HasUserClickedOnCAD", Value = false });
            // PointSizeMP and the two tolerances are the inputs of CADSelectDrawMeasuredPointsCop.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PointSizeMP", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTolMP", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTolMP", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataBool {Id = "SingleClickSelection", Value = true });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MultiClickCounter", Value = 1 });

            // The selection writes into the TheoCenter and TheoVector Ids. The FeatureID point and
            // the helper features in StrategyInit name the same Ids, which is how the picked
            // circle positions everything else.
            var clickSelect = new CircleInfo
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
                Color = "Color",
            };
            // The same clickSelect instance is added here and handed to CADSelectCircle below, so
            // the selection command and the stored datatype share one object.
            cmd.InternalDatatypes.Add(clickSelect);

            cmd.InternalDatatypes.AddDatatypesRMeas();
            cmd.InternalDatatypes.AddDatatypesSymmetrical();
            // Runs after the relative-measurement and symmetrical datatypes are appended, so
            // everything registered in this method is included.
            cmd.AddInternalDatatypes();
           
            cmd.CADSelectionCommands.Clear();
            // The pick command is the only entry in CADSelectionCommands after the clear.
            // StrategyInit later appends the generator and comment lists after it.
            cmd.CADSelectionCommands.Add(new CADSelectCircle(clickSelect, "Please select circle", Color.Blue));

            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationUpdateCommands.Clear();
            cmd.DefineVersionUpdateCommands.Clear();

            // Sets the artifact type string and turns off MeasureBasePlane in the artifact info.
            // StrategyInit still builds and measures its own BasePlane feature.
            cmd.ARTIFACT_INFO.Type.Value = "GEWINDESTIFT";
            cmd.ARTIFACT_INFO.MeasureBasePlane.Value = false;
        }

        /// <summary>
        /// Unlike Init, this method clears only ExecutionCommands and DefineDrawCommandsInDialog.
        /// Every datatype it adds goes on top of what is already registered, and its lookups
        /// further down depend on those registrations.
        /// </summary>
        public static void StrategyInit(IQuataBex cmd)
        {
            cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK", Value = 5 });
            // Zero is used wherever a command expects an Id for a thickness, diameter or offset
            // that should be 0. Several inline datatypes below reuse the same Id.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Zero", Value = 0.0 });
            // TheoCenterWithThickness is filled by the generator formula TheoCenter +
            // ActlThickness * TheoVector. With thickness 0 it equals TheoCenter.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "TheoCenterWithThickness", Value = new Point3() });
            // ZeroAngleVector is the reference for the point generators and for the ALIGN4/ALIGN5
            // step, and it gets no Value here.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "ZeroAngleVector" });
            cmd.InternalDatatypes.Add(new DataBool { Id = "FeatureCounterClockwise", Value = false });
            // This default matches the formula ArtifactCounterClockwise =
            // !FeatureCounterClockwise, because false inverted gives true. The formula recomputes
            // it on every generator run anyway.
            cmd.InternalDatatypes.Add(new DataBool { Id = "ArtifactCounterClockwise", Value = true });
            // ShankOffset is passed with SHANKPOINT1 and SHANKPOINT2 to both
            // ExecMeasurePointWithShank calls.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShankOffset", Value = 10 });
            // TheoPitch is given only to the point generator for the artifact cylinder. The
            // ArtifactMiddle generator receives null in that position.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TheoPitch", Value = 4 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTol_D", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTol_D", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTol_L", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTol_L", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "LongSpacer", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortSpacer", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortDepth", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Distance", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString { Id = "CA_CCW", Value = "" });

            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1", Value = 3 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2", Value = 5 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromAbove", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelow", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromAbove", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromBelow", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromAbove", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromBelow", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1PlusBaseDiameter", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2PlusBaseDiameter", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height1", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height2", Value = -2 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "HasUserClickedOnCAD", Value = false });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 });
            cmd.InternalDatatypes.Add(new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT" });

            // FeatureID is added only when it is absent, so an existing FeatureID datatype and its
            // settings are kept rather than duplicated.
            if (cmd.GetBaseDatatypeFromID("FeatureID") == null)
            {

                // FeatureID is the reported result. In contact mode the program casts
                // ProjectedPoint into it, otherwise it removes thickness using the artifact. It
                // also receives the output text, the dimension and the label bracket.
                cmd.InternalDatatypes.Add(new MeasurePointInfo
                {
                    Name = "LD",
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
                    Color = "Color",
                });
            }

            // ArtifactMiddle reuses the artifact's coordinate, diameter, length and clearance Ids.
            // It has its own sampling: 3 points per level, 1 level, a 180-degree span. The
            // generator uses it only to derive the two side points and the front point.
            cmd.InternalDatatypes.Add(new CylinderInfo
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
                NumberOfPointsPerLevel = new DataInteger { Id = "ArtifactMiddleNumberOfPoints", Value = 3 },
                NumberOfLevels = new DataInteger { Id = "ArtifactMiddleNumLevels", Value = 1 },
                ActualThickness = new DataDouble { Id = "Zero", Value = 0.0 },
                TopClearanceDistance = cmd.ARTIFACT_INFO.TopClearanceDistance,
                BottomClearanceDistance = cmd.ARTIFACT_INFO.BottomClearanceDistance,
                CounterClockwise = new DataBool { Id = "FeatureCounterClockwise" },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                SpanAngle = new DataDouble { Id = "ArtifactMiddleSpanAngle", Value = 180.0 },
            });

            // BaseCircle has theoretical diameter Zero and is centred on TheoCenter. It is never
            // drawn or shown, and serves only as the reference the plane-point generator works
            // around.
            cmd.InternalDatatypes.Add(new CircleInfo
            {
                Name = "TempCircle1",
                Id = "BaseCircle",
                ActualThickness = new DataDouble { Id = "Zero", Value = 0.0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "Zero",
                MeasCoord = "BaseCircleMeasCoord",
                MeasVector = "BaseCircleMeasVector",
                MeasDiameter = "BaseCircleMeasDiameter",
                Depth = new DataDouble { Id = "Zero", Value = 0.0 },
                NumberOfPoints = new DataInteger { Id = "BaseCircleNumPoints", Value = 3 },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                SpanAngle = cmd.ARTIFACT_INFO.SpanAngle,
                CounterClockwise = new DataBool { Id = "FeatureCounterClockwise" },
                IsVisibleInDialog = false,
                IsDrawable = false,
            });

            // BasePlane is probed with ExecMeasurePlaneWithCircularMoves. Its measured result then
            // drives ALIGN14 to ALIGN16 and the plane-line intersection.
            cmd.InternalDatatypes.Add(new PlaneInfo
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
                IsDrawable = false,
            });

            // Each helper point is registered by name and key. The lookups further down use the
            // key with "_ID" appended, so renaming one side means renaming the other.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint1", "BasePlaneFindPoint"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint2", "FindArtifactSidePoint1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint3", "FindArtifactSidePoint2"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint4", "FindArtifactFrontPoint"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint5", "FindArtifactSymmetryPoint"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint6", "ProjectedPoint"));

            // These map the shank keys passed to ExecMeasurePointWithShank onto the TempPoint7 and
            // TempPoint8 names.
            cmd.InternalDatatypes.Add(new DataString { Id = "SHANKPOINT1", Value = "TempPoint7" });
            cmd.InternalDatatypes.Add(new DataString { Id = "SHANKPOINT2", Value = "TempPoint8" });

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint9", "OffsetPoint1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint10", "OffsetPoint2"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint100", "FirstPlanePoint"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint101", "LastArtifactPoint"));
            
            // Locating is on by default. The key is shared through the QuataBex constant, so it
            // must match what the command reads.
            cmd.InternalDatatypes.Add(new DataBool { Id = QuataBex.FIND_ARTIFACT, Value = true });
            // Several of these defaults are recomputed by generator formulas. TopSafeDistance
            // becomes SafeDistance + TopClearanceDistance, so 9 + 3 = 12 replaces the default 10.
            // FindBaseSpacer becomes 10 + 5 = 15 and MeasureBaseSpacer 10 + 3 = 13, the same as
            // their defaults.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SafeDistance", Value = 9 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlaneSafeDistance", Value = 30 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TopSafeDistance", Value = 10 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlaneClearanceDistance", Value = 10 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FindSpacer", Value = 5 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TopPlaneSpacer", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "BasePlaneSpacer", Value = 3 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ArtifactBaseRadius", Value = 10 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureBaseSpacer", Value = 13 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FindBaseSpacer", Value = 15 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TopClearanceDistance", Value = 3 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "BottomClearanceDistance", Value = 3 });

            // The execution commands refer to coordinate systems by these keys. ORIGINALCS holds
            // the saved system, and ALIGNRMEAS and ALIGN1 to ALIGN16 hold the intermediate
            // alignments.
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

            cmd.InternalDatatypes.Add(new DataDouble { Id = "Prehit", Value = -1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Retract", Value = -1 });
            // ActlThickness defaults to 0, so the ALIGN6 block is skipped, the plane clearance
            // move carries no thickness, and TheoCenterWithThickness equals TheoCenter.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ActlThickness", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ArtifactBaseHeight", Value = 0.0 });

            // All the lookups below come after this call.
            cmd.AddInternalDatatypes();

            // Each lookup uses an "as" cast, which yields null when the Id is missing or the type
            // differs. The later member accesses, such as basePlaneFindPoint.TheoCoord, would then
            // throw a NullReferenceException while the lists are being built.
            var artifact = cmd.ARTIFACT_INFO.GetCylinderInfo();
            var artifactMiddle = cmd.GetBaseDatatypeFromID("ARTIFACT_MIDDLE") as CylinderInfo;
            var clickSelect = cmd.GetBaseDatatypeFromID("ClickSelect_ID") as CircleInfo;
            var baseCircle = cmd.GetBaseDatatypeFromID("BaseCircle") as CircleInfo;
            var basePlane = cmd.GetBaseDatatypeFromID("BasePlane") as PlaneInfo;
            var basePlaneFindPoint = cmd.GetBaseDatatypeFromID("BasePlaneFindPoint_ID") as MeasurePointInfo;
            var findArtifactSidePoint1 = cmd.GetBaseDatatypeFromID("FindArtifactSidePoint1_ID") as MeasurePointInfo;
            var findArtifactSidePoint2 = cmd.GetBaseDatatypeFromID("FindArtifactSidePoint2_ID") as MeasurePointInfo;
            var findArtifactFrontPoint = cmd.GetBaseDatatypeFromID("FindArtifactFrontPoint_ID") as MeasurePointInfo;
            var findArtifactSymmetryPoint = cmd.GetBaseDatatypeFromID("FindArtifactSymmetryPoint_ID") as BasicPointInfo;
            var offsetPoint1 = cmd.GetBaseDatatypeFromID("OffsetPoint1_ID") as BasicPointInfo;
            var offsetPoint2 = cmd.GetBaseDatatypeFromID("OffsetPoint2_ID") as BasicPointInfo;
            var lastArtifactPoint = cmd.GetBaseDatatypeFromID("LastArtifactPoint_ID") as BasicPointInfo;
            var firstPlanePoint = cmd.GetBaseDatatypeFromID("FirstPlanePoint_ID") as BasicPointInfo;
            var projectedPoint = cmd.GetBaseDatatypeFromID("ProjectedPoint_ID") as MeasurePointInfo;
            var featureID = cmd.GetBaseDatatypeFromID("FeatureID") as MeasurePointInfo;

            // The program is rebuilt from scratch. ExecLabelStart and ExecLabelEnd bracket it for
            // FeatureID.
            cmd.ExecutionCommands.Clear();
            cmd.ExecutionCommands.Add(new ExecLabelStart(featureID));


            // AvoidanceMove and FIND_ARTIFACT are declared as variables only in contact mode,
            // which is the only branch whose conditions read them.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable(QuataBex.FIND_ARTIFACT));
            cmd.ExecutionCommands.Add(new ExecEndif());
           
            // The current coordinate system is saved first, so ExecRecallCS("ORIGINALCS") near the
            // end can restore it after all the temporary alignments.
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));

            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

            // This contact block stays open until the ExecEndif after the two top safety moves.
            // The plane measurement, the cylinder measurement and the projection are all inside
            // it.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // The system is moved to the picked centre, then snapped to the nearest axis twice:
            // once using the artifact vectors, once using ZeroAngleVector.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", artifact.TheoVector, artifact.MeasVector));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN4", "ALIGN5", "ZeroAngleVector", "ZeroAngleVector"));

            // The origin is shifted to TheoCenterWithThickness only when a thickness is set, which
            // keeps ALIGN6 out of the chain at the default of 0.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN6", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The AvoidanceMove 1 and 2 blocks issue the same PlaneSafeDistance move at the
            // base-plane find point. PlaneSafeDistance is SafeDistance + ArtifactTheoLength, so
            // with a length of 20 it is 9 + 20 = 29.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(basePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(basePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // Locating runs only when FIND_ARTIFACT is set. Each probe is surrounded by
            // ExecMovePointInDistance calls on the same point using FindSpacer. Each located point
            // re-aligns the system (ALIGN7 to ALIGN10) before the next point is approached.
            cmd.ExecutionCommands.Add(new ExecIf(QuataBex.FIND_ARTIFACT, true));
            
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(basePlaneFindPoint));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN7", basePlaneFindPoint));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(basePlaneFindPoint.TheoCoord, basePlaneFindPoint.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(findArtifactSidePoint1.TheoCoord, findArtifactSidePoint1.TheoVector, "Zero", "FindSpacer"));
            
            cmd.ExecutionCommands.Add(new ExecMeasurePointWithShank(findArtifactSidePoint1, "SHANKPOINT1", "ShankOffset"));
            // The factor -0.5 times the artifact's theoretical diameter matches the generator
            // formula that moves OffsetPoint1 back along its vector. With a diameter of 8 that is
            // 4 units.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(offsetPoint1, findArtifactSidePoint1, artifact.TheoDiameter.Id, -0.5));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8", offsetPoint1));
            
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(findArtifactSidePoint1.TheoCoord, findArtifactSidePoint1.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(findArtifactFrontPoint.TheoCoord, findArtifactFrontPoint.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(findArtifactSidePoint2.TheoCoord, findArtifactSidePoint2.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePointWithShank(findArtifactSidePoint2, "SHANKPOINT2", "ShankOffset"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(findArtifactSidePoint2.TheoCoord, findArtifactSidePoint2.TheoVector, "Zero", "FindSpacer"));
            // The symmetry point is built from the two shank-measured side points, and ALIGN9
            // moves the system to it before the front point is probed.
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(findArtifactSidePoint1, findArtifactSidePoint2, findArtifactSymmetryPoint, false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN9", findArtifactSymmetryPoint));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(findArtifactFrontPoint.TheoCoord, findArtifactFrontPoint.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(findArtifactFrontPoint));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(findArtifactFrontPoint.TheoCoord, findArtifactFrontPoint.TheoVector, "Zero", "FindSpacer"));
            // This is the same -0.5 diameter offset, applied to the front point. The result
            // re-aligns the system as ALIGN10.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(offsetPoint2, findArtifactFrontPoint, artifact.TheoDiameter.Id, -0.5));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN10", offsetPoint2));
           
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The approach to the first plane point is offset by ActlThickness and
            // PlaneClearanceDistance. PlaneClearanceDistance is ArtifactTheoLength +
            // TopClearanceDistance, for example 20 + 3 = 23.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(firstPlanePoint.TheoCoord, firstPlanePoint.TheoVector, "ActlThickness", "PlaneClearanceDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePlaneWithCircularMoves(basePlane));
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN14", "ALIGN15", basePlane));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN16", basePlane));
            
            // The cylinder is measured after the plane alignment. ProjectedPoint is then built
            // from the measured plane and cylinder, and in contact mode it becomes the reported
            // point.
            cmd.ExecutionCommands.Add(new ExecMeasureCylinder(artifact));
            cmd.ExecutionCommands.Add(new ExecConstIntersectionPlaneLine(projectedPoint, basePlane, artifact));

            // With AvoidanceMove 1 or 3, the program retracts by TopSafeDistance from
            // LastArtifactPoint after the cylinder.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(lastArtifactPoint.TheoCoord, "TheoVector", "Zero", "TopSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(lastArtifactPoint.TheoCoord, "TheoVector", "Zero", "TopSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());

            // In the non-contact branch, ExecScanLD receives the artifact, the scan parameters,
            // and the diameter and height bands computed by the generator formulas.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact != 1", false));
            cmd.ExecutionCommands.Add(new ExecScanLD(artifact, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1PlusBaseDiameter", "Cylinder2PlusBaseDiameter", "MeasureFromBelow", "MeasureFromAbove"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            // Contact mode copies ProjectedPoint into FeatureID. Other modes derive FeatureID from
            // the artifact after removing thickness.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(featureID, projectedPoint));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecConstRemoveThicknessFromPoint(featureID, artifact));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecTextToOutput(featureID));
            cmd.ExecutionCommands.Add(new ExecDimension(featureID));

            cmd.ExecutionCommands.Add(new ExecLabelEnd(featureID));

            // FeatureProbings starts as an empty list.
            cmd.InternalDatatypes.Add(new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() });

            // The generator entries run in order, so each formula comes before the step that reads
            // its result. For example, FindBaseSpacer is computed before the first plane-point
            // generation uses it.
            var CADSelectionGenerator = new CADSelectionCommands(cmd, "CADSelectionGenerator");
            CADSelectionGenerator.Add(new CADSelectUpdateStandardPart());
            CADSelectionGenerator.Add(new CADSelectFormula("TheoCenterWithThickness = TheoCenter +  ( ActlThickness * TheoVector )"));
            CADSelectionGenerator.Add(new CADSelectFormula("ArtifactCounterClockwise=!FeatureCounterClockwise"));
            CADSelectionGenerator.Add(new CADSelectFormula("FindBaseSpacer=ArtifactBaseRadius+FindSpacer"));
            // The plane points are first generated with FindBaseSpacer and the artifact direction.
            // Hit 0 is copied to BasePlaneFindPoint before a second generation with
            // MeasureBaseSpacer and FeatureCounterClockwise. FirstPlanePoint takes hit 0 of that
            // second set.
            CADSelectionGenerator.Add(new CADSelectGPlanePointsAroundCircle2(baseCircle, basePlane, "FindBaseSpacer", "ZeroAngleVector", baseCircle.StartAngle.Id, baseCircle.SpanAngle.Id, "ArtifactCounterClockwise", null, "ActlThickness"));
            CADSelectionGenerator.Add(new CADSelectGCopyHitToPoint(basePlane, 0, basePlaneFindPoint));
            // The plane's measured coordinate and vector are seeded from the picked centre and
            // vector.
            CADSelectionGenerator.Add(new CADSelectFormula("BasePlaneMeasCoord=TheoCenter"));
            CADSelectionGenerator.Add(new CADSelectFormula("BasePlaneMeasVector=TheoVector"));
            CADSelectionGenerator.Add(new CADSelectGPointsOnCylinder(artifactMiddle, "ZeroAngleVector", null, artifactMiddle.StartAngle.Id, artifactMiddle.SpanAngle.Id, "FeatureCounterClockwise", false));
            // Hits 0 and 2 on ArtifactMiddle become the two side points and hit 1 the front point,
            // matching its 3 points on 1 level.
            CADSelectionGenerator.Add(new CADSelectGCopyHitToPoint(artifactMiddle, 0, findArtifactSidePoint1));
            CADSelectionGenerator.Add(new CADSelectGCopyHitToPoint(artifactMiddle, 2, findArtifactSidePoint2));
            CADSelectionGenerator.Add(new CADSelectGCopyHitToPoint(artifactMiddle, 1, findArtifactFrontPoint));
            // The offset points start as copies of the side and front points. The next two
            // formulas then move each one back along its own vector by half the theoretical
            // diameter.
            CADSelectionGenerator.Add(new CADSelectCopyPoint(findArtifactSidePoint1, offsetPoint1, false));
            CADSelectionGenerator.Add(new CADSelectCopyPoint(findArtifactFrontPoint, offsetPoint2, false));
            CADSelectionGenerator.Add(new CADSelectFormula("OffsetPoint1TheoCenter -= OffsetPoint1TheoVector * (" + artifact.TheoDiameter.Id + " * 0.5)"));
            CADSelectionGenerator.Add(new CADSelectFormula("OffsetPoint2TheoCenter -= OffsetPoint2TheoVector * (" + artifact.TheoDiameter.Id + " * 0.5)"));
            CADSelectionGenerator.Add(new CADSelectFormula("MeasureBaseSpacer=ArtifactBaseRadius+BasePlaneSpacer"));
            CADSelectionGenerator.Add(new CADSelectGPlanePointsAroundCircle2(baseCircle, basePlane, "MeasureBaseSpacer", "ZeroAngleVector", baseCircle.StartAngle.Id, baseCircle.SpanAngle.Id, "FeatureCounterClockwise", baseCircle.NumberOfPoints.Id, null));
            CADSelectionGenerator.Add(new CADSelectGPointsOnCylinder(artifact, "ZeroAngleVector", "TheoPitch", artifact.StartAngle.Id, artifact.SpanAngle.Id, "ArtifactCounterClockwise", false));
            CADSelectionGenerator.Add(new CADSelectGCopyHitToPoint(basePlane, 0, firstPlanePoint));
            // Index -1 on the artifact cylinder is copied into LastArtifactPoint, the point the
            // top safety move starts from.
            CADSelectionGenerator.Add(new CADSelectGCopyHitToPoint(artifact, -1, lastArtifactPoint));
            CADSelectionGenerator.Add(new CADSelectFormula("PlaneSafeDistance = SafeDistance + ArtifactTheoLength"));
            CADSelectionGenerator.Add(new CADSelectFormula("TopSafeDistance = SafeDistance + TopClearanceDistance"));
            CADSelectionGenerator.Add(new CADSelectFormula("PlaneClearanceDistance = ArtifactTheoLength + TopClearanceDistance"));

            // Each band radius is the cylinder value plus the base radius minus half the diameter.
            // With Cylinder1 3, base radius 10 and diameter 8, that gives 3 + (10 - 4) = 9.
            CADSelectionGenerator.Add(new CADSelectFormula("Cylinder1PlusBaseDiameter=Cylinder1 + (" + cmd.ARTIFACT_INFO.BaseRadius.Id + "-" + artifact.TheoDiameter.Id + "*0.5)"));
            CADSelectionGenerator.Add(new CADSelectFormula("Cylinder2PlusBaseDiameter=Cylinder2 + (" + cmd.ARTIFACT_INFO.BaseRadius.Id + "-" + artifact.TheoDiameter.Id + "*0.5)"));

            // With a length of 20 and FromAbove 2, MinusFromAbove is -(20 - 2) = -18 and
            // MeasureFromAbove is 18. With defaults, MinusFromBelow is -(2 + 0) = -2 and
            // MeasureFromBelow is 2.
            CADSelectionGenerator.Add(new CADSelectFormula("MinusFromAbove=-(" + artifact.TheoLength.Id + "-FromAbove)"));
            CADSelectionGenerator.Add(new CADSelectFormula("MinusFromBelow=-(FromBelow+ArtifactBaseHeight)"));
            CADSelectionGenerator.Add(new CADSelectFormula("MeasureFromAbove=-MinusFromAbove"));
            CADSelectionGenerator.Add(new CADSelectFormula("MeasureFromBelow=-MinusFromBelow"));

            // The theoretical values of the listed features are copied into their measured values
            // at the end of the generator, after all points and formulas are set.
            CADSelectionGenerator.Add(new CADSelectCopyTheoToMeas(
                    basePlaneFindPoint,
                    findArtifactSidePoint1,
                    findArtifactSidePoint2,
                    findArtifactSymmetryPoint,
                    findArtifactFrontPoint,
                    offsetPoint2,
                    basePlane,
                    artifact,
                    projectedPoint,
                    featureID));

            // The generator runs after the Init pick command in CADSelectionCommands.
            cmd.CADSelectionCommands.AddRange(CADSelectionGenerator);

            var UpdateCommentsList = new CADSelectionCommands(cmd, "UpdateCommentsList");
            // The comment update acts on FeatureID, using its T3 Id.
            UpdateCommentsList.Add(new CADSelectUpdateCommentMP(featureID, featureID.T3, true));
            cmd.CADSelectionCommands.AddRange(UpdateCommentsList);

            // Automation gets cloned copies of both lists, while CADSelectionCommands holds the
            // original instances.
            cmd.CADSelectionAutomationCommands.AddRange(CADSelectionGenerator.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(UpdateCommentsList.CloneList());

            cmd.DefineDrawCommandsInDialog.Clear();

            // This outer condition closes at the last CADSelectEndif, so nothing is drawn in
            // contact mode.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
            // The four circles cover each PlusBaseDiameter band at each of Height1 and Height2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, artifact, "Cylinder1PlusBaseDiameter", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, artifact, "Cylinder1PlusBaseDiameter", "Height2", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, artifact, "Cylinder2PlusBaseDiameter", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, artifact, "Cylinder2PlusBaseDiameter", "Height2", Color.Yellow));
            // The height-offset circles, MinusFromAbove in yellow and MinusFromBelow in green, are
            // drawn only when MeasurementTypeOptTact is 2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, artifact, "MinusFromAbove", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, artifact, "MinusFromBelow", Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, artifact, "Cylinder2", "Height1", "Height2", System.Drawing.Color.Orange));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            // Measured points are drawn only when ShowMeasuredPoints is set, using the PointSizeMP
            // and tolerance Ids from Init.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", System.Drawing.Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            // A third clone of the comment updates ends the draw list, after the final
            // CADSelectEndif, so it is not under the draw conditions.
            cmd.DefineDrawCommandsInDialog.AddRange(UpdateCommentsList.CloneList());
        }
    }
}
