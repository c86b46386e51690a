/*
 * Sets up a command object that measures a cylindrical artifact standing on a base plane. It
 * registers default parameters and helper features, builds an execution script, adds CAD-selection
 * generators and adds dialog drawing commands. Init clears the datatype list, adds the user-facing
 * defaults and a click-selection circle, and installs one circle-picking prompt. StrategyInit
 * appends the strategy datatypes, resolves them back by id and then builds every command list from
 * those objects. The lists share state only through datatype ids: generator formulas fill values
 * such as PlaneSafeDistance or TheoCenterWithThickness, and execution steps later read them by the
 * same id. MeasurementTypeOptTact == 1 selects the contact-probing branch; any other value runs
 * the scan branch.
 */
using System;
using System.Collections.Generic;
using CytaVik.QuataBex;
using CytaVik.Toolkit.Command.CommandData;
using System.Drawing;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Holds no fields. Both methods work only on the command passed in: Init works on the concrete
    /// type, and StrategyInit, being static, works on the interface.
    /// </summary>
    class VWLB : IInit
    {
        /// <summary>
        /// Clears the datatype list and all three CAD selection lists before filling them, so a
        /// second call rebuilds them from these defaults instead of adding to them.
        /// </summary>
        public void Init(QuataBex cmd)
        {
            // Clearing first drops every datatype registered earlier, so StrategyInit's datatypes
            // remain only if StrategyInit runs after this method.
            cmd.InternalDatatypes.Clear();
            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "FEATURE_TEMPLATE",
                Value = "LB.xml"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "FEATURE_IDPREFIX",
                Value = "LB"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "CounterName",
                Value = "VWMP"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ACTIVEALIGNMENTNAME",
                Value = ""
            });

            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "NumberOfIDs",
                Value = 1
            });

            // The default 1 turns on both the approach move before the base-plane probe and the
            // retreat after the cylinder. A value of 2 keeps only the approach and 3 keeps only
            // the retreat, as the paired ExecIf conditions in StrategyInit test.
            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "AvoidanceMove",
                Value = 1
            });

            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "ThicknessToggle",
                Value = 1
            });

            // A value of 1 selects the contact branch of the execution script. Any other value
            // skips that branch, runs ExecScanLB, and enables the optical preview drawings in the
            // dialog.
            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "MeasurementTypeOptTact",
                Value = 1
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "MeasurementTypeDescr",
                Value = "CONTACT"
            });

            // PointCloudName through ForceComputation, together with Cylinder1, Cylinder2,
            // MeasureFromBelow and MeasureFromAbove, are handed to ExecScanLB by id in the
            // non-contact branch.
            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "PointCloudName",
                Value = ""
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "SmoothingFactor",
                Value = 0.007
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MaxDistBetweenPoints",
                Value = 1.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MaxAvgDistance",
                Value = 0.3
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "ForceComputation",
                Value = false
            });

            // Cylinder1 and Cylinder2 each pair with Height1 and Height2 to give the four yellow
            // preview circles drawn when ShowOpticalParameter is on. Cylinder2 with both heights
            // also bounds the orange segregated-points drawing.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Cylinder1",
                Value = 3
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Cylinder2",
                Value = 5
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "FromAbove",
                Value = 2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "FromBelow",
                Value = 2
            });

            // These start values are replaced whenever the generator formulas run. MinusFromAbove
            // becomes -(length - FromAbove), MinusFromBelow becomes -(FromBelow +
            // ArtifactBaseHeight), and the two Measure values become their negations.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MinusFromAbove",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MinusFromBelow",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MeasureFromAbove",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MeasureFromBelow",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Height1",
                Value = 2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Height2",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "ShowOpticalParameter",
                Value = false
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "ShowMeasuredPoints",
                Value = false
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "HasUserClickedOnCAD",
                Value = false
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Zero",
                Value = 0.0
            });

            // This is the retreat distance along TheoVector from LastArtifactPoint after the
            // cylinder measurement, used when AvoidanceMove is 1 or 3.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "TopSafeDistance",
                Value = 10
            });

            // PointSizeMP, PlusTolMP and MinusTolMP feed the green measured-point drawing. That
            // drawing appears only when ShowMeasuredPoints is set and the mode is not contact.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "PointSizeMP",
                Value = 1.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "PlusTolMP",
                Value = 0.1
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MinusTolMP",
                Value = 0.1
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "SingleClickSelection",
                Value = true
            });

            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "MultiClickCounter",
                Value = 1
            });

            // The circle shares the TheoCenter, TheoVector, MeasCenter and MeasVector ids with the
            // rest of the strategy, so a pick that sets them sets the values StrategyInit's steps
            // and formulas read. Only the two diameters get ClickSelect_ ids of their own.
            CircleInfo selectCircle = new CircleInfo()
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

            // The same instance goes into the datatype list and into the selection prompt below.
            cmd.InternalDatatypes.Add(selectCircle);
            // The RMeas and symmetry datatype sets are appended after the clear, so they are
            // rebuilt on every Init as well.
            cmd.InternalDatatypes.AddDatatypesRMeas();
            cmd.InternalDatatypes.AddDatatypesSymmetrical();
            // Runs after the last Add, as StrategyInit also does before it looks datatypes up by
            // id.
            cmd.AddInternalDatatypes();

            // Leaves the selection list holding one entry, the blue circle prompt. StrategyInit
            // appends its generators after that entry without clearing.
            cmd.CADSelectionCommands.Clear();
            cmd.CADSelectionCommands.Add(new CADSelectCircle(selectCircle, "Please select circle", Color.Blue));

            // Both automation lists are emptied here. StrategyInit refills only
            // CADSelectionAutomationCommands, so the update list stays empty.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationUpdateCommands.Clear();

            // StrategyInit reads ARTIFACT_INFO's ids and its GetCylinderInfo result to build the
            // middle cylinder, the top circle and the measuring steps.
            cmd.ARTIFACT_INFO.Type.Value = "ZYLINDER";
            cmd.ARTIFACT_INFO.MeasureBasePlane.Value = true;
        }

        /// <summary>
        /// Appends datatypes without clearing them. It clears only ExecutionCommands and
        /// DefineDrawCommandsInDialog before refilling them, and it appends to CADSelectionCommands
        /// and CADSelectionAutomationCommands. The order is fixed: register datatypes, call
        /// AddInternalDatatypes, resolve objects by id, then build the command lists from those
        /// objects.
        /// </summary>
        public static void StrategyInit(IQuataBex cmd)
        {
            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "SINGLECLICK",
                Value = 5
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Zero",
                Value = 0.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "TopSafeDistance",
                Value = 10
            });

            // Set by the formula TheoCenter + ActlThickness * TheoVector. For example, center
            // (10,0,0), vector (0,0,1) and thickness 1.5 give (10,0,1.5).
            cmd.InternalDatatypes.Add(new DataPoint()
            {
                Id = "TheoCenterWithThickness",
                Value = new Toolkit.MathTools.Point3()
            });

            cmd.InternalDatatypes.Add(new DataPoint()
            {
                Id = "ArtifactTopTheoCoord",
                Value = new Toolkit.MathTools.Point3()
            });

            // Declared without a value. It is the reference direction for every point generator
            // here and both vectors of the ALIGN4/ALIGN5 step.
            cmd.InternalDatatypes.Add(new DataPoint()
            {
                Id = "ZeroAngleVector"
            });

            // The generator recomputes ArtifactCounterClockwise as !FeatureCounterClockwise, so
            // the default false yields true, matching its start value. The find ring and the
            // artifact cylinder points use ArtifactCounterClockwise; the measuring ring, the top
            // ring and the middle cylinder use FeatureCounterClockwise.
            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "FeatureCounterClockwise",
                Value = false
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "ArtifactCounterClockwise",
                Value = true
            });

            // Passed with SHANKPOINT1 or SHANKPOINT2 to both side-point shank measurements.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "ShankOffset",
                Value = 10.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "PlusTol_D",
                Value = 0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MinusTol_D",
                Value = 0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "PlusTol_L",
                Value = 0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MinusTol_L",
                Value = 0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "LongSpacer",
                Value = 0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "ShortSpacer",
                Value = 0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "ShortDepth",
                Value = 0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Distance",
                Value = 0
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "CA_CCW",
                Value = ""
            }); 

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "FromAbove",
                Value = 2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "FromBelow",
                Value = 2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MinusFromAbove",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MinusFromBelow",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MeasureFromAbove",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MeasureFromBelow",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Cylinder1PlusBaseDiameter",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Cylinder2PlusBaseDiameter",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Height1",
                Value = 2
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Height2",
                Value = -2
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "ShowOpticalParameter",
                Value = false
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "HasUserClickedOnCAD",
                Value = false
            });

            // FeatureID is created only when the lookup returns null, so an existing one keeps its
            // tolerance and dimension ids; every other datatype here is added unconditionally. It
            // is the reported result: the script opens and closes its label with it and fills it
            // from ProjectedPoint or from the cylinder.
            if (cmd.GetBaseDatatypeFromID("FeatureID") == null)
                cmd.InternalDatatypes.Add(new MeasurePointInfo()
                {
                    Name = "LB",
                    Id = "FeatureID",
                    Skip = "Skip",
                    ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0.0 },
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
                    CounterOffset = new DataInteger() { Id = "CounterOffset", Value = 0 },
                    Color = "Color"
                });

            // Reuses the artifact's coordinate, vector, diameter, length, clearance and
            // start-angle ids, so it lies on the same nominal cylinder. It differs in taking one
            // level of 3 points over a 180-degree span, with zero thickness. Its generated hits 0,
            // 1 and 2 become the two side points and the front point.
            cmd.InternalDatatypes.Add(new CylinderInfo()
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
                NumberOfPointsPerLevel = new DataInteger()
                {
                    Id = "ArtifactMiddleNumberOfPoints",
                    Value = 3
                },
                NumberOfLevels = new DataInteger()
                {
                    Id = "ArtifactMiddleNumLevels",
                    Value = 1
                },
                ActualThickness = new DataDouble() { Id = "Zero", Value = 0.0 },
                TopClearanceDistance = cmd.ARTIFACT_INFO.TopClearanceDistance,
                BottomClearanceDistance = cmd.ARTIFACT_INFO.BottomClearanceDistance,
                CounterClockwise = new DataBool() { Id = "FeatureCounterClockwise" },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                SpanAngle = new DataDouble()
                {
                    Id = "ArtifactMiddleSpanAngle",
                    Value = 180.0
                }
            });

            // Has diameter id Zero and is centered at TheoCenter. It serves as the center for the
            // base-plane point rings, whose spacing comes from the spacer id given to each
            // generator: FindBaseSpacer for finding, MeasureBaseSpacer for measuring.
            cmd.InternalDatatypes.Add(new CircleInfo()
            {
                Name = "TempCircle1",
                Id = "BaseCircle",
                ActualThickness = new DataDouble() { Id = "Zero", Value = 0.0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "Zero",
                MeasCoord = "BaseCircleMeasCoord",
                MeasVector = "BaseCircleMeasVector",
                MeasDiameter = "BaseCircleMeasDiameter",
                Depth = new DataDouble() { Id = "Zero", Value = 0.0 },
                NumberOfPoints = new DataInteger()
                {
                    Id = "BaseCircleNumPoints",
                    Value = 3
                },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                SpanAngle = cmd.ARTIFACT_INFO.SpanAngle,
                CounterClockwise = new DataBool() { Id = "FeatureCounterClockwise" },
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            // Formulas set its coordinate and vector ids to the artifact's far end, and its
            // diameter ids are the artifact's own. For example, coord (0,0,0), vector (0,0,1) and
            // length 20 give TopCircleTheoCoord (0,0,20).
            cmd.InternalDatatypes.Add(new CircleInfo()
            {
                Name = "TempCircle2",
                Id = "TopCircle",
                ActualThickness = new DataDouble() { Id = "Zero", Value = 0.0 },
                TheoCoord = "TopCircleTheoCoord",
                TheoVector = "TopCircleTheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = cmd.ARTIFACT_INFO.TheoDiameter.Id,
                MeasCoord = "TopCircleMeasCoord",
                MeasVector = "TopCircleMeasVector",
                MeasDiameter = cmd.ARTIFACT_INFO.MeasDiameter.Id,
                Depth = new DataDouble() { Id = "Zero", Value = 0.0 },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                NumberOfPoints = new DataInteger()
                {
                    Id = "TopCircleNumPoints",
                    Value = 3
                },
                CounterClockwise = new DataBool() { Id = "FeatureCounterClockwise" },
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            // Probed at points generated around TopCircle with TopPlaneSpacer (-2). Its measured
            // vector and point define ALIGN11 to ALIGN13.
            cmd.InternalDatatypes.Add(new PlaneInfo()
            {
                Name = "TempPlane1",
                Id = "TopPlane",
                ActualThickness = new DataDouble() { Id = "Zero", Value = 0.0 },
                TheoCoord = "ArtifactTopTheoCoord",
                TheoVector = cmd.ARTIFACT_INFO.TheoVector,
                ReportVector = "TheoReportVector",
                NumberOfPoints = new DataInteger()
                {
                    Id = "TopPlaneNumPoints",
                    Value = 3
                },
                CounterClockwise = "FeatureCounterClockwise",
                MeasCoord = "TopPlaneMeasCoord",
                MeasVector = "TopPlaneMeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            // Unlike the other helper features, it carries the real ActlThickness id rather than
            // Zero. Both rings around BaseCircle are generated onto it, and its hits seed
            // BasePlaneFindPoint, FirstPlanePoint and LastArtifactPoint.
            cmd.InternalDatatypes.Add(new PlaneInfo()
            {
                Name = "TempPlane2",
                Id = "BasePlane",
                ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0.0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                NumberOfPoints = new DataInteger()
                {
                    Id = "BasePlaneNumPoints",
                    Value = 3
                },
                CounterClockwise = "FeatureCounterClockwise",
                MeasCoord = "BasePlaneMeasCoord",
                MeasVector = "BasePlaneMeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            cmd.InternalDatatypes.Add(new MeasurePointInfo(
                "TempPoint1",
                "BasePlaneFindPoint"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo(
                "TempPoint2",
                "FindArtifactSidePoint1"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo(
                "TempPoint3",
                "FindArtifactSidePoint2"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo(
                "TempPoint4",
                "FindArtifactFrontPoint"));

            cmd.InternalDatatypes.Add(new BasicPointInfo(
                "TempPoint5",
                "FindArtifactSymmetryPoint"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo(
                "TempPoint6",
                "ProjectedPoint"));

            // These hold names for the extra points of the two shank measurements, not the points
            // themselves.
            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "SHANKPOINT1",
                Value = "TempPoint7"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "SHANKPOINT2",
                Value = "TempPoint8"
            });

            cmd.InternalDatatypes.Add(new BasicPointInfo(
                "TempPoint9",
                "OffsetPoint1"));

            cmd.InternalDatatypes.Add(new BasicPointInfo(
                "TempPoint10",
                "OffsetPoint2"));

            cmd.InternalDatatypes.Add(new BasicPointInfo(
                "TempPoint100",
                "FirstPlanePoint"));

            cmd.InternalDatatypes.Add(new BasicPointInfo(
                "TempPoint101",
                "LastArtifactPoint"));

            // True by default, so the find sequence runs inside the contact branch: base-plane
            // probe, side and front points, then the top plane. With false, the contact branch
            // goes straight to the base-plane measurement with circular moves.
            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = QuataBex.FIND_ARTIFACT,
                Value = true
            });

            // SafeDistance and the spacer values are inputs to formulas. FindBaseSpacer =
            // ArtifactBaseRadius + FindSpacer gives 10 + 5 = 15, and MeasureBaseSpacer =
            // ArtifactBaseRadius + BasePlaneSpacer gives 10 + 3 = 13, matching the start values
            // here.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "SafeDistance",
                Value = 9.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "PlaneSafeDistance",
                Value = 30.0
            });

            // Recomputed as ArtifactTheoLength + TopClearanceDistance. The script uses it as the
            // approach distance along TheoVector from the base-plane find point and from
            // FirstPlanePoint.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "PlaneClearanceDistance",
                Value = 10.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "FindSpacer",
                Value = 5.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "TopPlaneSpacer",
                Value = -2.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "BasePlaneSpacer",
                Value = 3.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "ArtifactBaseRadius",
                Value = 10.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MeasureBaseSpacer",
                Value = 13.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "FindBaseSpacer",
                Value = 15.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "TopClearanceDistance",
                Value = 1.0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "BottomClearanceDistance",
                Value = 1.0
            });

            // ORIGINALCS, ALIGNRMEAS and ALIGN1 to ALIGN16 map step ids to distinct temporary
            // alignment names. Each alignment step in the script uses its own name, and ORIGINALCS
            // is recalled at the end.
            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ORIGINALCS",
                Value = "TempAlign0"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGNRMEAS",
                Value = "TempAlign100"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN1",
                Value = "TempAlign1"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN2",
                Value = "TempAlign2"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN3",
                Value = "TempAlign3"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN4",
                Value = "TempAlign4"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN5",
                Value = "TempAlign5"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN6",
                Value = "TempAlign6"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN7",
                Value = "TempAlign7"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN8",
                Value = "TempAlign8"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN9",
                Value = "TempAlign9"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN10",
                Value = "TempAlign10"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN11",
                Value = "TempAlign11"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN12",
                Value = "TempAlign12"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN13",
                Value = "TempAlign13"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN14",
                Value = "TempAlign14"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN15",
                Value = "TempAlign15"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN16",
                Value = "TempAlign16"
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Prehit",
                Value = -1
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Retract",
                Value = -1
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "ActlThickness",
                Value = 0
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "ArtifactBaseHeight",
                Value = 0
            });

            // Comes after every Add and before the lookups below, which resolve the objects by id.
            cmd.AddInternalDatatypes();

            // The artifact cylinder as GetCylinderInfo returns it. Cylinder measurement, scan,
            // projection, thickness removal and the preview drawings all take this object.
            CylinderInfo ART_INFO = cmd.ARTIFACT_INFO.GetCylinderInfo();
            CylinderInfo ARTIFACT_MIDDLE = cmd.GetBaseDatatypeFromID("ARTIFACT_MIDDLE") as CylinderInfo;
            cmd.GetBaseDatatypeFromID("ClickSelect_ID");
            CircleInfo BaseCircle = cmd.GetBaseDatatypeFromID("BaseCircle") as CircleInfo;
            CircleInfo TopCircle = cmd.GetBaseDatatypeFromID("TopCircle") as CircleInfo;
            PlaneInfo TopPlane = cmd.GetBaseDatatypeFromID("TopPlane") as PlaneInfo;
            PlaneInfo BasePlane = cmd.GetBaseDatatypeFromID("BasePlane") as PlaneInfo;
            // Helper points are fetched with _ID appended to the id given to their constructor.
            // For a missing id the lookup yields null, as the FeatureID check relies on, and the
            // as-cast also gives null for another type. Later accesses such as
            // BasePlaneFindPoint.TheoCoord would then throw, so renames must keep both strings in
            // step.
            MeasurePointInfo BasePlaneFindPoint = cmd.GetBaseDatatypeFromID("BasePlaneFindPoint_ID") as MeasurePointInfo;
            MeasurePointInfo FindArtifactSidePoint1 = cmd.GetBaseDatatypeFromID("FindArtifactSidePoint1_ID") as MeasurePointInfo;
            MeasurePointInfo FindArtifactSidePoint2 = cmd.GetBaseDatatypeFromID("FindArtifactSidePoint2_ID") as MeasurePointInfo;
            MeasurePointInfo FindArtifactFrontPoint = cmd.GetBaseDatatypeFromID("FindArtifactFrontPoint_ID") as MeasurePointInfo;
            BasicPointInfo FindArtifactSymmetryPoint = cmd.GetBaseDatatypeFromID("FindArtifactSymmetryPoint_ID") as BasicPointInfo;
            BasicPointInfo OffsetPoint1 = cmd.GetBaseDatatypeFromID("OffsetPoint1_ID") as BasicPointInfo;
            BasicPointInfo OffsetPoint2 = cmd.GetBaseDatatypeFromID("OffsetPoint2_ID") as BasicPointInfo;
            BasicPointInfo LastArtifactPoint = cmd.GetBaseDatatypeFromID("LastArtifactPoint_ID") as BasicPointInfo;
            BasicPointInfo FirstPlanePoint = cmd.GetBaseDatatypeFromID("FirstPlanePoint_ID") as BasicPointInfo;
            MeasurePointInfo ProjectedPoint = cmd.GetBaseDatatypeFromID("ProjectedPoint_ID") as MeasurePointInfo;
            MeasurePointInfo FeatureID = cmd.GetBaseDatatypeFromID("FeatureID") as MeasurePointInfo;

            #region Execution
            // The script is rebuilt from scratch. The ExecIf, ExecElse and ExecEndif entries form
            // nested blocks that have to stay balanced when steps are added or moved.
            cmd.ExecutionCommands.Clear();

            // Opens the label that ExecLabelEnd closes at the end, so every step in between
            // belongs to FeatureID.
            cmd.ExecutionCommands.Add(new ExecLabelStart(FeatureID));

            #region Avoidance
            // Only in contact mode are AvoidanceMove and FIND_ARTIFACT declared as variables; both
            // are tested by conditions later in the contact branch.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable(QuataBex.FIND_ARTIFACT));
            cmd.ExecutionCommands.Add(new ExecEndif());
            #endregion Avoidance

            // Saved before any RMeas or alignment step, so ExecRecallCS can return to it before
            // FeatureID is built.
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));
            // Opens the contact block, which runs through the cylinder measurement and the retreat
            // moves. Its ExecEndif is the one after the AvoidanceMove == 3 block.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1"));

            #region Basic Alignment
            //Moves to Theo Center
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));

            //Aligns only X and Y using the Theo Vector of the Cylinder
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", ART_INFO.TheoVector, ART_INFO.MeasVector));

            //Rotates to yield the zero angle in X, which is 0,0,1
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN4", "ALIGN5", "ZeroAngleVector", "ZeroAngleVector"));

            //Adds Theo Thickness on Final Position
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0"));
            // With ActlThickness 0 the formula would give TheoCenter itself, where ALIGN1 already
            // placed the origin, so the step runs only for a non-zero thickness.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN6", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());
            #endregion Basic Alignment
            #region Creation and Alignment of Base Plane

            // AvoidanceMove 1 or 2 adds an approach to PlaneSafeDistance along TheoVector from the
            // base-plane find point before that point is probed.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // A second contact test nested in the first, wrapping the FIND_ARTIFACT block. Its
            // ExecEndif follows the one that closes FIND_ARTIFACT.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecIf(QuataBex.FIND_ARTIFACT, true));

            //Measures the Base Plane
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(BasePlaneFindPoint));

            #region Define the X axis of the Coordinate system real measured from the Base Plane and getting the Artifact Side Points
            // The origin moves to the measured base-plane point. Each side and front point after
            // this is approached with a FindSpacer move along its own vector before it is probed.
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN7", BasePlaneFindPoint));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlaneFindPoint.TheoCoord, BasePlaneFindPoint.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactSidePoint1.TheoCoord, FindArtifactSidePoint1.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePointWithShank(FindArtifactSidePoint1, "SHANKPOINT1", "ShankOffset"));
            // OffsetPoint1 is the side hit shifted by -0.5 times the diameter, matching the CAD
            // formula for its nominal. For a diameter of 8, OffsetPoint1TheoCenter moves 4 units
            // against OffsetPoint1TheoVector. ALIGN8 then takes this point as origin.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(OffsetPoint1, FindArtifactSidePoint1, ART_INFO.TheoDiameter.Id, -0.5));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8", OffsetPoint1));
            #endregion Define the X axis of the Coordinate system real measured from the Base Plane and getting the Artifact Side Points

            #region Define the Y axis of the Coordinate system real measured from the Artifact cylinder Y axis and getting the Artifact Front Point
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactSidePoint1.TheoCoord, FindArtifactSidePoint1.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactFrontPoint.TheoCoord, FindArtifactFrontPoint.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactSidePoint2.TheoCoord, FindArtifactSidePoint2.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePointWithShank(FindArtifactSidePoint2, "SHANKPOINT2", "ShankOffset"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactSidePoint2.TheoCoord, FindArtifactSidePoint2.TheoVector, "Zero", "FindSpacer"));
            // The symmetry point built from the two side hits becomes the ALIGN9 origin before the
            // front point is probed.
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(FindArtifactSidePoint1, FindArtifactSidePoint2, FindArtifactSymmetryPoint, false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN9", FindArtifactSymmetryPoint));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactFrontPoint.TheoCoord, FindArtifactFrontPoint.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(FindArtifactFrontPoint));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactFrontPoint.TheoCoord, FindArtifactFrontPoint.TheoVector, "Zero", "FindSpacer"));
            // OffsetPoint2 is derived from the front hit in the same way OffsetPoint1 is derived
            // from the side hit, and ALIGN10 takes it as origin.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(OffsetPoint2, FindArtifactFrontPoint, ART_INFO.TheoDiameter.Id, -0.5));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN10", OffsetPoint2));
            #endregion Define the Y axis of the Coordinate system real measured from the Artifact cylinder Y axis and getting the Artifact Front Point

            #region Define the Z axis of the Coordinate system real measured from the plane
            // Moves clear by PlaneClearanceDistance along TheoVector before the top plane is
            // probed. ALIGN11 to ALIGN13 then align the frame to the measured top plane's vector
            // and point.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneClearanceDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePlane(TopPlane));
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN11", "ALIGN12", TopPlane));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN13", TopPlane));
            cmd.ExecutionCommands.Add(new ExecEndif()); // QuataBex.FIND_ARTIFACT
            cmd.ExecutionCommands.Add(new ExecEndif()); // MeasurementTypeOptTact == Contact
            #endregion Define the Z axis of the Coordinate system real measured from the plane

            // Runs in contact mode whether or not the find sequence ran. The base plane is
            // measured on the MeasureBaseSpacer ring, approached from FirstPlanePoint, and ALIGN14
            // to ALIGN16 set the frame used for the cylinder.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FirstPlanePoint.TheoCoord, "TheoVector", "Zero", "PlaneClearanceDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePlaneWithCircularMoves(BasePlane));
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN14", "ALIGN15", BasePlane));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN16", BasePlane));
            #region Measurement
            cmd.ExecutionCommands.Add(new ExecMeasureCylinder(ART_INFO));
            // ProjectedPoint is the intersection of the measured base plane with the cylinder. In
            // contact mode, FeatureID is cast from it after the frame is restored.
            cmd.ExecutionCommands.Add(new ExecConstIntersectionPlaneLine(ProjectedPoint, BasePlane, ART_INFO));

            // AvoidanceMove 1 or 3 adds a retreat to TopSafeDistance along TheoVector from
            // LastArtifactPoint.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(LastArtifactPoint.TheoCoord, "TheoVector", "Zero", "TopSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(LastArtifactPoint.TheoCoord, "TheoVector", "Zero", "TopSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            #endregion Measurement

            cmd.ExecutionCommands.Add(new ExecEndif()); // MeasurementTypeOptTact == Contact
            #endregion Creation and Alignment of Base Plane

            // In the non-contact branch, every argument after ART_INFO is a datatype id, so the
            // scan gets whatever values those ids hold, including the MeasureFrom values the
            // formulas set.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact != 1"));

            cmd.ExecutionCommands.Add(new ExecScanLB(
                     ART_INFO,
                     "PointCloudName",
                     "SmoothingFactor",
                     "MaxDistBetweenPoints",
                     "MaxAvgDistance",
                     "ForceComputation",
                     "Cylinder1",
                     "Cylinder2",
                     "MeasureFromBelow",
                     "MeasureFromAbove"
                     ));

            cmd.ExecutionCommands.Add(new ExecEndif());

            #region Restore CS and show results
            // The recall precedes the FeatureID steps, so the cast or thickness removal runs in
            // the saved frame rather than ALIGN16.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));
            // Contact mode takes FeatureID from ProjectedPoint; the other modes derive it from
            // ART_INFO with the thickness removed.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(FeatureID, ProjectedPoint));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecConstRemoveThicknessFromPoint(FeatureID, ART_INFO));
            cmd.ExecutionCommands.Add(new ExecEndif());
            #endregion Restore

            // Output, dimension and label end follow the mode branch, so they run in both modes.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(FeatureID));
            cmd.ExecutionCommands.Add(new ExecDimension(FeatureID));
            cmd.ExecutionCommands.Add(new ExecLabelEnd(FeatureID));
            #endregion Execution

            #region CAD Selection Generators
            // Added after the AddInternalDatatypes call, unlike the other datatypes of this
            // method.
            cmd.InternalDatatypes.Add(new StringList()
            {
                Id = "FeatureProbings",
                Items = new SerializableList<string>()
            });

            // Built once, then appended to CADSelectionCommands and cloned into
            // CADSelectionAutomationCommands. Order matters because later entries read hits and
            // values that earlier entries set.
            var CADSelectionGenerator = new CADSelectionCommands(cmd, "CADSelectionGenerator");

            CADSelectionGenerator.Add(new CADSelectUpdateStandardPart());

            // Formulas are strings over datatype ids. This one fills TheoCenterWithThickness for
            // the ALIGN6 step, and the next keeps ArtifactCounterClockwise opposite to
            // FeatureCounterClockwise.
            CADSelectionGenerator.Add(new CADSelectFormula("TheoCenterWithThickness = TheoCenter +  ( ActlThickness * TheoVector )"));
            CADSelectionGenerator.Add(new CADSelectFormula("ArtifactCounterClockwise=!FeatureCounterClockwise"));
            CADSelectionGenerator.Add(new CADSelectFormula("FindBaseSpacer=ArtifactBaseRadius+FindSpacer"));

            // The first ring on BasePlane is generated around BaseCircle at FindBaseSpacer. Its
            // hit 0 is copied to BasePlaneFindPoint next, before the second ring at
            // MeasureBaseSpacer is generated for the same plane.
            CADSelectionGenerator.Add(new CADSelectGPlanePointsAroundCircle2(
                    BaseCircle,
                    BasePlane,
                    "FindBaseSpacer",
                    "ZeroAngleVector",
                    BaseCircle.StartAngle.Id,
                    BaseCircle.SpanAngle.Id,
                    "ArtifactCounterClockwise",
                    null,
                    "ActlThickness"

            ));

            CADSelectionGenerator.Add(
                new CADSelectGCopyHitToPoint(BasePlane, 0, BasePlaneFindPoint)
                );

            // BasePlane's measured point and vector start as TheoCenter and TheoVector.
            CADSelectionGenerator.Add(new CADSelectFormula("BasePlaneMeasCoord=TheoCenter"));
            CADSelectionGenerator.Add(new CADSelectFormula("BasePlaneMeasVector=TheoVector"));

            // If the three points are spread over the 180-degree span, hits 0 and 2 lie opposite
            // each other and hit 1 lies between them, matching the side, side and front copies
            // below.
            CADSelectionGenerator.Add(new CADSelectGPointsOnCylinder(ARTIFACT_MIDDLE,
                                                "ZeroAngleVector",
                                                null,
                                                ARTIFACT_MIDDLE.StartAngle.Id,
                                                ARTIFACT_MIDDLE.SpanAngle.Id,
                                                "FeatureCounterClockwise",
                                                true));

            CADSelectionGenerator.Add(
                new CADSelectGCopyHitToPoint(ARTIFACT_MIDDLE, 0, FindArtifactSidePoint1)
                );
            CADSelectionGenerator.Add(
                new CADSelectGCopyHitToPoint(ARTIFACT_MIDDLE, 2, FindArtifactSidePoint2)
                );

            CADSelectionGenerator.Add(
                new CADSelectGCopyHitToPoint(ARTIFACT_MIDDLE, 1, FindArtifactFrontPoint)
                );

            // The offset points start as copies of the side and front points. The two formulas
            // after this then shift each by half a diameter against its own vector.
            CADSelectionGenerator.Add(new CADSelectCopyPoint(FindArtifactSidePoint1, OffsetPoint1));
            CADSelectionGenerator.Add(new CADSelectCopyPoint(FindArtifactFrontPoint, OffsetPoint2));

            CADSelectionGenerator.Add(new CADSelectFormula("OffsetPoint1TheoCenter -= OffsetPoint1TheoVector * (" + ART_INFO.TheoDiameter.Id + " * 0.5)"));
            CADSelectionGenerator.Add(new CADSelectFormula("OffsetPoint2TheoCenter -= OffsetPoint2TheoVector * (" + ART_INFO.TheoDiameter.Id + " * 0.5)"));

            // Built by concatenating ARTIFACT_INFO's ids, so the formula follows whatever ids
            // ARTIFACT_INFO carries.
            CADSelectionGenerator.Add(new CADSelectFormula(TopCircle.TheoCoord + " = " + cmd.ARTIFACT_INFO.TheoCoord + " + (" +
                        cmd.ARTIFACT_INFO.TheoVector + " * " + "(" + cmd.ARTIFACT_INFO.TheoLength.Id + ")" + ")"));

            CADSelectionGenerator.Add(new CADSelectFormula(TopCircle.TheoVector + " = " + cmd.ARTIFACT_INFO.TheoVector));

            // The top-plane ring is generated around TopCircle at TopPlaneSpacer with no span id,
            // using TopCircle's point count.
            CADSelectionGenerator.Add(new CADSelectGPlanePointsAroundCircle2(
                    TopCircle,
                    TopPlane,
                    "TopPlaneSpacer",
                    "ZeroAngleVector",
                    TopCircle.StartAngle.Id,
                    null,
                    "FeatureCounterClockwise",
                    TopCircle.NumberOfPoints.Id
            ));


            // Gives 10 + 3 = 13 with the defaults, recomputed right before the measuring ring uses
            // it.
            CADSelectionGenerator.Add(new CADSelectFormula("MeasureBaseSpacer=ArtifactBaseRadius+BasePlaneSpacer"));

            CADSelectionGenerator.Add(new CADSelectGPlanePointsAroundCircle2(
                    BaseCircle,
                    BasePlane,
                    "MeasureBaseSpacer",
                    "ZeroAngleVector",
                    BaseCircle.StartAngle.Id,
                    BaseCircle.SpanAngle.Id,
                    "FeatureCounterClockwise",
                    BaseCircle.NumberOfPoints.Id
            ));

            // Nominal points on the artifact cylinder itself, generated in the
            // ArtifactCounterClockwise direction.
            CADSelectionGenerator.Add(new CADSelectGPointsOnCylinder(ART_INFO,
                    "ZeroAngleVector",
                    null,
                    ART_INFO.StartAngle.Id,
                    ART_INFO.SpanAngle.Id,
                    "ArtifactCounterClockwise",
                    true));

            // Both copies take hits from BasePlane after its second ring, so they come from the
            // measuring ring. FirstPlanePoint is the approach for the circular-move plane
            // measurement, and LastArtifactPoint is the start of the final retreat.
            CADSelectionGenerator.Add(
                new CADSelectGCopyHitToPoint(BasePlane, 0, FirstPlanePoint)
                );
            CADSelectionGenerator.Add(
                new CADSelectGCopyHitToPoint(BasePlane, -1, LastArtifactPoint)
                );

            // With SafeDistance 9, TopClearanceDistance 1 and a length of 20, these give
            // PlaneSafeDistance 29 and PlaneClearanceDistance 21.
            CADSelectionGenerator.Add(new CADSelectFormula("PlaneSafeDistance = SafeDistance + ArtifactTheoLength"));
            CADSelectionGenerator.Add(new CADSelectFormula("PlaneClearanceDistance = ArtifactTheoLength + TopClearanceDistance"));

            // With length 20, FromAbove 2, FromBelow 2 and base height 0, these give
            // MinusFromAbove -18, MinusFromBelow -2, MeasureFromAbove 18 and MeasureFromBelow 2.
            CADSelectionGenerator.Add(new CADSelectFormula("MinusFromAbove=-(" + ART_INFO.TheoLength.Id + "-FromAbove)"));
            CADSelectionGenerator.Add(new CADSelectFormula("MinusFromBelow=-(FromBelow+ArtifactBaseHeight)"));

            CADSelectionGenerator.Add(new CADSelectFormula("MeasureFromAbove=-MinusFromAbove"));
            CADSelectionGenerator.Add(new CADSelectFormula("MeasureFromBelow=-MinusFromBelow"));
            // The pin's measured values are its nominal ones until a run replaces them, as VWLD's.
            CADSelectionGenerator.Add(new CADSelectCopyTheoToMeas(ART_INFO));

            // The generators land after the circle prompt Init installed, since this list is not
            // cleared here.
            cmd.CADSelectionCommands.AddRange(CADSelectionGenerator);

            var CADSelectionUpdateList = new CADSelectionCommands(cmd, "UpdateCommentsList");
            // The FeatureID comment update from its T3 id is kept in its own list, so the same
            // sequence can be appended to selection, automation and dialog drawing.
            CADSelectionUpdateList.Add(new CADSelectUpdateCommentMP(FeatureID, FeatureID.T3));
            cmd.CADSelectionCommands.AddRange(CADSelectionUpdateList);

            // Automation receives CloneList results of the same two lists, so it runs the
            // generator and comment-update sequence in the same order.
            cmd.CADSelectionAutomationCommands.AddRange(CADSelectionGenerator.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(CADSelectionUpdateList.CloneList());
            #endregion CAD Selection

            #region DefineDrawCommandsInDialog
            // The drawing list is rebuilt here. CADSelectIf and CADSelectEndif nest the same way
            // as the execution conditions.
            cmd.DefineDrawCommandsInDialog.Clear();

            // Everything up to the final CADSelectEndif draws only outside contact mode.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));

            // Four yellow circles, one for each pairing of Cylinder1 or Cylinder2 with Height1 or
            // Height2; the defaults are 3 and 5 with 2 and -2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE",
                cmd.RelativeMeasurementKeys,
                ART_INFO, "Cylinder1", "Height1", color: Color.Yellow));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE",
                cmd.RelativeMeasurementKeys,
                ART_INFO, "Cylinder1", "Height2", color: Color.Yellow));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE",
                cmd.RelativeMeasurementKeys,
                ART_INFO, "Cylinder2", "Height1", color: Color.Yellow));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE",
                cmd.RelativeMeasurementKeys,
                ART_INFO, "Cylinder2", "Height2", color: Color.Yellow));

            // Height circles at MinusFromAbove in yellow and MinusFromBelow in green; with the
            // example above they sit at -18 and -2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE",
                cmd.RelativeMeasurementKeys,
                ART_INFO, "MinusFromAbove", color: Color.Yellow));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE",
                cmd.RelativeMeasurementKeys,
                ART_INFO, "MinusFromBelow", color: Color.Green));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE",
                cmd.RelativeMeasurementKeys,
                ART_INFO, "Cylinder2", "Height1", "Height2", color: Color.Orange));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            #region ShowMeasuredPoints
            // Nested inside the non-contact condition, so measured points show only when both
            // conditions hold.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP",
                        "PlusTolMP",
                        "MinusTolMP", color: Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            #endregion

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            // Appended outside every condition, so the comment update also runs in contact mode.
            cmd.DefineDrawCommandsInDialog.AddRange(CADSelectionUpdateList.CloneList());
            #endregion DefineDrawCommandsInDialog
        }
    }
}
