/*
 * Sets up a measurement command whose result point is derived from a cone-shaped artifact. Init
 * resets the command's datatypes and reduces CAD selection to one blue circle pick. StrategyInit
 * then appends the strategy's variables, helper geometry, an ordered execution script,
 * CAD-selection formulas and dialog draw commands. All of these refer to each other only through
 * id strings, so a formula, a geometry object and an execution step share a value only when their
 * ids match exactly. The script takes a contact branch or a scan branch, depending on
 * MeasurementTypeOptTact. It then restores the saved coordinate system and constructs the final
 * point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
  /// <summary>
  /// Only Init is reached through IInit; StrategyInit is a separate static entry that works on any
  /// IQuataBex.
  /// </summary>
  internal class VWLF : IInit
  {
    /// <summary>
    /// InternalDatatypes is cleared first, so anything registered before this call is dropped and
    /// only the defaults below remain. The clickSelectCircle instance is both registered as a
    /// datatype and handed to the CAD selection command, so both hold the same object reference.
    /// </summary>
    public void Init(QuataBex cmd)
    {
      #region "COMMAND VARIABLES"
      cmd.InternalDatatypes.Clear();

      cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_TEMPLATE", Value = "LF.xml" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_IDPREFIX", Value = "LF" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "CounterName", Value = "VWMP" });

      cmd.InternalDatatypes.Add(new DataString() { Id = "ACTIVEALIGNMENTNAME", Value = "" });
      cmd.InternalDatatypes.Add(new DataInteger() { Id = "NumberOfIDs", Value = 1 });

      // StrategyInit tests AvoidanceMove for 1, 2 and 3 inside the contact branch. 1 adds a move
      // to PlaneSafeDistance both before and after the measurement, 2 only before, and 3 only
      // after. Any other value adds none.
      cmd.InternalDatatypes.Add(new DataInteger() { Id = "AvoidanceMove", Value = 1 });
      cmd.InternalDatatypes.Add(new DataInteger() { Id = "ThicknessToggle", Value = 1 });
      // MeasurementTypeOptTact drives most branching in StrategyInit. 1 selects the contact
      // execution branch. Any other value selects the scan step and the optical dialog drawing,
      // and 2 also adds the two height circles. The default 1 agrees with the CONTACT description
      // beside it.
      cmd.InternalDatatypes.Add(new DataInteger() { Id = "MeasurementTypeOptTact", Value = 1 });
      cmd.InternalDatatypes.Add(new DataString() { Id = "MeasurementTypeDescr", Value = "CONTACT" });
      // Cylinder1, Cylinder2, FromBelow and FromAbove are passed by id to the scan step and to the
      // dialog circles. FromAbove and FromBelow also feed the MinusFrom and DiameterFrom formulas
      // built in StrategyInit.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder1", Value = 3 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder2", Value = 5 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromAbove", Value = 2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromBelow", Value = 2 });
      // MinusFromAbove and MinusFromBelow are overwritten by CAD-selection formulas in
      // StrategyInit, so these -2 defaults hold only until that generator runs.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusFromAbove", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusFromBelow", Value = -2 });

      // DiameterFromAbove, DiameterFromBelow and DiameterIncrement are likewise recomputed by
      // StrategyInit's formulas from the artifact diameters and length.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "DiameterFromAbove", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "DiameterFromBelow", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "DiameterIncrement", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MeasureFromAbove", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MeasureFromBelow", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder1PlusBaseDiameter", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder2PlusBaseDiameter", Value = -2 });
      // Height1 and Height2 are paired with Cylinder1 and Cylinder2 in four dialog circles, one
      // per combination. Height1 and Height2 also bound the cylinder used to segregate scanned
      // points.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height1", Value = 2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height2", Value = -2 });
      // ShowOpticalParameter and ShowMeasuredPoints gate dialog drawing, and StrategyInit
      // evaluates both only when MeasurementTypeOptTact is not 1.
      cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowOpticalParameter", Value = false });
      cmd.InternalDatatypes.Add(new DataBool() { Id = "HasUserClickedOnCAD", Value = false });
      cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowMeasuredPoints", Value = false });
      // PointSizeMP, PlusTolMP and MinusTolMP are passed by id to the measured-points draw
      // command.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "PointSizeMP", Value = 1.0 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "PlusTolMP", Value = 0.1 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusTolMP", Value = 0.1 });
      cmd.InternalDatatypes.Add(new DataBool() { Id = "SingleClickSelection", Value = true });
      cmd.InternalDatatypes.Add(new DataInteger() { Id = "MultiClickCounter", Value = 1 });

      // Each field holds the id of another datatype, not a value. TheoCenter, TheoVector,
      // MeasCenter and MeasVector are the same ids that StrategyInit gives to the FeatureID point
      // and to BaseCircle, so all of them name one set of shared entries.
      var clickSelectCircle = new CircleInfo()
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

      cmd.InternalDatatypes.Add(clickSelectCircle);

      cmd.InternalDatatypes.AddDatatypesRMeas();
      cmd.InternalDatatypes.AddDatatypesSymmetrical();
      cmd.AddInternalDatatypes();

      #endregion // "COMMAND VARIABLES"

      // After this reset the list holds just the circle pick with its prompt and blue colour.
      // StrategyInit appends its generator and comment-update commands after it.
      cmd.CADSelectionCommands.Clear();
      cmd.CADSelectionCommands.Add(new CADSelectCircle(clickSelectCircle, "Please select circle", Color.Blue));
      // These three lists are left empty here. Of them, StrategyInit refills only
      // CADSelectionAutomationCommands, using cloned lists.
      cmd.CADSelectionAutomationCommands.Clear();
      cmd.CADSelectionAutomationUpdateCommands.Clear();
      cmd.DefineVersionUpdateCommands.Clear();
      cmd.ARTIFACT_INFO.Type.Value = "KEGEL";
      cmd.ARTIFACT_INFO.MeasureBasePlane.Value = false;
    }

    /// <summary>
    /// InternalDatatypes and CADSelectionCommands are appended to without being cleared, so this
    /// builds on what Init left. ExecutionCommands and DefineDrawCommandsInDialog are cleared and
    /// rebuilt. The objects fetched in the lookup block are cast with as and then dereferenced
    /// without checks. Each looked-up id must therefore be registered with the expected type by
    /// then, or the first member access throws a NullReferenceException.
    /// </summary>
    public static void StrategyInit(IQuataBex cmd)
    {
      #region "LF VARIABLES"
      cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK", Value = 5 });

      // Feature 

      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Zero", Value = 0 });
      // Filled by a selection formula as TheoCenter plus ActlThickness times TheoVector. For
      // example, center (0,0,0), vector (0,0,1) and thickness 2 give (0,0,2). This is the origin
      // for ALIGN6.
      cmd.InternalDatatypes.Add(new DataPoint() { Id = "TheoCenterWithThickness", Value = new global::CytaVik.Toolkit.MathTools.Point3() });
      cmd.InternalDatatypes.Add(new DataPoint() { Id = "ArtifactTopTheoCoord", Value = new global::CytaVik.Toolkit.MathTools.Point3() });
      // Recomputed by a selection formula as ArtifactTheoLength + ArtifactBaseHeight +
      // ActlThickness. A length of 50 with base height 0 and thickness 0 replaces the default 25
      // with 50.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "TopArtifactOffset", Value = 25 });

      cmd.InternalDatatypes.Add(new DataPoint() { Id = "GP1_THEO_COORD", Value = new global::CytaVik.Toolkit.MathTools.Point3(0, 0, 0) });
      cmd.InternalDatatypes.Add(new DataPoint() { Id = "GP1_THEO_VECTOR", Value = new global::CytaVik.Toolkit.MathTools.Point3(0, 0, 1) });
      cmd.InternalDatatypes.Add(new DataPoint() { Id = "GP1_MEAS_COORD", Value = new global::CytaVik.Toolkit.MathTools.Point3(0, 0, 0) });
      cmd.InternalDatatypes.Add(new DataPoint() { Id = "GP1_MEAS_VECTOR", Value = new global::CytaVik.Toolkit.MathTools.Point3(0, 0, 1) });
      // Declared without a value. It serves as the reference vector for every point generator
      // below and for ALIGN4/ALIGN5.
      cmd.InternalDatatypes.Add(new DataPoint() { Id = "ZeroAngleVector" });

      // A formula sets ArtifactCounterClockwise to the negation of FeatureCounterClockwise, so the
      // defaults false and true already agree with it.
      cmd.InternalDatatypes.Add(new DataBool() { Id = "FeatureCounterClockwise", Value = false });
      cmd.InternalDatatypes.Add(new DataBool() { Id = "ArtifactCounterClockwise", Value = true });
      // ShankOffset is passed to both shank measurements of the side points.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShankOffset", Value = 10 });
      // MiddleRadius shifts the middle-cone points and offsets both clearance points against their
      // vectors. For example, center (10,0,0), vector (1,0,0) and radius 4 give (6,0,0). With the
      // default 0, each clearance point coincides with its side or front point.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MiddleRadius", Value = 0 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "PlusTol_D", Value = 0 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusTol_D", Value = 0 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "PlusTol_L", Value = 0 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusTol_L", Value = 0 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "LongSpacer", Value = 0 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShortSpacer", Value = 0 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShortDepth", Value = 0 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Distance", Value = 0 });
      cmd.InternalDatatypes.Add(new DataString() { Id = "CA_CCW", Value = "" });

      // An existing FeatureID entry is kept with its settings, so the result point is not
      // registered twice when another step already supplied one.
      if (cmd.GetBaseDatatypeFromID("FeatureID") == null)
      {
        // This is the result point (thePoint): the label, output, dimension and comment-update
        // steps all take it. Its T3 id feeds the comment list.
        cmd.InternalDatatypes.Add(new MeasurePointInfo()
        {
          Name = "LF",
          Id = "FeatureID",
          Skip = "Skip",
          ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0 },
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
          Color = "Color",
        });
      }

      // Reuses the ARTIFACT_INFO ids for coordinates, diameters and length, so it describes the
      // same cone. Its own counts are 3 points on 1 level over a 180-degree span. Those three hits
      // become sidePoint1 (index 0), frontPoint (index 1) and sidePoint2 (index 2).
      cmd.InternalDatatypes.Add(new ConeInfo()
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
        NumberOfPointsPerLevel = new DataInteger() { Id = "ArtifactMiddleNumberOfPoints", Value = 3 },
        NumberOfLevels = new DataInteger() { Id = "ArtifactMiddleNumLevels", Value = 1 },
        ActualThickness = new DataDouble() { Id = "Zero", Value = 0 },
        TopClearanceDistance = cmd.ARTIFACT_INFO.TopClearanceDistance,
        BottomClearanceDistance = cmd.ARTIFACT_INFO.BottomClearanceDistance,
        CounterClockwise = new DataBool() { Id = "FeatureCounterClockwise" },
        StartAngle = cmd.ARTIFACT_INFO.StartAngle,
        SpanAngle = new DataDouble() { Id = "ArtifactMiddleSpanAngle", Value = 180.0 },
      });

      // A helper circle around TheoCenter whose diameter id is Zero. Base-plane points are laid
      // around it at FindBaseSpacer. It is hidden and not drawn.
      cmd.InternalDatatypes.Add(new CircleInfo()
      {
        Name = "TempCircle1",
        Id = "BaseCircle",
        ActualThickness = new DataDouble() { Id = "Zero", Value = 0 },
        TheoCoord = "TheoCenter",
        TheoVector = "TheoVector",
        ReportVector = "TheoReportVector",
        TheoDiameter = "Zero",
        MeasCoord = "BaseCircleMeasCoord",
        MeasVector = "BaseCircleMeasVector",
        MeasDiameter = "BaseCircleMeasDiameter",
        Depth = new DataDouble() { Id = "Zero", Value = 0 },
        NumberOfPoints = new DataInteger() { Id = "BaseCircleNumPoints", Value = 3 },
        StartAngle = cmd.ARTIFACT_INFO.StartAngle,
        SpanAngle = cmd.ARTIFACT_INFO.SpanAngle,
        CounterClockwise = new DataBool() { Id = "FeatureCounterClockwise" },
        IsVisibleInDialog = false,
        IsDrawable = false,
      });

      // Formulas derive its center and vector from the artifact axis, while its diameter ids are
      // the artifact top diameter. Top-plane points are generated around it in the
      // ArtifactCounterClockwise direction.
      cmd.InternalDatatypes.Add(new CircleInfo()
      {
        Name = "TempCircle2",
        Id = "TopCircle",
        ActualThickness = new DataDouble() { Id = "Zero", Value = 0 },
        TheoCoord = "TopCircleTheoCoord",
        TheoVector = "TopCircleTheoVector",
        ReportVector = "TheoReportVector",
        TheoDiameter = cmd.ARTIFACT_INFO.TheoTopDiameter.Id,
        MeasCoord = "TopCircleMeasCoord",
        MeasVector = "TopCircleMeasVector",
        MeasDiameter = cmd.ARTIFACT_INFO.MeasTopDiameter.Id,
        Depth = new DataDouble() { Id = "Zero", Value = 0 },
        StartAngle = cmd.ARTIFACT_INFO.StartAngle,
        NumberOfPoints = new DataInteger() { Id = "TopCircleNumPoints", Value = 3 },
        CounterClockwise = new DataBool() { Id = "ArtifactCounterClockwise" },
        IsVisibleInDialog = false,
        IsDrawable = false,
      });

      // Selection formulas seed its measured coord and vector with the theoretical ones before
      // measurement. The execution script measures it and intersects it with the artifact cone.
      cmd.InternalDatatypes.Add(new PlaneInfo()
      {
        Name = "TempPlane1",
        Id = "TopPlane",
        ActualThickness = new DataDouble() { Id = "Zero", Value = 0 },
        TheoCoord = "ArtifactTopTheoCoord",
        TheoVector = cmd.ARTIFACT_INFO.TheoVector,
        ReportVector = "TheoReportVector",
        NumberOfPoints = new DataInteger() { Id = "TopPlaneNumPoints", Value = 3 },
        CounterClockwise = "FeatureCounterClockwise",
        MeasCoord = "TopPlaneMeasCoord",
        MeasVector = "TopPlaneMeasVector",
        IsVisibleInDialog = false,
        IsDrawable = false,
      });

      // Only its first generated hit is used, copied into BasePlaneFindPoint. No execution step
      // measures this plane.
      cmd.InternalDatatypes.Add(new PlaneInfo()
      {
        Name = "TempPlane2",
        Id = "BasePlane",
        ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0 },
        TheoCoord = "TheoCenter",
        TheoVector = "TheoVector",
        ReportVector = "TheoReportVector",
        NumberOfPoints = new DataInteger() { Id = "BasePlaneNumPoints", Value = 3 },
        CounterClockwise = "FeatureCounterClockwise",
        MeasCoord = "BasePlaneMeasCoord",
        MeasVector = "BasePlaneMeasVector",
        IsVisibleInDialog = false,
        IsDrawable = false,
      });

      // The lookup block finds each of these by its second argument with _ID appended. Renaming
      // one therefore requires the matching lookup string to change too.
      cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint1", "BasePlaneFindPoint"));
      cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint2", "FindArtifactSidePoint1"));
      cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint3", "FindArtifactSidePoint2"));
      cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint4", "FindArtifactFrontPoint"));
      cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint5", "FindArtifactSymmetryPoint"));
      cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint6", "ProjectedPoint1"));
      cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint7", "ProjectedPoint2"));

      // Hold the names given to the two shank measurements of the side points.
      cmd.InternalDatatypes.Add(new DataString() { Id = "SHANKPOINT1", Value = "TempPoint8" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "SHANKPOINT2", Value = "TempPoint9" });

      cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint10", "OffsetPoint1"));
      cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint11", "OffsetPoint2"));

      cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint100", "FirstArtifactPoint"));
      cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint101", "LastArtifactPoint"));

      #region "CommonDynamic"
      // Defaults to true, which enables the probing sequence that locates the artifact. It is only
      // exposed as a user variable in contact mode.
      cmd.InternalDatatypes.Add(new DataBool() { Id = QuataBex.FIND_ARTIFACT, Value = true });
      // SafeDistance feeds PlaneSafeDistance; PlaneSafeDistance and PlaneClearanceDistance hold 30
      // and 10 until the generator's formulas overwrite them.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "SafeDistance", Value = 9 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "PlaneSafeDistance", Value = 30 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "PlaneClearanceDistance", Value = 10 });
      // FindSpacer is the approach and retreat distance around each probed point. FindBaseSpacer =
      // ArtifactBaseRadius + FindSpacer gives 10 + 5 = 15, equal to its default.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "FindSpacer", Value = 5 });
      // TopPlaneSpacer is the spacer passed to the top-plane point generator.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "TopPlaneSpacer", Value = -2 });
      // MeasureBaseSpacer = ArtifactBaseRadius + BasePlaneSpacer gives 10 + 3 = 13, equal to its
      // default.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "BasePlaneSpacer", Value = 3 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "ArtifactBaseRadius", Value = 10 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MeasureBaseSpacer", Value = 13 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "FindBaseSpacer", Value = 15 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "TopClearanceDistance", Value = 1 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "BottomClearanceDistance", Value = 1 });
      #endregion // "CommonDynamic"

      #region "RMeasDynamic"
      // ORIGINALCS names the coordinate system saved before any alignment and recalled at the end.
      // Each ALIGN id gives one alignment step its own named slot.
      cmd.InternalDatatypes.Add(new DataString() { Id = "ORIGINALCS", Value = "TempAlign0" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGNRMEAS", Value = "TempAlign100" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN1", Value = "TempAlign1" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN2", Value = "TempAlign2" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN3", Value = "TempAlign3" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN4", Value = "TempAlign4" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN5", Value = "TempAlign5" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN6", Value = "TempAlign6" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN7", Value = "TempAlign7" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN8", Value = "TempAlign8" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN9", Value = "TempAlign9" });

      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN10", Value = "TempAlign10" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN11", Value = "TempAlign11" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN12", Value = "TempAlign12" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN13", Value = "TempAlign13" });
      cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN14", Value = "TempAlign14" });

      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Prehit", Value = -1 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Retract", Value = -1 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "ActlThickness", Value = 0 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "ArtifactBaseHeight", Value = 0 });

      // Same ids and defaults as those registered in Init.
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder1", Value = 3 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder2", Value = 5 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusFromAbove", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusFromBelow", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "DiameterIncrement", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "DiameterFromAbove", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "DiameterFromBelow", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder1PlusBaseDiameter", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder2PlusBaseDiameter", Value = -2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height1", Value = 2 });
      cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height2", Value = -2 });
      // Called once all datatypes above are in the list and before the lookup block reads them
      // back by id.
      cmd.AddInternalDatatypes();
      #endregion // "RMeasDynamic"

      #region "Cast ID to Object"

      // vector is the artifact cone itself; vec is the ARTIFACT_MIDDLE cone registered above.
      var vector = cmd.ARTIFACT_INFO.GetConeInfo();
      var vec = cmd.GetBaseDatatypeFromID("ARTIFACT_MIDDLE") as ConeInfo;
      var sc = cmd.GetBaseDatatypeFromID("ClickSelect_ID") as CircleInfo;
      var circle1 = cmd.GetBaseDatatypeFromID("BaseCircle") as CircleInfo;
      var circle2 = cmd.GetBaseDatatypeFromID("TopCircle") as CircleInfo;
      var topPlane = cmd.GetBaseDatatypeFromID("TopPlane") as PlaneInfo;
      var basePlane = cmd.GetBaseDatatypeFromID("BasePlane") as PlaneInfo;
      cmd.GetBaseDatatypeFromID("GP1_ID");
      var baseFindPoint = cmd.GetBaseDatatypeFromID("BasePlaneFindPoint_ID") as MeasurePointInfo;
      var sidePoint1 = cmd.GetBaseDatatypeFromID("FindArtifactSidePoint1_ID") as MeasurePointInfo;
      var sidePoint2 = cmd.GetBaseDatatypeFromID("FindArtifactSidePoint2_ID") as MeasurePointInfo;
      var frontPoint = cmd.GetBaseDatatypeFromID("FindArtifactFrontPoint_ID") as MeasurePointInfo;
      var symmetryPoint = cmd.GetBaseDatatypeFromID("FindArtifactSymmetryPoint_ID") as BasicPointInfo;
      var clearPoint1 = cmd.GetBaseDatatypeFromID("OffsetPoint1_ID") as BasicPointInfo;
      var clearPoint2 = cmd.GetBaseDatatypeFromID("OffsetPoint2_ID") as BasicPointInfo;
      var firstPoint = cmd.GetBaseDatatypeFromID("FirstArtifactPoint_ID") as BasicPointInfo;
      var lastPoint = cmd.GetBaseDatatypeFromID("LastArtifactPoint_ID") as BasicPointInfo;
      var projectedPointTmp1 = cmd.GetBaseDatatypeFromID("ProjectedPoint1_ID") as MeasurePointInfo;
      var projectedPointTmp2 = cmd.GetBaseDatatypeFromID("ProjectedPoint2_ID") as MeasurePointInfo;
      var thePoint = cmd.GetBaseDatatypeFromID("FeatureID") as MeasurePointInfo;
      #endregion // "Cast ID to Object"

      // Execution order is the list order. ExecLabelStart and ExecLabelEnd bracket the whole
      // script for thePoint, and every ExecIf needs a matching ExecEndif.
      cmd.ExecutionCommands.Clear();
      cmd.ExecutionCommands.Add(new ExecLabelStart(thePoint));

      #region "DYNAMIC"
      // AvoidanceMove and the find-artifact flag are offered as user variables only in contact
      // mode.
      cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1",false));
      cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
      cmd.ExecutionCommands.Add(new ExecDefineVariable(QuataBex.FIND_ARTIFACT));
      cmd.ExecutionCommands.Add(new ExecEndif());
      #endregion // "DYNAMIC"

      // The current coordinate system is saved before the RMeas step and before any alignment. It
      // is recalled before the result point is constructed.
      cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));
      cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

      #region "Create Alignments"
      // Opens the contact-only block. It spans the alignments, avoidance moves, probing, plane and
      // cone measurement, and is closed by the last ExecEndif before the scan branch.
      cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1",false));
      // ALIGN1 puts the origin at TheoCenter. ALIGN2/ALIGN3 align to the nearest axis from the
      // theoretical and measured vectors, and ALIGN4/ALIGN5 do the same with ZeroAngleVector.
      cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));
      cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", "TheoVector", "MeasVector"));
      cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN4", "ALIGN5", "ZeroAngleVector", "ZeroAngleVector"));

      // A thickness-shifted origin is added only when ActlThickness is non-zero.
      cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
      cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN6", "TheoCenterWithThickness", true));
      cmd.ExecutionCommands.Add(new ExecEndif());
      #endregion // "Create Alignments"

      // Moves before measurement: value 1 or 2 moves to PlaneSafeDistance above the base find
      // point along TheoVector.
      cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(baseFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
      cmd.ExecutionCommands.Add(new ExecEndif());
      cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", true));
      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(baseFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
      cmd.ExecutionCommands.Add(new ExecEndif());

      cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
      // Each probe is preceded and followed by a move to FindSpacer along that point's vector. The
      // path from side point 1 to side point 2 passes through the front point's clearance
      // position.
      cmd.ExecutionCommands.Add(new ExecIf(QuataBex.FIND_ARTIFACT, true));
      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(sidePoint1.TheoCoord, sidePoint1.TheoVector, "Zero", "FindSpacer"));
      cmd.ExecutionCommands.Add(new ExecMeasurePointWithShank(sidePoint1, "SHANKPOINT1", "ShankOffset"));
      // clearPoint1 is sidePoint1 offset by MiddleRadius with factor -1, and ALIGN7 moves the
      // coordinate system to it.
      cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(clearPoint1, sidePoint1, "MiddleRadius", -1.0));
      cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN7", clearPoint1));

      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(sidePoint1.TheoCoord, sidePoint1.TheoVector, "Zero", "FindSpacer"));
      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(frontPoint.TheoCoord, frontPoint.TheoVector, "Zero", "FindSpacer"));

      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(sidePoint2.TheoCoord, sidePoint2.TheoVector, "Zero", "FindSpacer"));
      cmd.ExecutionCommands.Add(new ExecMeasurePointWithShank(sidePoint2, "SHANKPOINT2", "ShankOffset"));
      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(sidePoint2.TheoCoord, sidePoint2.TheoVector, "Zero", "FindSpacer"));

      // The symmetry point of the two side points becomes the origin of ALIGN8, and the front
      // point is probed only after that.
      cmd.ExecutionCommands.Add(new ExecSymmetryPoint(sidePoint1, sidePoint2, symmetryPoint, false));
      cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8", symmetryPoint));

      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(frontPoint.TheoCoord, frontPoint.TheoVector, "Zero", "FindSpacer"));
      cmd.ExecutionCommands.Add(new ExecMeasurePoint(frontPoint));
      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(frontPoint.TheoCoord, frontPoint.TheoVector, "Zero", "FindSpacer"));
      // clearPoint2 is built from frontPoint the same way clearPoint1 was, and ALIGN9 moves to it.
      cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(clearPoint2, frontPoint, "MiddleRadius", -1.0));
      cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN9", clearPoint2));
      cmd.ExecutionCommands.Add(new ExecEndif());
      cmd.ExecutionCommands.Add(new ExecEndif());

      // Rises to PlaneClearanceDistance above the base find point before each of the plane and
      // cone measurements. ALIGN10 to ALIGN12 come from the measured top plane.
      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(baseFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneClearanceDistance"));
      cmd.ExecutionCommands.Add(new ExecMeasurePlane(topPlane));
      cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN10", "ALIGN11", topPlane));
      cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN12", topPlane));

      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(baseFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneClearanceDistance"));
      // The artifact cone is measured and ALIGN13/ALIGN14 are taken from it.
      cmd.ExecutionCommands.Add(new ExecMeasureCone(vector));
      cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN13", "ALIGN14", vector));

      // projectedPointTmp1 is constructed from the measured top plane and the cone passed as the
      // line.
      cmd.ExecutionCommands.Add(new ExecConstIntersectionPlaneLine(projectedPointTmp1, topPlane, vector));

      // Moves after measurement: value 1 or 3 moves back to PlaneSafeDistance.
      cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(baseFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
      cmd.ExecutionCommands.Add(new ExecEndif());
      cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", true));
      cmd.ExecutionCommands.Add(new ExecMovePointInDistance(baseFindPoint.TheoCoord, "TheoVector", "Zero", "PlaneSafeDistance"));
      cmd.ExecutionCommands.Add(new ExecEndif());
      // Closes the contact-only block opened before ALIGN1.
      cmd.ExecutionCommands.Add(new ExecEndif());


      // Ids whose values are handed to the scan step, in this order.
      string[] arguments = { "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2", "FromBelow", "FromAbove"  };


      // Scan branch, taken whenever MeasurementTypeOptTact is not 1.
      cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact != 1",false));
      cmd.ExecutionCommands.Add(new ExecScanLA(vector, arguments));
      cmd.ExecutionCommands.Add(new ExecEndif());
      #endregion // "LF VARIABLES"

      cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

      // In contact mode, the result is projectedPointTmp1 offset by TopArtifactOffset with factor
      // -1. A length of 50, base height 0 and thickness 0 give an offset of 50. Otherwise the
      // thickness is removed using the cone.
      cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1",false));
      cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(thePoint, projectedPointTmp1, "TopArtifactOffset", -1));
      cmd.ExecutionCommands.Add(new ExecElse());
      cmd.ExecutionCommands.Add(new ExecConstRemoveThicknessFromPoint(thePoint, vector));
      cmd.ExecutionCommands.Add(new ExecEndif());

      // Output, dimension and the closing label always run, whichever branch built the point.
      cmd.ExecutionCommands.Add(new ExecTextToOutput(thePoint));
      cmd.ExecutionCommands.Add(new ExecDimension(thePoint));
      cmd.ExecutionCommands.Add(new ExecLabelEnd(thePoint));

      #region "CADSelection - Initial Generation"
      // Starts with an empty list of probing names.
      cmd.InternalDatatypes.Add(new StringList() { Id = "FeatureProbings", Items = new SerializableList<string>() });
      // Generator commands run in list order, and later ones read values written by earlier
      // formulas. For example, FindBaseSpacer and ArtifactCounterClockwise are computed before the
      // base-plane points that use them.
      var sel = new CADSelectionCommands(cmd, "CADSelectionGenerator");
      sel.Add(new CADSelectUpdateStandardPart());

      sel.Add(new CADSelectFormula("TheoCenterWithThickness = TheoCenter +  ( ActlThickness * TheoVector )"));
      sel.Add(new CADSelectFormula("ArtifactCounterClockwise=!FeatureCounterClockwise"));
      sel.Add(new CADSelectFormula("FindBaseSpacer=ArtifactBaseRadius+FindSpacer"));

      // Base-plane points are laid around BaseCircle at FindBaseSpacer, using the artifact start
      // and span angles and ActlThickness. Hit 0 becomes BasePlaneFindPoint, and the plane's
      // measured values are seeded with TheoCenter and TheoVector.
      sel.Add(new CADSelectGPlanePointsAroundCircle2(circle1, basePlane, "FindBaseSpacer", "ZeroAngleVector", circle1.StartAngle.Id, circle1.SpanAngle.Id, "ArtifactCounterClockwise", null, "ActlThickness"));
      sel.Add(new CADSelectGCopyHitToPoint(basePlane, 0, baseFindPoint));
      sel.Add(new CADSelectFormula("BasePlaneMeasCoord=TheoCenter"));
      sel.Add(new CADSelectFormula("BasePlaneMeasVector=TheoVector"));

      // Three points on the middle cone, offset by MiddleRadius. Indices 0 and 2 go to the side
      // points and index 1 to the front point, matching the probing order in the script.
      sel.Add(new CADSelectGPointsOnCone(vec, "ZeroAngleVector", "MiddleRadius", vec.StartAngle.Id, vec.SpanAngle.Id, "FeatureCounterClockwise"));
      sel.Add(new CADSelectGCopyHitToPoint(vec, 0, sidePoint1));
      sel.Add(new CADSelectGCopyHitToPoint(vec, 2, sidePoint2));
      sel.Add(new CADSelectGCopyHitToPoint(vec, 1, frontPoint));

      // The clearance points start as copies of side point 1 and the front point. The two formulas
      // after this then shift each center back along its own vector by MiddleRadius.
      sel.Add(new CADSelectCopyPoint(sidePoint1, clearPoint1, false));
      sel.Add(new CADSelectCopyPoint(frontPoint, clearPoint2, false));

      sel.Add(new CADSelectFormula("OffsetPoint1TheoCenter -= OffsetPoint1TheoVector * MiddleRadius"));
      sel.Add(new CADSelectFormula("OffsetPoint2TheoCenter -= OffsetPoint2TheoVector * MiddleRadius"));

      sel.Add(new CADSelectFormula("TopArtifactOffset =  ArtifactTheoLength + ArtifactBaseHeight + ActlThickness"));

      // Builds "TopCircleTheoCoord = <artifact coord> + (<artifact vector> * (<length id>))".
      // Coord (0,0,0), vector (0,0,1) and length 50 place the top circle at (0,0,50), with the
      // same vector as the artifact.
      sel.Add(new CADSelectFormula(string.Format("{0} = {1} + ({2} * ({3}))", circle2.TheoCoord, cmd.ARTIFACT_INFO.TheoCoord, cmd.ARTIFACT_INFO.TheoVector, cmd.ARTIFACT_INFO.TheoLength.Id)));
      sel.Add(new CADSelectFormula(circle2.TheoVector + " = " + cmd.ARTIFACT_INFO.TheoVector));
      // Top-plane points are laid around TopCircle at TopPlaneSpacer, counted by
      // TopCircleNumPoints (3). Null is passed for the span angle and thickness arguments.
      sel.Add(new CADSelectGPlanePointsAroundCircle2(circle2, topPlane, "TopPlaneSpacer", "ZeroAngleVector", circle2.StartAngle.Id, null, "ArtifactCounterClockwise", circle2.NumberOfPoints.Id, null));
      sel.Add(new CADSelectFormula(topPlane.MeasCoord + "=" + topPlane.TheoCoord));
      sel.Add(new CADSelectFormula(topPlane.MeasVector + "=" + topPlane.TheoVector));

      // Generates points on the artifact cone. Hit 0 goes to FirstArtifactPoint and hit -1 to
      // LastArtifactPoint.
      sel.Add(new CADSelectGPointsOnCone(vector, "ZeroAngleVector", null, vector.StartAngle.Id, vector.SpanAngle.Id, "ArtifactCounterClockwise"));
      sel.Add(new CADSelectFormula("MeasureBaseSpacer=ArtifactBaseRadius+BasePlaneSpacer"));
      sel.Add(new CADSelectGCopyHitToPoint(vector, 0, firstPoint));
      sel.Add(new CADSelectGCopyHitToPoint(vector, -1, lastPoint));

      // With SafeDistance 9, TopClearanceDistance 1 and length 50, PlaneSafeDistance becomes 59
      // and PlaneClearanceDistance becomes 51.
      sel.Add(new CADSelectFormula("PlaneSafeDistance = SafeDistance + ArtifactTheoLength"));
      sel.Add(new CADSelectFormula("PlaneClearanceDistance = ArtifactTheoLength + TopClearanceDistance"));

      // With length 50 and FromAbove 2, MinusFromAbove is -(50 - 2) = -48. With FromBelow 2,
      // MinusFromBelow is -2.
      sel.Add(new CADSelectFormula("MinusFromAbove = -(ArtifactTheoLength - FromAbove)"));
      sel.Add(new CADSelectFormula("MinusFromBelow = -FromBelow"));

      // With base diameter 20, top diameter 10 and length 50, the increment is 0.2.
      // DiameterFromAbove is then 10 + 2 * 0.2 = 10.4, and DiameterFromBelow is 20 - 2 * 0.2 =
      // 19.6.
      sel.Add(new CADSelectFormula("DiameterIncrement = (ArtifactTheoDiameter - ArtifactTheoTopDiameter) / ArtifactTheoLength"));
      sel.Add(new CADSelectFormula("DiameterFromAbove = ArtifactTheoTopDiameter + FromAbove * DiameterIncrement"));
      sel.Add(new CADSelectFormula("DiameterFromBelow = ArtifactTheoDiameter - FromBelow * DiameterIncrement"));
      // Appended after Init's circle pick, so the generator follows the user's selection.
      cmd.CADSelectionCommands.AddRange(sel);

      // Updates thePoint's comment entry from its T3 id.
      var update = new CADSelectionCommands(cmd, "UpdateCommentsList");
      update.Add(new CADSelectUpdateCommentMP(thePoint, thePoint.T3, true));
      cmd.CADSelectionCommands.AddRange(update);

      #endregion // "CADSelection - Initial Generation"

      #region "CADSelection - Automation"
      // Automation receives CloneList results of both lists rather than sel and update themselves.
      cmd.CADSelectionAutomationCommands.AddRange(sel.CloneList());
      cmd.CADSelectionAutomationCommands.AddRange(update.CloneList());
      #endregion // "CADSelection - Automation"

      #region "CADSelection - Draw Command In Dialog"
      // Nesting: the outer check excludes contact mode, ShowOpticalParameter gates the circles and
      // segregated points, and ShowMeasuredPoints has its own block inside the outer one.
      cmd.DefineDrawCommandsInDialog.Clear();

      cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
      // These four calls draw yellow circles for every pairing of Cylinder1/Cylinder2 with
      // Height1/Height2, all about the artifact cone's axis.
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", vector.TheoCoord, vector.TheoVector, vector.ActualThickness.Id, vector.TheoDiameter.Id, "Cylinder1", "Height1", Color.Yellow));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", vector.TheoCoord, vector.TheoVector, vector.ActualThickness.Id, vector.TheoDiameter.Id, "Cylinder1", "Height2", Color.Yellow));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", vector.TheoCoord, vector.TheoVector, vector.ActualThickness.Id, vector.TheoDiameter.Id, "Cylinder2", "Height1", Color.Yellow));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", vector.TheoCoord, vector.TheoVector, vector.ActualThickness.Id, vector.TheoDiameter.Id, "Cylinder2", "Height2", Color.Yellow));
      // Marks the FromAbove and FromBelow heights, in yellow and green, through the derived
      // MinusFrom values.
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, vector, "MinusFromAbove", Color.Yellow));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, vector, "MinusFromBelow", Color.Green));

      // Only in mode 2, these draw circles at the derived diameters DiameterFromAbove and
      // DiameterFromBelow, at the same heights.
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", vector.TheoCoord, vector.TheoVector, vector.ActualThickness.Id, "DiameterFromAbove", "MinusFromAbove", Color.Yellow));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", vector.TheoCoord, vector.TheoVector, vector.ActualThickness.Id, "DiameterFromBelow", "MinusFromBelow", Color.Green));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

      // The cylinder uses Cylinder2 and is bounded by Height1 and Height2.
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, vector, "Cylinder2", "Height1", "Height2", Color.Orange));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

      cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green));
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
      // Closes the outer non-contact check.
      cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

      // Appended after the last ExecEndif, so the comment update runs regardless of mode.
      cmd.DefineDrawCommandsInDialog.AddRange(update.CloneList());


      #endregion // "CADSelection - Draw Command In Dialog"
    }
  }
}
