/*
 * Defines a feature that measures one point on a part's perimeter and reports it as the main
 * measure point DP1. DefineInternalDatatypes declares every entry the other methods later fetch
 * from cmd by id, so ids and types must stay in step: an `as` cast gives null on a type mismatch,
 * and the following member access would then throw. The CAD selection lists place the perimeter
 * point PP1 on sliced CAD and copy it into DP1 and CenterDef, while the automation lists run the
 * other way, from DP1 into PP1. The execution list aligns coordinate systems, measures PP1 with
 * optional safe moves, then casts the result onto DP1 and reports it.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Each override builds a new list from the current cmd on every call, and the two private
    /// helpers are reached only through DefineCadSelection and DefineCadSelectionAutomation.
    /// </summary>
    public class PerimeterPoint : InitFeature
    {
        #region InitFeature Implementation

        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // The TempAlign strings name coordinate systems that the execution list creates and
            // recalls. AvoidanceMove selects which safe moves run around the PP1 measurement.
            var list = new List<BaseDatatype>()
            {
                /***********************Common*************************/
                new DataString() { Id = CommonDefinitions.FEATURE_TEMPLATE,         Value = "PerimeterPoint.xml" },
                new DataString() { Id = CommonDefinitions.FEATURE_IDPREFIX,         Value = "BA" },
                new DataString() { Id = CommonDefinitions.COUNTER_NAME,             Value = "EEP" },
                /* Allow 2-click probes that have an it1_curr of 0 */
                new DataInteger() { Id = CommonDefinitions.SINGLECLICK,             Value = 0 },
                new DataInteger() { Id = CommonDefinitions.NumOfIds,                Value = 1},
                new DataBool()    { Id = CommonDefinitions.SnapToGrid,              Value = false },

                /* 1 = Perimeter / Perimeter -> Perimeter */
                /* 2 = Perimeter -> CAD Slice */
                /* 3 = Perimeter -> Midpoint */
                new DataInteger() { Id = CommonDefinitions.AvoidanceMove,           Value = 1},
                new DataInteger() { Id = CommonDefinitions.ThicknessToggle,         Value = 1},
                new DataDouble()  { Id = CommonDefinitions.SliceRotationAngle,      Value = 0.0},
                new DataInteger() { Id = CommonDefinitions.SliceCADInWorkplane,     Value = 0 },
                new DataInteger() { Id = CommonDefinitions.CADCutoffDistance,       Value = 0 },

                /* Safe point distance D for moving distance d (calc runout) */
                new DataDouble()  { Id = CommonDefinitions.SafeDistance,            Value = 2 },
                new DataBool()    { Id = CommonDefinitions.SnapToCutPlane,          Value = false },
                new DataPoint()   { Id = CommonDefinitions.SafeMovePoint },

                new BasicPoint(CommonDefinitions.SliceCAD),
                new EdgePoint("R1", CommonDefinitions.R1),

                /* Main Measurepoint */
                new MeasurePointInfo("TempPoint1", Constants.DP1)
                {
                    Id = Constants.DP1FeatureID,
                    ActualThickness = new DataDouble() { Id = CommonDefinitions.ActualThickness, Value = 0.0 },
                    IsVisibleInDialog = true,
                    IsDrawable = true,
                    CounterOffset = new DataInteger() { Id = CommonDefinitions.CounterOffset, Value = 0}
                },
                new PerimeterPointInfo("PerimeterPoint", "PP1") {
                    Distance =  new DataDouble()    { Id = CommonDefinitions.DP1Distance,       Value = 2 },
                    ActualThickness = new DataDouble() { Id = CommonDefinitions.ActualThickness, Value = 0.0 }
                    },

                new DataString() { Id = CommonDefinitions.ORIGINALCS,               Value = "TempAlign0" },
                new DataString() { Id = CommonDefinitions.ALIGNRMEAS,               Value = "TempAlign100" },
                new DataString() { Id = CommonDefinitions.ALIGN1,                   Value = "TempAlign1" },
                new DataString() { Id = CommonDefinitions.ALIGN01,                  Value = "TempAlign01" },
                new DataString() { Id = CommonDefinitions.ALIGN02,                  Value = "TempAlign02" },
                new DataString() { Id = CommonDefinitions.ALIGN03,                  Value = "TempAlign03" },
                new DataString() { Id = CommonDefinitions.ALIGN04,                  Value = "TempAlign04" }
            };

            // RelativeMeasurementKeys and CenterDef are used by later methods but are not declared
            // in the list literal above, so they depend on what these two calls append.
            list.AddDatatypesRMeas();
            list.AddDatatypesCenterDef();

            return list;
        }

        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            var DP1 = cmd.GetMeasurePointInfoFromId(Constants.DP1FeatureID);

            // Only DP1's Id is listed as a probing, even though execution measures PP1 and then
            // casts the result onto DP1.
            return new StringList() {
                Id = CommonDefinitions.FeatureProbings,
                Items = new Toolkit.Command.CommandData.SerializableList<string>() { DP1.Id } };
        }

        protected override void DefineDefaultValues(QuataBex cmd)
        {
            var DP1 = cmd.GetMeasurePointInfoFromId(Constants.DP1FeatureID);

            // Orange matches the color the CAD selection gives PP1, which is copied into DP1.Color
            // afterwards.
            cmd.Set(DP1.Color, System.Drawing.Color.Orange);
        }

        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // The PP1, R1 and sliceCAD lookups must resolve to the PerimeterPointInfo, EdgePoint
            // and BasicPoint declared above, or the casts leave null.
            var PP1 = cmd.GetMeasurePointInfoFromId("PP1_ID") as PerimeterPointInfo;
            var DP1 = cmd.GetMeasurePointInfoFromId(Constants.DP1FeatureID);

            var sliceCAD = cmd.GetBaseDatatypeFromID(CommonDefinitions.SliceCAD_ID) as BasicPoint;

            // ORIGINALCS is copied before the relative measurement and alignments, so ExecRecallCS
            // can restore it before DP1 is cast and reported. AvoidanceMove traced through the If
            // blocks: 1 moves to SafeMovePoint before and after PP1, 2 only before, 3 only after,
            // and any other value moves neither time.
            return new ExecutionCommands(cmd)
            {
                new ExecLabelStart(DP1),
                new ExecDefineVariable(CommonDefinitions.AvoidanceMove),
                new ExecCopyCS(CommonDefinitions.ORIGINALCS),
                new ExecRMeas2(CommonDefinitions.ALIGNRMEAS, CommonDefinitions.RMEASTYPE, cmd.RelativeMeasurementKeys),
                new ExecMoveCSToTheoPoint(CommonDefinitions.ALIGN1, DP1.TheoCoord, true),
                new ExecAlignToTheNearestAxis(CommonDefinitions.ALIGN01, CommonDefinitions.ALIGN02, DP1.TheoVector, DP1.TheoVector),
             /* Rotate slice CAD */
                new ExecAlignToTheNearestAxis(CommonDefinitions.ALIGN03, CommonDefinitions.ALIGN04, sliceCAD.Vector, sliceCAD.Vector),
                /* Handle avoidance moves */
                /* 1 = Perimeter / Perimeter -> Perimeter */
                new ExecIf($"{CommonDefinitions.AvoidanceMove} == 1", true),
                    new ExecMovePoint(CommonDefinitions.SafeMovePoint),
                new ExecEndif(),
                /* 2 = Perimeter -> CAD Slice */
                new ExecIf($"{CommonDefinitions.AvoidanceMove} == 2", true),
                    new ExecMovePoint(CommonDefinitions.SafeMovePoint),
                new ExecEndif(),
                new ExecMeasurePoint(PP1),
                /* 1 = Perimeter / Perimeter -> Perimenter */
                new ExecIf($"{CommonDefinitions.AvoidanceMove} == 1", true),
                    new ExecMovePoint(CommonDefinitions.SafeMovePoint),
                new ExecEndif(),
                /* 3 = Perimeter -> Midpoint */
                new ExecIf($"{CommonDefinitions.AvoidanceMove} == 3", true),
                    new ExecMovePoint(CommonDefinitions.SafeMovePoint),
                new ExecEndif(),
                new ExecRecallCS(CommonDefinitions.ORIGINALCS),
                new ExecConstCastPoint(DP1, PP1),
                new ExecTextToOutput(DP1),
                new ExecDimension(DP1),
                new ExecCopyPoint(DP1, cmd.GetBasicPointInfoFromId(CommonDefinitions.CenterDef)),
                new ExecLabelEnd(DP1)
            };
        }

        /// <summary>
        /// Refreshes DP1's two text fields. T1 gets the measure point comment, and T2 gets the
        /// relative measurement comment built from RMEASTYPE and the keys held by cmd.
        /// </summary>
        private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            var DP1 = cmd.GetMeasurePointInfoFromId(Constants.DP1FeatureID);

            return new CADSelectionCommands(cmd, "UpdateCommentsList")
            {
                new CADSelectUpdateCommentMP(DP1, DP1.T1, false),
                new CADSelectUpdateCommentRMeas(DP1.T2, CommonDefinitions.RMEASTYPE, cmd.RelativeMeasurementKeys)
            };
        }

        private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            var PP1 = cmd.GetMeasurePointInfoFromId("PP1_ID") as PerimeterPointInfo;

            // The formula refers to this value by name and does not evaluate it here.
            string name = "Cmd.MaxSafeDistanceAT";
            // Offsets the safe point from PP1's nominal position along its nominal vector. For
            // example, coord (10,0,0), vector (0,0,1) and a distance evaluating to 2 give
            // SafeMovePoint (10,0,2).
            string formulaString = $"{CommonDefinitions.SafeMovePoint}= {PP1.TheoCoord} + {PP1.TheoVector} * {name}";

            return new CADSelectionCommands(cmd, "SafePointCalculation")
            {
                new CADSelectFormula(formulaString)
            };
        }

        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            var PP1 = cmd.GetMeasurePointInfoFromId("PP1_ID") as PerimeterPointInfo;
            var DP1 = cmd.GetMeasurePointInfoFromId(Constants.DP1FeatureID);

            var R1 = cmd.GetEdgePointInfoFromId("R1_ID");

            var sliceCAD = cmd.GetBaseDatatypeFromID(CommonDefinitions.SliceCAD_ID) as BasicPoint;

            // The order matters here. The CAD is sliced and the slice computed for PP1, then the
            // runout point R1 and EEP are set up before PP1 is placed from R1. Only after that are
            // PP1's point and color copied into DP1, and DP1 into CenterDef.
            var list = new CADSelectionCommands(cmd)
            {
                new CADSelectSliceCAD("error during slicing CAD", System.Drawing.Color.Black),
                new CADSelectSliceCADCalculate(sliceCAD, "error during slicing CAD", PP1),
                new CADSelectRunOutPointOnSurface(R1, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green),
                new CADSelectInitializeEEP(R1, "error during EEP initalization"),
                new CADSelectPerimeterPointEEP(PP1, R1, "cannot get first measured point (perimeter)", System.Drawing.Color.Orange),
                new CADSelectCopyPoint(PP1, DP1),
                new CADSelectCopy(PP1.Color, DP1.Color),
                new CADSelectCopyPoint(DP1, cmd.GetBasicPointInfoFromId(CommonDefinitions.CenterDef))
            };
            // The safe point is appended after PP1 has been placed, so the formula reads PP1's
            // final coordinates.
            list.AddRange(DefineSafePointCalculationList(cmd));
            // The comment update runs last, once DP1 holds its final values.
            list.AddRange(DefineUpdateCommentsList(cmd));

            return list;
        }

        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            var PP1 = cmd.GetMeasurePointInfoFromId("PP1_ID") as PerimeterPointInfo;
            var DP1 = cmd.GetMeasurePointInfoFromId(Constants.DP1FeatureID);

            var R1 = cmd.GetEdgePointInfoFromId("R1_ID");

            var sliceCAD = cmd.GetBaseDatatypeFromID(CommonDefinitions.SliceCAD_ID) as BasicPoint;

            // Starts from DP1's current selection point, reslices the CAD around DP1, copies DP1
            // into PP1 and recomputes the runout on R1. Unlike the other two selection lists, it
            // does not rebuild the safe point or the comments.
            var list = new CADSelectionCommands(cmd)
            {
                new CADSelectSetSelectionPoint(DP1, "error during calculation of slice via update"),
                new CADSelectSliceCAD("error during slicing CAD", System.Drawing.Color.Black),
                new CADSelectSliceCADCalculate(sliceCAD, "error during slicing CAD", DP1),
                new CADSelectCopyPoint(DP1, PP1),
                new CADSelectRunOutPointOnSurface(R1, "error during calculation of runout point", System.Drawing.Color.Blue, System.Drawing.Color.Green)
            };

            return list;
        }

        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            var PP1 = cmd.GetMeasurePointInfoFromId("PP1_ID") as PerimeterPointInfo;
            var DP1 = cmd.GetMeasurePointInfoFromId(Constants.DP1FeatureID);

            var R1 = cmd.GetEdgePointInfoFromId("R1_ID");

            // R1's runout is invalidated rather than recalculated, and DP1 is treated as the
            // source, copied into PP1 and CenterDef. This reverses the PP1 to DP1 direction used
            // in DefineCadSelection.
            var list = new CADSelectionCommands(cmd)
            {
                new CADSelectInvalidateRunOut(R1),
                new CADSelectCopyPoint(DP1, PP1),
                new CADSelectCopyPoint(DP1, cmd.GetBasicPointInfoFromId(CommonDefinitions.CenterDef))
            };
            // The safe point is recomputed from PP1 after it has received DP1's values.
            list.AddRange(DefineSafePointCalculationList(cmd));
            list.AddRange(DefineUpdateCommentsList(cmd));

            return list;
        }


        #endregion
    }
}
