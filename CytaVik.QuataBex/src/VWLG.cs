/*
 * Sets up a measurement command for a cylindrical artifact by filling the command's lists of named
 * values, geometry descriptors, execution steps, CAD selection steps and dialog draw steps. Init
 * empties the internal datatype list, registers default values and the click-selected circle, and
 * sets the artifact type. StrategyInit appends more values and geometry, looks several back up by
 * Id, and then builds the execution script, the CAD selection and automation lists, and the dialog
 * drawing list. Values are linked mostly by string Id: formulas, If conditions and commands name
 * the same Ids, so renaming an Id in one place breaks every step that refers to it. StrategyInit
 * looks up ClickSelect_ID, which in this file only Init registers.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    internal class VWLG : IInit
    {
        /// <summary>
        /// Registers the defaults the dialog works with and resets the CAD selection and update
        /// lists. After this call the command's artifact descriptor is marked as a cylinder, and
        /// its base plane is not measured.
        /// </summary>
        public void Init(QuataBex cmd)
        {
            // Starts from an empty list, so any datatypes registered before this call are dropped
            // rather than merged with the ones below.
            cmd.InternalDatatypes.Clear();
            // FEATURE_TEMPLATE holds the template file name; it is kept in a local only to be
            // added on the next line.
            var FEATURETEMPLATE = new DataString
            {
                Id = "FEATURE_TEMPLATE",
                Value = "LG.xml"
            };
            cmd.InternalDatatypes.Add(FEATURETEMPLATE);

            // FEATURE_IDPREFIX and CounterName are string values the command reads by Id; the
            // prefix matches the Name given to FeatureID in StrategyInit.
            cmd.InternalDatatypes.Add(new DataString { Id = "FEATURE_IDPREFIX", Value = "LG" });
            cmd.InternalDatatypes.Add(new DataString { Id = "CounterName", Value = "DALSARIX" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ACTIVEALIGNMENTNAME", Value = "" });
            // NumberOfIDs starts at 1 and RMEASTYPE at 0. RMEASTYPE is also the selector passed to
            // ExecRMeas2 and to every relative-measure draw command in StrategyInit.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "NumberOfIDs", Value = 1 });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "RMEASTYPE", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString { Id = "RELATIVEMEASUREFEATURE", Value = "" });
            cmd.InternalDatatypes.Add(new DataString { Id = "RELATIVEMEASUREFEATUREX", Value = "" });
            cmd.InternalDatatypes.Add(new DataString { Id = "RELATIVEMEASUREFEATUREY", Value = "" });
            cmd.InternalDatatypes.Add(new DataString { Id = "RELATIVEMEASUREFEATUREZ", Value = "" });
            // The three ShowRMeas flags start off, so the relative-measure parts are hidden until
            // something sets them.
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowRMeas", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowRMeasSingle", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowRMeasMulti", Value = false });

            // AvoidanceMove 1 makes the execution script retreat both before and after measuring.
            // Value 2 retreats only before and 3 only after, as the ExecIf pairs in StrategyInit
            // show.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "AvoidanceMove", Value = 1 });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "ThicknessToggle", Value = 1 });
            // MeasurementTypeOptTact is the switch every execution branch and the dialog draw
            // block test. Value 1 selects the probing path, and any other value selects the
            // ExecScanLB path. Its default 1 is paired with the description CONTACT.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 });
            cmd.InternalDatatypes.Add(new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT" });
            // Cylinder1 and Cylinder2 are the two diameters, and Height1 and Height2 are the two
            // heights, that the dialog uses to draw reference circles. The FromAbove and FromBelow
            // values feed the formulas that StrategyInit adds to derive MinusFromAbove,
            // MinusFromBelow and the MeasureFrom values.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1", Value = 3 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2", Value = 5 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromAbove", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelow", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromAbove", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromBelow", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromAbove", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromBelow", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height1", Value = 2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height2", Value = -2 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "HasUserClickedOnCAD", Value = false });

            // These set the size and tolerance band used to draw measured points. They are passed
            // by Id to CADSelectDrawMeasuredPointsCop, which runs only when ShowMeasuredPoints is
            // true.
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowMeasuredPoints", Value = false });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PointSizeMP", Value = 1.0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTolMP", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTolMP", Value = 0.1 });

            // Single-click selection starts on, with the multi-click counter at 1.
            cmd.InternalDatatypes.Add(new DataBool { Id = "SingleClickSelection", Value = true });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MultiClickCounter", Value = 1 });

            // The circle descriptor is kept in a local because the same instance is both
            // registered as a datatype and handed to CADSelectCircle below. Its Theo and Meas
            // fields are Ids of other datatypes, not values.
            var DKClickSelectCircleInfo = new CircleInfo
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

            cmd.InternalDatatypes.Add(DKClickSelectCircleInfo);

            // The relative-measure and symmetry datatypes are appended before AddInternalDatatypes
            // is called.
            cmd.InternalDatatypes.AddDatatypesRMeas();

            // Symmetrical
            cmd.InternalDatatypes.AddDatatypesSymmetrical();

            // Called once the list is complete. StrategyInit likewise calls it only after its own
            // additions.
            cmd.AddInternalDatatypes();

            // Clearing first means the circle prompt is the only CAD selection command left after
            // Init. StrategyInit later appends to this list without clearing it.
            cmd.CADSelectionCommands.Clear();
            cmd.CADSelectionCommands.Add(new CADSelectCircle(DKClickSelectCircleInfo, "Please select circle", System.Drawing.Color.Blue));

            // The automation, automation-update and version-update lists are emptied here, and
            // StrategyInit refills the automation list.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationUpdateCommands.Clear();
            cmd.DefineVersionUpdateCommands.Clear();

            // Sets the artifact type string on the shared artifact descriptor, whose Ids
            // StrategyInit reuses for ARTIFACT_MIDDLE, TopCircle and the execution steps.
            cmd.ARTIFACT_INFO.Type.Value = "ZYLINDER";
            cmd.ARTIFACT_INFO.MeasureBasePlane.Value = false;
        }

        /// <summary>
        /// Builds the probing strategy. It appends helper values and temporary geometry to the
        /// internal datatypes, registers them, and fetches them back by Id. It then rebuilds
        /// ExecutionCommands and extends CADSelectionCommands, CADSelectionAutomationCommands and
        /// DefineDrawCommandsInDialog from those objects. Because InternalDatatypes is not cleared
        /// here, everything is added on top of what is already in that list.
        /// </summary>
        public static void StrategyInit(IQuataBex cmd)
        {
            cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK", Value = 5 });

            // Zero is referenced by Id wherever a command needs a zero distance, depth or
            // diameter, for example as the third argument of every ExecMovePointInDistance.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Zero", Value = 0 });

            // TheoCenterWithThickness starts at the origin and is filled by a CAD formula. The
            // execution script moves the coordinate system to it only when ActlThickness is not 0.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "TheoCenterWithThickness", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint { Id = "ArtifactTopTheoCoord", Value = new CytaVik.Toolkit.MathTools.Point3() });
            // TopArtifactOffset defaults to 25, but the CAD formula for it overwrites this with
            // ArtifactTheoLength plus ArtifactBaseHeight plus ActlThickness.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TopArtifactOffset", Value = 25 });
            cmd.InternalDatatypes.Add(new DataPoint { Id = "GP1_THEO_COORD", Value = new CytaVik.Toolkit.MathTools.Point3(0, 0, 0) });
            cmd.InternalDatatypes.Add(new DataPoint { Id = "GP1_THEO_VECTOR", Value = new CytaVik.Toolkit.MathTools.Point3(0, 0, 1) });
            cmd.InternalDatatypes.Add(new DataPoint { Id = "GP1_MEAS_COORD", Value = new CytaVik.Toolkit.MathTools.Point3(0, 0, 0) });
            cmd.InternalDatatypes.Add(new DataPoint { Id = "GP1_MEAS_VECTOR", Value = new CytaVik.Toolkit.MathTools.Point3(0, 0, 1) });

            // ZeroAngleVector has no value set here. It is the reference direction passed to every
            // point generator and to the second nearest-axis alignment.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "ZeroAngleVector" });
            // ArtifactCounterClockwise defaults to the opposite of FeatureCounterClockwise, and
            // the formula ArtifactCounterClockwise=!FeatureCounterClockwise keeps that relation
            // after any change.
            cmd.InternalDatatypes.Add(new DataBool { Id = "FeatureCounterClockwise", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ArtifactCounterClockwise", Value = true });

            // ShankOffset is passed by Id to both ExecMeasurePointWithShank steps.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShankOffset", Value = 10 });

            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTol_D", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTol_D", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTol_L", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTol_L", Value = 0 });

            cmd.InternalDatatypes.Add(new DataDouble { Id = "LongSpacer", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortSpacer", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortDepth", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Distance", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString { Id = "CA_CCW", Value = "" });

            // FeatureID is added only if no datatype with that Id exists yet, so an existing one
            // is kept and is the one fetched into FEATURE below.
            if (cmd.GetBaseDatatypeFromID("FeatureID") == null)
            {
                // Every member except ActualThickness and CounterOffset names another datatype by
                // Id, so FeatureID shares TheoCenter, TheoVector, MeasCenter and Color with the
                // click-selected circle.
                cmd.InternalDatatypes.Add(new MeasurePointInfo
                {
                    Name = "LG",
                    Id = "FeatureID",
                    Skip = "Skip",
                    ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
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

            // ARTIFACT_MIDDLE reuses the artifact's coordinate, vector, diameter, length,
            // clearance and start-angle Ids, so it describes the same cylinder. It differs in
            // having one level of 3 points over a 180 span. The CAD step reads its hits 0, 1 and 2
            // as side, front and side points.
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
                ActualThickness = new DataDouble { Id = "Zero", Value = 0 },
                TopClearanceDistance = cmd.ARTIFACT_INFO.TopClearanceDistance,
                BottomClearanceDistance = cmd.ARTIFACT_INFO.BottomClearanceDistance,
                CounterClockwise = new DataBool { Id = "FeatureCounterClockwise" },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                SpanAngle = new DataDouble { Id = "ArtifactMiddleSpanAngle", Value = 180 }
            });

            // BaseCircle sits at TheoCenter with diameter Id Zero and is neither shown nor drawn.
            // It only seeds the points for BasePlane, placed at the FindBaseSpacer distance around
            // it.
            cmd.InternalDatatypes.Add(new CircleInfo
            {
                Name = "TempCircle1",
                Id = "BaseCircle",
                ActualThickness = new DataDouble { Id = "Zero", Value = 0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "Zero",
                MeasCoord = "BaseCircleMeasCoord",
                MeasVector = "BaseCircleMeasVector",
                MeasDiameter = "BaseCircleMeasDiameter",
                Depth = new DataDouble { Id = "Zero", Value = 0 },
                NumberOfPoints = new DataInteger { Id = "BaseCircleNumPoints", Value = 3 },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                SpanAngle = cmd.ARTIFACT_INFO.SpanAngle,
                CounterClockwise = new DataBool { Id = "FeatureCounterClockwise" },
                IsVisibleInDialog = false,
                IsDrawable = false,
            });

            // TopCircle takes the artifact's diameter but its own coordinate and vector Ids, which
            // CAD formulas set to the top end of the artifact axis. It uses
            // ArtifactCounterClockwise, the opposite direction to BaseCircle.
            cmd.InternalDatatypes.Add(new CircleInfo
            {
                Name = "TempCircle2",
                Id = "TopCircle",
                ActualThickness = new DataDouble { Id = "Zero", Value = 0 },
                TheoCoord = "TopCircleTheoCoord",
                TheoVector = "TopCircleTheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = cmd.ARTIFACT_INFO.TheoDiameter.Id,
                MeasCoord = "TopCircleMeasCoord",
                MeasVector = "TopCircleMeasVector",
                MeasDiameter = cmd.ARTIFACT_INFO.MeasDiameter.Id,
                Depth = new DataDouble { Id = "Zero", Value = 0 },
                StartAngle = cmd.ARTIFACT_INFO.StartAngle,
                NumberOfPoints = new DataInteger { Id = "TopCircleNumPoints", Value = 3 },
                CounterClockwise = new DataBool { Id = "ArtifactCounterClockwise" },
                IsVisibleInDialog = false,
                IsDrawable = false,
            });

            // TopPlane borrows the artifact vector and the ArtifactTopTheoCoord position. Its
            // measured coordinate and vector are first set equal to the theoretical ones by CAD
            // formulas, then replaced when ExecMeasurePlane runs.
            cmd.InternalDatatypes.Add(new PlaneInfo
            {
                Name = "TempPlane1",
                Id = "TopPlane",
                ActualThickness = new DataDouble { Id = "Zero", Value = 0 },
                TheoCoord = "ArtifactTopTheoCoord",
                TheoVector = cmd.ARTIFACT_INFO.TheoVector,
                ReportVector = "TheoReportVector",
                NumberOfPoints = new DataInteger { Id = "TopPlaneNumPoints", Value = 3 },
                CounterClockwise = "FeatureCounterClockwise",
                MeasCoord = "TopPlaneMeasCoord",
                MeasVector = "TopPlaneMeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
            });

            // BasePlane is the only temporary geometry that carries ActlThickness instead of Zero
            // as its thickness.
            cmd.InternalDatatypes.Add(new PlaneInfo
            {
                Name = "TempPlane2",
                Id = "BasePlane",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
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

            // Each helper point is registered under the given Id, and the lookups below fetch them
            // with an _ID suffix added, for example BasePlaneFindPoint_ID.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint1", "BasePlaneFindPoint"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint2", "FindArtifactSidePoint1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint3", "FindArtifactSidePoint2"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint4", "FindArtifactFrontPoint"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint5", "FindArtifactSymmetryPoint"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint6", "ProjectedPoint1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint7", "ProjectedPoint2"));
            // SHANKPOINT1 and SHANKPOINT2 hold point names as strings. They are passed by Id to
            // the two shank measurements of the side points.
            cmd.InternalDatatypes.Add(new DataString { Id = "SHANKPOINT1", Value = "TempPoint8" });
            cmd.InternalDatatypes.Add(new DataString { Id = "SHANKPOINT2", Value = "TempPoint9" });
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint10", "OffsetPoint1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint11", "OffsetPoint2"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint100", "FirstArtifactPoint"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint101", "LastArtifactPoint"));

            // Finding the artifact starts enabled. When tactile mode is on, this flag gates the
            // whole side and front probing block of the execution script.
            cmd.InternalDatatypes.Add(new DataBool { Id = QuataBex.FIND_ARTIFACT, Value = true });
            // SafeDistance and TopClearanceDistance are base values. CAD formulas add
            // ArtifactTheoLength to them to get PlaneSafeDistance and PlaneClearanceDistance, so
            // the 30 and 10 here are replaced once a length is known.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SafeDistance", Value = 9 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlaneSafeDistance", Value = 30 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlaneClearanceDistance", Value = 10 });

            // FindSpacer, TopPlaneSpacer and BasePlaneSpacer are offsets. FindBaseSpacer =
            // ArtifactBaseRadius + FindSpacer = 10 + 5 = 15, and MeasureBaseSpacer = 10 + 3 = 13,
            // so the defaults below already equal the formula results.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FindSpacer", Value = 5 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TopPlaneSpacer", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "BasePlaneSpacer", Value = 3 });

            cmd.InternalDatatypes.Add(new DataDouble { Id = "ArtifactBaseRadius", Value = 10 });

            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureBaseSpacer", Value = 13 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FindBaseSpacer", Value = 15 });

            cmd.InternalDatatypes.Add(new DataDouble { Id = "TopClearanceDistance", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "BottomClearanceDistance", Value = 1 });

            // ORIGINALCS names the alignment saved before the first coordinate change and recalled
            // after the last.
            cmd.InternalDatatypes.Add(new DataString { Id = "ORIGINALCS", Value = "TempAlign0" });

            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" });

            // Each ALIGN value names a separate temporary alignment, so every coordinate system
            // step in the script writes to its own name.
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

            cmd.InternalDatatypes.Add(new DataDouble { Id = "Prehit", Value = -1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Retract", Value = -1 });

            // ActlThickness 0 skips the move to TheoCenterWithThickness, and it also makes
            // TheoCenterWithThickness equal to TheoCenter.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ActlThickness", Value = 0 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ArtifactBaseHeight", Value = 0 });

            // These Ids and values repeat the ones Init registers, and they add the two
            // PlusBaseDiameter values.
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

            // Registration happens before the lookups below, which read these datatypes back by
            // Id.
            cmd.AddInternalDatatypes();

            var ARTIFACT_INFO = cmd.ARTIFACT_INFO.GetCylinderInfo();
            // The casts with as give null for a missing Id or a different type, and a later member
            // access on such a result throws NullReferenceException.
            var ARTIFACT_MIDDLE = cmd.GetBaseDatatypeFromID("ARTIFACT_MIDDLE") as CylinderInfo;
            var ClickSelect_ID = cmd.GetBaseDatatypeFromID("ClickSelect_ID") as CircleInfo;
            var BaseCircle = cmd.GetBaseDatatypeFromID("BaseCircle") as CircleInfo;
            var TopCircle = cmd.GetBaseDatatypeFromID("TopCircle") as CircleInfo;
            var TopPlane = cmd.GetBaseDatatypeFromID("TopPlane") as PlaneInfo;
            var BasePlane = cmd.GetBaseDatatypeFromID("BasePlane") as PlaneInfo;
            var BasePlaneFindPoint = cmd.GetBaseDatatypeFromID("BasePlaneFindPoint_ID") as MeasurePointInfo;
            var FindArtifactSidePoint1 = cmd.GetBaseDatatypeFromID("FindArtifactSidePoint1_ID") as MeasurePointInfo;
            var FindArtifactSidePoint2 = cmd.GetBaseDatatypeFromID("FindArtifactSidePoint2_ID") as MeasurePointInfo;
            var FindArtifactFrontPoint = cmd.GetBaseDatatypeFromID("FindArtifactFrontPoint_ID") as MeasurePointInfo;
            var FindArtifactSymmetryPoint = cmd.GetBaseDatatypeFromID("FindArtifactSymmetryPoint_ID") as BasicPointInfo;
            var OffsetPoint1 = cmd.GetBaseDatatypeFromID("OffsetPoint1_ID") as BasicPointInfo;
            var OffsetPoint2 = cmd.GetBaseDatatypeFromID("OffsetPoint2_ID") as BasicPointInfo;
            var FirstArtifactPoint = cmd.GetBaseDatatypeFromID("FirstArtifactPoint_ID") as BasicPointInfo;
            var LastArtifactPoint = cmd.GetBaseDatatypeFromID("LastArtifactPoint_ID") as BasicPointInfo;
            var PROJECTED1 = cmd.GetBaseDatatypeFromID("ProjectedPoint1_ID") as MeasurePointInfo;
            var PROJECTED2 = cmd.GetBaseDatatypeFromID("ProjectedPoint2_ID") as MeasurePointInfo;
            var FEATURE = cmd.GetBaseDatatypeFromID("FeatureID") as MeasurePointInfo;

            #region ExecutionCommands ...........................................
            // ExecutionCommands is rebuilt from scratch. Each ExecIf must be matched by an
            // ExecEndif, and the blocks nest in the order they are added.
            cmd.ExecutionCommands.Clear();
            cmd.ExecutionCommands.Add(new ExecLabelStart(FEATURE));
            // In tactile mode the AvoidanceMove and FIND_ARTIFACT values are defined as variables
            // of the executed program before any branch tests them.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));

            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable(QuataBex.FIND_ARTIFACT));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The current coordinate system is saved here so that ExecRecallCS can restore it
            // after all the ALIGN changes, before FEATURE is constructed.
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

            // This tactile block stays open until the ExecEndif after the post-measurement
            // avoidance moves, and it contains the nested ActlThickness, avoidance and find
            // blocks.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // The origin moves to TheoCenter, then two alignments turn the axes to the nearest
            // axis of the artifact vector and of ZeroAngleVector.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", ARTIFACT_INFO.TheoVector, ARTIFACT_INFO.MeasVector));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN4", "ALIGN5", "ZeroAngleVector", "ZeroAngleVector"));


            // Move to TheoCenter + Thickness
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN6", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // For AvoidanceMove 1 or 2 the probe retreats along TheoVector from BasePlaneFindPoint
            // by PlaneSafeDistance before measuring. For example, with a length of 40 that is 9 +
            // 40 = 49.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());


            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // The find block opens here and closes at the first of the two ExecEndif lines after
            // ALIGN9.
            cmd.ExecutionCommands.Add(new ExecIf(QuataBex.FIND_ARTIFACT, true));
            // Each probe is wrapped by moves to FindSpacer along the point's own vector, so the
            // probe approaches and leaves every point from the same side.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactSidePoint1.TheoCoord, FindArtifactSidePoint1.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePointWithShank(FindArtifactSidePoint1, "SHANKPOINT1", "ShankOffset"));
            // OffsetPoint1 is side point 1 shifted by -0.5 times the artifact diameter, the same
            // half-diameter shift that the CAD formula applies to its theoretical position.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(OffsetPoint1, FindArtifactSidePoint1, ARTIFACT_INFO.TheoDiameter.Id, -0.5));

            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN7", OffsetPoint1));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactSidePoint1.TheoCoord, FindArtifactSidePoint1.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactFrontPoint.TheoCoord, FindArtifactFrontPoint.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactSidePoint2.TheoCoord, FindArtifactSidePoint2.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePointWithShank(FindArtifactSidePoint2, "SHANKPOINT2", "ShankOffset"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactSidePoint2.TheoCoord, FindArtifactSidePoint2.TheoVector, "Zero", "FindSpacer"));

            // The point between the two measured side points becomes the origin of ALIGN8, so the
            // front point is probed after the coordinate system has been moved between the sides.
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(FindArtifactSidePoint1, FindArtifactSidePoint2, FindArtifactSymmetryPoint, false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8", FindArtifactSymmetryPoint));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactFrontPoint.TheoCoord, FindArtifactFrontPoint.TheoVector, "Zero", "FindSpacer"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(FindArtifactFrontPoint));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(FindArtifactFrontPoint.TheoCoord, FindArtifactFrontPoint.TheoVector, "Zero", "FindSpacer"));
            // The front point gets the same half-diameter offset, and ALIGN9 moves the origin to
            // the result.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(OffsetPoint2, FindArtifactFrontPoint, ARTIFACT_INFO.TheoDiameter.Id, -0.5));

            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN9", OffsetPoint2));

            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());

            // This clearance move goes along TheoVector by ArtifactTheoLength +
            // TopClearanceDistance, so it depends on the artifact length. For example, 40 + 1 =
            // 41.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneClearanceDistance"));
            // The top plane is measured, its vector is aligned with ALIGN10 and ALIGN11, and the
            // origin is moved onto it with ALIGN12.
            cmd.ExecutionCommands.Add(new ExecMeasurePlane(TopPlane));
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN10", "ALIGN11", TopPlane));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN12", TopPlane));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneClearanceDistance"));
            // The cylinder measurement comes after the top plane, so
            // ExecConstIntersectionPlaneLine can intersect the measured top plane with the
            // measured cylinder to give PROJECTED1.
            cmd.ExecutionCommands.Add(new ExecMeasureCylinder(ARTIFACT_INFO));
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN13", "ALIGN14", ARTIFACT_INFO));
            cmd.ExecutionCommands.Add(new ExecConstIntersectionPlaneLine(PROJECTED1, TopPlane, ARTIFACT_INFO));

            // Values 1 and 3 retreat after measuring. With the earlier pair this gives: 1 before
            // and after, 2 before only, 3 after only, and any other value neither.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(BasePlaneFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecEndif());
            // The non-tactile path replaces all probing with one ExecScanLB. It reads the two
            // diameters and the MeasureFromBelow and MeasureFromAbove distances by Id.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact != 1", false));
            cmd.ExecutionCommands.Add(new ExecScanLB(ARTIFACT_INFO,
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

            // The recall undoes every ALIGN change, so FEATURE is built in the coordinate system
            // that was active at the start.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // In tactile mode FEATURE is PROJECTED1 moved by -1 times TopArtifactOffset. With
            // length 40, base height 0 and thickness 0 that is 40 back along the offset direction.
            // Otherwise the thickness is removed from the scanned cylinder.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(FEATURE, PROJECTED1, "TopArtifactOffset", -1));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecConstRemoveThicknessFromPoint(FEATURE, ARTIFACT_INFO));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Output and dimensioning come last, and they are closed by the label end that pairs
            // with ExecLabelStart at the top.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(FEATURE));
            cmd.ExecutionCommands.Add(new ExecDimension(FEATURE));

            cmd.ExecutionCommands.Add(new ExecLabelEnd(FEATURE));

            // FeatureProbings is added after AddInternalDatatypes has already run.
            cmd.InternalDatatypes.Add(new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() });
            #endregion
            #region CADSelectionCommands ........................................
            // These steps compute the theoretical positions of all helper geometry from CAD data.
            // The list is appended to CADSelectionCommands, and its CloneList entries go into the
            // automation list.
            CADSelectionCommands automation_CADSelectionCommands = new CADSelectionCommands(cmd, "CADSelectionGenerator");

            automation_CADSelectionCommands.Add(new CADSelectUpdateStandardPart());
            // ArtifactCounterClockwise is recomputed as the negation of FeatureCounterClockwise,
            // and FindBaseSpacer is recomputed before the base plane points that use it are
            // generated.
            automation_CADSelectionCommands.Add(new CADSelectFormula("TheoCenterWithThickness = TheoCenter +  ( ActlThickness * TheoVector )"));
            automation_CADSelectionCommands.Add(new CADSelectFormula("ArtifactCounterClockwise=!FeatureCounterClockwise"));
            automation_CADSelectionCommands.Add(new CADSelectFormula("FindBaseSpacer=ArtifactBaseRadius+FindSpacer"));
            // BasePlane points are placed around BaseCircle at the FindBaseSpacer distance with
            // ArtifactCounterClockwise, and hit 0 becomes BasePlaneFindPoint. That point is the
            // anchor of every retreat and clearance move in the execution script.
            automation_CADSelectionCommands.Add(new CADSelectGPlanePointsAroundCircle2(BaseCircle, BasePlane, "FindBaseSpacer", "ZeroAngleVector", BaseCircle.StartAngle.Id, BaseCircle.SpanAngle.Id, "ArtifactCounterClockwise", null, "ActlThickness"));
            automation_CADSelectionCommands.Add(new CADSelectGCopyHitToPoint(BasePlane, 0, BasePlaneFindPoint));

            // BasePlane's measured coordinate and vector start equal to the theoretical TheoCenter
            // and TheoVector.
            automation_CADSelectionCommands.Add(new CADSelectFormula("BasePlaneMeasCoord=TheoCenter"));
            automation_CADSelectionCommands.Add(new CADSelectFormula("BasePlaneMeasVector=TheoVector"));

            // Points on ARTIFACT_MIDDLE are generated before hits 0, 2 and 1 are copied, so the
            // copies read the freshly generated positions. Hits 0 and 2 become the side points and
            // hit 1 the front point.
            automation_CADSelectionCommands.Add(new CADSelectGPointsOnCylinder(ARTIFACT_MIDDLE, "ZeroAngleVector", (string)null, ARTIFACT_MIDDLE.StartAngle.Id, ARTIFACT_MIDDLE.SpanAngle.Id, "FeatureCounterClockwise", true));
            automation_CADSelectionCommands.Add(new CADSelectGCopyHitToPoint(ARTIFACT_MIDDLE, 0, FindArtifactSidePoint1));
            automation_CADSelectionCommands.Add(new CADSelectGCopyHitToPoint(ARTIFACT_MIDDLE, 2, FindArtifactSidePoint2));
            automation_CADSelectionCommands.Add(new CADSelectGCopyHitToPoint(ARTIFACT_MIDDLE, 1, FindArtifactFrontPoint));

            // The offset points start as copies of side point 1 and the front point and are then
            // moved against their vectors by half the diameter. For example, a diameter of 20,
            // point (10,0,5) and vector (1,0,0) give (0,0,5).
            automation_CADSelectionCommands.Add(new CADSelectCopyPoint(FindArtifactSidePoint1, OffsetPoint1, false));
            automation_CADSelectionCommands.Add(new CADSelectCopyPoint(FindArtifactFrontPoint, OffsetPoint2, false));
            automation_CADSelectionCommands.Add(new CADSelectFormula("OffsetPoint1TheoCenter -= OffsetPoint1TheoVector * (" + ARTIFACT_INFO.TheoDiameter.Id + " * 0.5)"));
            automation_CADSelectionCommands.Add(new CADSelectFormula("OffsetPoint2TheoCenter -= OffsetPoint2TheoVector * (" + ARTIFACT_INFO.TheoDiameter.Id + " * 0.5)"));

            // For example, ArtifactTheoLength 40, ArtifactBaseHeight 0 and ActlThickness 0 give
            // 40, replacing the default 25.
            automation_CADSelectionCommands.Add(new CADSelectFormula("TopArtifactOffset = ArtifactTheoLength + ArtifactBaseHeight + ActlThickness"));
            // The top circle centre is the artifact coordinate plus vector times length. For
            // example, (0,0,0) + (0,0,1) × 40 = (0,0,40), and its vector is the artifact vector.
            automation_CADSelectionCommands.Add(new CADSelectFormula(TopCircle.TheoCoord + " = " + cmd.ARTIFACT_INFO.TheoCoord + " + (" + cmd.ARTIFACT_INFO.TheoVector + " * (" + cmd.ARTIFACT_INFO.TheoLength.Id + "))"));
            automation_CADSelectionCommands.Add(new CADSelectFormula(TopCircle.TheoVector + " = " + cmd.ARTIFACT_INFO.TheoVector));
            // TopPlane points are placed around TopCircle at TopPlaneSpacer (-2). The count comes
            // from TopCircleNumPoints, and no span or thickness Id is passed.
            automation_CADSelectionCommands.Add(new CADSelectGPlanePointsAroundCircle2(TopCircle, TopPlane, "TopPlaneSpacer", "ZeroAngleVector", TopCircle.StartAngle.Id, null, "ArtifactCounterClockwise", TopCircle.NumberOfPoints.Id, null));
            automation_CADSelectionCommands.Add(new CADSelectFormula(TopPlane.MeasCoord + "=" + TopPlane.TheoCoord));
            automation_CADSelectionCommands.Add(new CADSelectFormula(TopPlane.MeasVector + "=" + TopPlane.TheoVector));

            // Points on the full artifact cylinder follow. Index 0 fills FirstArtifactPoint and
            // index -1 fills LastArtifactPoint.
            automation_CADSelectionCommands.Add(new CADSelectGPointsOnCylinder(ARTIFACT_INFO, "ZeroAngleVector", (string)null, ARTIFACT_INFO.StartAngle.Id, ARTIFACT_INFO.SpanAngle.Id, "ArtifactCounterClockwise", true));

            automation_CADSelectionCommands.Add(new CADSelectFormula("MeasureBaseSpacer=ArtifactBaseRadius+BasePlaneSpacer"));
            automation_CADSelectionCommands.Add(new CADSelectGCopyHitToPoint(ARTIFACT_INFO, 0, FirstArtifactPoint));
            automation_CADSelectionCommands.Add(new CADSelectGCopyHitToPoint(ARTIFACT_INFO, -1, LastArtifactPoint));
            // These two distances depend on ArtifactTheoLength and must be computed here, because
            // the execution script only reads them by Id.
            automation_CADSelectionCommands.Add(new CADSelectFormula("PlaneSafeDistance = SafeDistance + ArtifactTheoLength"));
            automation_CADSelectionCommands.Add(new CADSelectFormula("PlaneClearanceDistance = ArtifactTheoLength + TopClearanceDistance"));

            // With a length of 40 and FromAbove 2, MinusFromAbove is -(40 - 2) = -38. With
            // FromBelow 2 and base height 0, MinusFromBelow is -2.
            automation_CADSelectionCommands.Add(new CADSelectFormula("MinusFromAbove=-(" + ARTIFACT_INFO.TheoLength.Id + "-FromAbove)"));
            automation_CADSelectionCommands.Add(new CADSelectFormula("MinusFromBelow=-(FromBelow+ArtifactBaseHeight)"));

            // The MeasureFrom values flip the signs back, giving 38 and 2, and ExecScanLB reads
            // them.
            automation_CADSelectionCommands.Add(new CADSelectFormula("MeasureFromAbove=-" + "MinusFromAbove"));
            automation_CADSelectionCommands.Add(new CADSelectFormula("MeasureFromBelow=-" + "MinusFromBelow"));

            // AddRange appends, so anything already in CADSelectionCommands, such as the circle
            // prompt from Init, stays in front of these steps.
            cmd.CADSelectionCommands.AddRange(automation_CADSelectionCommands);

            #region Update Commands
            // The update list refreshes FEATURE's comment from its T3 Id. It is appended to
            // CADSelectionCommands, to the automation list and to the end of the dialog draw list.
            CADSelectionCommands update_CADSelectionCommands = new CADSelectionCommands(cmd, "UpdateCommentsList");
            update_CADSelectionCommands.Add(new CADSelectUpdateCommentMP(FEATURE, FEATURE.T3, true));
            cmd.CADSelectionCommands.AddRange(update_CADSelectionCommands);
            #endregion
            #region automation
            // The automation list receives the CloneList results of the generator list and then of
            // the update list, in the same order as in CADSelectionCommands.
            cmd.CADSelectionAutomationCommands.AddRange(automation_CADSelectionCommands.CloneList());

            cmd.CADSelectionAutomationCommands.AddRange(update_CADSelectionCommands.CloneList());
            #endregion
            #region not_automation

            // The draw list nests two If blocks inside one outer If, so nothing in it draws when
            // MeasurementTypeOptTact is 1.
            cmd.DefineDrawCommandsInDialog.Clear();
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));

            // These draw four reference circles, one for each pairing of Cylinder1 (3) and
            // Cylinder2 (5) with Height1 (2) and Height2 (-2). Each one is tied to RMEASTYPE and
            // the relative measurement keys.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ARTIFACT_INFO, "Cylinder1", "Height1", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ARTIFACT_INFO, "Cylinder1", "Height2", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ARTIFACT_INFO, "Cylinder2", "Height1", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ARTIFACT_INFO, "Cylinder2", "Height2", System.Drawing.Color.Yellow));

            // The two height circles mark MinusFromAbove in yellow and MinusFromBelow in green.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ARTIFACT_INFO, "MinusFromAbove", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ARTIFACT_INFO, "MinusFromBelow", System.Drawing.Color.Green));

            // Points are grouped using the Cylinder2 diameter between Height1 and Height2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE",
                                                                      cmd.RelativeMeasurementKeys,
                                                                      ARTIFACT_INFO,
                                                                      "Cylinder2",
                                                                      "Height1",
                                                                      "Height2",
                                                                      System.Drawing.Color.Orange));

            // This closes the ShowOpticalParameter block. The measured points block that follows
            // is still inside the non-tactile If.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP",
                                                                                  "PlusTolMP",
                                                                                  "MinusTolMP",
                                                                                  System.Drawing.Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // This closes the outer MeasurementTypeOptTact != 1 block.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // The update steps are added after every Endif, so they run whatever the draw
            // conditions are.
            cmd.DefineDrawCommandsInDialog.AddRange(update_CADSelectionCommands.CloneList());
            #endregion
            #endregion
        }
    }
}
