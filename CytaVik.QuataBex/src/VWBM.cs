/*
 * Defines one measurement feature on top of InitFeature. The feature is built from named values
 * and point records that it registers and later fetches by their Id strings.
 * DefineInternalDatatypes creates every value the other methods look up, so an Id renamed there
 * must also be renamed in each lookup and formula. The execution list saves the coordinate system
 * and then takes one of two paths, chosen by MeasurementTypeOptTact: probing with safe moves
 * between the points, or one scan. Both paths lead to the same construction and reporting steps.
 * The CAD selection lists compute the theoretical points for interactive, automated and update
 * runs, and all of them reuse the safe-point and comment sublists.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
  /// <summary>
  ///   VWBM
  /// </summary>
  internal class VWBM : InitFeature
  {
    /// <summary>
    /// Builds the full list of datatypes for the feature. Literal entries come first, then eight
    /// point records added one by one, then alignment names and safe points, and last the entries
    /// appended by the three shared helper calls. Every entry is found later by its Id string,
    /// never by its place in the list.
    /// </summary>
    protected override List<BaseDatatype> DefineInternalDatatypes()
    {
      // Plain settings with their starting values. MeasurementTypeOptTact starts at 1 with the
      // description "CONTACT", which selects the probing path in DefineExecutionCommands.
      // AvoidanceMove starts at 1. PointCloudName, SphereDiameter, SmoothingFactor,
      // MaxDistBetweenPoints, MaxAvgDistance and ForceComputation are passed by name to
      // ExecScanBM. The two EdgePoint entries hold value names for the runout points that the CAD
      // selection lists compute.
      List<BaseDatatype> datatypes = new List<BaseDatatype>()
      {
              // IDs for XML Template-File
          new DataString { Id = "FEATURE_TEMPLATE", Value = "BM.xml" },
          new DataString { Id = "FEATURE_IDPREFIX", Value = "BM" },
          new DataString{ Id = "CounterName", Value = "VWMP" },
          new DataString {Id = "ACTIVEALIGNMENTNAME", Value = "" },
          new DataInteger { Id = "SINGLECLICK", Value = 0 },
          new DataBool { Id = "SnapToGrid", Value = false },
          new DataBool { Id = "SNAPTOCUTPLANE", Value = false },
          new DataDouble { Id = "SliceRotationAngle", Value = 0.0 },
          new DataInteger { Id = "SliceCADInWorkplane", Value = 0 },
          new DataDouble { Id = "SafeDistance", Value = 2.0 },
          new DataPoint {Id = "TheoCenter"},
          new DataInteger{ Id = "NumberOfIDs", Value = 3 },
          new DataInteger{ Id = "AvoidanceMove", Value = 1 },
          new DataInteger{ Id = "ThicknessToggle", Value = 1 },
          new DataBool { Id = "ShowOpticalParameter", Value = false },
          new DataBool { Id = "HasUserClickedOnCAD", Value = false },
          new DataInteger { Id = "CADCutoffDistance", Value = 0 },
          new BasicPoint("SliceCAD"),
          new DataInteger{ Id = "MeasurementTypeOptTact", Value=1 },
          new DataString { Id = "MeasurementTypeDescr", Value="CONTACT" },
          new DataString { Id = "PointCloudName", Value="" },
          new DataDouble { Id = "SphereDiameter", Value=2.0 },
          new DataDouble { Id = "SmoothingFactor", Value=0.007 },
          new DataDouble { Id = "MaxDistBetweenPoints", Value=1.0 },          
          new DataDouble { Id = "MaxAvgDistance", Value=0.3 },
          new DataBool { Id = "ForceComputation", Value = false },
          new DataBool { Id = "ShowMeasuredPoints", Value = false },
          new DataDouble { Id = "PointSizeMP", Value=1.0 },
          new DataDouble { Id = "PlusTolMP", Value=0.1 },
          new DataDouble { Id = "MinusTolMP", Value=0.1 },
          new EdgePoint
          {
              Id = @"Runout1",
              Name = @"R1",
              TheoCoord = @"RUNOUTPNT1THEOCENTER",
              TheoVector = @"RUNOUTPNT1THEOVECTOR",
              TheoEdgeVector = @"RUNOUTPNT1THEOEDGEVECTOR",
              Valid = @"R1Valid" ,
              Color = "R1Color" , 
              EdgeColor = "R1EdgeColor" ,
          },
          new EdgePoint
          {
              Id = @"Runout2",
              Name = @"R2",
              TheoCoord = @"RUNOUTPNT2THEOCENTER",
              TheoVector = @"RUNOUTPNT2THEOVECTOR",
              TheoEdgeVector = @"RUNOUTPNT2THEOEDGEVECTOR",
              Valid = @"R2Valid",
              Color = "R2Color" ,
              EdgeColor = "R2EdgeColor" ,
          },          
      };

      // TempPoint1
      datatypes.Add(new PerimeterPointInfo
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
        T1 = "PPP1T1",
        T2 = "PPP1T2",
        T3 = "PPP1T3",
        ERule = "PPP1ERuleString",
        DimensionName = "PPP1DimensionID",
        LowerToleranceX = "PPP1minusTol_X",
        UpperToleranceX = "PPP1plusTol_X",
        LowerToleranceY = "PPP1minusTol_Y",
        UpperToleranceY = "PPP1plusTol_Y",
        LowerToleranceZ = "PPP1minusTol_Z",
        UpperToleranceZ = "PPP1plusTol_Z",
        LowerToleranceRT = "PPP1minusTol_RT",
        UpperToleranceRT = "PPP1plusTol_RT",
        IsDimensionX = "PPP1IsDimensionX",
        IsDimensionY = "PPP1IsDimensionY",
        IsDimensionZ = "PPP1IsDimensionZ",
        IsDimensionRT = "PPP1IsDimensionRT",
        IsVisibleInDialog = false,
        IsDrawable = false,
        Color = "PPP1Color"
      });

      // TempPoint2
      datatypes.Add(new PerimeterPointInfo
      {
        Name = "TempPoint2",
        Id = "PPP2FeatureID",
        Skip = "PPP2SKIP",
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        Distance = new DataDouble { Id = "PPP2DISTANCE", Value = 3.0 },
        TheoCoord = "PPP2TheoCenter",
        TheoVector = "PPP2TheoVector",
        ReportVector = "PPP2TheoReportVector",
        MeasCoord = "PPP2MeasCenter",
        MeasVector = "PPP2MeasVector",
        T1 = "PPP2T1",
        T2 = "PPP2T2",
        T3 = "PPP2T3",
        ERule = "PPP2ERuleString",
        DimensionName = "PPP2DimensionID",
        LowerToleranceX = "PPP2minusTol_X",
        UpperToleranceX = "PPP2plusTol_X",
        LowerToleranceY = "PPP2minusTol_Y",
        UpperToleranceY = "PPP2plusTol_Y",
        LowerToleranceZ = "PPP2minusTol_Z",
        UpperToleranceZ = "PPP2plusTol_Z",
        LowerToleranceRT = "PPP2minusTol_RT",
        UpperToleranceRT = "PPP2plusTol_RT",
        IsDimensionX = "PPP2IsDimensionX",
        IsDimensionY = "PPP2IsDimensionY",
        IsDimensionZ = "PPP2IsDimensionZ",
        IsDimensionRT = "PPP2IsDimensionRT",
        IsVisibleInDialog = false,
        IsDrawable = false,
        Color = "PPP2Color"
      });

      // TempPoint3
      datatypes.Add(new PerimeterPointInfo
      {
        Name = "TempPoint3",
        Id = "FIRSTID",
        Skip = "DP1SKIP",
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        Distance = new DataDouble { Id = "DP1DISTANCE", Value = 1.0 },
        TheoCoord = "DP1TheoCenter",
        TheoVector = "DP1TheoVector",
        ReportVector = "DP1TheoReportVector",
        MeasCoord = "DP1MeasCenter",
        MeasVector = "DP1MeasVector",
        T1 = "DP1T1",
        T2 = "DP1T2",
        T3 = "DP1T3",
        ERule = "PPP1_ERuleString",
        DimensionName = "TEMPDIMENSION1",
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
        IsVisibleInDialog = false,
        IsDrawable = false,
        Color = "DP1Color",
        CounterOffset = new DataInteger
        {
          Id = "FIRSTIDCounterOffset",
          Value = 101
        }
      });

      // TempPoint4
      datatypes.Add(new PerimeterPointInfo
      {
        Name = "TempPoint4",
        Id = "SECONDID",
        Skip = "DP2SKIP",
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        Distance = new DataDouble { Id = "DP2DISTANCE", Value = 1.0 },
        TheoCoord = "DP2TheoCenter",
        TheoVector = "DP2TheoVector",
        ReportVector = "DP2TheoReportVector",
        MeasCoord = "DP2MeasCenter",
        MeasVector = "DP2MeasVector",
        T1 = "DP2T1",
        T2 = "DP2T2",
        T3 = "DP2T3",
        ERule = "PPP2ERuleString",
        DimensionName = "TEMPDIMENSION2",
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
        IsVisibleInDialog = false,
        IsDrawable = false,
        Color = "DP2Color",
        CounterOffset = new DataInteger
        {
          Id = "SECONDIDCounterOffset",
          Value = 102
        }
      });

      // TempPoint5
      datatypes.Add(new MeasurePointInfo
      {
        Name = "TempPoint5",
        Id = "THIRDID",
        Skip = "DP3SKIP",
        ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
        TheoCoord = "DP3TheoCenter",
        TheoVector = "DP3TheoVector",
        ReportVector = "DP3TheoReportVector",
        MeasCoord = "DP3MeasCenter",
        MeasVector = "DP3MeasVector",
        T1 = "DP3T1",
        T2 = "DP3T2",
        T3 = "DP3T3",
        ERule = "PPP3ERuleString",
        DimensionName = "TEMPDIMENSION3",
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
        IsVisibleInDialog = false,
        IsDrawable = false,
        Color = "DP3Color",
        CounterOffset = new DataInteger
        {
          Id = "THIRDIDCounterOffset",
          Value = 103
        }
      });

      // TempPoint6
      datatypes.Add(new MeasurePointInfo
      {
        Name = "TempPoint6",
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
        CounterOffset = new DataInteger
        {
          Id = "DP1CounterOffset",
          Value = 0
        }

      });
      // TempPoint7
      datatypes.Add(new MeasurePointInfo
      {
        Name = "TempPoint7",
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
        CounterOffset = new DataInteger
        {
          Id = "DP2CounterOffset",
          Value = 1
        }

      });
      // TempPoint8
      datatypes.Add(new MeasurePointInfo
      {
        Name = "TempPoint8",
        Id = "DP3FeatureID",
        Skip = "DP3SKIP",
        CanBeSkipped = new DataBool { Id = "DP3CanBeSkipped", Value = false },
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
        CounterOffset = new DataInteger
        {
          Id = "DP3CounterOffset",
          Value = 2
        }

      });

      // Alignment names
      DataString originalAlign = new DataString();
      // ORIGINALCS holds the alignment name that ExecCopyCS fills at the start of execution and
      // that ExecRecallCS restores near the end.
      originalAlign.Id = "ORIGINALCS";
      originalAlign.Value = "TempAlign0";
      datatypes.Add(originalAlign);

      // ALIGNRMEAS is the alignment name passed to ExecRMeas2, together with the RMEASTYPE value
      // and the command's relative measurement keys.
      DataString alignRMeas = new DataString();
      alignRMeas.Id = "ALIGNRMEAS";
      alignRMeas.Value = "TempAlign100";
      datatypes.Add(alignRMeas);

      // ALIGN1 is the system that ExecMoveCSToTheoPoint places at the theoretical coordinate of
      // the DP1FeatureID point, at the start of the probing path.
      DataString align = new DataString();
      align.Id = "ALIGN1";
      align.Value = "TempAlign1";
      datatypes.Add(align);

      // ALIGN2 is placed at the theoretical coordinate of the PPP1FeatureID hit, right before that
      // hit is probed.
      DataString align2 = new DataString();
      align2.Id = "ALIGN2";
      align2.Value = "TempAlign2";
      datatypes.Add(align2);

      // ALIGN3 is handed to ExecMoveCSToMeasurePointRelatedToVector together with the first hit,
      // so it comes after that hit's ExecMeasurePoint in the execution list.
      DataString align3 = new DataString();
      align3.Id = "ALIGN3";
      align3.Value = "TempAlign3";
      datatypes.Add(align3);

      // ALIGN4 is the matching system for the second hit, PPP2FeatureID. It is set right after
      // that hit is probed.
      DataString align4 = new DataString();
      align4.Id = "ALIGN4";
      align4.Value = "TempAlign4";
      datatypes.Add(align4);

      // ALIGN5 is handed to ExecMoveCSToPoint with the SECONDID point, right after that point is
      // measured.
      DataString align5 = new DataString();
      align5.Id = "ALIGN5";
      align5.Value = "TempAlign5";
      datatypes.Add(align5);

      DataString align6 = new DataString();
      align6.Id = "ALIGN6";
      align6.Value = "TempAlign6";
      datatypes.Add(align6);

      // SAFEMOVEPNT is created without coordinates. Its position comes from the formulas in
      // DefineSafePointCalculationList, and the ExecMovePoint steps name it by Id.
      DataPoint savePoint = new DataPoint();
      savePoint.Id = "SAFEMOVEPNT";
      datatypes.Add(savePoint);

      // SAFEMOVEPNT2 is the safe point beside the SECONDID and THIRDID planes. It is used around
      // the second hit and the second measured point.
      DataPoint savePoint2 = new DataPoint();
      savePoint2.Id = "SAFEMOVEPNT2";
      datatypes.Add(savePoint2);

      // SAFEMOVEPNT3 lies off the THIRDID point along its normal. The probing path passes through
      // it when moving from one side of the part to the other.
      DataPoint savePoint3 = new DataPoint();
      savePoint3.Id = "SAFEMOVEPNT3";
      datatypes.Add(savePoint3);

      // ALIGN01 and ALIGN02 are the two output names that ExecAlignToTheNearestAxis uses with the
      // DP1 theoretical vector.
      DataString align01 = new DataString();
      align01.Id = "ALIGN01";
      align01.Value = "TempAlign01";
      datatypes.Add(align01);

      DataString align02 = new DataString();
      align02.Id = "ALIGN02";
      align02.Value = "TempAlign02";
      datatypes.Add(align02);

      // ALIGN03 and ALIGN04 are the pair that ExecAlignToTheNearestAxis uses with the vector of
      // the sliced CAD point.
      DataString align03 = new DataString();
      align03.Id = "ALIGN03";
      align03.Value = "TempAlign03";
      datatypes.Add(align03);

      DataString align04 = new DataString();
      align04.Id = "ALIGN04";
      align04.Value = "TempAlign04";
      datatypes.Add(align04);

      // These three helpers append more datatypes to the same list. The returned list therefore
      // holds both the entries above and theirs.
      SharedDatatypesExtension.AddDatatypesRMeas(datatypes);
      SharedDatatypesExtension.AddDatatypesCenterDef(datatypes);
      SharedDatatypesExtension.AddDatatypesSymmetrical(datatypes);

      return datatypes;
    }

    /// <summary>
    /// Lists the Ids of the five probed points in the order FIRSTID, PPP1FeatureID, SECONDID,
    /// PPP2FeatureID, THIRDID. Each measured perimeter point is followed by its hit, and the third
    /// point comes last. If an Id resolves to a record that is not a PerimeterPointInfo, the as
    /// cast yields null and reading its Id then throws a NullReferenceException.
    /// </summary>
    protected override StringList DefineFeatureProbings(QuataBex cmd)
    {
      PerimeterPointInfo ppp1Info = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
      PerimeterPointInfo ppp2Info = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo1 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
      MeasurePointInfo thirdInfo = cmd.GetMeasurePointInfoFromId("THIRDID");
      StringList list = new StringList { Id = "FeatureProbings" };
      list.Items = new SerializableList<string>() { pppInfo1.Id, ppp1Info.Id, pppInfo2.Id, ppp2Info.Id, thirdInfo.Id };
      return list;
    }

    /// <summary>
    /// Adds nothing to the base constructor. All setup happens in the overridden Define methods.
    /// </summary>
    public VWBM() : base() { }

    /// <summary>
    /// Changes no values. Every default stays as given in DefineInternalDatatypes.
    /// </summary>
    protected override void DefineDefaultValues(QuataBex cmd)
    {
    }

    /// <summary>
    /// Builds the run sequence, framed by the label start and end of the DP1FeatureID point. The
    /// original coordinate system is copied before any alignment changes it and is recalled after
    /// both measurement branches. Because of that, the construction, text output and dimension
    /// steps at the end run in that restored system.
    /// </summary>
    protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
    {
      PerimeterPointInfo ppp1Info = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
      PerimeterPointInfo ppp2Info = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo1 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
      MeasurePointInfo thirdInfo = cmd.GetMeasurePointInfoFromId("THIRDID");
      MeasurePointInfo dp1Info = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
      MeasurePointInfo dp2Info = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
      MeasurePointInfo dp3Info = cmd.GetMeasurePointInfoFromId("DP3FeatureID");

      // The vector of this sliced CAD point feeds the ALIGN03/ALIGN04 nearest-axis alignment in
      // the probing branch.
      BasicPoint sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;


      // The list is bound to the command and its internal command creator. The other two
      // constructor arguments are null.
      ExecutionCommands list = new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null);
      // Opens the labelled block that ExecLabelEnd(dp1Info) closes at the end of the list.
      list.Add(new ExecLabelStart(dp1Info));

      // AvoidanceMove is defined as a variable only on the probing path, where
      // MeasurementTypeOptTact equals 1.
      list.Add(new ExecIf(@"MeasurementTypeOptTact == 1", false));
      list.Add(new ExecDefineVariable("AvoidanceMove"));
      list.Add(new ExecEndif());

      // Saves the current system as ORIGINALCS before the relative measurement and the alignments
      // below replace it.
      list.Add(new ExecCopyCS("ORIGINALCS"));
      list.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

      // Starts the probing branch, which runs until the ExecEndif before the scan branch. Every
      // probe in this branch has safe moves before and after it.
      list.Add(new ExecIf(@"MeasurementTypeOptTact == 1", false));
      // Places ALIGN1 at the DP1 theoretical coordinate. The two nearest-axis alignments that
      // follow then use the DP1 vector and the slice vector.
      list.Add(new ExecMoveCSToTheoPoint("ALIGN1", dp1Info.TheoCoord, true));
      list.Add(new ExecAlignToTheNearestAxis("ALIGN01", "ALIGN02", dp1Info.TheoVector, dp1Info.TheoVector));
      list.Add(new ExecAlignToTheNearestAxis("ALIGN03", "ALIGN04", sliceCAD.Vector, sliceCAD.Vector));

      // AvoidanceMove controls the extra pass through SAFEMOVEPNT3 at the start and at the end of
      // the branch. With 1 the move happens both before and after, with 2 only here at the start,
      // and with 3 only at the end. Any other value adds neither move.
      list.Add(new ExecIf("AvoidanceMove == 1", true));
      list.Add(new ExecMovePoint("SAFEMOVEPNT3"));
      list.Add(new ExecEndif());

      list.Add(new ExecIf("AvoidanceMove == 2", true));
      list.Add(new ExecMovePoint("SAFEMOVEPNT3"));
      list.Add(new ExecEndif());

      // Reaches SAFEMOVEPNT, beside the FIRSTID and THIRDID planes, before the first hit is probed
      // from that side.
      list.Add(new ExecMovePoint("SAFEMOVEPNT"));

      // ALIGN2 is placed at the first hit's theoretical coordinate just before that hit is
      // measured.
      list.Add(new ExecMoveCSToTheoPoint("ALIGN2", ppp1Info.TheoCoord, true));
      list.Add(new ExecMeasurePoint(ppp1Info));

      list.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN3", ppp1Info));

      // Goes back out through SAFEMOVEPNT, over SAFEMOVEPNT3 and on to SAFEMOVEPNT2. This brings
      // the probe to the side of the second hit.
      list.Add(new ExecMovePoint("SAFEMOVEPNT"));
      list.Add(new ExecMovePoint("SAFEMOVEPNT3"));
      list.Add(new ExecMovePoint("SAFEMOVEPNT2"));
      list.Add(new ExecMeasurePoint(ppp2Info));

      list.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN4", ppp2Info));

      // Leaves the second hit by SAFEMOVEPNT2, passes SAFEMOVEPNT3 and returns to SAFEMOVEPNT2
      // before the second measured point is probed.
      list.Add(new ExecMovePoint("SAFEMOVEPNT2"));
      list.Add(new ExecMovePoint("SAFEMOVEPNT3"));
      list.Add(new ExecMovePoint("SAFEMOVEPNT2"));

      // The second measured point is probed, and its result sets ALIGN5 immediately after.
      list.Add(new ExecMeasurePoint(pppInfo2));
      list.Add(new ExecMoveCSToPoint("ALIGN5", pppInfo2));

      list.Add(new ExecMovePoint("SAFEMOVEPNT2"));

      // The third point is probed from SAFEMOVEPNT3, which lies straight out along its own normal.
      list.Add(new ExecMovePoint("SAFEMOVEPNT3"));
      list.Add(new ExecMeasurePoint(thirdInfo));

      list.Add(new ExecMovePoint("SAFEMOVEPNT3"));
      list.Add(new ExecMovePoint("SAFEMOVEPNT"));

      // The first measured point is probed last, reached by SAFEMOVEPNT3 and then SAFEMOVEPNT, and
      // left again by SAFEMOVEPNT.
      list.Add(new ExecMeasurePoint(pppInfo1));
      list.Add(new ExecMovePoint("SAFEMOVEPNT"));

      list.Add(new ExecIf("AvoidanceMove == 1", true));
      list.Add(new ExecMovePoint("SAFEMOVEPNT3"));
      list.Add(new ExecEndif());
      list.Add(new ExecIf("AvoidanceMove == 3", true));
      list.Add(new ExecMovePoint("SAFEMOVEPNT3"));
      list.Add(new ExecEndif());

      // Closes the probing branch opened by the first MeasurementTypeOptTact == 1 test in the
      // alignment block.
      list.Add(new ExecEndif());

      // Starts the scan branch, taken for any MeasurementTypeOptTact other than 1. One ExecScanBM
      // covers all five points, and its scan settings are passed by value name.
      list.Add(new ExecIf("MeasurementTypeOptTact != 1", false));

      list.Add(new ExecScanBM(ppp1Info, ppp2Info, pppInfo1, pppInfo2, thirdInfo,
        "PointCloudName", "SphereDiameter", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation"));

      list.Add(new ExecEndif());

      // Restores the system saved at the start, so the steps below do not depend on which branch
      // ran.
      list.Add(new ExecRecallCS(@"ORIGINALCS"));

      //DP konstruieren
      list.Add(new ExecConstCastPoint(dp1Info, pppInfo1));
      // Each reported point is constructed from its hidden source: DP1 from FIRSTID, DP2 from
      // SECONDID and DP3 from THIRDID.
      list.Add(new ExecConstCastPoint(dp2Info, pppInfo2));
      list.Add(new ExecConstCastPoint(dp3Info, thirdInfo));
      //Name und Abweichungen ausgeben
      list.Add(new ExecTextToOutput(dp1Info));
      // For each reported point, the text output comes first and its dimension follows.
      list.Add(new ExecDimension(dp1Info));
      list.Add(new ExecTextToOutput(dp2Info));
      list.Add(new ExecDimension(dp2Info));
      list.Add(new ExecTextToOutput(dp3Info));
      list.Add(new ExecDimension(dp3Info));
      // Copies DP1 into CenterDef after reporting, and before the label block is closed.
      list.Add(new ExecCopyPoint(dp1Info, cmd.GetBasicPointInfoFromId("CenterDef")));
      list.Add(new ExecLabelEnd(dp1Info));

      return list;
    }

    #region CADSelectionCommands
    /// <summary>
    /// Define the command list that updates the comments
    /// </summary>
    /// <param name="cmd">the current command</param>
    /// <returns>A collection of commands that are related to updating the comments</returns>
    private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
    {
      // Looks up the three reported points. Each one gets a comment update that uses the value
      // named by its T3, for example "DP1T3" for DP1FeatureID.
      MeasurePointInfo dp1Info = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
      MeasurePointInfo dp2Info = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
      MeasurePointInfo dp3Info = cmd.GetMeasurePointInfoFromId("DP3FeatureID");

      // The list is named UpdateCommentsList. It is appended at the end of the interactive,
      // automation and dialog drawing lists.
      CADSelectionCommands commands = new CADSelectionCommands(cmd, "UpdateCommentsList");
      commands.Add(new CADSelectUpdateCommentMP(dp1Info, dp1Info.T3, true));
      commands.Add(new CADSelectUpdateCommentMP(dp2Info, dp2Info.T3, true));
      commands.Add(new CADSelectUpdateCommentMP(dp3Info, dp3Info.T3, true));
      return commands;
    }

    /// <summary>
    /// Define the commands supporting the calculation of the safe point before the safe movements in the execution command list
    /// </summary>
    /// <param name="cmd">the current command</param>
    /// <returns>A collection of commands calculating all datatypes used as safe points in the execution command list</returns>
    private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
    {
      // Computes the three safe points from theoretical values only, never from measured ones. The
      // formulas are built as text by inserting the value names of FIRSTID, SECONDID and THIRDID.
      PerimeterPointInfo pppInfo1 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
      MeasurePointInfo thirdInfo = cmd.GetMeasurePointInfoFromId("THIRDID");
      CADSelectionCommands sl = new CADSelectionCommands(cmd, "SafePointCalculation");

      // With FIRSTID's names the formula reads "SAFEMOVEPNT =
      // Cmd.CADManager.CalculatePlanePlaneIntersectionPoint(DP1TheoCenter,DP1TheoVector,DP3TheoCenter,DP3TheoVector)".
      // It yields a point where the two planes meet.
      sl.Add(new CADSelectFormula("SAFEMOVEPNT = Cmd.CADManager.CalculatePlanePlaneIntersectionPoint(" + pppInfo1.TheoCoord + "," + pppInfo1.TheoVector + "," + thirdInfo.TheoCoord + "," + thirdInfo.TheoVector + ")"));
      // Moves the point off the part along half the sum of the two normals, scaled by
      // Cmd.MaxSafeDistanceAT. With normals (1,0,0) and (0,0,1) and a distance of 10, the offset
      // is (5,0,5), about 7.07 long.
      sl.Add(new CADSelectFormula("SAFEMOVEPNT += ((" + pppInfo1.TheoVector + "+" + thirdInfo.TheoVector + ")*0.5)*Cmd.MaxSafeDistanceAT"));
      // Same construction for SAFEMOVEPNT2, using the SECONDID plane instead of FIRSTID, so it
      // sits on the other side of the third point.
      sl.Add(new CADSelectFormula("SAFEMOVEPNT2 = Cmd.CADManager.CalculatePlanePlaneIntersectionPoint(" + pppInfo2.TheoCoord + "," + pppInfo2.TheoVector + "," + thirdInfo.TheoCoord + "," + thirdInfo.TheoVector + ")"));
      sl.Add(new CADSelectFormula("SAFEMOVEPNT2 += ((" + pppInfo2.TheoVector + "+" + thirdInfo.TheoVector + ")*0.5)*Cmd.MaxSafeDistanceAT"));
      // SAFEMOVEPNT3 starts at the third point's theoretical coordinate and is then moved along
      // that point's vector by the full Cmd.MaxSafeDistanceAT.
      sl.Add(new CADSelectFormula("SAFEMOVEPNT3 = " + thirdInfo.TheoCoord));
      sl.Add(new CADSelectFormula("SAFEMOVEPNT3 += " + thirdInfo.TheoVector + "* Cmd.MaxSafeDistanceAT"));
      return sl;
    }

    /// <summary>
    /// Builds the interactive selection sequence, and its order carries dependencies. The slice
    /// comes first. Runout1 is computed before anything that is based on it. Runout2 is computed
    /// from runout2 and runout1. The third point's tangent is computed from runout1. The copies
    /// come after all points exist, and the safe-point formulas come after the theoretical values
    /// they read.
    /// </summary>
    protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
    {
      PerimeterPointInfo ppp1Info = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
      PerimeterPointInfo ppp2Info = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo1 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
      MeasurePointInfo thirdInfo = cmd.GetMeasurePointInfoFromId("THIRDID");
      MeasurePointInfo dp1Info = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
      MeasurePointInfo dp2Info = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
      MeasurePointInfo dp3Info = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
      BasicPoint sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
      EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
      EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
      CADSelectionCommands commands = new CADSelectionCommands(cmd, "");
      commands.Add(new CADSelectSliceCAD("error during slicing CAD", System.Drawing.Color.Black));
      commands.Add(new CADSelectSliceCADCalculate(sliceCAD, "error during slicing CAD", null));
      commands.Add(new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green));
      // Each runout feeds two perimeter points, the hit and the measured point. They differ only
      // in their message, colour and final flag, which is false for the hit and true for the
      // measured point.
      commands.Add(new CADSelectPerimeterPoint(ppp1Info, runout1, "cannot get first hit", System.Drawing.Color.Red, false));
      commands.Add(new CADSelectPerimeterPoint(pppInfo1, runout1, "cannot get first measured point", System.Drawing.Color.Fuchsia, true));
      commands.Add(new CADSelectRunOutPointOnSurface2(runout2, runout1, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green));
      commands.Add(new CADSelectPerimeterPoint(ppp2Info, runout2, "cannot get second hit", System.Drawing.Color.Orange, false));
      commands.Add(new CADSelectPerimeterPoint(pppInfo2, runout2, "cannot get second measured point", System.Drawing.Color.Brown, true));
      // The third point is computed as a tangent point from runout1. Both flags passed to it are
      // false.
      commands.Add(new CADSelectTangentPoint(runout1, thirdInfo, "error during calculation of tangent point", System.Drawing.Color.Black, false, false));
      // Fills the reported points from FIRSTID, SECONDID and THIRDID. The argument order is the
      // reverse of the copy steps in DefineCadSelectionAutomation.
      commands.Add(new CADSelectCopyPoint(pppInfo1, dp1Info, false));
      commands.Add(new CADSelectCopyPoint(pppInfo2, dp2Info, false));
      commands.Add(new CADSelectCopyPoint(thirdInfo, dp3Info, false));
      commands.Add(new CADSelectCopyPoint(dp1Info, cmd.GetBasicPointInfoFromId("CenterDef"), false));
      // The safe points are appended after the copies, then the comment updates, so the formulas
      // run on points that are already computed.
      commands.AddRange(DefineSafePointCalculationList(cmd));
      commands.AddRange(DefineUpdateCommentsList(cmd));
      return commands;
    }

    /// <summary>
    /// Rebuilds the slice and both runouts for an update run. Each runout is computed right after
    /// its selection point is set, from FIRSTID for runout1 and from SECONDID for runout2.
    /// </summary>
    protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
    {
      PerimeterPointInfo pppInfo1 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
      BasicPoint sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
      EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
      EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
      return new CADSelectionCommands(cmd, "")
      {
        new CADSelectSetSelectionPoint(pppInfo1, "error during calculation of slice via update", false),
        new CADSelectSliceCAD("error during slicing CAD", System.Drawing.Color.Black),
        new CADSelectSliceCADCalculate(sliceCAD, "error during slicing CAD", null),
        new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green),
        new CADSelectSetSelectionPoint(pppInfo2, "error during calculation of slice via update", false),
        new CADSelectRunOutPointOnSurface(runout2, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green)
      };
    }

    /// <summary>
    /// For an automated run, both runouts are invalidated first. The DP points and their FIRSTID,
    /// SECONDID and THIRDID counterparts are then copied, with arguments in the opposite order to
    /// the interactive list. The slice is recomputed from the two perimeter points, and DP1 is
    /// copied into CenterDef.
    /// </summary>
    protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
    {
      cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
      cmd.GetMeasurePointInfoFromId("PPP2FeatureID");
      PerimeterPointInfo pppInfo1 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
      MeasurePointInfo thirdInfo = cmd.GetMeasurePointInfoFromId("THIRDID");
      MeasurePointInfo dp1Info = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
      MeasurePointInfo dp2Info = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
      MeasurePointInfo dp3Info = cmd.GetMeasurePointInfoFromId("DP3FeatureID");
      BasicPoint sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
      EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
      EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
      CADSelectionCommands commands = new CADSelectionCommands(cmd, "")
      {
        new CADSelectInvalidateRunOut(runout1),
        new CADSelectInvalidateRunOut(runout2),
        new CADSelectCopyPoint(dp1Info, pppInfo1, false),
        new CADSelectCopyPoint(dp2Info, pppInfo2, false),
        new CADSelectCopyPoint(dp3Info, thirdInfo, false),
        new CADSelectSliceCADCalculate2(pppInfo1, pppInfo2, sliceCAD),
        new CADSelectCopyPoint(dp1Info, cmd.GetBasicPointInfoFromId("CenterDef"), false)
      };

      // Safe points are computed after the copies and the slice step, and the comment updates
      // follow, in the same order as in DefineCadSelection.
      commands.AddRange(DefineSafePointCalculationList(cmd));
      commands.AddRange(DefineUpdateCommentsList(cmd));
      return commands;
    }

    /// <summary>
    /// Draws scan helpers in the dialog only when MeasurementTypeOptTact is not 1. Within that,
    /// ShowOpticalParameter adds circles at +2.0 and -2.0 and segregated points, sized by
    /// SphereDiameter, for each of the five points. ShowMeasuredPoints adds the measured points,
    /// also inside the outer test.
    /// </summary>
    protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
    {
      PerimeterPointInfo ppp1Info = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
      PerimeterPointInfo ppp2Info = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo1 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
      PerimeterPointInfo pppInfo2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
      MeasurePointInfo thirdInfo = cmd.GetMeasurePointInfoFromId("THIRDID");

      // Three CADSelectEndif entries close ShowOpticalParameter, ShowMeasuredPoints and the outer
      // measurement type test, in that order.
      CADSelectionCommands commands = new CADSelectionCommands(cmd, "")
      {
      new CADSelectIf("MeasurementTypeOptTact != 1"),
      new CADSelectIf("ShowOpticalParameter"),
      new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp1Info, "SphereDiameter", 2.0, System.Drawing.Color.Yellow),
      new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp1Info, "SphereDiameter", -2.0, System.Drawing.Color.Yellow),
      new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp1Info, "SphereDiameter", "", "", System.Drawing.Color.Orange),
      new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp2Info, "SphereDiameter", 2.0, System.Drawing.Color.Yellow),
      new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp2Info, "SphereDiameter", -2.0, System.Drawing.Color.Yellow),
      new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, ppp2Info, "SphereDiameter", "", "", System.Drawing.Color.Orange),
      new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppInfo1, "SphereDiameter", 2.0, System.Drawing.Color.Yellow),
      new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppInfo1, "SphereDiameter", -2.0, System.Drawing.Color.Yellow),
      new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, pppInfo1, "SphereDiameter", "", "", System.Drawing.Color.Orange),
      new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppInfo2, "SphereDiameter", 2.0, System.Drawing.Color.Yellow),
      new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppInfo2, "SphereDiameter", -2.0, System.Drawing.Color.Yellow),
      new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, pppInfo2, "SphereDiameter", "", "", System.Drawing.Color.Orange),
      new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, thirdInfo, "SphereDiameter", 2.0, System.Drawing.Color.Yellow),
      new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, thirdInfo, "SphereDiameter", -2.0, System.Drawing.Color.Yellow),
      new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, thirdInfo, "SphereDiameter", "", "", System.Drawing.Color.Orange),
      new CADSelectEndif(),
      new CADSelectIf("ShowMeasuredPoints"),
      new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", System.Drawing.Color.Green),
      new CADSelectEndif(),
      new CADSelectEndif()
      };

      // The comment updates are appended after the outer test is closed, so they run for both
      // measurement types.
      commands.AddRange(DefineUpdateCommentsList(cmd));
      return commands;
    }
    #endregion
  }
}
