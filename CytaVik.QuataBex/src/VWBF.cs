/*
 * Defines one measurement feature from six point records, a runout edge point and a set of named
 * variables, and supplies each command list the InitFeature base class requests through its
 * overrides. DefineInternalDatatypes registers every id with its default value, and the other
 * methods look those records up again by id on the QuataBex command, so the ids must match exactly
 * everywhere. CAD selection derives points 1 and 2 from a CAD slice and a runout point, copies
 * them on into points 3 to 6, and ends with a safe move point. Automation copies them back the
 * other way. Execution probes or scans points 1 to 4, then casts the results into points 5 and 6,
 * the only records marked visible and drawable and the only ones sent to output and dimensioned.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Has no fields, so every override rebuilds its objects from the command's registered
    /// datatypes each time it is called.
    /// </summary>
    internal class VWBF : InitFeature
    {
        /// <summary>
        /// Builds the full registry of ids and defaults. Points 3 and 5 use the same DP1 theo,
        /// measured, tolerance, colour and skip variable names, and points 4 and 6 share the DP2
        /// ones, so each of those pairs points at one set of variable names under two feature ids.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // AvoidanceMove defaults to 1. In DefineExecutionCommands that value adds a safe move
            // both before the first contact probe and after the last one.
            List<BaseDatatype> datatypes = new List<BaseDatatype>
            {
                //string features
                new DataString{Id="FEATURE_TEMPLATE", Value="BF.xml"},
                new DataString{Id="FEATURE_IDPREFIX", Value="BF"},
                new DataString{Id="CounterName", Value="VWMP"},
                new DataString{Id="ACTIVEALIGNMENTNAME", Value=""},

                //int features
                new DataInteger{Id="SINGLECLICK", Value=0},

                //bool features
                new DataBool{Id="SnapToGrid", Value=false},
                new DataBool{Id="SNAPTOCUTPLANE", Value=false},

                //double features
                new DataDouble{Id="SliceRotationAngle", Value=0},

                new DataBool{Id="SingleClickSelection", Value=true},
                new DataInteger{Id="SliceCADInWorkplane", Value=0},
                new DataInteger{Id="MultiClickCounter", Value=1},
                new DataDouble{Id="SafeDistance", Value=2},
                new DataPoint{Id="TheoCenter"},
                new DataInteger{Id="NumberOfIDs", Value=2},
                new DataInteger{Id="AvoidanceMove", Value=1},
                new DataBool{Id="ShowOpticalParameter", Value=false},

                // overwrite internal

                new DataBool{Id="HasUserClickedOnCAD", Value=false},
                new DataInteger{Id="ThicknessToggle", Value=1},
                new DataInteger{Id="CADCutoffDistance", Value=0},

                //shank feature
                new DataDouble{Id="ShankDistance", Value = 0},
                new DataBool{Id="ShankMeasurementByOffset", Value = true},
            };

            datatypes.Add(new BasicPoint("SliceCAD"));

            //measurement type
            datatypes.Add(new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 });
            // The default 1 goes with the CONTACT description. The execution and dialog-draw lists
            // compare this value only against 1, so any other value takes the scan and
            // optical-draw path.
            datatypes.Add(new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT" });

            //optical parameters
            datatypes.Add(new DataString { Id = "PointCloudName", Value = "" });
            // The optical parameters are passed by id string to ExecScanBA and to the dialog
            // circles, not by value. Renaming an id here means renaming the matching strings in
            // those calls.
            datatypes.Add(new DataDouble { Id = "SphereDiameter", Value = 2 });
            datatypes.Add(new DataDouble { Id = "SmoothingFactor", Value = 0.007 });
            datatypes.Add(new DataDouble { Id = "MaxDistBetweenPoints", Value = 1 });
            datatypes.Add(new DataDouble { Id = "MaxAvgDistance", Value = 0.3 });
            datatypes.Add(new DataBool { Id = "ForceComputation", Value = false });

            //measured points display
            datatypes.Add(new DataBool { Id = "ShowMeasuredPoints", Value = false });
            // Read only by the measured-point overlay in DefineDrawCommandsInDialog, which runs
            // only when ShowMeasuredPoints is true and the measurement type is not 1.
            datatypes.Add(new DataDouble { Id = "PointSizeMP", Value = 1 });
            datatypes.Add(new DataDouble { Id = "PlusTolMP", Value = 0.1 });
            datatypes.Add(new DataDouble { Id = "MinusTolMP", Value = 0.1 });

            //runout point
            datatypes.Add(new EdgePoint
            {
                Id = "Runout1", Name = "R1",
                TheoCoord = "RUNOUTPNT1THEOCENTER", TheoVector = "RUNOUTPNT1THEOVECTOR", TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
                Valid = "R1Valid", Color = "R1Color", EdgeColor = "R1EdgeColor",
            });

            #region point definition

            //measure point 1
            datatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint1",
                Id="PPP1FeatureID", Skip = "PPP1SKIP",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "PPP1TheoCenter", TheoVector = "PPP1TheoVector", ReportVector = "PPP1TheoReportVector",
                MeasCoord = "PPP1MeasCenter", MeasVector = "PPP1MeasVector",
                T1="PPP1T1", T2="PPP1T2", T3 = "PPP1T3", ERule = "PPP1ERuleString", DimensionName="PPP1DimensionID",
                LowerToleranceX="PPP1minusTol_X", UpperToleranceX = "PPP1plusTol_X",
                LowerToleranceY = "PPP1minusTol_Y", UpperToleranceY = "PPP1plusTol_Y",
                LowerToleranceZ = "PPP1minusTol_Z", UpperToleranceZ = "PPP1plusTol_Z",
                LowerToleranceRT = "PPP1minusTol_RT", UpperToleranceRT = "PPP1plusTol_RT",
                IsDimensionX = "PPP1IsDimensionX", IsDimensionY = "PPP1IsDimensionY", IsDimensionZ = "PPP1IsDimensionZ",
                IsDimensionRT = "PPP1IsDimensionRT",
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color="PPP1Color",
            });

            //perimeter point 2
            datatypes.Add(new PerimeterPointInfo
            {
                Name = "TempPoint2",
                Id="PPP2FeatureID", Skip = "PPP2SKIP",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0},
                Distance = new DataDouble { Id = "PPP2DISTANCE", Value = 1},
                TheoCoord = "PPP2TheoCenter", TheoVector = "PPP2TheoVector", ReportVector = "PPP2TheoReportVector",
                MeasCoord = "PPP2MeasCenter", MeasVector = "PPP2MeasVector",
                T1 = "PPP2T1", T2 = "PPP2T2", T3 = "PPP2T3", ERule = "PPP2ERuleString", DimensionName = "PPP2DimensionID",
                LowerToleranceX="PPP2minusTol_X", UpperToleranceX = "PPP2plusTol_X",
                LowerToleranceY = "PPP2minusTol_Y", UpperToleranceY = "PPP2plusTol_Y",
                LowerToleranceZ = "PPP2minusTol_Z", UpperToleranceZ = "PPP2plusTol_Z",
                LowerToleranceRT = "PPP2minusTol_RT", UpperToleranceRT = "PPP2plusTol_RT",
                IsDimensionX = "PPP2IsDimensionX", IsDimensionY = "PPP2IsDimensionY", IsDimensionZ = "PPP2IsDimensionZ",
                IsDimensionRT = "PPP2IsDimensionRT",
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color="PPP2Color",
            });

            //measure point 3
            datatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint3",
                Id="FIRSTID", Skip = "DP1SKIP",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP1TheoCenter", TheoVector = "DP1TheoVector", ReportVector = "DP1TheoReportVector",
                MeasCoord = "DP1MeasCenter", MeasVector = "DP1MeasVector",
                T1="DP1T1", T2="DP1T2", T3 = "DP1T3", ERule = "PPP1_ERuleString", DimensionName="TEMPDIMENSION1",
                LowerToleranceX="DP1minusTol_X", UpperToleranceX = "DP1plusTol_X",
                LowerToleranceY = "DP1minusTol_Y", UpperToleranceY = "DP1plusTol_Y",
                LowerToleranceZ = "DP1minusTol_Z", UpperToleranceZ = "DP1plusTol_Z",
                LowerToleranceRT = "DP1minusTol_RT", UpperToleranceRT = "DP1plusTol_RT",
                IsDimensionX = "DP1IsDimensionX", IsDimensionY = "DP1IsDimensionY", IsDimensionZ = "DP1IsDimensionZ",
                IsDimensionRT = "DP1IsDimensionRT",
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color="DP1Color",
                CounterOffset= new DataInteger{ Id = "FIRSTIDCounterOffset", Value = 101 },
            });

            //perimeter point 4
            datatypes.Add(new PerimeterPointInfo
            {
                Name = "TempPoint4",
                Id="SECONDID", Skip = "DP2SKIP",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0},
                Distance = new DataDouble { Id = "DP2DISTANCE", Value = 1},
                TheoCoord = "DP2TheoCenter", TheoVector = "DP2TheoVector", ReportVector = "DP2TheoReportVector",
                MeasCoord = "DP2MeasCenter", MeasVector = "DP2MeasVector",
                T1 = "DP2T1", T2 = "DP2T2", T3 = "DP2T3", ERule = "PPP2ERuleString", DimensionName = "TEMPDIMENSION2",
                LowerToleranceX="DP2minusTol_X", UpperToleranceX = "DP2plusTol_X",
                LowerToleranceY = "DP2minusTol_Y", UpperToleranceY = "DP2plusTol_Y",
                LowerToleranceZ = "DP2minusTol_Z", UpperToleranceZ = "DP2plusTol_Z",
                LowerToleranceRT = "DP2minusTol_RT", UpperToleranceRT = "DP2plusTol_RT",
                IsDimensionX = "DP2IsDimensionX", IsDimensionY = "DP2IsDimensionY", IsDimensionZ = "DP2IsDimensionZ",
                IsDimensionRT = "DP2IsDimensionRT",
                IsVisibleInDialog = false,
                IsDrawable = false,
                Color="DP2Color",
                CounterOffset= new DataInteger{ Id = "SECONDIDCounterOffset", Value = 102 },
            });

            //measure point 5
            datatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint5",
                Id="DP1FeatureID", Skip = "DP1SKIP",
                CanBeSkipped = new DataBool{ Id = "DP1CanBeSkipped", Value = false},
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0 },
                TheoCoord = "DP1TheoCenter", TheoVector = "DP1TheoVector", ReportVector = "DP1TheoReportVector",
                MeasCoord = "DP1MeasCenter", MeasVector = "DP1MeasVector",
                T1="DP1T1", T2="DP1T2", T3 = "DP1T3", ERule = "DP1ERuleString", DimensionName="DP1DimensionID",
                LowerToleranceX="DP1minusTol_X", UpperToleranceX = "DP1plusTol_X",
                LowerToleranceY = "DP1minusTol_Y", UpperToleranceY = "DP1plusTol_Y",
                LowerToleranceZ = "DP1minusTol_Z", UpperToleranceZ = "DP1plusTol_Z",
                LowerToleranceRT = "DP1minusTol_RT", UpperToleranceRT = "DP1plusTol_RT",
                IsDimensionX = "DP1IsDimensionX", IsDimensionY = "DP1IsDimensionY", IsDimensionZ = "DP1IsDimensionZ",
                IsDimensionRT = "DP1IsDimensionRT",
                IsVisibleInDialog = true,
                IsDrawable = true,
                Color="DP1Color",
                CounterOffset = new DataInteger{Id="DP1CounterOffset", Value=001},
            });

            //measure point 6
            datatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint6",
                Id="DP2FeatureID", Skip = "DP2SKIP",
                CanBeSkipped = new DataBool{ Id = "DP2CanBeSkipped", Value = false},
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0},
                TheoCoord = "DP2TheoCenter", TheoVector = "DP2TheoVector", ReportVector = "DP2TheoReportVector",
                MeasCoord = "DP2MeasCenter", MeasVector = "DP2MeasVector",
                T1 = "DP2T1", T2 = "DP2T2", T3 = "DP2T3", ERule = "DP2ERuleString", DimensionName = "DP2DimensionID",
                LowerToleranceX="DP2minusTol_X", UpperToleranceX = "DP2plusTol_X",
                LowerToleranceY = "DP2minusTol_Y", UpperToleranceY = "DP2plusTol_Y",
                LowerToleranceZ = "DP2minusTol_Z", UpperToleranceZ = "DP2plusTol_Z",
                LowerToleranceRT = "DP2minusTol_RT", UpperToleranceRT = "DP2plusTol_RT",
                IsDimensionX = "DP2IsDimensionX", IsDimensionY = "DP2IsDimensionY", IsDimensionZ = "DP2IsDimensionZ",
                IsDimensionRT = "DP2IsDimensionRT",
                IsVisibleInDialog = true,
                IsDrawable = true,
                Color="DP2Color",
                CounterOffset = new DataInteger{Id="DP2CounterOffset", Value=000},
            });

            #endregion

            //string features

            #region ALIGN definition
            datatypes.Add(new DataString { Id = "ORIGINALCS", Value = "TempAlign0" });
            // Names of the coordinate systems used by the execution list. ORIGINALCS is copied
            // first and recalled last, and ALIGNRMEAS receives the relative measurement. ALIGN1 to
            // ALIGN3 come from point 5, the slice and points 1 and 2, and ALIGN4 to ALIGN6 are
            // moved onto measured points 1 to 3.
            datatypes.Add(new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            datatypes.Add(new DataString { Id = "ALIGN1", Value = "TempAlign1" });
            datatypes.Add(new DataString { Id = "ALIGN2", Value = "TempAlign2" });
            datatypes.Add(new DataString { Id = "ALIGN3", Value = "TempAlign3" });
            datatypes.Add(new DataString { Id = "ALIGN4", Value = "TempAlign4" });
            datatypes.Add(new DataString { Id = "ALIGN5", Value = "TempAlign5" });
            datatypes.Add(new DataString { Id = "ALIGN6", Value = "TempAlign6" });
            #endregion

            #region TEMPPOINT & STANDARDPOINT
            // Continues the TempPoint numbering that the six point records use for their names.
            datatypes.Add(new DataString { Id = "TMPPOINT1", Value = "TempPoint7" });
            datatypes.Add(new DataString { Id = "TMPPOINT2", Value = "TempPoint8" });
            #endregion

            // Has no default coordinates. The formulas in DefineSafePointCalculationList fill it,
            // and every ExecMovePoint in the contact path then moves to it.
            datatypes.Add(new DataPoint() { Id = "SAFEMOVEPNT" });

            // Extension methods append further datatype groups after this feature's own entries.
            datatypes.AddDatatypesRMeas();
            datatypes.AddDatatypesCenterDef();
            datatypes.AddDatatypesSymmetrical();

            return datatypes;
        }

        /// <summary>
        /// Lists the probing features as plain id strings, point 1 first and point 2 second.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            // The as cast yields null if this id is ever registered as a plain MeasurePointInfo,
            // and point2.Id below would then throw.
            var point2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;

            return new StringList
            {
                Id = "FeatureProbings", //no Object support because of workspace usage of ID
                Items = new SerializableList<string>
                {
                    point1.Id,
                    point2.Id
                },
            };
        }

        /// <summary>
        /// Adds nothing, so the initializer values in DefineInternalDatatypes are the only defaults
        /// this class sets.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }

        /// <summary>
        /// Builds the run-time program between a start and an end label on point 5. ExecIf,
        /// ExecElse and ExecEndif entries form nested blocks read in order, so each ExecIf needs
        /// its own ExecEndif. The large contact block closes just before the scan block opens.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // Each lookup returns the record registered under that exact id string in
            // DefineInternalDatatypes.
            var point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            var point2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;

            // In contact mode these are probed after points 1 and 2. They are also the sources
            // that are cast into points 5 and 6.
            var point3 = cmd.GetMeasurePointInfoFromId("FIRSTID");
            var point4 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;

            // Points 5 and 6 are the results. After ORIGINALCS is recalled, point 3 is cast into 5
            // and point 4 into 6. Each is then output and dimensioned, and point 5 is copied to
            // CenterDef.
            var point5 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var point6 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            // Only its coordinate and vector names are used here, and only by the two axis
            // alignments.
            var cadCopy = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

            // Contact sequence: ALIGN1 is placed at point 5's nominal position, ALIGN2 and ALIGN3
            // are built from the slice and points 1 and 2, and points 1 to 4 are probed in order.
            // A CS is moved onto each of points 1 to 3 with a safe move after each. Points 1 and 3
            // use the shank, either by offset or by switching sensor and back to the ball.
            // AvoidanceMove 1 adds a safe move before the first probe and after the last, 2 adds
            // one only before, and 3 only after.
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {
                #region exec variable definition
                new ExecLabelStart(point5),
                new ExecIf("MeasurementTypeOptTact == 1"),
                new ExecDefineVariable("AvoidanceMove"),
                new ExecEndif(),
                new ExecCopyCS("ORIGINALCS"), // store original CS

                new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys),

                new ExecIf("MeasurementTypeOptTact == 1"),

                new ExecMoveCSToTheoPoint("ALIGN1", point5.TheoCoord, true ),
                new ExecAlignToTheNearestAxis("ALIGN1", "ALIGN2", cadCopy.Vector, cadCopy.Vector),
                new ExecAlignToCorrespondingAxis("ALIGN3", point1.TheoCoord, point1.TheoVector, point2.TheoCoord, point2.TheoVector, cadCopy.Coord, cadCopy.Vector),

                new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecEndif(),

                new ExecIf("ShankMeasurementByOffset"),
                new ExecMeasurePointWithShank(point1, "tmpPoint1", "ShankDistance"),
                new ExecElse(),
                new ExecSensorSwitchToShank(),
                new ExecMeasurePoint(point1),
                new ExecSensorSwitchToBall(),
                new ExecEndif(),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN4", point1),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecMeasurePoint(point2),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", point2),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecIf("ShankMeasurementByOffset"),
                new ExecMeasurePointWithShank(point3, "tmpPoint2", "ShankDistance"),
                new ExecElse(),
                new ExecSensorSwitchToShank(),
                new ExecMeasurePoint(point3),
                new ExecSensorSwitchToBall(),
                new ExecEndif(),
                new ExecMoveCSToMeasurePointRelatedToVector("ALIGN6", point3),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecMeasurePoint(point4),
                new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"),
                new ExecMovePoint("SAFEMOVEPNT"),
                new ExecEndif(),

                new ExecEndif(),

                new ExecIf("MeasurementTypeOptTact != 1"),

                new ExecScanBA(point1, point2, point3, point4, // point1, point2, point3, point4
                    "PointCloudName", "SphereDiameter", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation"),

                new ExecEndif(),

                new ExecRecallCS("ORIGINALCS"), //recall to optical
                new ExecConstCastPoint(point5, point3),
                new ExecConstCastPoint(point6, point4),
                new ExecTextToOutput(point5),
                new ExecDimension(point5),
                new ExecTextToOutput(point6),
                new ExecDimension(point6),

                new ExecCopyPoint(point5, cmd.GetBasicPointInfoFromId("CenterDef")),
                new ExecLabelEnd(point5),
                #endregion
            };
        }

        /// <summary>
        /// Shared tail list that refreshes the comments of points 5 and 6 from their T3 variable
        /// names. The selection, automation and dialog-draw lists all end with it.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            // Uses the visible records, points 5 and 6, not the temporary points 3 and 4 that
            // share their variables.
            var point5 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var point6 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            return new CADSelectionCommands(cmd, "UpdateCommentsList")
            {
                new CADSelectUpdateCommentMP(point5, point5.T3, true),
                new CADSelectUpdateCommentMP(point6, point6.T3, true),
            };
        }

        /// <summary>
        /// Computes SAFEMOVEPNT from the nominal planes of points 1 and 2. Each formula is a string
        /// built from the points' variable names and evaluated later. The second formula uses +=,
        /// so it must stay after the first.
        /// </summary>
        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            var point2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;

            var list = new CADSelectionCommands(cmd, "SafePointCalculation");

            // With the names from DefineInternalDatatypes, this becomes the intersection call on
            // PPP1TheoCenter, PPP1TheoVector, PPP2TheoCenter and PPP2TheoVector, in that order.
            list.Add(new CADSelectFormula("SAFEMOVEPNT = Cmd.CADManager.CalculatePlanePlaneIntersectionPoint(" +
                point1.TheoCoord + "," + point1.TheoVector + "," + point2.TheoCoord + "," + point2.TheoVector + ")"));

            // Shifts the point along the mean of the two nominal vectors, scaled by
            // Cmd.MaxSafeDistanceAT, and the mean is not renormalised. Example: unit vectors
            // (0,0,1) and (1,0,0) with a distance of 10 give a mean of (0.5,0,0.5) and a shift of
            // (5,0,5), about 7.07 long. Parallel unit vectors give the full 10.
            list.Add(new CADSelectFormula("SAFEMOVEPNT += ((" +
                point1.TheoVector + "+" + point2.TheoVector +
                ")*0.5)*Cmd.MaxSafeDistanceAT"));

            return list;
        }
        /// <summary>
        /// Interactive selection: the CAD is sliced into the slice point and the runout point is
        /// found. Point 1 becomes the tangent point from the runout point and point 2 the perimeter
        /// hit. These are copied into 3 and 4, which are drawn, then into 5 and 6, and point 5 into
        /// CenterDef. Each step reads what earlier steps wrote, so the order must hold.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            var point2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;

            var point3 = cmd.GetMeasurePointInfoFromId("FIRSTID");
            var point4 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;

            var point5 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var point6 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            var cadCopy = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var runOutPoint = cmd.GetEdgePointInfoFromId("Runout1");

            #region CADSelection list definition
            // The string arguments are the messages for a failed step, and the colours are the
            // drawing colours of each computed entity.
            var list = new CADSelectionCommands(cmd, "") {
                new CADSelectSliceCAD("error during slicing CAD", Color.Black),
                new CADSelectSliceCADCalculate(cadCopy, "error during slicing CAD", null),

                new CADSelectRunOutPointOnSurface(runOutPoint, "error during calculation of runout point",
                    Color.Blue, Color.Green),

                new CADSelectTangentPoint(runOutPoint, point1, "error during calculation of tg point", 
                    Color.Black), //get tmp point 1 tg point from slice

                new CADSelectCopyPoint(point1, point3),
                new CADSelectDrawBasicPoint(point3, Color.Red),

                new CADSelectPerimeterPoint(point2, runOutPoint, "cannot get second hit",
                    Color.Orange),

                new CADSelectCopyPoint(point2, point4),
                new CADSelectDrawBasicPoint(point4, Color.Fuchsia),

                new CADSelectCopyPoint(point3, point5),
                new CADSelectCopyPoint(point4, point6),

                new CADSelectCopyPoint(point5, cmd.GetBasicPointInfoFromId("CenterDef")),
            };
            #endregion

            // Appended after points 1 and 2 are set, because the safe point formulas read their
            // nominal values.
            list.AddRange(DefineSafePointCalculationList(cmd));
            // Runs after points 5 and 6 have received their copies, so the comments reflect the
            // new selection.
            list.AddRange(DefineUpdateCommentsList(cmd));

            return list;
        }
        /// <summary>
        /// Update pass for automation. The local point2 holds the SECONDID record, which the other
        /// methods call point 4. It is set as the selection point before the CAD is sliced again
        /// and the runout point recomputed. No tangent or perimeter point is recalculated here.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            var point2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;

            var cadCopy = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var runOutPoint = cmd.GetEdgePointInfoFromId("Runout1");

            #region CADSelection list definition
            var list = new CADSelectionCommands(cmd, "")
            {
                new CADSelectSetSelectionPoint(point2, "error during calculation of slice via update", false),

                new CADSelectSliceCAD("error during slicing CAD", Color.Black),
                new CADSelectSliceCADCalculate(cadCopy, "error during slicing CAD", null),

                new CADSelectRunOutPointOnSurface(runOutPoint, "error during calculation of runout point",
                    Color.Blue, Color.Green),
            };
            #endregion

            return list;
        }
        /// <summary>
        /// Replays a stored result in the reverse direction of DefineCadSelection. The runout point
        /// is invalidated, points 5 and 6 are copied back into 3 and 4 and then into 1 and 2 (with
        /// true passed to those two copies), and the slice is recomputed from points 3 and 4.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            var point2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;

            var point3 = cmd.GetMeasurePointInfoFromId("FIRSTID");
            var point4 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;

            var point5 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var point6 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            var cadCopy = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var runOutPoint = cmd.GetEdgePointInfoFromId("Runout1");

            #region CADSelection list definition
            var list = new CADSelectionCommands(cmd, "") {
                new CADSelectInvalidateRunOut(runOutPoint),

                new CADSelectCopyPoint(point5, point3),
                new CADSelectCopyPoint(point6, point4),

                new CADSelectCopyPoint(point3, point1, true),
                new CADSelectCopyPoint(point4, point2, true),

                new CADSelectSliceCADCalculate2(point3, point4, cadCopy),

                new CADSelectCopyPoint(point5, cmd.GetBasicPointInfoFromId("CenterDef")),
            };
            #endregion

            // Runs after points 1 and 2 are restored, because the safe point is derived from them.
            list.AddRange(DefineSafePointCalculationList(cmd));
            list.AddRange(DefineUpdateCommentsList(cmd));

            return list;
        }
        /// <summary>
        /// Invalidates only points 1 and 2. The other point records and the runout point are left
        /// unchanged.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationInit(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            var point2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;

            #region CADSelection list definition
            var list = new CADSelectionCommands(cmd, "") {

                new CADSelectInvalidatePoint(point1),
                new CADSelectInvalidatePoint(point2),

            };
            #endregion

            return list;
        }
        /// <summary>
        /// Dialog overlays, shown only when MeasurementTypeOptTact is not 1. With
        /// ShowOpticalParameter, each of points 1 to 4 gets two yellow circles sized by
        /// SphereDiameter, passed 2 and then -2, plus the orange segregated points in the cylinder.
        /// With ShowMeasuredPoints, measured points are drawn green using the MP size and
        /// tolerances.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("PPP1FeatureID");
            var point2 = cmd.GetMeasurePointInfoFromId("PPP2FeatureID") as PerimeterPointInfo;

            var point3 = cmd.GetMeasurePointInfoFromId("FIRSTID");
            var point4 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;

            #region CADSelection list definition

            // The outer mode test encloses both flag tests, so in contact mode neither flag has
            // any effect. Inside it the two flags act independently.
            var draw = new CADSelectionCommands(cmd, "") {
                    new CADSelectIf("MeasurementTypeOptTact != 1"),

                    new CADSelectIf("ShowOpticalParameter"),
                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point1, "SphereDiameter", 2, Color.Yellow),
                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point1, "SphereDiameter", -2, Color.Yellow),
                    new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point1, "SphereDiameter", "", "", Color.Orange),

                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point2, "SphereDiameter", 2, Color.Yellow),
                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point2, "SphereDiameter", -2, Color.Yellow),
                    new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point2, "SphereDiameter", "", "", Color.Orange),

                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point3, "SphereDiameter", 2, Color.Yellow),
                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point3, "SphereDiameter", -2, Color.Yellow),
                    new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point3, "SphereDiameter", "", "", Color.Orange),

                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point4, "SphereDiameter", 2, Color.Yellow),
                    new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point4, "SphereDiameter", -2, Color.Yellow),
                    new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point4, "SphereDiameter", "", "", Color.Orange),
                    new CADSelectEndif(),
                    new CADSelectIf("ShowMeasuredPoints"),
                    new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
                    new CADSelectEndif(),
                        
                    new CADSelectEndif(),
                    };
            #endregion
            // The comment refresh sits outside all conditional blocks, so it runs in every mode
            // and with any flag setting.
            draw.AddRange(DefineUpdateCommentsList(cmd));
            return draw;
        }

    }
}
