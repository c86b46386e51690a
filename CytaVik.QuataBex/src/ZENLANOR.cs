/*
 * Sets up a single-point measurement feature that is placed by slicing the CAD model and deriving
 * the point from the run-out edge point "Runout1", and that can probe with the stylus shank.
 * DefineInternalDatatypes declares each named value and point, and the command builders refer to
 * those entries by string Id. The hidden working point "_FeatureID", a ShankMeasurePointInfo, is
 * probed or scanned. Its result is cast into the visible, toleranced point "FeatureID" for output
 * and dimensioning. The selection lists compute the visible point from Runout1 and then link the
 * two points with a copy step.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq.Expressions;
using System.Xml.Serialization;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public class ZENLANOR : InitFeature
    {
        #region Protected Methods
        /// <summary>
        /// Returns the feature's own entries, the two point records and four name strings, followed
        /// by whatever AddDatatypesRMeas and AddDatatypesSymmetrical append.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            #region Added
            // ShankMeasurementByOffset defaults to true, so a new contact feature measures with
            // ExecMeasurePointWithShank at ShankDistance (0 by default) rather than switching
            // sensors. MeasurementTypeOptTact starts at 1, which selects the contact block.
            var InternalDatatypes = new List<BaseDatatype>
            {
                new DataString() { Id = "FEATURE_TEMPLATE", Value = @"AC.xml" },
                new DataString() { Id = "FEATURE_IDPREFIX", Value = "AC" },
                new DataString() { Id = "CounterName", Value = "DALSARIX" },
                new DataString() { Id = "ACTIVEALIGNMENTNAME", Value = "" },
                new DataInteger() { Id = "SINGLECLICK", Value = 0 },
                new DataBool() { Id = "SnapToGrid", Value = false},
                new DataDouble() { Id = "SafeDistance", Value = 2.0 },
                new DataInteger() { Id = "NumberOfIDs", Value = 1 },
                new DataInteger() { Id = "AvoidanceMove", Value = 1 },
                new DataInteger() { Id = "ThicknessToggle", Value = 1 },
                new DataInteger() { Id = "CADCutoffDistance", Value = 0 },
                new DataDouble() { Id = "ShankDistance", Value = 0 },
                new DataBool() {Id = "ShankMeasurementByOffset", Value = true },
                new DataBool() { Id = "SNAPTOCUTPLANE", Value = false },

                new   DataInteger() { Id = "SliceCADInWorkplane", Value = 0 },
                new   BasicPoint("SliceCAD"),
                new DataBool() { Id = "ShowOpticalParameter", Value = false },
                new DataBool() { Id = "ShowMeasuredPoints", Value = false },
                new DataBool() { Id = "HasUserClickedOnCAD", Value = false },

                new DataInteger() { Id = "MeasurementTypeOptTact", Value = 1 },
                new DataString() { Id = "MeasurementTypeDescr", Value = "CONTACT"},



                new DataString() { Id = "PointCloudName", Value= ""},
                new DataDouble() { Id = "SphereDiameter", Value = 2},
                new DataDouble() { Id = "SmoothingFactor", Value= 0.007},
                new DataDouble() { Id = "MaxDistBetweenPoints", Value= 1},
                new DataDouble() { Id = "MaxAvgDistance", Value= 0.3},
                new DataBool() { Id = "ForceComputation", Value = false},
                new DataDouble() { Id = "PointSizeMP", Value = 1.0 },
                new DataDouble() { Id = "PlusTolMP", Value = 0.1 },
                new DataDouble() { Id = "MinusTolMP", Value = 0.1 },

                new EdgePoint()
                {
                    Id = "Runout1",
                    Name = "R1",
                    TheoCoord = "RUNOUTPNT1THEOCENTER",
                    TheoVector = "RUNOUTPNT1THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
                    Valid = "R1Valid",
                    Color = "R1Color",
                    EdgeColor = "R1EdgeColor",
                },
            };

            // Hidden working point with shank data: ImmersionDepth (0.0) and its direction Id
            // "TheoEdgeVector" extend the plain point fields. Its measured values go to
            // TempMeasCoord1 and TempMeasVector1 rather than to the visible point's MeasCenter and
            // MeasVector.
            InternalDatatypes.Add(new ShankMeasurePointInfo()
            {
                Name = "TempPoint1",
                Id = "_FeatureID",
                Skip = "SKIP",
                ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0.0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                MeasCoord = "TempMeasCoord1",
                MeasVector = "TempMeasVector1",
                IsVisibleInDialog = false,
                IsDrawable = false,
                ImmersionDepth = new DataDouble() { Id = "ImmersionDepth", Value = 0.0 },
                ImmersionDepthVector = "TheoEdgeVector",


                CounterOffset = new DataInteger() { Id = "_CounterOffset", Value = 101 },
            });

            // Visible result point with the tolerance, dimension and T1 to T3 comment Ids.
            // ExecConstCastPoint fills it from the working point, and during CAD selection it
            // receives the tangent point.
            InternalDatatypes.Add(new MeasurePointInfo()
            {
                Name = "AC",
                Id = "FeatureID",
                Skip = "SKIP",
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
                Color = "Color",


                CounterOffset = new DataInteger() { Id = "CounterOffset", Value = 0 },
            });

            // ORIGINALCS is saved before the measurement and recalled after it. ALIGNRMEAS
            // receives the relative measurement, ALIGN1 is the system moved onto the working
            // point's nominal coordinate, and TMPPOINT3 is passed to the offset shank measurement.
            InternalDatatypes.Add(new DataString() { Id = "ORIGINALCS", Value = "TempAlign0" });
            InternalDatatypes.Add(new DataString() { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            InternalDatatypes.Add(new DataString() { Id = "ALIGN1", Value = "TempAlign1" });
            InternalDatatypes.Add(new DataString() { Id = "TMPPOINT3", Value = "TempPoint3" });
            #endregion

            InternalDatatypes.AddDatatypesRMeas();
            InternalDatatypes.AddDatatypesSymmetrical();

            return InternalDatatypes;
        }

        /// <summary>
        /// Returns a FeatureProbings list with no items.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            cmd.GetMeasurePointInfoFromId("_FeatureID");

            return new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() };

        }

        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }

        /// <summary>
        /// Run-time program as a flat list whose If, Else and Endif markers nest. Contact runs
        /// first define AvoidanceMove and ShankMeasurementByOffset as variables; then the current
        /// system is copied to ORIGINALCS and the relative measurement applied. The contact block
        /// and the later block test complementary conditions on MeasurementTypeOptTact, so one of
        /// them runs. ExecRecallCS follows both, restoring ORIGINALCS and thereby undoing the move
        /// to ALIGN1 before the cast, output and dimension steps.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // The contact block first moves the system onto the working point's nominal coordinate
            // as ALIGN1. AvoidanceMove then adds moves at SafeDistance: 1 moves before and after
            // the probe, 2 only before, 3 only after, and any other value adds none.
            var point1 = cmd.GetMeasurePointInfoFromId("_FeatureID");
            // With ShankMeasurementByOffset true, the point is measured with the shank using
            // TMPPOINT3 and ShankDistance. When it is false, the sensor switches to the shank,
            // measures, and switches back to the ball before any retreat move runs.
            var point = cmd.GetMeasurePointInfoFromId("FeatureID");
            // The slice entry read by "SliceCAD_ID" is passed to ExecScanAC, together with the
            // working point and the optical parameters named by Id, for the non-contact scan.
            var slice = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {
                new ExecLabelStart(point),
                
                new ExecIf("MeasurementTypeOptTact == 1"),
                new ExecDefineVariable("AvoidanceMove"),
                new ExecDefineVariable("ShankMeasurementByOffset"),
                new ExecEndif(),

                new ExecCopyCS("ORIGINALCS"),

                new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys),
                
                new ExecIf("MeasurementTypeOptTact == 1"),
                new ExecMoveCSToTheoPoint("ALIGN1", point1.TheoCoord),
                new ExecIf( "AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                new ExecMovePointInDistance(point1.TheoCoord, point1.TheoVector, point1.ActualThickness.Id, "SafeDistance"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"),
                new ExecMovePointInDistance(point1.TheoCoord, point1.TheoVector, point1.ActualThickness.Id, "SafeDistance"),
                new ExecEndif(),

                new ExecIf("ShankMeasurementByOffset"),
                new ExecMeasurePointWithShank(point1, "TMPPOINT3", "ShankDistance"),
                new ExecElse(),
                new ExecSensorSwitchToShank(),
                new ExecMeasurePoint(point1),
                new ExecSensorSwitchToBall(),
                new ExecEndif(),

                new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"),
                new ExecMovePointInDistance(point1.TheoCoord, point1.TheoVector, point1.ActualThickness.Id, "SafeDistance"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"),
                new ExecMovePointInDistance(point1.TheoCoord, point1.TheoVector, point1.ActualThickness.Id, "SafeDistance"),
                new ExecEndif(),
                 new ExecEndif(),

                new ExecIf("MeasurementTypeOptTact != 1"),
                new ExecScanAC(slice, point1, "PointCloudName", "SphereDiameter", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation"),
                new ExecEndif(),

                new ExecRecallCS("ORIGINALCS"),
                new ExecConstCastPoint(point,point1),
                new ExecTextToOutput(point),
                new ExecDimension(point),

                new ExecLabelEnd(point),
            };
        }

        /// <summary>
        /// Named list "UpdateCommentsList" with one step that refreshes the visible point's comment
        /// from T3. DefineCadSelection, DefineCadSelectionAutomation and DefineDrawCommandsInDialog
        /// append it; DefineCadSelectionAutomationUpdate does not.
        /// </summary>
        IEnumerable<ICADSelectionCommand> DefineUpdateCommentsList(QuataBex cmd)
        {
            var point = cmd.GetMeasurePointInfoFromId("FeatureID");

            return new CADSelectionCommands(cmd, "UpdateCommentsList")
            {
                new CADSelectUpdateCommentMP(point, point.T3, true),
            };
        }

        /// <summary>
        /// Interactive selection in order: slice the CAD model, compute the slice for the working
        /// point, compute Runout1's normal vector parallel to VCS, derive the visible point as a
        /// tangent point from Runout1, then run the copy between the two points. Later steps read
        /// what earlier ones produced; for example, the tangent point uses the Runout1 vector
        /// computed just before.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("_FeatureID");
            var point = cmd.GetMeasurePointInfoFromId("FeatureID");
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            var slice = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var allCommands = new CADSelectionCommands(cmd)
            {
                new CADSelectSliceCAD("error during slicing CAD",Color.Black),
                new CADSelectSliceCADCalculate(slice, "error during slicing CAD",point1),
                new CADSelectRunOutNormalVectorParallelToVCS(runout1, "Error calculating edge point", Color.Blue, Color.Green),
                new CADSelectTangentPoint(runout1,point, "Error during calculation of tg point", Color.Red, false, false),
                new CADSelectCopyPoint(point,point1),
            };
            allCommands.AddRange(DefineUpdateCommentsList(cmd));

            return allCommands;
        }
        /// <summary>
        /// Rebuilds the selection without a user pick: the working point becomes the selection
        /// point, and the slice is computed for the visible point. Runout1 is invalidated rather
        /// than recomputed before the copy and the comment update.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("_FeatureID");
            var point = cmd.GetMeasurePointInfoFromId("FeatureID");
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            var slice = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var allCommands = new CADSelectionCommands(cmd)
            {
                new CADSelectSetSelectionPoint(point1, "error during calculation of slice via update", false),
                new CADSelectSliceCAD("error during slicing CAD",Color.Black),
                new CADSelectSliceCADCalculate(slice, "error during slicing CAD",point),
                new CADSelectInvalidateRunOut(runout1),
                new CADSelectCopyPoint(point,point1),
            };
            allCommands.AddRange(DefineUpdateCommentsList(cmd));
            return allCommands;
        }

        /// <summary>
        /// Repeats the automatic slice and copy, but recomputes Runout1's normal vector after the
        /// copy instead of invalidating it, and appends no comment update.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {

            var point1 = cmd.GetMeasurePointInfoFromId("_FeatureID");
            var point = cmd.GetMeasurePointInfoFromId("FeatureID");
            var runout1 = cmd.GetEdgePointInfoFromId("Runout1");
            var slice = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            return new CADSelectionCommands(cmd)
            {
                new CADSelectSetSelectionPoint(point1, "error during calculation of slice via update", false),
                new CADSelectSliceCAD("error during slicing CAD",Color.Black),
                new CADSelectSliceCADCalculate(slice, "error during slicing CAD",point),
                new CADSelectCopyPoint(point,point1),
                new CADSelectRunOutNormalVectorParallelToVCS(runout1, "Error calculating edge point", Color.Blue, Color.Green),
            };
        }

        /// <summary>
        /// Draws only when MeasurementTypeOptTact is not 1, since the last Endif closes that outer
        /// block. ShowOpticalParameter adds two yellow SphereDiameter circles at offsets 2.0 and
        /// -2.0 around the working point, plus the orange cylinder points. ShowMeasuredPoints adds
        /// green measured points sized by PointSizeMP with the 0.1 plus and minus tolerances.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("_FeatureID");
            var allCommands =  new CADSelectionCommands(cmd)
            {
                new CADSelectIf("MeasurementTypeOptTact != 1"),
                new CADSelectIf("ShowOpticalParameter"),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point1, "SphereDiameter", 2.0, Color.Yellow),
                new CADSelectDrawCircle("RMEASTYPE", cmd.RelativeMeasurementKeys, point1, "SphereDiameter", -2.0, Color.Yellow),
                new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, point1,"SphereDiameter","","", Color.Orange),
                new CADSelectEndif(),

                new CADSelectIf("ShowMeasuredPoints"),
                new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green),
                new CADSelectEndif(),
                new CADSelectEndif(),
            };

            allCommands.AddRange(DefineUpdateCommentsList(cmd));

            return allCommands;
        }

        #endregion
    }
}
