/*
 * Builds a sectioned-edge feature from named data items and several command lists: the probings,
 * the machine execution sequence, and CAD selection sequences for manual picking, automation,
 * automation update, automation init and dialog drawing. The methods share no fields. Each one
 * looks up the same helper points by the string IDs declared in DefineInternalDatatypes, and the
 * values stored under those IDs carry results from one list to the next. In the CAD paths, plain
 * helper points are found first, then copied into thickness twins that may be shifted along the
 * DP1 normal, and then copied into the reported points. The execution sequence probes the helpers
 * through a chain of temporary coordinate systems, restores the original system, and casts the
 * helpers into DP1 and DP2 before output and dimensioning.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// This feature reports two points (DP1 and DP2) on a sectioned edge. Two perimeter hits and
    /// temporary alignments set the probing frame for them.
    /// </summary>
    internal class VWBK : InitFeature
    {

        /// <summary>
        /// The IDs declared here are looked up by string in the methods below, so renaming one here
        /// means renaming every use.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // The ID "ActlThickness" is shared by several helper points, while "ZeroThickness"
            // marks points with no thickness applied.
            List<BaseDatatype> datatypes = new List<BaseDatatype>
            {
                new DataString {Id = "FEATURE_TEMPLATE", Value = "BK.xml"},
                new DataString {Id = "FEATURE_IDPREFIX", Value = "BK"},
                new DataString {Id = "CounterName", Value = "VWMP"},
                new DataString {Id = "ACTIVEALIGNMENTNAME", Value = ""},
                new DataInteger { Id = "SINGLECLICK", Value = 0 },
                new DataBool { Id = "SnapToGrid", Value = false },
                new DataBool { Id = "SNAPTOCUTPLANE", Value = false },
                new DataInteger {Id = "MeasurementTypeOptTact", Value = 1},
                new DataString {Id = "MeasurementTypeDescr", Value = "CONTACT"},
                new DataString {Id = "PointCloudName", Value = ""},
                new DataDouble {Id = "SphereDiameter", Value = 2.0},
                new DataDouble {Id = "SmoothingFactor", Value = 0.007},
                new DataDouble {Id = "MaxDistBetweenPoints", Value = 1.0},
                new DataDouble {Id = "MaxAvgDistance", Value = 0.3},
                new DataBool {Id = "ForceComputation", Value = false},
                new DataDouble { Id = "SliceRotationAngle", Value = 0.0 },
                new DataInteger { Id = "SliceCADInWorkplane", Value = 0 },
                new DataInteger {Id = "MultiClickCounter", Value = 1},
                new DataDouble {Id = "SafeDistance", Value = 2.0},
                new DataBool {Id = "ShowOpticalParameter", Value = false},
                new DataBool {Id = "HasUserClickedOnCAD", Value = false},
                new DataPoint {Id = "TheoCenter"},
                new DataInteger {Id = "NumberOfIDs", Value = 2},
                new DataInteger {Id = "AvoidanceMove", Value = 1},
                new DataInteger {Id = "ThicknessToggle", Value = 1},
                new DataInteger {Id = "CADCutoffDistance", Value = 0},
                new DataBool {Id = "ShowRMeas", Value = false},
                new DataBool {Id="ShowRMeasSingle", Value = false},
                new DataBool {Id="ShowRMeasMulti", Value = false},
                new DataBool {Id="ShowMeasuredPoints", Value = false},
                new DataDouble {Id = "PointSizeMP", Value = 1.0},
                new DataDouble {Id = "PlusTolMP", Value = 0.1 },
                new DataDouble {Id = "MinusTolMP", Value = 0.1},
                new BasicPoint("SliceCAD"),

                new EdgePoint
                {
                    Id = "Runout1",
                    Name = "R1",
                    TheoCoord = "RUNOUTPNT1THEOCENTER",
                    TheoVector = "RUNOUTPNT1THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
                    Valid = "R1Valid",
                    Color = "R1Color",
                    EdgeColor = "R1EdgeColor"
                }
            };

            // PPP1 is probed 4.0 from the edge, well clear of the 0.3 used by the second-row
            // points.
            datatypes.Add(new PerimeterPointInfo
            {
                Name = "TempPoint1",
                Id = "PPP1FeatureID",
                Skip = "PPP1SKIP",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                Distance = new DataDouble { Id = "PPP1DISTANCE", Value = 4.0 },
                TheoCoord = "PPP1TheoCenter",
                TheoVector = "PPP1TheoVector",
                ReportVector = "PPP1TheoReportVector",
                MeasCoord = "PPP1MeasCenter",
                MeasVector = "PPP1MeasVector",
                Color = "PPP1Color",
                IsDrawable = false
            });

            // PPP2 is the second perimeter hit, 0.3 from the edge, the same as DP2DISTANCE. The
            // manual CAD path copies between the PPP2DISTANCE and DP2DISTANCE IDs, so the two
            // values are kept together there. Its PPP2SKIP flag, vector IDs and distance ID are
            // reused by the thickness twin declared next.
            datatypes.Add(new PerimeterPointInfo
            {
                Name = "TempPoint2",
                Id = "PPP2FeatureID",
                Skip = "PPP2SKIP",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                Distance = new DataDouble { Id = "PPP2DISTANCE", Value = 0.3 },
                TheoCoord = "PPP2TheoCenter",
                TheoVector = "PPP2TheoVector",
                ReportVector = "PPP2TheoReportVector",
                MeasCoord = "PPP2MeasCenter",
                MeasVector = "PPP2MeasVector",
                Color = "PPP2Color",
                IsDrawable = false
            });
 
            // This is the thickness twin of PPP2. It shares PPP2's skip flag, vector and distance
            // but has its own coordinates and counter offset 201.
            datatypes.Add(new PerimeterPointInfo
            {
                Name = "TempPoint201",
                Id = "ThicknessPPP2FeatureID",
                Skip = "PPP2SKIP",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0.0 },
                Distance = new DataDouble { Id = "PPP2DISTANCE", Value = 0.3 },
                TheoCoord = "ThicknessPPP2TheoCenter",
                TheoVector = "PPP2TheoVector",
                ReportVector = "PPP2TheoReportVector",
                MeasCoord = "ThicknessPPP2MeasCenter",
                MeasVector = "PPP2MeasVector",
                IsDrawable = false,
                CounterOffset = new DataInteger { Id = "ThicknessPPP2CounterOffset", Value = 201 }
            });

            // This no-thickness DP1 helper is hidden from the dialog and shares its theoretical
            // and measured IDs with DP1FeatureID.
            datatypes.Add(new PerimeterPointInfo
            {
                Name = "TempPoint3",
                Id = "_DP1FeatureID",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                Distance = new DataDouble { Id = "DP1DISTANCE", Value = 2.0 },
                TheoCoord = "DP1TheoCenter",
                TheoVector = "DP1TheoVector",
                ReportVector = "DP1TheoReportVector",
                MeasCoord = "DP1MeasCenter",
                MeasVector = "DP1MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color = "DP1Color",
                CounterOffset = new DataInteger { Id = "_DP1CounterOffset", Value = 101}
            });
            
            // DP1 is one of the two reported points, with tolerances and dimensions. Counter
            // offset 0 makes it the first reported ID.
            datatypes.Add(new MeasurePointInfo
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

            // This is the plain DP2 helper, hidden from the dialog. It shares its theoretical and
            // measured coordinate and vector IDs with DP2FeatureID, so a copy between the two
            // writes the same dictionary entries. Unlike the _DP1 helper, its thickness item uses
            // the "ZeroThickness" ID, and its counter offset is 102.
            datatypes.Add(new PerimeterPointInfo
            {
                Name = "TempPoint5",
                Id = "_DP2FeatureID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0.0 },
                Distance = new DataDouble { Id = "DP2DISTANCE", Value = 0.3 },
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

            // This is the thickness twin of the _DP2 helper. It has its own coordinate IDs but
            // shares the DP2 vectors and distance. The CAD paths fill it as a copy of _DP2 and
            // then shift it along the DP1 normal when the thickness condition holds. In the
            // execution sequence it is probed in place of _DP2 under the same condition. It
            // declares no skip flag and no colour, and its counter offset is 202.
            datatypes.Add(new PerimeterPointInfo
            {
                Name = "TempPoint501",
                Id = "ThicknessDP2FeatureID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0.0 },
                Distance = new DataDouble { Id = "DP2DISTANCE", Value = 0.3 },
                TheoCoord = "ThicknessDP2TheoCenter",
                TheoVector = "DP2TheoVector",
                ReportVector = "DP2TheoReportVector",
                MeasCoord = "ThicknessDP2MeasCenter",
                MeasVector = "DP2MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
                CounterOffset = new DataInteger { Id = "ThicknessDP2CounterOffset", Value = 202 }
            });

            // DP2 is the second reported point, with counter offset 1.
            datatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint6",
                Id = "DP2FeatureID",
                Skip = "DP2SKIP",
                CanBeSkipped = new DataBool { Id = "DP2CanBeSkipped", Value = false },
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0.0 },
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

            // A basic point named SP1. The automation update looks up "SP1_ID", writes a slice
            // position and vector into it, and passes it to CADSelectSetSelectionPoint.
            datatypes.Add(new BasicPointInfo("TempPoint105", "SP1"));
            
            // These are the names of the temporary coordinate systems, used in order by the
            // execution sequence.
            datatypes.Add(new DataString {Id = "ORIGINALCS", Value = "TempAlign0"});
            // The relative-measurement alignment is created by ExecRMeas2 right after ORIGINALCS
            // has stored the starting system.
            datatypes.Add(new DataString {Id = "ALIGNRMEAS", Value = "TempAlign100"});
            // ALIGN01 and ALIGN02 receive the nearest-axis alignment built from the DP1
            // theoretical vector.
            datatypes.Add(new DataString{Id = "ALIGN01", Value = "TempAlign01"});
            datatypes.Add(new DataString {Id = "ALIGN02", Value = "TempAlign02"});
            // ALIGN03 and ALIGN04 receive the nearest-axis alignment built from the slice point's
            // vector.
            datatypes.Add(new DataString{Id = "ALIGN03", Value = "TempAlign03"});
            datatypes.Add(new DataString{Id = "ALIGN04", Value = "TempAlign04"});
            // ALIGN1 is created by moving the system origin to the DP1 theoretical centre before
            // any probing.
            datatypes.Add(new DataString{Id = "ALIGN1", Value = "TempAlign1"});
            datatypes.Add(new DataString{Id = "ALIGN2", Value = "TempAlign2"});
            // ALIGN3 through ALIGN6 are set in turn after PPP1, PPP2, _DP1 and _DP2 are measured,
            // so each probe runs in a frame built from the points measured before it.
            datatypes.Add(new DataString{Id = "ALIGN3", Value = "TempAlign3"});
            datatypes.Add(new DataString{Id = "ALIGN4", Value = "TempAlign4"});
            datatypes.Add(new DataString{Id = "ALIGN5", Value = "TempAlign5"});
            datatypes.Add(new DataString{Id = "ALIGN6", Value = "TempAlign6"});
            datatypes.Add(new DataString{Id = "ALIGN7", Value = "TempAlign7"});

            // The safe-move point has no initial coordinate. DefineSafePointCalculationList
            // computes it, and the tactile execution moves to it between probes.
            datatypes.Add(new DataPoint {Id = "SAFEMOVEPNT"});

            // These shared item groups are appended after all of the feature's own entries.
            datatypes.AddDatatypesRMeas();
            datatypes.AddDatatypesCenterDef();
            datatypes.AddDatatypesSymmetrical();

            return datatypes;
        }

        /// <summary>
        /// Only DP1 and PPP1 are listed as probings, even though the execution probes more points.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            // The "as" cast gives null if this ID resolves to a non-perimeter type, and reading
            // PPPImp.Id below would then throw.
            var PPPImp = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            // No cast is needed here because only the Id of the reported point is read.
            var pInfoImp = cmd.GetMeasurePointInfoFromId("DP1FeatureID");

            // The order is DP1 first, then PPP1.
            return new StringList {Id = "FeatureProbings",
                Items = new CytaVik.Toolkit.Command.CommandData.SerializableList<string>
                {
                    pInfoImp.Id,
                    PPPImp.Id
                }
            };
        }

        /// <summary>
        /// This override sets no values, so the starting values come from the item list above.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
            
        }

        /// <summary>
        /// All helper IDs must resolve. The "as" casts give null on a mismatched type, and that
        /// would fail while the list is being built.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // PPP1 is the first point probed in tactile mode. Its vector and ActlThickness also
            // feed the ExecConstVectorDistancePoint steps for both thickness twins.
            var PPPImp = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            var _pInfoImp = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo; // no thickness
            var pInfoImp = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var _PPPImp2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            // Under the thickness condition this twin is probed in place of PPP2, and PPP2 is then
            // derived from it.
            var _PPPThicknessImp2 = cmd.GetMeasurePointInfoFromId("ThicknessPPP2FeatureID") as PerimeterPointInfo;
            var _pInfoImp2 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID") as PerimeterPointInfo;
            // Under the same condition this twin is probed in place of _DP2, and _DP2 is derived
            // from it.
            var _pInfoThicknessImp2 = cmd.GetMeasurePointInfoFromId("ThicknessDP2FeatureID") as PerimeterPointInfo;
            var pInfoImp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            // The slice point's Vector drives the second nearest-axis alignment in the tactile
            // branch.
            var SP1 = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // In tactile mode (MeasurementTypeOptTact == 1), ExecDefineVariable sets
            // AvoidanceMove, ORIGINALCS is stored, and the chain of aligned systems is built.
            // AvoidanceMove controls the extra safe moves: with 1 there is a move before PPP1 and
            // another after _DP2, with 2 only the one before PPP1, and with 3 only the one after
            // _DP2; any other value adds neither. The moves after PPP1, after the PPP2 block and
            // after _DP1 always run. In any other mode, ExecScanBK handles all four helpers using
            // the scan parameters.
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator)
            {
                new ExecLabelStart(pInfoImp),
                #region Prealignment

                new ExecIf("MeasurementTypeOptTact == 1"),

                new ExecDefineVariable("AvoidanceMove"),

                new ExecEndif(),
                
                new ExecCopyCS("ORIGINALCS"),
                new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys),

                new ExecIf("MeasurementTypeOptTact == 1"),

                new ExecMoveCSToTheoPoint("ALIGN1", pInfoImp.TheoCoord),
                new ExecAlignToTheNearestAxis("ALIGN01", "ALIGN02", pInfoImp.TheoVector, pInfoImp.TheoVector),
                new ExecAlignToTheNearestAxis("ALIGN03", "ALIGN04", SP1.Vector, SP1.Vector),

                new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecEndif(), // if scan

                new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"), // if two moves
                new ExecEndif(), // if two moves

                new ExecMeasurePoint(PPPImp),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN3", PPPImp),
                new ExecMovePoint("SAFEMOVEPNT"),

                new ExecIf($"Cmd.ActualThickness!=0.0 && {_pInfoImp.TheoVector}.Dot({_pInfoImp.ReportVector})>0.0", false),
                new ExecMeasurePoint(_PPPThicknessImp2),
                new ExecConstVectorDistancePoint(_PPPImp2, _PPPThicknessImp2, PPPImp, "ActlThickness", -1.0),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN4", _PPPImp2),
                new ExecElse(),
                new ExecMeasurePoint(_PPPImp2),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN4", _PPPImp2),
                new ExecEndif(),

                new ExecMovePoint("SAFEMOVEPNT"),

                new ExecMeasurePoint(_pInfoImp),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", _pInfoImp),
                new ExecMovePoint("SAFEMOVEPNT"),

                new ExecIf($"Cmd.ActualThickness!=0.0 && {_pInfoImp.TheoVector}.Dot({_pInfoImp.ReportVector})>0.0", false),
                new ExecMeasurePoint(_pInfoThicknessImp2),
                new ExecConstVectorDistancePoint(_pInfoImp2, _pInfoThicknessImp2, PPPImp, "ActlThickness", -1.0),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN6", _pInfoImp2),
                new ExecElse(),
                new ExecMeasurePoint(_pInfoImp2),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN6", _pInfoImp2),
                new ExecEndif(),

                new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),// if scan or two moves
                new ExecEndif(),

                new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),// if scan
                new ExecEndif(),

                new ExecEndif(),
                new ExecIf("MeasurementTypeOptTact != 1"),

                new ExecScanBK(PPPImp, _PPPImp2, _pInfoImp, _pInfoImp2,
                               "PointCloudName",
                               "SphereDiameter",
                               "SmoothingFactor",
                               "MaxDistBetweenPoints",
                               "MaxAvgDistance",
                               "ForceComputation"
                              ),

                new ExecEndif(),
                new ExecRecallCS("ORIGINALCS"),
                new ExecConstCastPoint(pInfoImp, _pInfoImp),
                new ExecTextToOutput(pInfoImp),
                new ExecDimension(pInfoImp),
                new ExecConstCastPoint(pInfoImp2, _pInfoImp2),
                new ExecTextToOutput(pInfoImp2),
                new ExecDimension(pInfoImp2),
                new ExecCopyPoint(pInfoImp, cmd.GetBasicPointInfoFromId("CenterDef")),
                #endregion

                new ExecLabelEnd(pInfoImp),
            };
        }

        /// <summary>
        /// Refreshes the T3 comment fields of the two reported points.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            // Only the two reported points get comment refreshes; the hidden helpers and twins do
            // not.
            var pInfoImp = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var pInfoImp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            // This list is appended to the manual, automation and dialog-drawing lists, and each
            // command passes the point together with its T3 field ID.
            return new CADSelectionCommands(cmd, "UpdateCommentsList")
            {
                new CADSelectUpdateCommentMP(pInfoImp,pInfoImp.T3),
                new CADSelectUpdateCommentMP(pInfoImp2,pInfoImp2.T3),
            };
        }

        /// <summary>
        /// Builds the shared safe-move point, which is reused by both the manual and the automated
        /// CAD paths.
        /// </summary>
        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            // PPP1 and PPP2 supply the two planes, and _DP1 supplies the normal and thickness ID
            // for the offset.
            var PPPImp = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            var _pInfoImp = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;
            var _PPPImp2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;

            // Example: the planes meet at corner C, the PPP1 normal is (0,0,1), the PPP2 normal is
            // (1,0,0), the DP1 normal is (0,0,1), ActlThickness is 1.0 and MaxSafeDistance is 10.
            // The first formula gives C, the second gives C+(0,0,1), and the third adds
            // (0.5,0,0.5)*10, which gives C+(5,0,6).
            var commands = new CADSelectionCommands(cmd, "SafePointCalculation");
            // The starting point is the intersection of the PPP1 and PPP2 theoretical planes,
            // which is the corner the probe has to clear. The later steps add offsets to this
            // point, so it must be computed first.
            commands.Add(new CADSelectFormula(
                $"SAFEMOVEPNT = Cmd.CADManager.CalculatePlanePlaneIntersectionPoint({PPPImp.TheoCoord}, {PPPImp.TheoVector}, {_PPPImp2.TheoCoord}, {_PPPImp2.TheoVector})"
                ));
            // The safe point is shifted along the DP1 normal by ActlThickness so it clears the
            // sheet when thickness compensation is active. With zero thickness this step leaves
            // the point unchanged.
            commands.Add(new CADSelectFormula(
                $"SAFEMOVEPNT += {_pInfoImp.TheoVector} * {_pInfoImp.ActualThickness.Id}"
                ));
            // The average of the two normals is scaled by MaxSafeDistance to lift the safe point
            // off the corner. For perpendicular unit normals the average has length about 0.707,
            // so the actual lift is about 0.707 times MaxSafeDistance.
            commands.Add(new CADSelectFormula(
                $"SAFEMOVEPNT += (({PPPImp.TheoVector} + {_PPPImp2.TheoVector})*0.5)*Cmd.MaxSafeDistance"
                ));
            // Each += builds on the value set before it, so the intersection formula must stay
            // first.
            return commands;
        }

        /// <summary>
        /// Manual CAD path: slice the CAD, find the runout, then derive the perimeter and depth
        /// points from it.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            // The manual path writes every helper, twin and reported point, so it needs all of
            // these lookups.
            var PPPImp = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            var _pInfoImp = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo; // no thickness
            var pInfoImp = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var _PPPImp2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            var _PPPThicknessImp2 = cmd.GetMeasurePointInfoFromId("ThicknessPPP2FeatureID") as PerimeterPointInfo;
            var _pInfoImp2 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID") as PerimeterPointInfo;
            var _pInfoThicknessImp2 = cmd.GetMeasurePointInfoFromId("ThicknessDP2FeatureID") as PerimeterPointInfo;
            var pInfoImp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            // Runout1 is the edge point found on the sliced CAD. Both perimeter points and both
            // depth points are computed relative to it.
            var Runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            var SP1 = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // The order is: slice the CAD, compute the slice, then find the runout. PPP1 and _DP1
            // are placed as perimeter points from the runout, and the distance is copied between
            // the DP2 and PPP2 IDs before PPP2 and _DP2 are placed as depth points on the plane
            // with factor -1.0. Next, _DP1 is copied into DP1, whose IDs it shares, and _DP2 and
            // PPP2 are copied into their twins. The twins are shifted only under the thickness
            // condition, and only after that is _DP2 copied into DP2. The DP1 copy into CenterDef
            // comes last.
            var commands = new CADSelectionCommands(cmd, "")
            {
                // runout calcualtion #1
                new CADSelectSliceCAD("error during slicing CAD",Color.Black),
                new CADSelectSliceCADCalculate(SP1, "error during slicing CAD"),
                new CADSelectRunOutPointOnSurface(Runout1, "error during calculation of runout point", Color.Blue, Color.Green),

                // perimeter points #2
                new CADSelectPerimeterPoint(PPPImp, Runout1, "cannot get first hit", Color.Red), 
                new CADSelectPerimeterPoint(_pInfoImp, Runout1, "cannot get first measured point", Color.Fuchsia, true), 
                new CADSelectCopy(_pInfoImp2.Distance.Id, _PPPImp2.Distance.Id), 
                new CADSelectDepthPointOnPlane(_PPPImp2, Runout1, "cannot get second hit", Color.White, -1.0, false), 
                new CADSelectDepthPointOnPlane(_pInfoImp2, Runout1, "cannot get second measured point", Color.Orange, -1.0, true), 
              
                // target points #3 & #5 & thickness points #4 #6
                new CADSelectCopyPoint(_pInfoImp, pInfoImp), 
                new CADSelectCopyPoint(_pInfoImp2, _pInfoThicknessImp2), 

                new CADSelectCopyPoint(_PPPImp2, _PPPThicknessImp2), 
                new CADSelectIf($"Cmd.ActualThickness!=0.0 && {_pInfoImp.TheoVector}.Dot({_pInfoImp.ReportVector})>0.0"),
                new CADSelectFormula($"{_pInfoThicknessImp2.TheoCoord} += {_pInfoImp.TheoVector} * {_pInfoImp.ActualThickness.Id}"), 
                new CADSelectFormula($"{_pInfoThicknessImp2.MeasCoord} += {_pInfoImp.TheoVector} * {_pInfoImp.ActualThickness.Id}"), 

                new CADSelectFormula($"{_PPPThicknessImp2.TheoCoord} += {_pInfoImp.TheoVector} * {_pInfoImp.ActualThickness.Id}"),
                new CADSelectFormula($"{_PPPThicknessImp2.MeasCoord} += {_pInfoImp.TheoVector} * {_pInfoImp.ActualThickness.Id}"),
                new CADSelectEndif(), // if thickness
                new CADSelectCopyPoint(_pInfoImp2, pInfoImp2), 

                // center def #7
                new CADSelectCopyPoint(pInfoImp, cmd.GetBasicPointInfoFromId("CenterDef"))
            };

            // The safe point and comments are appended after the selection steps because they read
            // the coordinates those steps have just set.
            commands.AddRange(DefineSafePointCalculationList(cmd));
            // The comment refresh is added last, after the safe-point formulas.
            commands.AddRange(DefineUpdateCommentsList(cmd));
            return commands;
   
        }

        /// <summary>
        /// Automated update: recomputes the offsets and the slice position from the current
        /// theoretical points, then rebuilds the runout.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            // Only the plain DP1 and DP2 helpers, PPP1 and the slice and runout points are touched
            // here. The twins and reported points are left to the full automation list.
            var _pInfoImp = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo;

            var _pInfoImp2 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID") as PerimeterPointInfo; 


            var PPPImp = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            var Runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            // Two different points are used. The one looked up as SliceCAD_ID is passed to
            // CADSelectSliceCADCalculate, and the one looked up as SP1_ID is the one the code
            // below writes.
            var SliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var SP1 = cmd.GetBasicPointInfoFromId("SP1_ID");

            // First the lambda sets the distances and the SP1 position, then the selection point
            // is set from SP1, and the slice and runout are computed. At the end, if the runout
            // vector points against the DP1 normal (negative dot), it is negated. For example,
            // (0,0,-1) against (0,0,1) gives -1.0, so it becomes (0,0,1).
            var commands = new CADSelectionCommands(cmd, "")
            {
                #region calculation of SliceCAD #2'
                new CADSelectCode((iCmd) =>
                    {
                        // Values are read from the CAD manager's dictionary under the helpers'
                        // coordinate and vector IDs, so those entries must already exist from an
                        // earlier selection or automation step.
                        var theoCenter = cmd.CADManager.GetDictionaryValue<Point3>(_pInfoImp.TheoCoord);
                        var theoVector = cmd.CADManager.GetDictionaryValue<Point3>(_pInfoImp.TheoVector);

                        var theoCenter2 = cmd.CADManager.GetDictionaryValue<Point3>(_pInfoImp2.TheoCoord);
                        var theoVector2 = cmd.CADManager.GetDictionaryValue<Point3>(_pInfoImp2.TheoVector);

                        // Despite its name, this holds PPP1's theoretical centre.
                        var thicknessPoint = cmd.CADManager.GetDictionaryValue<Point3>(PPPImp.TheoCoord);

                        // Here the planes of the two plain helpers are intersected, not the PPP1
                        // and PPP2 planes used for the safe point.
                        Point3 intersectionPoint = cmd.CADManager.CalculatePlanePlaneIntersectionPoint(theoCenter, theoVector, theoCenter2, theoVector2);
                        iCmd.Set(_pInfoImp.Distance.Id, theoCenter.DistanceTo(intersectionPoint));
                        // For example, a DP2 centre at (0,4,0) with the intersection at the origin
                        // sets DP2DISTANCE to 4.0.
                        iCmd.Set(_pInfoImp2.Distance.Id, theoCenter2.DistanceTo(intersectionPoint));
                        // The three distances are measured from the plane-plane intersection so
                        // CAD updates keep the probe offsets tied to the real edge. For example, a
                        // DP1 centre 3.0 from the intersection sets DP1DISTANCE to 3.0.
                        iCmd.Set(PPPImp.Distance.Id, thicknessPoint.DistanceTo(intersectionPoint));

                        // avoid near grazing on slice CAD
                        Point3 newPoint = intersectionPoint + (theoCenter - intersectionPoint) / 10.0;
                        // The slice point sits one tenth of the way from the intersection toward
                        // the DP1 centre, which moves it off the edge line. For example, a centre
                        // 5.0 away gives a slice point 0.5 from the intersection.
                        iCmd.Set(SP1.TheoCoord, newPoint);
                        // The slice point takes DP1's theoretical vector as its own vector.
                        iCmd.Copy(SP1.TheoVector, _pInfoImp.TheoVector);
                    }),
                new CADSelectSetSelectionPoint(SP1, "error during calculation of slice via update"),
                #endregion

                // runout calcualtion #2'
                new CADSelectSliceCAD("error during slicing CAD",Color.Black),
                new CADSelectSliceCADCalculate(SliceCAD, "error during slicing CAD"),
                new CADSelectRunOutPointOnSurface(Runout1, "error during calculation of runout point", Color.Red, Color.Green),

                // fix LlengthPerp
                new CADSelectIf($"{Runout1.TheoVector}.Dot({_pInfoImp.TheoVector})<0.0"),
                new CADSelectFormula($"{Runout1.TheoVector} = -{Runout1.TheoVector}"),
                new CADSelectEndif(), // fix LlengthPerp
            };

            // Nothing in this list writes the twins, DP1, DP2 or the safe point.
            return commands;
        }

        /// <summary>
        /// Full automation, driven by the reported points rather than by clicks on the CAD.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            // The reported points are the input here, and the plain helpers are rebuilt from them.
            var _pInfoImp = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo; //no thickness
            var pInfoImp = cmd.GetMeasurePointInfoFromId("DP1FeatureID");

            var _PPPImp2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;
            var _PPPThicknessImp2 = cmd.GetMeasurePointInfoFromId("ThicknessPPP2FeatureID") as PerimeterPointInfo;
            var _pInfoImp2 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID") as PerimeterPointInfo;
            var _pInfoThicknessImp2 = cmd.GetMeasurePointInfoFromId("ThicknessDP2FeatureID") as PerimeterPointInfo;
            var pInfoImp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            // The runout is invalidated at the start of this list and is not recomputed in it.
            var Runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            var SP1 = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // The list first copies the reported points back into the plain helpers, the reverse
            // of the manual path. It then copies _DP2 into PPP2 with the extra true flag and
            // computes the slice from the two helpers into the SliceCAD point. The twin copies,
            // the thickness shift and the copies into DP2 and CenterDef then follow the same rules
            // as the manual path.
            var commands = new CADSelectionCommands(cmd, "")
            {
                new CADSelectInvalidateRunOut(Runout1),

                new CADSelectCopyPoint(pInfoImp, _pInfoImp), // no thickness
                new CADSelectCopyPoint(pInfoImp2, _pInfoImp2), // no thickness

                // runout calcualtion #1
                new CADSelectCopyPoint(_pInfoImp2, _PPPImp2, true), 

                new CADSelectSliceCADCalculate2(_pInfoImp, _pInfoImp2, SP1),
                new CADSelectCopyPoint(_pInfoImp2, _pInfoThicknessImp2), 

                new CADSelectCopyPoint(_PPPImp2, _PPPThicknessImp2), 

                // thickness points
                new CADSelectIf($"Cmd.ActualThickness!=0.0 && {_pInfoImp.TheoVector}.Dot({_pInfoImp.ReportVector})>0.0"),
                new CADSelectFormula($"{_pInfoThicknessImp2.TheoCoord} += {_pInfoImp.TheoVector} * {_pInfoImp.ActualThickness.Id}"), 
                new CADSelectFormula($"{_pInfoThicknessImp2.MeasCoord} += {_pInfoImp.TheoVector} * {_pInfoImp.ActualThickness.Id}"), 

                new CADSelectFormula($"{_PPPThicknessImp2.TheoCoord} += {_pInfoImp.TheoVector} * {_pInfoImp.ActualThickness.Id}"), 
                new CADSelectFormula($"{_PPPThicknessImp2.MeasCoord} += {_pInfoImp.TheoVector} * {_pInfoImp.ActualThickness.Id}"), 
                new CADSelectEndif(), // if thickness

                new CADSelectCopyPoint(_pInfoImp2, pInfoImp2), // no Thickness

                new CADSelectCopyPoint(pInfoImp, cmd.GetBasicPointInfoFromId("CenterDef")), // no Thickness
            };

            // The safe point is computed after PPP2 has been rewritten from _DP2, so its plane
            // intersection uses the updated PPP2.
            commands.AddRange(DefineSafePointCalculationList(cmd));
            // The comment refresh is added last, as in the manual path.
            commands.AddRange(DefineUpdateCommentsList(cmd));
            return commands;
        }

        /// <summary>
        /// Only PPP2 is invalidated here. The full automation list refills it by copying from _DP2.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationInit(QuataBex cmd)
        {
            var _PPPImp2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;

            var commands = new CADSelectionCommands(cmd, "")
            {
                // initialize PPP
                new CADSelectInvalidatePoint(_PPPImp2),
            };
            // The list holds just that one invalidation.
            return commands;
        }

        /// <summary>
        /// The optical overlays are drawn only for scan mode. The nested If must stay matched to
        /// its two Endifs.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            var PPPImp = cmd.GetMeasurePointInfoFromId("PPP1FeatureID") as PerimeterPointInfo;
            var _PPPImp2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo; 
            var _pInfoImp = cmd.GetMeasurePointInfoFromId("_DP1FeatureID") as PerimeterPointInfo; 
            var _pInfoImp2 = cmd.GetMeasurePointInfoFromId("_DP2FeatureID") as PerimeterPointInfo; 

            // The outer If on MeasurementTypeOptTact wraps both inner blocks, so neither overlays
            // nor measured points are drawn in tactile mode. Inside it, each of the four helpers
            // gets two circles, at offsets +2.0 and -2.0 scaled with SphereDiameter, and a
            // cylinder of segregated points. The measured points are drawn with the MP size and
            // tolerance items.
            var commands = new CADSelectionCommands(cmd, "")
            {
                #region optical
                new CADSelectIf("MeasurementTypeOptTact != 1"),
                new CADSelectIf("ShowOpticalParameter"),

                #region PPP1
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, PPPImp, "SphereDiameter", 2.0, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, PPPImp, "SphereDiameter", -2.0, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, PPPImp, "SphereDiameter", "", "", Color.Orange),
                #endregion

                #region PPP2
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, _PPPImp2, "SphereDiameter", 2.0, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, _PPPImp2, "SphereDiameter", -2.0, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, _PPPImp2, "SphereDiameter", "", "", Color.Orange),
                #endregion

                #region _DP1
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, _pInfoImp, "SphereDiameter", 2.0, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, _pInfoImp, "SphereDiameter", -2.0, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, _pInfoImp, "SphereDiameter", "", "", Color.Orange),
                #endregion

                #region _DP2
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, _pInfoImp2, "SphereDiameter", 2.0, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, _pInfoImp2, "SphereDiameter", -2.0, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, _pInfoImp2, "SphereDiameter", "", "", Color.Orange),
                #endregion

                new CADSelectEndif(), // if ShowOpticalParameter
                // show scan result
                new CADSelectIf("ShowMeasuredPoints"),
                new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
                new CADSelectEndif(), // if ShowMeasuredPoints
                #endregion

                new CADSelectEndif()
            };

            // The comment refresh is added after the outer Endif, so it runs in both tactile and
            // scan mode.
            commands.AddRange(DefineUpdateCommentsList(cmd));
            return commands;
        }
    }
}
