/*
 * Declares an edge point feature built from up to four probed points (DP1, DP2, DP4, DP5) placed
 * around a runout point R1 on a sliced CAD model. DefineInternalDatatypes registers every entry
 * with its default, and the other overrides fetch those entries back from the QuataBex command by
 * id strings, so the ids used in both places must stay in step. The CAD selection chains slice the
 * model, find R1, derive DP2 and then the other points with result codes, and compute the safe
 * move points. The execution list reads those result codes, skip flags and search flags to decide
 * which points are probed and reported.
 */
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using System.Drawing;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Each override below builds its own chain from the same registered entries; the command lists
    /// are built here and run by the base class and the command object.
    /// </summary>
    public class ExtendedEdgePoint : InitFeature
    {
        /// <summary>
        /// Builds the full set of entries with their defaults; ids such as ORIGINALCS, ALIGN1,
        /// AvoidanceMove and the SAFEMOVEPNT points are referred to by name in the execution list
        /// and the formulas, so renaming one here breaks those references.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {                        
            // The result codes start at -1, and the execution list probes DP1, DP4 and DP5 only
            // when their code is >= 0. Until CADSelectExtendedEdgePoint, which is given these ids,
            // writes them, those points are left out. AvoidanceMove 1 moves to SAFEMOVEPNT_DP2_C
            // before and after probing, 2 only before, 3 only after, and any other value makes no
            // such move. The SAFEMOVEPNT points are empty here and get filled by
            // DefineSafePointCalculationList.
            var datatypes = new List<BaseDatatype>
            {
                // Feature configuration
                new DataString { Id = "FEATURE_TEMPLATE", Value = "ExtendedEdgePoint.xml" },
                new DataString { Id = "FEATURE_IDPREFIX", Value = "BH" },
                new DataString { Id = "CounterName", Value = "EEP"},

                // Datatypes MMCadExport Configuration            
                new DataInteger() { Id = "SINGLECLICK", Value =0},

                //Number of points
                new DataInteger() { Id = "NumberOfIDs", Value = 4},

                // Dialog Properties
                new DataBool { Id = "SnapToGrid", Value = false},

                // Avoidance move
                new DataInteger { Id = "AvoidanceMove", Value = 1 },

                // ThicknessToggle
                new DataInteger { Id = "ThicknessToggle", Value = 1 },

                // SAFEMOVEPNT
                new DataDouble { Id = "SliceRotationAngle", Value = 0.0},
                new DataInteger { Id = "SliceCADInWorkplane", Value = 0 },                
                new DataInteger() { Id = "CADCutoffDistance", Value =0},
                new DataDouble() { Id = "SafeDistance", Value =2.0},
                new DataBool { Id = "SNAPTOCUTPLANE", Value = false},                
                new DataPoint { Id = "SAFEMOVEPNT3" },
                //Planes            
                new DataString { Id = "PLANE1", Value = "TempPlane1" },
                new DataString { Id = "PLANE2", Value = "TempPlane2" },
                new DataString { Id = "LINE1", Value = "TempLine1" },
                new DataString { Id = "PLANE3", Value = "TempPlane3" },
                new DataBool { Id = "SearchDP5ByRPSurfaceVector", Value = false},
                new DataBool { Id = "SearchDP4ByRPEdgeVector", Value = false},
                new DataPoint { Id = "SAFEMOVEPNT_DP1" },
                new DataPoint { Id = "SAFEMOVEPNT_DP1_C" },
                new DataPoint { Id = "SAFEMOVEPNT_DP2" },
                new DataPoint { Id = "SAFEMOVEPNT_DP2_C" },
                new DataPoint { Id = "SAFEMOVEPNT_DP4" },
                new DataPoint { Id = "SAFEMOVEPNT_DP4_C" },
                new DataPoint { Id = "SAFEMOVEPNT_DP5" },
                new DataPoint { Id = "SAFEMOVEPNT_DP5_C" },
                new BasicPoint("SliceCAD"),
                new EdgePoint("R1", "R1"),        
                new DataString { Id = "ORIGINALCS", Value = "TempAlign0" },
                new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" },
                new DataString { Id = "ALIGN1", Value = "TempAlign1" },
                new DataString { Id = "ALIGN2", Value = "TempAlign2" },
                new DataString { Id = "ALIGN3", Value = "TempAlign3" },
                new DataString { Id = "ALIGN4", Value = "TempAlign4" },
                new DataString { Id = "ALIGN5", Value = "TempAlign5" },
                new DataString { Id = "ALIGN6", Value = "TempAlign6" },
                new DataInteger() { Id = "ResultCodeDP1", Value = -1 },
                new DataInteger() { Id = "ResultCodeDP4", Value = -1 },
                new DataInteger() { Id = "ResultCodeDP5", Value = -1 },
                new DataInteger() { Id = "ResultCodeDP5_1", Value = -1 },
                new DataInteger() { Id = "ResultCodeDP5_2", Value = -1 },
                new DataBool() { Id = "ShowDP1", Value = false },
                new DataBool() { Id = "ShowDP2", Value = false },
                new DataBool() { Id = "ShowDP4", Value = false },
                new DataBool() { Id = "ShowDP5", Value = false }
            };
           

            #region MeasurePointInfo
            // The four measure points differ only in CanBeSkipped (DP1 and DP2 true, DP4 and DP5
            // false) and CounterOffset (DP2 0, DP1 1, DP4 2, DP5 3). All share the ActualThickness
            // id ActlThickness, which the safe point formulas use by that name.
            datatypes.Add(new MeasurePointInfo("TempPoint1", "DP1")
            {
                Id = "DP1FeatureID",                
                ActualThickness = new DataDouble { Id ="ActlThickness", Value = 0.0 },
                IsVisibleInDialog = true,
                IsDrawable = true,
                CanBeSkipped = new DataBool { Id = "DP1CanBeSkipped", Value = true },
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 1 }
            });
            // DP2 is probed first in the execution list, has counter offset 0, and is the only
            // entry listed in FeatureProbings.
            datatypes.Add(new MeasurePointInfo("TempPoint2", "DP2")
            {
                Id = "DP2FeatureID",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                IsVisibleInDialog = true,
                IsDrawable = true,
                CanBeSkipped = new DataBool { Id = "DP2CanBeSkipped", Value = true },
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 }
            });
            // DP4 cannot be skipped through its skip flag; in execution it is gated by
            // ResultCodeDP4 and SearchDP4ByRPEdgeVector instead.
            datatypes.Add(new MeasurePointInfo("TempPoint4", "DP4")
            {
                Id = "DP4FeatureID",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                IsVisibleInDialog = true,
                IsDrawable = true,
                CanBeSkipped = new DataBool { Id = "DP4CanBeSkipped", Value = false },
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 2 }                
            });
            // Like DP4, DP5 is gated by its result code and the SearchDP5ByRPSurfaceVector flag
            // rather than a skip flag.
            datatypes.Add(new MeasurePointInfo("TempPoint5", "DP5")
            {
                Id = "DP5FeatureID",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                IsVisibleInDialog = true,
                IsDrawable = true,
                CanBeSkipped = new DataBool { Id = "DP5CanBeSkipped", Value = false },
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 3 }
            });
            // The two DP5 result entries are passed to CADSelectExtendedEdgePoint together with
            // ResultCodeDP5_1 and ResultCodeDP5_2. No dialog or drawing settings are given to
            // them.
            datatypes.Add(new MeasurePointInfo("TempPoint51", "DP5Result1"));
            datatypes.Add(new MeasurePointInfo("TempPoint52", "DP5Result2"));
            #endregion

            #region PerimeterPointInfo
            // Each perimeter point is the one actually probed; after execution its result is cast
            // into the matching DP point by ExecConstCastPoint. Distance defaults to 2.0 for all
            // four.
            datatypes.Add(new PerimeterPointInfo("PerimeterPoint1", "P1")
            {                
                Distance = new DataDouble { Id = "DP1DISTANCE", Value = 2.0 },
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 }
            });
            // P2 is the one fetched as PerimeterPointInfo elsewhere, and
            // CADSelectPerimeterPointEEP computes it from R1.
            datatypes.Add(new PerimeterPointInfo("PerimeterPoint2", "P2")
            {                                
                Distance = new DataDouble { Id = "DP2DISTANCE", Value = 2.0 },
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 }
            });
            // P4 is filled from DP4 by a copy in DefineCadSelection, not computed on its own.
            datatypes.Add(new PerimeterPointInfo("PerimeterPoint4", "P4")
            {                
                Distance = new DataDouble { Id = "DP4DISTANCE", Value = 2.0 },
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 }
            });
            // P5 is filled from DP5 by a copy that runs even in data-only selection.
            datatypes.Add(new PerimeterPointInfo("PerimeterPoint5", "P5")
            {                
                Distance = new DataDouble { Id = "DP5DISTANCE", Value = 2.0 },
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 }
            });
            #endregion

            #region Runout
            // Runout entry: its measured coordinate and vector names are the same R1 theoretical
            // names as the theoretical ones, and it is neither shown in the dialog nor drawn.
            datatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint100",
                Id = "RP1_ID",
                TheoCoord = "R1TheoCenter",
                TheoVector = "R1TheoVector",
                MeasCoord = "R1TheoCenter",
                MeasVector = "R1TheoVector",
                ReportVector = "R1TheoVector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });            
            #endregion

            // ALIGN01/ALIGN02 are used to align to the nearest axis of DP1's theoretical vector,
            // ALIGN03/ALIGN04 for the slice vector.
            datatypes.Add(new DataString { Id = "ALIGN01", Value = "TempAlign01" });
            datatypes.Add(new DataString { Id = "ALIGN02", Value = "TempAlign02" });
            datatypes.Add(new DataString { Id = "ALIGN03", Value = "TempAlign03" });
            datatypes.Add(new DataString { Id = "ALIGN04", Value = "TempAlign04" });

            // Appends two shared groups of datatypes after the feature-specific ones.
            datatypes.AddDatatypesRMeas();
            datatypes.AddDatatypesCenterDef();

            return datatypes;
        }

        /// <summary>
        /// Only DP2's id (DP2FeatureID) is listed, so a single probing is declared even though four
        /// points are registered.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            return new StringList
            {
                Id = "FeatureProbings",
                Items = new SerializableList<string> { dp2.Id }
            };
        }

        /// <summary>
        /// These colors match the ones given to the CAD selection commands: orange for the
        /// perimeter point copied into DP2, and black, magenta and red for DP1, DP4 and DP5.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var dp4 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            var dp5 = cmd.GetMeasurePointInfoFromId("DP5FeatureID");
            cmd.Set(dp2.Color, Color.Orange);
            cmd.Set(dp1.Color, Color.Black);
            cmd.Set(dp4.Color, Color.Magenta);
            cmd.Set(dp5.Color, Color.Red);
        }

        /// <summary>
        /// The current system is saved as ORIGINALCS and then replaced by alignments for probing.
        /// ExecRecallCS must come before the cast, output and dimension blocks so that the results
        /// are reported in the saved system rather than in ALIGN3, ALIGN5 or ALIGN6.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            var p1 = cmd.GetMeasurePointInfoFromId("P1_ID");            
            // The as cast yields null if P2_ID is not a PerimeterPointInfo.
            var p2 = cmd.GetMeasurePointInfoFromId("P2_ID") as PerimeterPointInfo;
            var p4 = cmd.GetMeasurePointInfoFromId("P4_ID");
            var p5 = cmd.GetMeasurePointInfoFromId("P5_ID");
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var dp4 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            var dp5 = cmd.GetMeasurePointInfoFromId("DP5FeatureID");
            // sliceCad.Vector is read while the list is built, so a null here throws a
            // NullReferenceException.
            var sliceCad = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;            
            // Traced with defaults (AvoidanceMove 1, DP2 not skipped, all result codes -1): move
            // to SAFEMOVEPNT_DP2_C, measure P2, realign to ALIGN3, retract via SAFEMOVEPNT_DP2 and
            // DP2_C, skip DP1, DP4 and DP5, move to DP2_C again, recall ORIGINALCS and report only
            // DP2. Each probed branch enters through its _C point, measures, and leaves in reverse
            // order. DP5 is the only branch with no coordinate system move after measuring.
            return new ExecutionCommands(cmd)
            {                
                new ExecLabelStart(dp1),      
                new ExecDefineVariable("AvoidanceMove"),          
                new ExecCopyCS("ORIGINALCS"),               
                new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys),                
                new ExecMoveCSToTheoPoint("ALIGN1", dp1.TheoCoord, true),
                new ExecAlignToTheNearestAxis("ALIGN01", "ALIGN02", dp1.TheoVector, dp1.TheoVector),
                new ExecAlignToTheNearestAxis("ALIGN03", "ALIGN04", sliceCad.Vector, sliceCad.Vector),
                new ExecIf("AvoidanceMove == 1", true),
                    new ExecMovePoint("SAFEMOVEPNT_DP2_C"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 2", true),
                    new ExecMovePoint("SAFEMOVEPNT_DP2_C"),
                new ExecEndif(),
                new ExecIf(dp2.Skip + " == 0", false),
                    new ExecMeasurePoint(p2),
                    new ExecMoveCSToPoint("ALIGN3", p2),
                    new ExecMovePoint("SAFEMOVEPNT_DP2"),
                    new ExecMovePoint("SAFEMOVEPNT_DP2_C"),
                new ExecEndif(),
                new ExecIf("ResultCodeDP1>=0", false),
                    new ExecIf(dp1.Skip + " == 0", false),
                        new ExecMovePoint("SAFEMOVEPNT_DP1_C"),
                        new ExecMeasurePoint(p1),
                        new ExecMoveCSToPoint("ALIGN5", p1),
                        new ExecMovePoint("SAFEMOVEPNT_DP1_C"),
                    new ExecEndif(),
                new ExecEndif(),
                new ExecIf("ResultCodeDP4>=0 && SearchDP4ByRPEdgeVector", false),                                   
                    new ExecMovePoint("SAFEMOVEPNT_DP4_C"),               
                    new ExecMovePoint("SAFEMOVEPNT_DP4"),               
                    new ExecMeasurePoint(p4),
                    new ExecMoveCSToPoint("ALIGN6", p4),
                    new ExecMovePoint("SAFEMOVEPNT_DP4"),      
                    new ExecMovePoint("SAFEMOVEPNT_DP4_C"),      
                new ExecEndif(),
                new ExecIf("ResultCodeDP5>=0 && SearchDP5ByRPSurfaceVector", false),
                    new ExecMovePoint("SAFEMOVEPNT_DP5_C"),
                    new ExecMovePoint("SAFEMOVEPNT_DP5"),
                    new ExecMeasurePoint(p5),
                    new ExecMovePoint("SAFEMOVEPNT_DP5"),
                    new ExecMovePoint("SAFEMOVEPNT_DP5_C"),                    
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 1", true),
                    new ExecMovePoint("SAFEMOVEPNT_DP2_C"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 3", true),
                    new ExecMovePoint("SAFEMOVEPNT_DP2_C"),
                new ExecEndif(),

                new ExecRecallCS("ORIGINALCS"),
                new ExecIf(dp2.Skip + " == 0", false),
                    new ExecConstCastPoint(dp2, p2),
                    new ExecTextToOutput(dp2),
                    new ExecDimension(dp2),
                new ExecEndif(),
                new ExecIf("ResultCodeDP1>=0", false),
                    new ExecIf(dp1.Skip + " == 0", false),
                        new ExecConstCastPoint(dp1, p1),
                        new ExecTextToOutput(dp1),
                        new ExecDimension(dp1),
                    new ExecEndif(),
                new ExecEndif(),
                new ExecIf("ResultCodeDP4>=0 && SearchDP4ByRPEdgeVector", false),
                    new ExecConstCastPoint(dp4, p4),
                    new ExecTextToOutput(dp4),
                    new ExecDimension(dp4),
                new ExecEndif(),
                new ExecIf("ResultCodeDP5>=0 && SearchDP5ByRPSurfaceVector", false),
                    new ExecConstCastPoint(dp5, p5),
                    new ExecTextToOutput(dp5),
                    new ExecDimension(dp5),
                new ExecEndif(),

                new ExecShowEEP( 
                    dp1,              
                    dp2,
                    dp4,
                    dp5,
                    cmd.GetBasicPointInfoFromId("CenterDef")                    
                ), 
                new ExecLabelEnd(dp1)
            };
        }

        /// <summary>
        /// Interactive selection: slice the CAD at P2, compute runout R1, derive P2 from R1 and
        /// copy it into DP2, then compute DP1, DP4 and DP5 with their result codes, and finally
        /// refresh comments and safe points.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {            
            var p1 = cmd.GetMeasurePointInfoFromId("P1_ID");
            var p2 = cmd.GetMeasurePointInfoFromId("P2_ID") as PerimeterPointInfo;
            var p4 = cmd.GetMeasurePointInfoFromId("P4_ID");
            var p5 = cmd.GetMeasurePointInfoFromId("P5_ID");
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var dp4 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            var dp5 = cmd.GetMeasurePointInfoFromId("DP5FeatureID");            
            var sliceCad = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var r1 = cmd.GetEdgePointInfoFromId("R1_ID");
            var dp5_1 = cmd.GetMeasurePointInfoFromId("DP5Result1_ID");
            var dp5_2 = cmd.GetMeasurePointInfoFromId("DP5Result2_ID");

            // The empty name marks the main chain; the appended sublists carry their own names.
            var CADSelectionCmds = new CADSelectionCommands(cmd, "");
            // Slicing of the CAD model
            CADSelectionCmds.Add(new CADSelectSliceCAD("error during slicing CAD", Color.Black));
                        
            // The slice is computed at P2, which has no result from this chain yet at this step;
            // the automation update slices at DP2 instead.
            CADSelectionCmds.Add(new CADSelectSliceCADCalculate(sliceCad, "error during slicing CAD", p2));                        

            //Calculate the run out point
            CADSelectionCmds.Add(new CADSelectRunOutPointOnSurface(r1, "error during calculation of runout point", Color.Blue, Color.Green));            

            // EEP initialization uses R1 and must follow the runout calculation that sets R1.
            CADSelectionCmds.Add(new CADSelectInitializeEEP(r1, "error during EEP initalization"));
            // P2 is derived from R1 and drawn in orange.
            CADSelectionCmds.Add(new CADSelectPerimeterPointEEP(p2, r1, "cannot get first measured point (perimeter)", Color.Orange, true));            
            // DP2 receives P2's point and color, the reverse direction of the later DP1/DP4/DP5
            // copies.
            CADSelectionCmds.Add(new CADSelectCopyPoint(p2, dp2, false));
            CADSelectionCmds.Add(new CADSelectCopy(p2.Color, dp2.Color));

            // Everything up to CADSelectEndif runs only when the manager is not in DataOnly mode,
            // so a data-only run keeps the previous DP1 and DP4 values and their P copies.
            CADSelectionCmds.Add(new CADSelectIf("Cmd.CADManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly"));            
            // Result codes and search flags are passed as ids; the execution list later reads the
            // same ids to decide which of DP1, DP4 and DP5 get probed. DP5 also gets two candidate
            // results with their own codes.
            CADSelectionCmds.Add(new CADSelectExtendedEdgePoint(
                r1,
                dp2, 
                dp1, 
                dp4, 
                dp5,
                "ResultCodeDP1",
                "ResultCodeDP4",
                "ResultCodeDP5",
                "SearchDP4ByRPEdgeVector",
                "SearchDP5ByRPSurfaceVector",
                dp5_1,
                dp5_2,
                "ResultCodeDP5_1",
                "ResultCodeDP5_2",
                "EEP",
                Color.Black,
                Color.Magenta,
                Color.Red               
            ));
            // The theoretical values of DP1, DP4 and DP5 are copied to their measured values
            // before the perimeter points take them over.
            CADSelectionCmds.Add(new CADSelectCopyTheoToMeas(dp1, dp4, dp5));
            CADSelectionCmds.Add(new CADSelectCopyPoint(dp1, p1, false));
            CADSelectionCmds.Add(new CADSelectCopyPoint(dp4, p4, false));
            CADSelectionCmds.Add(new CADSelectDebug("EEP", dp1, dp2, dp4, dp5));
            CADSelectionCmds.Add(new CADSelectEndif());
            // Outside the conditional, P5 is refreshed from DP5 and CenterDef is set from DP1 on
            // every run, data-only included.
            CADSelectionCmds.Add(new CADSelectCopyPoint(dp5, p5, false));
            CADSelectionCmds.Add(new CADSelectCopyPoint(dp1, cmd.GetBasicPointInfoFromId("CenterDef"), false));
            

            // Comments are updated before the safe points are computed; both sublists are shared
            // with DefineCadSelectionAutomation.
            CADSelectionCmds.AddRange(DefineUpdateCommentsList(cmd));
            CADSelectionCmds.AddRange(DefineSafePointCalculationList(cmd));
            return CADSelectionCmds;
        }

        /// <summary>
        /// Each DP comment is set from its own T1, then one relative measurement comment is built
        /// from all four points and the RMEASTYPE id.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var dp4 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            var dp5 = cmd.GetMeasurePointInfoFromId("DP5FeatureID");

            var UpdateCommentsList = new CADSelectionCommands(cmd, "UpdateCommentsList");
            UpdateCommentsList.Add(new CADSelectUpdateCommentMP(dp2, dp2.T1));
            UpdateCommentsList.Add(new CADSelectUpdateCommentMP(dp1, dp1.T1));
            UpdateCommentsList.Add(new CADSelectUpdateCommentMP(dp4, dp4.T1));
            UpdateCommentsList.Add(new CADSelectUpdateCommentMP(dp5, dp5.T1));
            UpdateCommentsList.Add(new CADSelectUpdateCommentRMeasEEP(dp1, dp2, dp4, dp5, "RMEASTYPE", cmd.RelativeMeasurementKeys, null));
            return UpdateCommentsList;
        }

        /// <summary>
        /// The formulas are strings naming datatype ids, and the interpolations insert the real
        /// names of the theoretical coordinates and vectors. DP1 and DP4 are offset along their
        /// vector by Cmd.MaxSafeDistanceAT. DP2 and DP5 are offset by ProbeRadiusMaxPrehitRetract
        /// plus ActlThickness; for example, with the theoretical point (10,0,0), vector (0,0,1), an
        /// offset of 3 and a thickness of 0, the result is (10,0,3).
        /// </summary>
        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var dp4 = cmd.GetMeasurePointInfoFromId("DP4FeatureID");
            var dp5 = cmd.GetMeasurePointInfoFromId("DP5FeatureID");
            var r1 = cmd.GetEdgePointInfoFromId("R1_ID");

            var SafePointCalculation = new CADSelectionCommands(cmd, "SafePointCalculation");
            SafePointCalculation.Add(new CADSelectFormula($"SAFEMOVEPNT_DP1 = {dp1.TheoCoord} + {dp1.TheoVector} * Cmd.MaxSafeDistanceAT"));
            SafePointCalculation.Add(new CADSelectFormula($"SAFEMOVEPNT_DP2 = {dp2.TheoCoord} + {dp2.TheoVector} * (Cmd.ProbeRadiusMaxPrehitRetract + ActlThickness)"));
            // Each _C point combines SAFEMOVEPNT_DP1 and R1's theoretical edge vector with its own
            // safe point, so SAFEMOVEPNT_DP1 is computed in the first formula before any _C
            // formula refers to it.
            SafePointCalculation.Add(new CADSelectFormula($"SAFEMOVEPNT_DP2_C = GeometryUtil.IntersectLinePlane({"SAFEMOVEPNT_DP1"},{r1.TheoEdgeVector},{"SAFEMOVEPNT_DP2"},{r1.TheoEdgeVector})"));
            // Here both point arguments are SAFEMOVEPNT_DP1, so DP1's transit point is built from
            // its own safe point alone.
            SafePointCalculation.Add(new CADSelectFormula($"SAFEMOVEPNT_DP1_C = GeometryUtil.IntersectLinePlane({"SAFEMOVEPNT_DP1"},{r1.TheoEdgeVector},{"SAFEMOVEPNT_DP1"},{r1.TheoEdgeVector})"));
            SafePointCalculation.Add(new CADSelectFormula($"SAFEMOVEPNT_DP4 = {dp4.TheoCoord} + {dp4.TheoVector} * Cmd.MaxSafeDistanceAT"));
            SafePointCalculation.Add(new CADSelectFormula($"SAFEMOVEPNT_DP4_C = GeometryUtil.IntersectLinePlane({"SAFEMOVEPNT_DP1"},{r1.TheoEdgeVector},{"SAFEMOVEPNT_DP4"},{r1.TheoEdgeVector})"));
            SafePointCalculation.Add(new CADSelectFormula($"SAFEMOVEPNT_DP5 = {dp5.TheoCoord} + {dp5.TheoVector} * (Cmd.ProbeRadiusMaxPrehitRetract + ActlThickness)"));
            SafePointCalculation.Add(new CADSelectFormula($"SAFEMOVEPNT_DP5_C = GeometryUtil.IntersectLinePlane({"SAFEMOVEPNT_DP1"},{r1.TheoEdgeVector},{"SAFEMOVEPNT_DP5"},{r1.TheoEdgeVector})"));
            

            return SafePointCalculation;
        }

        /// <summary>
        /// Automation update: the selection point is set from DP2 and the slice is taken at DP2,
        /// which is then copied into P2; after the runout point is recomputed, the selection point
        /// is set again from R1. No EEP computation, comments or safe points are part of this
        /// chain.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            var p2 = cmd.GetMeasurePointInfoFromId("P2_ID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var sliceCad = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;            
            var r1 = cmd.GetEdgePointInfoFromId("R1_ID");

            var CADSelectionCmds = new CADSelectionCommands(cmd, "");
            // Slicing of the CAD model
            CADSelectionCmds.Add(new CADSelectSetSelectionPoint(dp2, "error during calculation of slice via update"));
            CADSelectionCmds.Add(new CADSelectSliceCAD("error during slicing CAD", Color.Black));

            CADSelectionCmds.Add(new CADSelectSliceCADCalculate(sliceCad, "error during slicing CAD", dp2));
            CADSelectionCmds.Add(new CADSelectCopyPoint(dp2, p2, false));

            //Calculate the run out point
            CADSelectionCmds.Add(new CADSelectRunOutPointOnSurface(r1, "error during calculation of runout point", Color.Blue, Color.Green));
            CADSelectionCmds.Add(new CADSelectSetSelectionPointFromRunout(r1, "cannot find click selection point from runout point"));
            return CADSelectionCmds;
        }

        /// <summary>
        /// Automation: the runout is invalidated and DP2 is copied into P2 and CenterDef, so
        /// CenterDef follows DP2 here but DP1 in DefineCadSelection. Comments and safe points are
        /// then refreshed from the current DP values.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            var p2 = cmd.GetMeasurePointInfoFromId("P2_ID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");            
            var r1 = cmd.GetEdgePointInfoFromId("R1_ID");

            var CADSelectionCmds = new CADSelectionCommands(cmd, "");
            

            CADSelectionCmds.Add(new CADSelectInvalidateRunOut(r1));
            CADSelectionCmds.Add(new CADSelectCopyPoint(dp2, p2, false));
            CADSelectionCmds.Add(new CADSelectCopyPoint(dp2, cmd.GetBasicPointInfoFromId("CenterDef"), false));

            CADSelectionCmds.AddRange(DefineUpdateCommentsList(cmd));
            CADSelectionCmds.AddRange(DefineSafePointCalculationList(cmd));
            return CADSelectionCmds;
        }
  
    }
}
