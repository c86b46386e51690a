/*
 * Defines one measurement feature that probes two edge points near a corner and reports them as
 * two dimensioned points, one per adjacent surface. DefineInternalDatatypes declares every value
 * the feature keeps, keyed by string ids. Every other method fetches those entries back through
 * lookups on the QuataBex command, or names them inside formula strings. The CAD selection lists
 * turn user picks, or stored points in automation, into slice, runout and theoretical perimeter
 * data. They then copy the edge perimeter points into the two reported points and derive
 * SAFEMOVEPNT. The execution list probes the four perimeter points when MeasurementTypeOptTact is
 * 1, or scans them when it is 2, and then casts the edge results onto the reported points.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    //! Feature MELLETOR--BA
    class VWBA : InitFeature
    {
        /// <summary>
        /// Builds the feature's default data store. Each Id here, and each id string inside the
        /// point entries, is a key that the lookup calls and formula strings below read or write.
        /// So renaming one means changing every string that names it, including ones such as
        /// "MultiClickCounter == 1" or "SAFEMOVEPNT". SingleClickSelection starts true, so the
        /// first selection takes the single-click branch. MultiClickCounter starts at 1, the same
        /// value the reset list restores. MeasurementTypeOptTact starts at 1, which selects the
        /// probing branch of the execution list and hides the optical overlays in the dialog draw
        /// list.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // The two TempPoint3/4 perimeter entries share the DP1 and DP2 coordinate, skip and
            // tolerance ids with the reported TempPoint5/6 points. So a measured edge point and
            // its reported point write the same values. CounterOffset 101 and 102 keep their ids
            // apart from the reported points' offsets 0 and 1.
            List<BaseDatatype> datatypes = new List<BaseDatatype>
            {
                new DataString { Id = "FEATURE_TEMPLATE", Value = "BA.xml" },
                new DataString { Id = "FEATURE_IDPREFIX", Value = "BA" },

                new DataString { Id = "CounterName", Value = "VWMP" },
                new DataString { Id = "ACTIVEALIGNMENTNAME", Value = "" },
                new DataInteger { Id = "SINGLECLICK", Value = 0 },
                new DataBool { Id = "SnapToGrid", Value = false },
                new DataBool { Id = "SNAPTOCUTPLANE", Value = false },
                new DataDouble { Id = "SliceRotationAngle", Value = 0.0 },
                new DataInteger { Id = "SliceCADInWorkplane", Value = 0 },
                new DataBool { Id = "SingleClickSelection", Value = true },
                new DataInteger { Id = "MultiClickCounter", Value = 1 },
                new DataDouble { Id = "SafeDistance", Value = 2.0 },
                new DataPoint { Id = "TheoCenter" },
                new DataInteger { Id = "NumberOfIDs", Value = 2 },
                new DataInteger { Id = "AvoidanceMove", Value = 1 },
                new DataInteger { Id = "ThicknessToggle", Value = 1 },
                new DataBool { Id = "ShowOpticalParameter", Value = false },
                new DataBool { Id = "HasUserClickedOnCAD", Value = false },
                new DataInteger { Id = "CADCutoffDistance", Value = 0 },
                new DataBool{Id = "ShowMeasuredPoints", Value = false},
                new DataInteger{Id = "MeasurementTypeOptTact", Value = 1},
                new DataString{Id = "MeasurementTypeDescr", Value = "CONTACT"},
                new DataString{Id = "PointCloudName", Value = ""},
                new DataDouble{Id = "SphereDiameter", Value = 2.0},
                new DataDouble{Id = "SmoothingFactor", Value = 0.007},
                new DataDouble{Id = "MaxDistBetweenPoints", Value = 1.0},
                new DataDouble{Id = "MaxAvgDistance", Value = 0.3},
                new DataBool{Id = "ForceComputation", Value = false},
                new DataDouble{Id = "PointSizeMP", Value = 1.0},
                new DataDouble{Id = "PlusTolMP", Value = 0.1},
                new DataDouble{Id = "MinusTolMP", Value = 0.1},

                new BasicPoint("SliceCAD"),
                new EdgePoint
                {
                    Id = "Runout1", Name = "R1",
                    TheoCoord= "RUNOUTPNT1THEOCENTER",
                    TheoVector = "RUNOUTPNT1THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
                    Valid = "R1Valid", Color = "R1Color", EdgeColor="R1EdgeColor",
                },
                new EdgePoint
                {
                    Id = "Runout2", Name = "R2",
                    TheoCoord= "RUNOUTPNT2THEOCENTER",
                    TheoVector = "RUNOUTPNT2THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT2THEOEDGEVECTOR",
                    Valid = "R2Valid", Color = "R2Color", EdgeColor="R2EdgeColor",
                },
                new PerimeterPointInfo
                {
                    Name = "TempPoint1", Id = "PPP1FeatureID", Skip = "PPP1SKIP",
                    ActualThickness = new DataDouble {Id = "ActlThickness", Value = 0},
                    Distance = new DataDouble { Id = "PPP1DISTANCE", Value = 3 },
                    TheoCoord = "PPP1TheoCenter",
                    TheoVector = "PPP1TheoVector",
                    ReportVector = "PPP1TheoReportVector",
                    MeasCoord = "PPP1MeasCenter",
                    MeasVector = "PPP1MeasVector",
                    T1 = "PPP1T1", T2 = "PPP1T2", T3 = "PPP1T3",
                    ERule = "PPP1ERuleString", DimensionName = "PPP1DimensionID",
                    LowerToleranceX = "PPP1minusTol_X", UpperToleranceX = "PPP1plusTol_X",
                    LowerToleranceY = "PPP1minusTol_Y", UpperToleranceY = "PPP1plusTol_Y",
                    LowerToleranceZ = "PPP1minusTol_Z", UpperToleranceZ = "PPP1plusTol_Z",
                    LowerToleranceRT = "PPP1minusTol_RT", UpperToleranceRT = "PPP1plusTol_RT",
                    IsDimensionX = "PPP1IsDimensionX", IsDimensionY = "PPP1IsDimensionY",
                    IsDimensionZ = "PPP1IsDimensionZ", IsDimensionRT = "PPP1IsDimensionRT", 
                    Color = "PPP1Color", IsVisibleInDialog = false,
                    IsDrawable = false
                },
                new PerimeterPointInfo
                {
                    Name = "TempPoint2", Id = "PPP2FeatureID", Skip = "PPP2SKIP",
                    ActualThickness = new DataDouble {Id = "ActlThickness", Value = 0},
                    Distance = new DataDouble { Id = "PPP2DISTANCE", Value = 3 },
                    TheoCoord = "PPP2TheoCenter",
                    TheoVector = "PPP2TheoVector",
                    ReportVector = "PPP2TheoReportVector",
                    MeasCoord = "PPP2MeasCenter",
                    MeasVector = "PPP2MeasVector",
                    T1 = "PPP2T1", T2 = "PPP2T2", T3 = "PPP2T3",
                    ERule = "PPP2ERuleString", DimensionName = "PPP2DimensionID",
                    LowerToleranceX = "PPP2minusTol_X", UpperToleranceX = "PPP2plusTol_X",
                    LowerToleranceY = "PPP2minusTol_Y", UpperToleranceY = "PPP2plusTol_Y",
                    LowerToleranceZ = "PPP2minusTol_Z", UpperToleranceZ = "PPP2plusTol_Z",
                    LowerToleranceRT = "PPP2minusTol_RT", UpperToleranceRT = "PPP2plusTol_RT",
                    IsDimensionX = "PPP2IsDimensionX", IsDimensionY = "PPP2IsDimensionY",
                    IsDimensionZ = "PPP2IsDimensionZ", IsDimensionRT = "PPP2IsDimensionRT",
                    Color = "PPP2Color", IsVisibleInDialog = false,
                    IsDrawable = false
                },
                new PerimeterPointInfo
                {
                    Name = "TempPoint3", Id = "FIRSTID", Skip = "DP1SKIP",
                    ActualThickness = new DataDouble {Id = "ActlThickness", Value = 0},
                    Distance = new DataDouble { Id = "DP1DISTANCE", Value = 1 },
                    TheoCoord = "DP1TheoCenter",
                    TheoVector = "DP1TheoVector",
                    ReportVector = "DP1TheoReportVector",
                    MeasCoord = "DP1MeasCenter",
                    MeasVector = "DP1MeasVector",
                    T1 = "DP1T1", T2 = "DP1T2", T3 = "DP1T3",
                    ERule = "PPP1_ERuleString", DimensionName = "TEMPDIMENSION1",
                    LowerToleranceX = "DP1minusTol_X", UpperToleranceX = "DP1plusTol_X",
                    LowerToleranceY = "DP1minusTol_Y", UpperToleranceY = "DP1plusTol_Y",
                    LowerToleranceZ = "DP1minusTol_Z", UpperToleranceZ = "DP1plusTol_Z",
                    LowerToleranceRT = "DP1minusTol_RT", UpperToleranceRT = "DP1plusTol_RT",
                    IsDimensionX = "DP1IsDimensionX", IsDimensionY = "DP1IsDimensionY",
                    IsDimensionZ = "DP1IsDimensionZ", IsDimensionRT = "DP1IsDimensionRT", 
                    Color = "DP1Color", IsVisibleInDialog = false,
                    IsDrawable = false,
                    CounterOffset = new DataInteger { Id = "FIRSTIDCounterOffset", Value = 101 }
                },
                new PerimeterPointInfo
                {
                    Name = "TempPoint4", Id = "SECONDID", Skip = "DP2SKIP",
                    ActualThickness = new DataDouble {Id = "ActlThickness", Value = 0},
                    Distance = new DataDouble { Id = "DP2DISTANCE", Value = 1 },
                    TheoCoord = "DP2TheoCenter",
                    TheoVector = "DP2TheoVector",
                    ReportVector = "DP2TheoReportVector",
                    MeasCoord = "DP2MeasCenter",
                    MeasVector = "DP2MeasVector",
                    T1 = "DP2T1", T2 = "DP2T2", T3 = "DP2T3",
                    ERule = "PPP2ERuleString", DimensionName = "TEMPDIMENSION2",
                    LowerToleranceX = "DP2minusTol_X", UpperToleranceX = "DP2plusTol_X",
                    LowerToleranceY = "DP2minusTol_Y", UpperToleranceY = "DP2plusTol_Y",
                    LowerToleranceZ = "DP2minusTol_Z", UpperToleranceZ = "DP2plusTol_Z",
                    LowerToleranceRT = "DP2minusTol_RT", UpperToleranceRT = "DP2plusTol_RT",
                    IsDimensionX = "DP2IsDimensionX", IsDimensionY = "DP2IsDimensionY",
                    IsDimensionZ = "DP2IsDimensionZ", IsDimensionRT = "DP2IsDimensionRT", 
                    Color = "DP2Color", IsVisibleInDialog = false,
                    IsDrawable = false,
                    CounterOffset = new DataInteger { Id = "SECONDIDCounterOffset", Value = 102 }
                },
                new MeasurePointInfo
                {
                    Name = "TempPoint5", Id = "DP1FeatureID", Skip = "DP1SKIP", CanBeSkipped = new DataBool{Id = "DP1CanBeSkipped", Value = false},
                    ActualThickness = new DataDouble {Id = "ActlThickness", Value = 0},
                    TheoCoord = "DP1TheoCenter",
                    TheoVector = "DP1TheoVector",
                    ReportVector = "DP1TheoReportVector",
                    MeasCoord = "DP1MeasCenter",
                    MeasVector = "DP1MeasVector",
                    T1 = "DP1T1", T2 = "DP1T2", T3 = "DP1T3",
                    ERule = "DP1ERuleString", DimensionName = "DP1DimensionID",
                    LowerToleranceX = "DP1minusTol_X", UpperToleranceX = "DP1plusTol_X",
                    LowerToleranceY = "DP1minusTol_Y", UpperToleranceY = "DP1plusTol_Y",
                    LowerToleranceZ = "DP1minusTol_Z", UpperToleranceZ = "DP1plusTol_Z",
                    LowerToleranceRT = "DP1minusTol_RT", UpperToleranceRT = "DP1plusTol_RT",
                    IsDimensionX = "DP1IsDimensionX", IsDimensionY = "DP1IsDimensionY",
                    IsDimensionZ = "DP1IsDimensionZ", IsDimensionRT = "DP1IsDimensionRT",
                    IsVisibleInDialog = true, IsDrawable = true,
                    Color = "DP1Color",
                    CounterOffset = new DataInteger { Id = "DP1CounterOffset", Value = 0 }
                },
                new MeasurePointInfo
                {
                    Name = "TempPoint6", Id = "DP2FeatureID", Skip = "DP2SKIP", CanBeSkipped = new DataBool{Id = "DP2CanBeSkipped", Value = false},
                    ActualThickness = new DataDouble {Id = "ActlThickness", Value = 0},
                    TheoCoord = "DP2TheoCenter",
                    TheoVector = "DP2TheoVector",
                    ReportVector = "DP2TheoReportVector",
                    MeasCoord = "DP2MeasCenter",
                    MeasVector = "DP2MeasVector",
                    T1 = "DP2T1", T2 = "DP2T2", T3 = "DP2T3",
                    ERule = "DP2ERuleString", DimensionName = "DP2DimensionID",
                    LowerToleranceX = "DP2minusTol_X", UpperToleranceX = "DP2plusTol_X",
                    LowerToleranceY = "DP2minusTol_Y", UpperToleranceY = "DP2plusTol_Y",
                    LowerToleranceZ = "DP2minusTol_Z", UpperToleranceZ = "DP2plusTol_Z",
                    LowerToleranceRT = "DP2minusTol_RT", UpperToleranceRT = "DP2plusTol_RT",
                    IsDimensionX = "DP2IsDimensionX", IsDimensionY = "DP2IsDimensionY",
                    IsDimensionZ = "DP2IsDimensionZ", IsDimensionRT = "DP2IsDimensionRT",
                    IsVisibleInDialog = true, IsDrawable = true,
                    Color = "DP2Color",
                    CounterOffset = new DataInteger { Id = "DP2CounterOffset", Value = 1 }
                },

                new DataString { Id = "ORIGINALCS", Value = "TempAlign0" },
                new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" },
                new DataString { Id = "ALIGN01", Value = "TempAlign01" },
                new DataString { Id = "ALIGN02", Value = "TempAlign02" },
                new DataString { Id = "ALIGN03", Value = "TempAlign03" },
                new DataString { Id = "ALIGN04", Value = "TempAlign04" },
                new DataString { Id = "ALIGN1", Value = "TempAlign1" },
                new DataString { Id = "ALIGN2", Value = "TempAlign2" },
                new DataString { Id = "ALIGN3", Value = "TempAlign3" },
                new DataString { Id = "ALIGN4", Value = "TempAlign4" },
                new DataString { Id = "ALIGN5", Value = "TempAlign5" },
                new DataString { Id = "ALIGN31", Value = "TempAlign31" },
                new DataString { Id = "ALIGN41", Value = "TempAlign41" },
                new DataString { Id = "ALIGN51", Value = "TempAlign51" },

                new DataPoint { Id = "SAFEMOVEPNT" },
            };

            // The shared datatype groups must be added after the feature's own entries. Later
            // lookups such as CenterDef and RMEASTYPE rely on them.
            datatypes.AddDatatypesRMeas();
            // CenterDef, which the selection, automation and execution lists fill from the first
            // reported point, is looked up by name through GetBasicPointInfoFromId. It is not
            // declared in the feature's own entries above.
            datatypes.AddDatatypesCenterDef();
            datatypes.AddDatatypesSymmetrical();

            // A new list with new entry objects is built on each call, so each caller gets its own
            // copy of the default values.
            return datatypes;
        }

        /// <summary>
        /// Publishes the probing order as a StringList with id "FeatureProbings". It holds only the
        /// ids of the four perimeter entries. The reported DP1FeatureID and DP2FeatureID points are
        /// not probed themselves; they receive the edge results later through ExecConstCastPoint.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            // The casts assume these ids resolve to PerimeterPointInfo entries as declared in
            // DefineInternalDatatypes. Otherwise the as-cast yields null and the list construction
            // throws.
            PerimeterPointInfo info1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo info2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            // FIRSTID and SECONDID are the Id values of the TempPoint3 and TempPoint4 edge
            // entries. They are not the reported DP points, even though those edge entries share
            // the DP1 and DP2 value ids.
            PerimeterPointInfo info3 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo info4 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;

            // Probing order is FIRSTID, PPP1FeatureID, SECONDID, PPP2FeatureID. Each edge point
            // comes before its perimeter hit, so this order differs from the execution list, which
            // measures PPP1, PPP2, FIRSTID, SECONDID.
            return new StringList { Id = "FeatureProbings", Items = new SerializableList<string> { info3.Id, info1.Id, info4.Id, info2.Id } };
        }

        /// <summary>
        /// This override sets nothing. The feature uses the initial values given in
        /// DefineInternalDatatypes.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
            return;
        }

        /// <summary>
        /// Builds the run-time sequence. ExecIf and ExecEndif pairs nest, so the four
        /// ExecMeasurePoint steps and every move between them sit inside the outer
        /// MeasurementTypeOptTact == 1 block. ExecScanBA runs only when the type is 2, and any
        /// other value runs neither branch. The safe moves depend on AvoidanceMove. With 1 the
        /// probe goes to SAFEMOVEPNT before the first probing and again after the last one. With 2
        /// it goes there only before, and with 3 only after. The three moves between consecutive
        /// probings happen for every AvoidanceMove value.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // The four perimeter entries are cast so they can be passed to ExecMeasurePoint,
            // ExecScanBA and the coordinate-system moves. A lookup that resolves to another type
            // gives null here, and the list construction then fails on the first member access.
            PerimeterPointInfo pppinfo1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo3 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo4 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            // The two reported points label the whole block. The first one's theoretical centre
            // and vector become the origin and alignment axis of the temporary coordinate system.
            // Both are the targets of the casts after ORIGINALCS is recalled.
            MeasurePointInfo mpinfo1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo mpinfo2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            // bp supplies the slice vector used for the second nearest-axis alignment. If the id
            // does not resolve to a BasicPoint, bp is null and reading bp.Vector throws while the
            // list is built.
            BasicPoint bp = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // Everything between the label start and end belongs to the first reported point. The
            // trailing copy to CenterDef makes the first reported point the feature center.
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {
              new ExecLabelStart(mpinfo1),
              new ExecIf("MeasurementTypeOptTact == 1"),
              new ExecDefineVariable("AvoidanceMove"),
              new ExecEndif(),
              new ExecCopyCS("ORIGINALCS"),
              new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys),
              new ExecIf("MeasurementTypeOptTact == 1"),
              new ExecMoveCSToTheoPoint("ALIGN1", mpinfo1.TheoCoord, true),
              new ExecAlignToTheNearestAxis("ALIGN01", "ALIGN02", mpinfo1.TheoVector, mpinfo1.TheoVector),
              new ExecAlignToTheNearestAxis("ALIGN03", "ALIGN04", bp.Vector, bp.Vector),
              new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
              new ExecMovePoint("SAFEMOVEPNT"),
              new ExecEndif(),
              new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"),
              new ExecMovePoint("SAFEMOVEPNT"),
              new ExecEndif(),

              new ExecMeasurePoint(pppinfo1),
              new ExecMoveCSToMeasurePointRelatedToVector("ALIGN3", pppinfo1),
              new ExecMovePoint("SAFEMOVEPNT"),
              new ExecMeasurePoint(pppinfo2),
              new ExecMoveCSToMeasurePointRelatedToVector("ALIGN4", pppinfo2),
              new ExecMovePoint("SAFEMOVEPNT"),
              new ExecMeasurePoint(pppinfo3),
              new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", pppinfo3),
              new ExecMovePoint("SAFEMOVEPNT"),
              new ExecMeasurePoint(pppinfo4),
              new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
              new ExecMovePoint("SAFEMOVEPNT"),
              new ExecEndif(),
              new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"),
              new ExecMovePoint("SAFEMOVEPNT"),
              new ExecEndif(),
              new ExecEndif(),
              new ExecIf("MeasurementTypeOptTact == 2"),
              new ExecScanBA(pppinfo1, pppinfo2, pppinfo3, pppinfo4, "PointCloudName", "SphereDiameter", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation"),
              new ExecEndif(),
              new ExecRecallCS("ORIGINALCS"),
              new ExecConstCastPoint(mpinfo1, pppinfo3),
              new ExecConstCastPoint(mpinfo2, pppinfo4),
              new ExecTextToOutput(mpinfo1),
              new ExecDimension(mpinfo1),
              new ExecTextToOutput(mpinfo2),
              new ExecDimension(mpinfo2),
              new ExecCopyPoint(mpinfo1, cmd.GetBasicPointInfoFromId("CenterDef")),
              new ExecLabelEnd(mpinfo1),

      };
        }

        /// <summary>
        /// Refreshes the T3 comment of both reported points. It is appended last in the selection
        /// lists and the dialog draw list, so it sees the final point data.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            // The reported points are read here, not the perimeter entries. Their T3 holds the
            // comment text, and it comes from the same DP1T3 and DP2T3 ids that the edge entries
            // write.
            MeasurePointInfo mp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo mp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            // The list is created on each call. The selection, automation and dialog-draw methods
            // each append their own copy, so a change here affects all three.
            return new CADSelectionCommands(cmd, "UpdateCommentsList")
            {
                new CADSelectUpdateCommentMP(mp1, mp1.T3, true),
                new CADSelectUpdateCommentMP(mp2, mp2.T3, true),
            };
        }

        /// <summary>
        /// Derives SAFEMOVEPNT, which the execution list moves to between probings. It must run
        /// after both perimeter points have their theoretical values, so it is appended after the
        /// selection branches.
        /// </summary>
        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            // No cast is needed here. Only TheoCoord and TheoVector are used, and they are read as
            // MeasurePointInfo members elsewhere in this class.
            MeasurePointInfo pppinfo1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            MeasurePointInfo pppinfo2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID");

            // The formulas are plain strings assembled from the id names. With the ids declared
            // above, the first one reads "SAFEMOVEPNT = (PPP1TheoCenter + PPP2TheoCenter)*0.5".
            CADSelectionCommands list = new CADSelectionCommands(cmd, "SafePointCalculation");

            // The safe point starts at the midpoint of the two perimeter hits. For hits at (0,0,0)
            // and (10,0,4), it starts at (5,0,2).
            list.Add(new CADSelectFormula("SAFEMOVEPNT = (" + pppinfo1.TheoCoord + " + " + pppinfo2.TheoCoord + ")*0.5"));
            // If the midpoint does not lie on the plus side of the first hit's plane, the midpoint
            // is replaced by a point where the two theoretical planes intersect. The next offset
            // then starts from the corner itself and not from a point that may lie inside the
            // material.
            list.Add(new CADSelectIf("!Cmd.CADManager.PlusSideOfPlane(" + "SAFEMOVEPNT" + ", " + pppinfo1.TheoCoord + ", " + pppinfo1.TheoVector + ")"));
            // This runs only inside the preceding condition. It expands to
            // CalculatePlanePlaneIntersectionPoint(PPP1TheoCenter, PPP1TheoVector, PPP2TheoCenter,
            // PPP2TheoVector), which passes the point and normal of each perimeter hit as one
            // plane.
            list.Add(new CADSelectFormula("SAFEMOVEPNT = Cmd.CADManager.CalculatePlanePlaneIntersectionPoint(" + pppinfo1.TheoCoord + ", " + pppinfo1.TheoVector + ", " + pppinfo2.TheoCoord + ", " + pppinfo2.TheoVector + ")"));
            // The normal-based offset after this endif is applied in both cases, to the midpoint
            // or to the intersection point.
            list.Add(new CADSelectEndif());
            // The point is pushed out along the mean of both theoretical normals, scaled by
            // MaxSafeDistanceAT. For normals (0,0,1) and (1,0,0) and a distance of 10, it moves by
            // (5,0,5). If the two normals cancel each other, there is no offset.
            list.Add(new CADSelectFormula("SAFEMOVEPNT += ((" + pppinfo1.TheoVector + " + " + pppinfo2.TheoVector + ")*0.5)*m_cmd.MaxSafeDistanceAT"));

            // Callers append this list to their own with AddRange, so its formulas run after their
            // steps.
            return list;
        }

        /// <summary>
        /// Builds the interactive selection. In multi-click mode the first block runs when
        /// MultiClickCounter is 1, and the toggle at the end then sets it to 2. The next call runs
        /// the second block and sets it back to 1. When Cmd.CADManager.IsDraw is true, both blocks
        /// run in one pass and the toggle is skipped, so drawing never advances the click sequence.
        /// The second block picks a new point and a new runout2, but it does not reslice. It uses
        /// the slice from the first block. The reported points are refreshed only in that second
        /// block. So after a first click alone, CenterDef receives whatever the first reported
        /// point already holds.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            // The four perimeter entries are needed as PerimeterPointInfo because
            // CADSelectPerimeterPoint computes each one from a runout.
            PerimeterPointInfo pppinfo1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo3 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo4 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            // The reported points are only copy targets in this list. They take the TempPoint3 and
            // TempPoint4 results once an edge has been computed.
            MeasurePointInfo mpinfo1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo mpinfo2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            // Runout1 feeds both TempPoint1 and TempPoint3, and Runout2 feeds TempPoint2 and
            // TempPoint4. A stale runout therefore affects a hit and its edge point together.
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            // bp receives the slice computed by CADSelectSliceCADCalculate. The same entry is read
            // for its vector during execution and is cleared by the reset list.
            BasicPoint bp = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // Single-click computes both edges from one pick. The second runout is derived from
            // the first through CADSelectRunOutPointOnSurface2. Multi-click asks for one pick per
            // edge and alternates MultiClickCounter between 1 and 2.
            CADSelectionCommands list = new CADSelectionCommands(cmd)
            {
                new CADSelectIf("SingleClickSelection"),   //! SINGLE-Click
                new CADSelectSliceCAD("error during slicing CAD", System.Drawing.Color.Black),   //! Get Data
                new CADSelectSliceCADCalculate(bp, "error during slicing CAD"),    // calculate
                new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green),
                new CADSelectPerimeterPoint(pppinfo1, runout1, "cannot get first hit", System.Drawing.Color.Red),
                new CADSelectPerimeterPoint(pppinfo3, runout1, "cannot get first measured point", System.Drawing.Color.Fuchsia, true),

                new CADSelectRunOutPointOnSurface2(runout2, runout1, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green),
                new CADSelectPerimeterPoint(pppinfo2, runout2, "cannot get second hit", System.Drawing.Color.Gold),
                new CADSelectPerimeterPoint(pppinfo4, runout2, "cannot get second measured point", System.Drawing.Color.Brown, true),

                new CADSelectCopyPoint(pppinfo3, mpinfo1),
                new CADSelectCopyPoint(pppinfo4, mpinfo2),

                new CADSelectElse(), //! MULTICLICK

                new CADSelectIf("MultiClickCounter == 1 || Cmd.CADManager.IsDraw"), //! FIRST POINT
                new CADSelectPoint("Please select point on adjacent surface"),

                new CADSelectSliceCAD("error during slicing CAD", System.Drawing.Color.Black),
                new CADSelectSliceCADCalculate(bp, "error during slicing CAD"),
                new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green),
                new CADSelectPerimeterPoint(pppinfo1, runout1, "cannot get first hit", System.Drawing.Color.Red),
                new CADSelectPerimeterPoint(pppinfo3, runout1, "cannot get first measured point", System.Drawing.Color.Fuchsia, true),

                new CADSelectEndif(),

                new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"), //! SECOND POINT
                new CADSelectPoint("Please select point on adjacent surface"),
                new CADSelectRunOutPointOnSurface(runout2, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green),

                new CADSelectPerimeterPoint(pppinfo2, runout2, "cannot get second hit", System.Drawing.Color.Orange),
                new CADSelectPerimeterPoint(pppinfo4, runout2, "cannot get second measured point", System.Drawing.Color.Brown, true),

                new CADSelectCopyPoint(pppinfo3, mpinfo1),
                new CADSelectCopyPoint(pppinfo4, mpinfo2),

                new CADSelectEndif(),

                new CADSelectIf("!Cmd.CADManager.IsDraw"),
                new CADSelectIf("MultiClickCounter == 1"),
                new CADSelectFormula("MultiClickCounter = 2"),
                new CADSelectElse(),
                new CADSelectFormula("MultiClickCounter = 1"),
                new CADSelectEndif(),
                new CADSelectEndif(),
                new CADSelectEndif(), // if SingleClickSelection

                new CADSelectCopyPoint(mpinfo1, cmd.GetBasicPointInfoFromId("CenterDef")),
            };
            // The safe point and comments are computed for both selection modes, because they are
            // appended after the whole if/else block.
            list.AddRange(DefineSafePointCalculationList(cmd));
            // This is appended after the safe point list, so the comments are refreshed last and
            // see the final point data.
            list.AddRange(DefineUpdateCommentsList(cmd));

            // In single-click mode the returned list runs every step in one pass. In multi-click
            // mode each run executes only one of the two click blocks, unless drawing is active.
            return list;
        }

        /// <summary>
        /// A reset clears both runouts and the slice and restarts the click sequence at 1. Without
        /// this, a stale first edge could pair with a new second click.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionReset(QuataBex cmd)
        {
            // Both runouts are fetched so they can be invalidated together. The single-click
            // branch derives runout2 from runout1, so keeping one of them would tie new picks to
            // an old edge.
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            // The slice point is invalidated as well, so the next first pick reslices before any
            // runout is computed.
            BasicPoint bp = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // The order is invalidation, then the counter reset, then ClearDrawing. ClearDrawing
            // is called through a formula string in the same way the assignments are.
            return new CADSelectionCommands(cmd)
            {
                new CADSelectInvalidateRunOut(runout1),
                new CADSelectInvalidateRunOut(runout2),

                new CADSelectInvalidateSlice(bp),

                new CADSelectFormula("MultiClickCounter = 1"),
                new CADSelectFormula("Cmd.CADManager.ClearDrawing()"),
            };
        }

        /// <summary>
        /// Rebuilds the slice and runouts from the stored edge points instead of from user clicks.
        /// The slice is computed only once, from the first point, and then reused for the second.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            // Unlike the interactive list, the stored FIRSTID and SECONDID points act as the
            // selection points here, so no user pick is needed.
            PerimeterPointInfo pppinfo3 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo4 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            // Only the runouts and the slice are rebuilt. No perimeter point, reported point, safe
            // point or comment is recomputed here, and this list does not append the safe point or
            // comment lists.
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            // bp is filled by the single CADSelectSliceCADCalculate call after the first selection
            // point is set. Runout2 is then computed against that same slice.
            BasicPoint bp = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // The second selection point is set right before runout2 is computed. That ordering is
            // how each runout is tied to its own edge point.
            return new CADSelectionCommands(cmd)
            {
                new CADSelectSetSelectionPoint(pppinfo3, "error during calculation of slice via update" ),
                new CADSelectSliceCAD("error during slicing CAD", System.Drawing.Color.Black),
                new CADSelectSliceCADCalculate(bp, "error during slicing CAD"),
                new CADSelectRunOutPointOnSurface(runout1, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green),

                new CADSelectSetSelectionPoint(pppinfo4, "error during calculation of slice via update"),
                new CADSelectRunOutPointOnSurface(runout2, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green),
             };
        }

        /// <summary>
        /// In automation, the stored reported points are copied back into the edge perimeter points
        /// before the slice is recomputed from both of them. The runouts are invalidated first, so
        /// they are not reused.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            // Here the copy direction is the reverse of interactive selection. The reported points
            // are the source, and the edge perimeter points are overwritten from them.
            PerimeterPointInfo pppinfo3 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo4 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;
            // The reported points hold the stored results that automation replays. They are also
            // the source for CenterDef.
            MeasurePointInfo mpinfo1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo mpinfo2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            // The runouts are only invalidated here and never recomputed. Recomputing them is left
            // to DefineCadSelectionAutomationUpdate.
            EdgePoint runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            EdgePoint runout2 = cmd.GetEdgePointInfoFromId("Runout2");
            // CADSelectSliceCADCalculate2 fills bp from both edge points at once. The interactive
            // lists instead slice from a single selection point.
            BasicPoint bp = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // The edge points must be copied before CADSelectSliceCADCalculate2 runs, or the slice
            // would be built from their earlier values.
            CADSelectionCommands list = new CADSelectionCommands(cmd)
            {
                new CADSelectInvalidateRunOut(runout1),
                new CADSelectInvalidateRunOut(runout2),

                new CADSelectCopyPoint(mpinfo1, pppinfo3),
                new CADSelectCopyPoint(mpinfo2, pppinfo4),

                new CADSelectSliceCADCalculate2(pppinfo3, pppinfo4, bp),
                new CADSelectCopyPoint(mpinfo1, cmd.GetBasicPointInfoFromId("CenterDef")),
            };
            // The safe point is derived from the PPP1 and PPP2 theoretical values, which this list
            // does not recompute. It uses whatever those entries currently hold.
            list.AddRange(DefineSafePointCalculationList(cmd));
            // The comments are refreshed after the reported points have been copied into
            // CenterDef. The list order matches the interactive selection.
            list.AddRange(DefineUpdateCommentsList(cmd));

            // The returned list mixes restored values with derived ones. Everything after the
            // slice step depends on the edge points copied at the start.
            return list;
        }

        /// <summary>
        /// Optical overlays are drawn only when the measurement is not tactile and
        /// ShowOpticalParameter is set. They show circles at plus and minus 2.0 around each of the
        /// four perimeter points, plus the points segregated within the sphere-diameter cylinder.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            // The four perimeter entries are the ones drawn. The reported points get no overlay of
            // their own.
            PerimeterPointInfo pppinfo1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo3 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            PerimeterPointInfo pppinfo4 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;

            // Both inner blocks sit inside the MeasurementTypeOptTact != 1 condition. So the
            // measured points drawn under ShowMeasuredPoints also appear only for a non-tactile
            // type. For example, with type 2, ShowOpticalParameter false and ShowMeasuredPoints
            // true, only the measured points are drawn. Every circle and cylinder call reads
            // SphereDiameter and the RMEASTYPE key by name, so changing those ids in the data
            // store breaks each of the twelve calls.
            CADSelectionCommands list1 = new CADSelectionCommands(cmd)
            {
                new CADSelectIf("MeasurementTypeOptTact != 1"),
                new CADSelectIf("ShowOpticalParameter"),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo1, "SphereDiameter", 2.0, System.Drawing.Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo1, "SphereDiameter", -2.0, System.Drawing.Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo1, "SphereDiameter", "", "", System.Drawing.Color.Orange),

                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo2, "SphereDiameter", 2.0, System.Drawing.Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo2, "SphereDiameter", -2.0, System.Drawing.Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo2, "SphereDiameter", "", "", System.Drawing.Color.Orange),

                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo3, "SphereDiameter", 2.0, System.Drawing.Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo3, "SphereDiameter", -2.0, System.Drawing.Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo3, "SphereDiameter", "", "", System.Drawing.Color.Orange),

                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo4, "SphereDiameter", 2.0, System.Drawing.Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo4, "SphereDiameter", -2.0, System.Drawing.Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, pppinfo4, "SphereDiameter", "", "", System.Drawing.Color.Orange),
                new CADSelectEndif(),
                new CADSelectIf("ShowMeasuredPoints"),
                new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", System.Drawing.Color.Green),
                new CADSelectEndif(),
                new CADSelectEndif(),
            };
            // The comment refresh is appended after the outer endif, so it runs whatever the
            // measurement type is.
            list1.AddRange(DefineUpdateCommentsList(cmd));

            // Returns the single list1 instance, with the comment refresh as its final steps.
            return list1;
        }
    }
}
