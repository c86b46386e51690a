/*
 * Declares one measurement feature as data for the QuataBex command: named stored values, a
 * probing order, a scripted run of moves and hits, CAD formulas for theoretical and safe approach
 * points, and dialog drawing aids. The methods keep no state of their own; each fetches point
 * objects from the command by Id, and those objects name stored values through strings such as
 * DP1TheoCenter, so what one step writes another reads under that name. The CAD selection paths
 * set every theo point before appending the safe-point formulas, and the run recalls ORIGINALCS
 * before casting hidden measured points onto visible ones.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
  /// <summary>
  /// Defines one measurement feature: settings, probing order, the contact or optical run, the
  /// CAD-derived points and the dialog drawing. Each method looks its points up by the Id strings
  /// declared in DefineInternalDatatypes, so renaming an Id there means renaming it in every
  /// method.
  /// </summary>
  class VWBH : InitFeature
  {
    /// <summary>
    /// Builds every datatype the feature owns. Several hidden and visible points share the same
    /// TheoCoord, TheoVector and MeasCoord names, so they read and write the same stored values.
    /// </summary>
    protected override List<BaseDatatype> DefineInternalDatatypes() 
    {
      // The plain settings come first, and their Id strings are the variable names that the ExecIf
      // and CADSelectIf conditions and the optical scan read, for example MeasurementTypeOptTact,
      // AvoidanceMove, ShowOpticalParameter, ShowMeasuredPoints and SphereDiameter.
      // MeasurementTypeOptTact starts at 1 and the description at CONTACT, so a new feature takes
      // the contact branch of the run. AvoidanceMove starts at 1, so a new run visits
      // SAFEMOVEPNT_PP1_C on the way in and on the way out. Every point below gets its own
      // DataDouble with the same Id ActlThickness.
      List<BaseDatatype> ret = new List<BaseDatatype>
      {
        new DataString { Id = "FEATURE_TEMPLATE", Value = "BH.xml" },
        new DataString { Id = "FEATURE_IDPREFIX" , Value = "BH" },
        new DataString { Id = "CounterName" , Value = "VWMP" },
        new DataString { Id = "ACTIVEALIGNMENTNAME", Value = "" },
        new DataInteger { Id = "SINGLECLICK", Value = 0 },
        new DataBool { Id = "SnapToGrid", Value = false },
        new DataInteger { Id = "MultiClickCounter", Value = 1 },
        new DataDouble { Id = "SafeDistance", Value = 2 },
        new DataPoint { Id = "TheoCenter" },
        new DataInteger { Id = "NumberOfIDs", Value = 4 },
        new DataInteger { Id = "AvoidanceMove", Value = 1 },
        new DataBool { Id = "ShowOpticalParameter", Value = false },
        new DataBool { Id = "HasUserClickedOnCAD", Value = false },
        new DataInteger { Id = "ThicknessToggle", Value = 1 },
        new DataBool { Id = "SNAPTOCUTPLANE", Value = false },
        new DataDouble { Id = "SliceRotationAngle", Value = 0.0 },
        new DataInteger { Id = "SliceCADInWorkplane", Value = 0 },
        new DataInteger { Id = "CADCutoffDistance", Value = 0 },

        // Features Point Contact:
        new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 },
        new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT"},

        // Features Point Optical:
        new DataString { Id = "PointCloudName", Value = "" },
        new DataDouble { Id = "SphereDiameter" , Value = 2.0 },
        new DataDouble { Id = "SmoothingFactor", Value = 0.007 },
        new DataDouble { Id = "MaxDistBetweenPoints", Value = 1.0 },
        new DataDouble { Id = "MaxAvgDistance", Value = 0.3 },
        new DataBool { Id = "ForceComputation", Value = false },

        //Features Point Optical: MP-Points-Visualization:
        new DataBool { Id = "ShowMeasuredPoints", Value = false },
        new DataDouble { Id = "PointSizeMP", Value = 1.0 },
        new DataDouble { Id = "PlusTolMP", Value = 0.1 },
        new DataDouble { Id = "MinusTolMP", Value = 0.1 }
      };

      // The methods below fetch this point with the id SliceCAD_ID and use its Vector for axis
      // alignment and slice calculation.
      ret.Add(new BasicPoint("SliceCAD"));

      // Runout1 is the reference the perimeter, tangent and mid points are computed from. It is
      // always calculated before any of them in DefineCadSelection.
      ret.Add(new EdgePoint
      {
        Id = "Runout1",
        Name = "R1",
        TheoCoord = "RUNOUTPNT1THEOCENTER",
        TheoVector = "RUNOUTPNT1THEOVECTOR",
        TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
        Valid = "R1Valid",
        Color = "R1Color",
        EdgeColor = "R1EdgeColor"
      });

      // Punkt_1 "Contact + Optical"
      ret.Add(new PerimeterPointInfo
      {
        Name = "TempPoint1",
        Id = "PPP1FeatureID",
        Skip = "PPP1SKIP",
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        Distance = new DataDouble { Id = "PPP1DISTANCE", Value = 3.0 },
        TheoCoord = "PPP1TheoCenter",
        TheoVector = "PPP1TheoVector",
        ReportVector = "PPP1TheoReportVector",
        MeasCoord = "PPP1MeasCenter",
        MeasVector = "PPP1MeasVector",
        IsDrawable = false,
        Color = "PPP1Color"
      });


      // Punkt_1 Diameter "Contact + Optical"
      ret.Add(new MeasurePointInfo
      {
        Name = "TempPoint2",
        Id = "PPP2FeatureID",
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        TheoCoord = "PPP2TheoCenter",
        TheoVector = "PPP2TheoVector",
        ReportVector = "PPP2TheoReportVector",
        MeasCoord = "PPP2MeasCenter",
        MeasVector = "PPP2MeasVector",
        IsVisibleInDialog = false,
        IsDrawable = false,
        Color = "PPP2Color"
      });

      // Punkt_2 Center "Contact + Optical"
      ret.Add(new PerimeterPointInfo
      {
        Name = "TempPoint3",
        Id = "_DP1FeatureID",
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        Distance = new DataDouble { Id = "DP1DISTANCE", Value = 1.0 },
        TheoCoord = "DP1TheoCenter",
        TheoVector = "DP1TheoVector",
        ReportVector = "DP1TheoReportVector",
        MeasCoord = "DP1MeasCenter",
        MeasVector = "DP1MeasVector",
        IsVisibleInDialog = false,
        IsDrawable = false,
        Color = "DP1Color",
        CounterOffset = new DataInteger { Id = "_DP1CounterOffset", Value = 101 }
      });

      // Punkt_2 "Contact + Optical"
      ret.Add(new MeasurePointInfo
      {
        Name = "TempPoint4",
        Id = "DP1FeatureID",
        Skip = "DP1SKIP",
        CanBeSkipped = new DataBool { Id = "DP1CanBeSkipped", Value = false },
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        TheoCoord = "DP1TheoCenter",
        TheoVector = "DP1TheoVector",
        ReportVector = "DP1TheoReportVector",
        MeasCoord = "DP1MeasCenter",
        MeasVector = "DP1MeasVector",
        T1 = "DP1T1",
        T2 = "DP1T2",
        T3 = "DP1T3",
        ERule = "DP1ERuleString",
        DimensionName = "DP1DimensionID",
        LowerToleranceX = "DP1minusTol_X",
        UpperToleranceX = "DP1plusTol_X",

        LowerToleranceY = "DP1minusTol_Y",
        UpperToleranceY = "DP1plusTol_Y",

        LowerToleranceZ = "DP1minusTol_Z",
        UpperToleranceZ = "DP1plusTol_Z",

        LowerToleranceRT = "DP1minusTol_RT",
        UpperToleranceRT = "DP1plusTol_RT",

        IsDimensionX = "DP1IsDimensionX",
        IsDimensionY = "DP1IsDimensionY",
        IsDimensionZ = "DP1IsDimensionZ",
        IsDimensionRT = "DP1IsDimensionRT",

        IsVisibleInDialog = true,
        IsDrawable = true,
        Color = "DP1Color",
        CounterOffset = new DataInteger { Id = "DP1CounterOffset", Value = 0 }
      });

      // Punkt_2_Autofokus "Optical"
      ret.Add(new MeasurePointInfo
      {
        Name = "TempPoint5",
        Id = "_DP2FeatureID",
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        TheoCoord = "DP2TheoCenter",
        TheoVector = "DP2TheoVector",
        ReportVector = "DP2TheoReportVector",
        MeasCoord = "DP2MeasCenter",
        MeasVector = "DP2MeasVector",
        IsVisibleInDialog = false,
        IsDrawable = false,
        Color = "DP2Color",
        CounterOffset = new DataInteger { Id = "_DP2CounterOffset", Value = 102 }
      });

      // Punkt_2_Autofokus "Contact + Optical"
      ret.Add(new MeasurePointInfo
      {
        Name = "TempPoint6",
        Id = "DP2FeatureID",
        Skip = "DP2SKIP",
        CanBeSkipped = new DataBool { Id = "DP2CanBeSkipped", Value = false },
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        TheoCoord = "DP2TheoCenter",
        TheoVector = "DP2TheoVector",
        ReportVector = "DP2TheoReportVector",
        MeasCoord = "DP2MeasCenter",
        MeasVector = "DP2MeasVector",
        T1 = "DP2T1",
        T2 = "DP2T2",
        T3 = "DP2T3",
        ERule = "DP2ERuleString",
        DimensionName = "DP2DimensionID",
        LowerToleranceX = "DP2minusTol_X",
        UpperToleranceX = "DP2plusTol_X",

        LowerToleranceY = "DP2minusTol_Y",
        UpperToleranceY = "DP2plusTol_Y",

        LowerToleranceZ = "DP2minusTol_Z",
        UpperToleranceZ = "DP2plusTol_Z",

        LowerToleranceRT = "DP2minusTol_RT",
        UpperToleranceRT = "DP2plusTol_RT",

        IsDimensionX = "DP2IsDimensionX",
        IsDimensionY = "DP2IsDimensionY",
        IsDimensionZ = "DP2IsDimensionZ",
        IsDimensionRT = "DP2IsDimensionRT",

        IsVisibleInDialog = true,
        IsDrawable = true,
        Color = "DP2Color",
        CounterOffset = new DataInteger { Id = "DP2CounterOffset", Value = 1 }
      });

      // Punkt_3_Autofokus "Optical"
      ret.Add(new MeasurePointInfo
      {
        Name = "TempPoint7",
        Id = "_DP3FeatureID",
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        TheoCoord = "DP3TheoCenter",
        TheoVector = "DP3TheoVector",
        ReportVector = "DP3TheoReportVector",
        MeasCoord = "DP3MeasCenter",
        MeasVector = "DP3MeasVector",
        IsVisibleInDialog = false,
        IsDrawable = false,
        Color = "DP3Color",
        CounterOffset = new DataInteger { Id = "_DP3CounterOffset", Value = 103 }
      });

      // Punkt_3_Autofokus "Contact + Optical"
      ret.Add(new MeasurePointInfo
      {
        Name = "TempPoint8",
        Id = "DP3FeatureID",
        Skip = "DP3SKIP",
        CanBeSkipped = new DataBool { Id = "DP3CanBeSkipped", Value = true },
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        TheoCoord = "DP3TheoCenter",
        TheoVector = "DP3TheoVector",
        ReportVector = "DP3TheoReportVector",
        MeasCoord = "DP3MeasCenter",
        MeasVector = "DP3MeasVector",
        T1 = "DP3T1",
        T2 = "DP3T2",
        T3 = "DP3T3",
        ERule = "DP3ERuleString",
        DimensionName = "DP3DimensionID",
        LowerToleranceX = "DP3minusTol_X",
        UpperToleranceX = "DP3plusTol_X",

        LowerToleranceY = "DP3minusTol_Y",
        UpperToleranceY = "DP3plusTol_Y",

        LowerToleranceZ = "DP3minusTol_Z",
        UpperToleranceZ = "DP3plusTol_Z",

        LowerToleranceRT = "DP3minusTol_RT",
        UpperToleranceRT = "DP3plusTol_RT",

        IsDimensionX = "DP3IsDimensionX",
        IsDimensionY = "DP3IsDimensionY",
        IsDimensionZ = "DP3IsDimensionZ",
        IsDimensionRT = "DP3IsDimensionRT",

        IsVisibleInDialog = true,
        IsDrawable = true,
        Color = "DP3Color",
        CounterOffset = new DataInteger { Id = "DP3CounterOffset", Value = 2 }
      });

      // Punkt_4_Autofokus "Optical"
      ret.Add(new MeasurePointInfo
      {
        Name = "TempPoint9",
        Id = "_DP4FeatureID",
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        TheoCoord = "DP4TheoCenter",
        TheoVector = "DP4TheoVector",
        ReportVector = "DP4TheoReportVector",
        MeasCoord = "DP4MeasCenter",
        MeasVector = "DP4MeasVector",
        IsVisibleInDialog = false,
        IsDrawable = false,
        Color = "DP4Color",
        CounterOffset = new DataInteger { Id = "_DP4CounterOffset", Value = 104 }
      });

      // Punkt_4_Autofokus "Contact + Optical"
      ret.Add(new MeasurePointInfo
      {
        Name = "TempPoint10",
        Id = "DP4FeatureID",
        Skip = "DP4SKIP",
        CanBeSkipped = new DataBool { Id = "DP4CanBeSkipped", Value = true },
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        TheoCoord = "DP4TheoCenter",
        TheoVector = "DP4TheoVector",
        ReportVector = "DP4TheoReportVector",
        MeasCoord = "DP4MeasCenter",
        MeasVector = "DP4MeasVector",
        T1 = "DP4T1",
        T2 = "DP4T2",
        T3 = "DP4T3",
        ERule = "DP4ERuleString",
        DimensionName = "DP4DimensionID",
        LowerToleranceX = "DP4minusTol_X",
        UpperToleranceX = "DP4plusTol_X",

        LowerToleranceY = "DP4minusTol_Y",
        UpperToleranceY = "DP4plusTol_Y",

        LowerToleranceZ = "DP4minusTol_Z",
        UpperToleranceZ = "DP4plusTol_Z",

        LowerToleranceRT = "DP4minusTol_RT",
        UpperToleranceRT = "DP4plusTol_RT",

        IsDimensionX = "DP4IsDimensionX",
        IsDimensionY = "DP4IsDimensionY",
        IsDimensionZ = "DP4IsDimensionZ",
        IsDimensionRT = "DP4IsDimensionRT",

        IsVisibleInDialog = true,
        IsDrawable = true,
        Color = "DP4Color",
        CounterOffset = new DataInteger { Id = "DP4CounterOffset", Value = 3 }
      });

      // ORIGINALCS holds the coordinate system copied at the start of the run. It is recalled
      // before results are output, so every ALIGN move between those two steps is undone.
      ret.Add(new DataString { Id = "ORIGINALCS", Value = "TempAlign0" });
      // ExecRMeas2 stores its relative measurement under the name held here, right after
      // ORIGINALCS is copied. The measurement type is read from RMEASTYPE, which the dialog
      // circles also read.
      ret.Add(new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" });
      // In the contact branch, ALIGN1 names the system moved to the DP1 theo point. ALIGN3,
      // ALIGN5, ALIGN7 and ALIGN9 name the systems moved onto PPP1, PPP2, _DP1 and _DP2, each
      // right after that point is probed.
      ret.Add(new DataString { Id = "ALIGN1", Value = "TempAlign1" });
      ret.Add(new DataString { Id = "ALIGN2", Value = "TempAlign2" });
      ret.Add(new DataString { Id = "ALIGN3", Value = "TempAlign3" });
      ret.Add(new DataString { Id = "ALIGN4", Value = "TempAlign4" });
      ret.Add(new DataString { Id = "ALIGN5", Value = "TempAlign5" });
      ret.Add(new DataString { Id = "ALIGN6", Value = "TempAlign6" });
      ret.Add(new DataString { Id = "ALIGN7", Value = "TempAlign7" });
      ret.Add(new DataString { Id = "ALIGN8", Value = "TempAlign8" });
      ret.Add(new DataString { Id = "ALIGN9", Value = "TempAlign9" });
      ret.Add(new DataString { Id = "ALIGN10", Value = "TempAlign10" });

      // calculated points
      ret.Add(new DataPoint { Id = "SAFEMOVEPNT_CP_V" });
      // Each SAFEMOVEPNT point is written by one formula in DefineSafePointCalculationList and
      // read only by ExecMovePoint steps in the contact branch. SAFEMOVEPNT_CP_V is the cross
      // product that every intersection formula takes as its first argument.
      ret.Add(new DataPoint { Id = "SAFEMOVEPNT_PP1" });
      ret.Add(new DataPoint { Id = "SAFEMOVEPNT_PP1_C" });
      ret.Add(new DataPoint { Id = "SAFEMOVEPNT_TG1" });
      ret.Add(new DataPoint { Id = "SAFEMOVEPNT_TG1_C" });
      ret.Add(new DataPoint { Id = "SAFEMOVEPNT_MIDPT" });
      ret.Add(new DataPoint { Id = "SAFEMOVEPNT_TG2_C" });
      ret.Add(new DataPoint { Id = "SAFEMOVEPNT_TG2" });
      // These four names are the outputs of the two nearest-axis alignments in the contact branch.
      // ALIGN01 and ALIGN02 receive the alignment to the DP1 theo vector, and ALIGN03 and ALIGN04
      // receive the alignment to the SliceCAD_ID vector.
      ret.Add(new DataString { Id = "ALIGN01", Value = "TempAlign01" });
      ret.Add(new DataString { Id = "ALIGN02", Value = "TempAlign02" });
      ret.Add(new DataString { Id = "ALIGN03", Value = "TempAlign03" });
      ret.Add(new DataString { Id = "ALIGN04", Value = "TempAlign04" });

      // CenterDef, which the run and two of the selection paths copy DP1 into, is not declared in
      // the list above. It is fetched by id with GetBasicPointInfoFromId.
      ret.AddDatatypesRMeas();
      ret.AddDatatypesCenterDef();
      ret.AddDatatypesSymmetrical();

      return ret;
    }

    /// <summary>
    /// The probing order starts with DP1, the reported Punkt_2, and not with PPP1, which comes
    /// first in the datatype list. Reordering this list changes the order of probing, not the order
    /// of the moves in DefineExecutionCommands.
    /// </summary>
    protected override StringList DefineFeatureProbings(QuataBex cmd)
    {
      // The local names here do not follow those in DefineExecutionCommands: point2 is DP1, point3
      // is PPP2, and point4 and point5 are DP3 and DP4.
      PerimeterPointInfo point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
      MeasurePointInfo point2 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
      MeasurePointInfo point3 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
      MeasurePointInfo point4 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
      MeasurePointInfo point5 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");

      // The probing order this yields is DP1, PPP1, PPP2, DP3, DP4. DP2 and the hidden underscore
      // points are not listed, although the run measures the hidden points.
      return new StringList
      {
        Id = "FeatureProbings",
        Items = new SerializableList<string>
        {
          point2.Id,
          point1.Id,
          point3.Id,
          point4.Id,
          point5.Id
        }
      };
    }

    /// <summary>
    /// The body sets nothing, so this class leaves the values given in DefineInternalDatatypes as
    /// the defaults.
    /// </summary>
    protected override void DefineDefaultValues(QuataBex cmd)
    {
    }

    /// <summary>
    /// Builds the run. The contact branch and the optical scan are mutually exclusive: one needs
    /// MeasurementTypeOptTact == 1, the other needs it to differ from 1. After the coordinate
    /// system is recalled, the hidden measured points are cast onto the visible reported points.
    /// </summary>
    protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
    {
      // Hidden points with ids beginning with an underscore are the ones actually measured. Their
      // visible twins only receive copies for output and dimensioning.
      PerimeterPointInfo point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
      // point2 is the hidden _DP1, a PerimeterPointInfo like PPP1, and point3 is its visible twin
      // DP1. Because DP1 opens and closes the label, receives the cast result and feeds CenterDef,
      // it stands for the whole feature in the run.
      PerimeterPointInfo point2 = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;
      MeasurePointInfo point3 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
      // The optical branch passes ExecScanBH the six measured points in the same order the contact
      // branch probes them (PPP1, PPP2, _DP1, _DP2, _DP3, _DP4). It also passes the DP3 and DP4
      // skip names and the Id strings of the optical settings, so renaming any of those settings
      // also means changing that call.
      MeasurePointInfo point4 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
      MeasurePointInfo point5 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID");
      MeasurePointInfo point6 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
      // _DP3 and _DP4 are the tangent points. When both are measured in contact, the path is
      // TG1_C, TG1, hit, TG1, then TG1_C if AvoidanceMove is not 0, then TG1_C again, TG2_C, TG2,
      // hit and TG2. When only _DP4 is measured, it starts directly at TG2_C.
      MeasurePointInfo point7 = cmd.GetMeasurePointInfoFromId("_DP3FeatureID");
      MeasurePointInfo point8 = cmd.GetMeasurePointInfoFromId("_DP4FeatureID");
      // point9.Skip and point10.Skip are the names DP3SKIP and DP4SKIP. Each condition is built by
      // appending "== 0" to the name, so DP3 and DP4 are probed, drawn, output and dimensioned
      // only when their skip value is 0. DP1SKIP and DP2SKIP are declared, but no condition in
      // this file tests them.
      MeasurePointInfo point9 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
      // After ORIGINALCS is recalled, ExecConstCastPoint moves each hidden result into its visible
      // twin before the twin is output and dimensioned: _DP1 to DP1, _DP2 to DP2, _DP3 to DP3 and
      // _DP4 to DP4. PPP1 and PPP2 are measured but never output.
      MeasurePointInfo point10 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
      // This lookup uses the id SliceCAD_ID. Its Vector drives the second nearest-axis alignment.
      BasicPoint rm = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

      // In the contact branch, the system is moved to the DP1 theo point and aligned to the
      // nearest axis twice, then PPP1 is probed. On entry, SAFEMOVEPNT_PP1_C is visited when
      // AvoidanceMove is 1 or 2. On exit, after the tangent points, it is visited when
      // AvoidanceMove is 1 or 3. With 0, neither extra move is made. The system is moved onto each
      // hit before the next probe, so every ExecIf needs its matching ExecEndif, and the outer
      // contact ExecIf closes only after the AvoidanceMove 3 block.
      ExecutionCommands ret = new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
      {
        new ExecLabelStart(point3),

        new ExecIf("MeasurementTypeOptTact == 1" ),
        new ExecDefineVariable("AvoidanceMove" ), // Integer: 0 - cop. 1 - cop with inclined entry. 2 - cop with inclined exit. 3 - cop with inclined in/out.
        new ExecEndif(),

        new ExecCopyCS("ORIGINALCS"),
        new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys),

        // move to theo point
        new ExecIf("MeasurementTypeOptTact == 1" ),
        new ExecMoveCSToTheoPoint("ALIGN1", point3.TheoCoord),

        // align axes nearest
        new ExecAlignToTheNearestAxis("ALIGN01", "ALIGN02", point3.TheoVector, point3.TheoVector),
        new ExecAlignToTheNearestAxis("ALIGN03", "ALIGN04", rm.Vector, rm.Vector),

        new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
        new ExecMovePoint("SAFEMOVEPNT_PP1_C"),  // 1 - cop with inclined entry
        new ExecEndif(),

        // cuadro de decisión:
        new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"),
        new ExecMovePoint("SAFEMOVEPNT_PP1_C"), // 2 - cop with inclined exit
        new ExecEndif(),

        new ExecMeasurePoint(point1),

        new ExecMoveCSToPoint("ALIGN3", point1),
        new ExecMovePoint("SAFEMOVEPNT_PP1"),
        new ExecMovePoint("SAFEMOVEPNT_PP1_C"),
        new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
        new ExecMeasurePoint(point4),

        new ExecMoveCSToPoint("ALIGN5", point4),
        new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
        new ExecMovePoint("SAFEMOVEPNT_PP1_C"),
        new ExecMeasurePoint(point2),

        // Punkt_1 Center einmessen
        new ExecMoveCSToPoint("ALIGN7", point2),

        new ExecMovePoint("SAFEMOVEPNT_PP1_C"),
        new ExecMovePoint("SAFEMOVEPNT_MIDPT"),
        new ExecMeasurePoint(point5),

        new ExecMoveCSToPoint("ALIGN9", point5),
        new ExecMovePoint("SAFEMOVEPNT_MIDPT"),

        // Tangentenpunkt_1 (nur relevant bei Autofokus) ent. DP3
        new ExecIf(point9.Skip + "== 0"),
        new ExecMovePoint("SAFEMOVEPNT_TG1_C"),
        new ExecMovePoint("SAFEMOVEPNT_TG1"),
        new ExecMeasurePoint(point7),
        new ExecMovePoint("SAFEMOVEPNT_TG1"),
        new ExecIf("AvoidanceMove != 0"),
        new ExecMovePoint("SAFEMOVEPNT_TG1_C"),
        new ExecEndif(),

        new ExecEndif(),

        // Tangentenpunkt_2 (nur relevant bei Autofokus) ent. DP4
        new ExecIf(point10.Skip + " == 0"),
        new ExecIf(point9.Skip + "== 0"),
        new ExecMovePoint("SAFEMOVEPNT_TG1_C"),
        new ExecEndif(),
        new ExecMovePoint("SAFEMOVEPNT_TG2_C"),
        new ExecMovePoint("SAFEMOVEPNT_TG2"),
        new ExecMeasurePoint(point8),
        new ExecMovePoint("SAFEMOVEPNT_TG2"),
        new ExecEndif(),

        new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
        new ExecIf(point10.Skip + "== 0"),
        new ExecMovePoint("SAFEMOVEPNT_TG2_C"),
        new ExecEndif(),
        new ExecMovePoint("SAFEMOVEPNT_PP1_C"),
        new ExecEndif(),

        new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"),
        new ExecIf(point10.Skip + "== 0"),
        new ExecMovePoint("SAFEMOVEPNT_TG2_C"),
        new ExecEndif(),
        new ExecMovePoint("SAFEMOVEPNT_PP1_C"),
        new ExecEndif(),

        new ExecEndif(),

        // Optische Messung
        new ExecIf("MeasurementTypeOptTact != 1"),

        new ExecScanBH
        (
          point1,
            point4,
            point2,
            point5,
            point7,
            point8,
            point9.Skip,
            point10.Skip,
            "PointCloudName",
            "SphereDiameter",
            "SmoothingFactor",
            "MaxDistBetweenPoints",
            "MaxAvgDistance",
            "ForceComputation"
        ),

        new ExecEndif(),

        // Back to Original
        new ExecRecallCS("ORIGINALCS"),

        // Point_1
        new ExecConstCastPoint(point3, point2),
        new ExecTextToOutput(point3),
        new ExecDimension(point3),

        // Point_2 Autofokus
        new ExecConstCastPoint(point6, point5),
        new ExecTextToOutput(point6),
        new ExecDimension(point6),

        // Point_3 Autofokus
        new ExecIf(point9.Skip + " == 0"),
        new ExecConstCastPoint(point9, point7),
        new ExecTextToOutput(point9),
        new ExecDimension(point9),
        new ExecEndif(),

        new ExecIf(point10.Skip + " == 0"),
        new ExecConstCastPoint(point10, point8),
        new ExecTextToOutput(point10),
        new ExecDimension(point10),
        new ExecEndif(),

        new ExecCopyPoint(point3, cmd.GetBasicPointInfoFromId("CenterDef")),

        new ExecLabelEnd(point3)
      };
      // ExecLabelStart and ExecLabelEnd both take DP1 and bracket every step. The last step before
      // the end label copies DP1 into CenterDef.
      return ret;
    }



    #region CADSelection
    /// <summary>
    /// Updates the dialog comment of each visible reported point from its T3 value. DP3 and DP4 are
    /// included even when they are skipped.
    /// </summary>
    private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
    {
      // Only the visible points are fetched here, because the hidden twins are declared with
      // IsVisibleInDialog false.
      MeasurePointInfo point3 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
      MeasurePointInfo point6 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
      MeasurePointInfo point9 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
      MeasurePointInfo point10 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");


      // Each entry pairs a point with the stored name of its T3 value, for example DP1 with DP1T3,
      // and DP4 with DP4T3.
      return new CADSelectionCommands(cmd, "UpdateCommentsList")
      {
        new CADSelectUpdateCommentMP(point3, point3.T3),
        new CADSelectUpdateCommentMP(point6, point6.T3),
        new CADSelectUpdateCommentMP(point9, point9.T3),
        new CADSelectUpdateCommentMP(point10, point10.T3)
      };


    }

    /// <summary>
    /// The safe points are recomputed from the current theo coordinates. Both selection paths
    /// therefore add this list only after every theo point has been set.
    /// </summary>
    private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
    {
      // PPP1 and PPP2 frame every safe point. Their theo vectors give the cross-product direction
      // and the last arguments of each intersection, and the PPP2 theo point gives MIDPT.
      PerimeterPointInfo point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
      MeasurePointInfo point4 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
      MeasurePointInfo point7 = cmd.GetMeasurePointInfoFromId("_DP3FeatureID");
      // The hidden tangent twins share their stored names with DP3 and DP4, so SAFEMOVEPNT_TG1 is
      // built from DP3TheoCenter and DP3TheoVector, and SAFEMOVEPNT_TG2 from the DP4 names.
      MeasurePointInfo point8 = cmd.GetMeasurePointInfoFromId("_DP4FeatureID");
      EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
      BasicPoint rm = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

      // Each formula is a string into which the stored-value names are spliced. The first one
      // becomes "SAFEMOVEPNT_CP_V = Cmd.CADManager.CrossProduct(PPP1TheoVector,PPP2TheoVector)".
      // The formulas are listed so that CP_V, PP1 and MIDPT are set before the first intersection
      // reads them, and TG1 and TG2 are each set just before their own intersection. PP1, TG1 and
      // TG2 step off their theo points by ProbeRadiusMaxPrehitRetract along the theo vector, and
      // MIDPT steps off PPP2 by MaxSafeDistanceAT. The three intersections differ only in their
      // second argument.
      CADSelectionCommands ret = new CADSelectionCommands(cmd, "SafePointCalculation")
      {
          new CADSelectFormula($"SAFEMOVEPNT_CP_V = Cmd.CADManager.CrossProduct({point1.TheoVector},{point4.TheoVector})" ),

          new CADSelectFormula($"SAFEMOVEPNT_PP1 = {point1.TheoCoord} + {point1.TheoVector} * Cmd.ProbeRadiusMaxPrehitRetract" ),
          new CADSelectFormula($"SAFEMOVEPNT_MIDPT = {point4.TheoCoord} + {point4.TheoVector} * Cmd.MaxSafeDistanceAT" ),
          new CADSelectFormula($"SAFEMOVEPNT_PP1_C = Cmd.CADManager.IntersectLineLine({"SAFEMOVEPNT_CP_V"},{"SAFEMOVEPNT_PP1"},{point4.TheoVector},{"SAFEMOVEPNT_MIDPT"},{point1.TheoVector})" ),

          new CADSelectFormula($"SAFEMOVEPNT_TG1 = {point7.TheoCoord} + {point7.TheoVector} * Cmd.ProbeRadiusMaxPrehitRetract" ),
          new CADSelectFormula($"SAFEMOVEPNT_TG1_C = Cmd.CADManager.IntersectLineLine({"SAFEMOVEPNT_CP_V"},{"SAFEMOVEPNT_TG1"},{point4.TheoVector},{"SAFEMOVEPNT_MIDPT"},{point1.TheoVector})" ),

          new CADSelectFormula($"SAFEMOVEPNT_TG2 = {point8.TheoCoord} + {point8.TheoVector} * Cmd.ProbeRadiusMaxPrehitRetract" ),
          new CADSelectFormula($"SAFEMOVEPNT_TG2_C = Cmd.CADManager.IntersectLineLine({"SAFEMOVEPNT_CP_V"},{"SAFEMOVEPNT_TG2"},{point4.TheoVector},{"SAFEMOVEPNT_MIDPT"},{point1.TheoVector})" )
      };
      return ret;
    }


    /// <summary>
    /// Interactive derivation, run in a fixed order: slice the CAD, compute the slice point, find
    /// the runout point, then derive the perimeter, tangent and mid points from it. After that the
    /// computed values are copied into the hidden measured twins, the safe points are added, and
    /// the comments come last.
    /// </summary>
    protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
    {
      // This method fetches the full set of points, because the derivation below writes PPP1 and
      // _DP1 directly and fills every other point either directly or by copying.
      PerimeterPointInfo point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
      PerimeterPointInfo point2 = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;
      MeasurePointInfo point3 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
      MeasurePointInfo point4 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
      MeasurePointInfo point5 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID");
      MeasurePointInfo point6 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
      MeasurePointInfo point7 = cmd.GetMeasurePointInfoFromId("_DP3FeatureID");
      MeasurePointInfo point8 = cmd.GetMeasurePointInfoFromId("_DP4FeatureID");
      MeasurePointInfo point9 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
      MeasurePointInfo point10 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
      // Runout1 keeps its values under RUNOUTPNT1THEOCENTER, RUNOUTPNT1THEOVECTOR and
      // RUNOUTPNT1THEOEDGEVECTOR. Both perimeter steps and the tangent-and-mid step take it as
      // their reference.
      EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
      BasicPoint rm = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

      // The steps run in list order, and each step reads what the earlier ones set. PPP1 and _DP1
      // are derived from Runout1, and only _DP1 is copied up to DP1. DP2, DP3 and DP4 are computed
      // directly as visible points by the tangent-and-mid step and then copied down: DP2 to both
      // PPP2 and _DP2, DP3 to _DP3, and DP4 to _DP4. As a result, PPP2 and _DP2 start from the
      // same DP2 values.
      CADSelectionCommands ret = new CADSelectionCommands(cmd, "")
      {
        new CADSelectSliceCAD("error during slicing CAD", Color.Black),
        new CADSelectSliceCADCalculate(rm, "error during slicing CAD", null),

        new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", Color.Blue, Color.Green),

        new CADSelectPerimeterPoint(point1, runout1, "cannot get first hit", Color.Red, false),
        new CADSelectPerimeterPoint(point2, runout1, "cannot get first measured point", Color.Orange, true),
        new CADSelectCopyPoint(point2, point3, false),

        // Punkt 2 ermitteln
        new CADSelectTangentAndMidPoints(runout1, point6, point9, point10, "error during calculation of middle and tangent points", Color.Black, Color.Fuchsia, Color.Indigo, false),
        new CADSelectCopyPoint(point6, point4, false),
        new CADSelectCopyPoint(point6, point5, false),

        //rm PUNKT TG1
        new CADSelectCopyPoint(point9, point7, false),
        //rm PUNKT TG2
        new CADSelectCopyPoint(point10, point8, false),

        new CADSelectCopyPoint(point3, cmd.GetBasicPointInfoFromId("CenterDef"), false),
      };

      // Appended after the CenterDef copy, so the safe points are computed from the PPP1, PPP2,
      // _DP3 and _DP4 values set just above.
      ret.AddRange(DefineSafePointCalculationList(cmd));

      // The comment updates follow the safe points and close the selection.
      ret.AddRange(DefineUpdateCommentsList(cmd));


      return ret;
    }

    /// <summary>
    /// Update path. It first sets the selection point from DP1, then re-slices and recomputes the
    /// runout point. Perimeter and tangent points are not rederived here.
    /// </summary>
    protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
    {
      // Only DP1 is fetched. Its stored point seeds the selection, and the slice and the runout
      // are recomputed from it. No step in this list names the perimeter, tangent, hidden,
      // CenterDef or safe points.
      MeasurePointInfo point3 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");

      EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");

      BasicPoint rm = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;


      // The selection point is set from DP1 before the same CADSelectSliceCAD step that opens
      // DefineCadSelection. No safe-point or comment list is appended here.
      CADSelectionCommands ret = new CADSelectionCommands(cmd, "")
      {
        new CADSelectSetSelectionPoint(point3, "error during calculation of slice via update", false),

        new CADSelectSliceCAD("error during slicing CAD", Color.Black),
        new CADSelectSliceCADCalculate(rm, "error during slicing CAD", null),

        new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", Color.Blue, Color.Green)
      };


      return ret;
    }

    /// <summary>
    /// Automation path. It starts from the stored visible points, invalidates the runout point, and
    /// copies the visible points down to their hidden twins before computing the slice from _DP1
    /// and PPP2.
    /// </summary>
    protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
    {
      // PPP1 is not fetched. In this path the slice is computed from _DP1 and PPP2, and PPP1 is
      // not written.
      PerimeterPointInfo point2 = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;
      MeasurePointInfo point3 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
      MeasurePointInfo point4 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
      MeasurePointInfo point5 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID");
      MeasurePointInfo point6 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
      MeasurePointInfo point7 = cmd.GetMeasurePointInfoFromId("_DP3FeatureID");
      MeasurePointInfo point8 = cmd.GetMeasurePointInfoFromId("_DP4FeatureID");
      MeasurePointInfo point9 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
      MeasurePointInfo point10 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
      // Runout1 is only invalidated in this path and is not recomputed here. rm receives its
      // vector from CADSelectSliceCADCalculate2.
      EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");

      BasicPoint rm = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;


      // The copies go from the stored visible points down to their hidden twins, including DP1 to
      // _DP1, which is the opposite direction from DefineCadSelection. They come before
      // CADSelectSliceCADCalculate2 because that step reads _DP1 and PPP2. PPP2 again receives the
      // DP2 values.
      CADSelectionCommands ret = new CADSelectionCommands(cmd, "")
      {
        new CADSelectInvalidateRunOut(runout1),

        new CADSelectCopyPoint(point3, point2, false),

        // Punkt_2 ermitteln
        new CADSelectCopyPoint(point6, point4, false),
        new CADSelectCopyPoint(point6, point5, false),

        //rm PUNKT TG1
        new CADSelectCopyPoint(point9, point7, false),

        //rm PUNKT TG2
        new CADSelectCopyPoint(point10, point8, false),

        new CADSelectSliceCADCalculate2(point2, point4, rm),
        new CADSelectCopyPoint(point3, cmd.GetBasicPointInfoFromId("CenterDef"), false),
      };

      // Appended only after the copies and the slice calculation, so the formulas read the copied
      // theo values of PPP2, _DP3 and _DP4.
      ret.AddRange(DefineSafePointCalculationList(cmd));

      ret.AddRange(DefineUpdateCommentsList(cmd));

      return ret;
    }

    /// <summary>
    /// Draws optical aids only while the measurement type is not contact. The sphere circles need
    /// ShowOpticalParameter, and the measured points need ShowMeasuredPoints. Tangent aids follow
    /// the same skip flags as the run.
    /// </summary>
    protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
    {
      // The visible DP3 and DP4 are fetched only for their skip names. Circles and cylinder points
      // are drawn for PPP1, PPP2 and the hidden measured twins.
      PerimeterPointInfo point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
      PerimeterPointInfo point2 = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;
      MeasurePointInfo point4 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
      MeasurePointInfo point5 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID");
      MeasurePointInfo point7 = cmd.GetMeasurePointInfoFromId("_DP3FeatureID");
      MeasurePointInfo point8 = cmd.GetMeasurePointInfoFromId("_DP4FeatureID");
      MeasurePointInfo point9 = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
      MeasurePointInfo point10 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");

      // The outer CADSelectIf on MeasurementTypeOptTact encloses both blocks, so nothing is drawn
      // for contact. Each point gets two circles from SphereDiameter, with factors 2.0 and -2.0,
      // and one drawing of its segregated cylinder points, in the order PPP1, PPP2, _DP1, _DP2,
      // then _DP3 and _DP4 behind their skip tests. The ShowOpticalParameter block closes before
      // the ShowMeasuredPoints block opens, and the final CADSelectEndif closes the outer test.
      CADSelectionCommands ret = new CADSelectionCommands(cmd, "")
      {
        new CADSelectIf("MeasurementTypeOptTact != 1"),

        new CADSelectIf("ShowOpticalParameter"),
        // Punkt_1
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point1, "SphereDiameter", 2.0, Color.Yellow),
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point1, "SphereDiameter", -2.0, Color.Yellow),
        new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point1, "SphereDiameter", "", "", Color.Orange),
        // Durchmesser Punkt_1
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point4, "SphereDiameter", 2.0, Color.Yellow),
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point4, "SphereDiameter", -2.0, Color.Yellow),
        new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point4, "SphereDiameter", "", "", Color.Orange),
        // Center_1
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point2, "SphereDiameter", 2.0, Color.Yellow),
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point2, "SphereDiameter", -2.0, Color.Yellow),
        new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point2, "SphereDiameter", "", "", Color.Orange),
        // Durchmesser_0
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point5, "SphereDiameter", 2.0, Color.Yellow),
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point5, "SphereDiameter", -2.0, Color.Yellow),
        new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point5, "SphereDiameter", "", "", Color.Orange),
        // Tangentenpunkt_1
        new CADSelectIf(point9.Skip + " == 0"),
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point7, "SphereDiameter", 2.0, Color.Yellow),
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point7, "SphereDiameter", -2.0, Color.Yellow),
        new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point7, "SphereDiameter", "", "", Color.Orange),
        new CADSelectEndif(),

        // Tangentenpunkt_2
        new CADSelectIf(point10.Skip + " == 0"),
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point8, "SphereDiameter", 2.0, Color.Yellow),
        new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point8, "SphereDiameter", -2.0, Color.Yellow),
        new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point8, "SphereDiameter", "", "", Color.Orange),
        new CADSelectEndif(),

        new CADSelectEndif(),

        new CADSelectIf("ShowMeasuredPoints"),
        new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
        new CADSelectEndif(),
        new CADSelectEndif()
      };

      // The comment list is refreshed after every drawing pass, in the same way as after both
      // selection paths.
      ret.AddRange(DefineUpdateCommentsList(cmd));


      return ret;
    }

    #endregion
  }
}
