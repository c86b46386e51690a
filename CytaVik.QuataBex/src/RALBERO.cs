/*
 * Sets up a single-point measurement feature by overriding the InitFeature hooks. It declares the
 * named datatypes the feature owns, then builds the command lists that run the measurement, select
 * the point on CAD, and draw in the dialog. Commands refer to data by string Id, so renaming an
 * entry means changing each command that names it. Two point records work together: the hidden
 * working point "_FeatureID" is probed or scanned. Its result is then cast into the visible,
 * toleranced point "FeatureID", which is output and dimensioned.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq.Expressions;
using System.Xml.Serialization;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public class RALBERO : InitFeature
    {
        #region Protected Methods
        /// <summary>
        /// Builds the list in three stages: the initializer entries, then two MeasurePointInfo
        /// records added one by one, then whatever AddDatatypesRMeas and AddDatatypesSymmetrical
        /// append to the finished list.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            #region Added
            // Each entry's Id is the key that commands look up by name; for example, SafeDistance
            // (2.0) and SphereDiameter (2) are read in DefineExecutionCommands and
            // DefineDrawCommandsInDialog. MeasurementTypeOptTact starts at 1, so a new feature
            // takes the contact branch until that value changes.
            var InternalDatatypes = new List<BaseDatatype>
            {
                new DataString() { Id = "FEATURE_TEMPLATE", Value = @"AA.xml" },
                new DataString() { Id = "FEATURE_IDPREFIX", Value = "AA" },
                new DataString() { Id = "CounterName", Value = "DALSARIX" },
                new DataString() { Id = "ACTIVEALIGNMENTNAME", Value = "" },
                new DataInteger() { Id = "SINGLECLICK", Value = 0 },
                new DataDouble() { Id = "SafeDistance", Value = 2.0 },
                new DataInteger() { Id = "NumberOfIDs", Value = 1 },
                new DataBool() { Id = "SnapToGrid", Value = false},
                new DataInteger() { Id = "AvoidanceMove", Value = 1 },
                new DataInteger() { Id = "ThicknessToggle", Value = 1 },

                new DataBool() { Id = "SNAPTOCUTPLANE", Value = false },

 
                new DataBool() { Id = "ShowOpticalParameter", Value = false },
                new DataBool() { Id = "HasUserClickedOnCAD", Value = false },
                new DataBool() { Id = "ShowMeasuredPoints", Value = false },

                new DataInteger() { Id = "MeasurementTypeOptTact", Value = 1 },
                new DataString() { Id = "MeasurementTypeDescr", Value = "CONTACT"},
                new DataString() { Id = "PointCloudName", Value = ""},
                new DataDouble() { Id = "SphereDiameter", Value = 2},
                new DataDouble() { Id = "SmoothingFactor", Value= 0.007},
                new DataDouble() { Id = "MaxDistBetweenPoints", Value= 1},
                new DataDouble() { Id = "MaxAvgDistance", Value= 0.3},
                new DataBool() { Id = "ForceComputation", Value = false},
new DataDouble() { Id = "PointSizeMP", Value = 1.0 },
                new DataDouble() { Id = "PlusTolMP", Value = 0.1 },
                new DataDouble() { Id = "MinusTolMP", Value = 0.1 },
                new   BasicPoint("SliceCAD"),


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

            // Hidden working point. It is neither shown in the dialog nor drawn, and it supplies
            // the nominal coordinate, vector and thickness used for approach moves, probing and
            // scanning. Its CounterOffset is 101, against 0 for the visible point.
            InternalDatatypes.Add(new MeasurePointInfo()
            {
                Name = "TempPoint1",
                Id = "_FeatureID",
                Skip = "SKIP",
                ActualThickness = new DataDouble() { Id = "ActlThickness", Value = 0.0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,

                CounterOffset = new DataInteger() { Id = "_CounterOffset", Value = 101 },
            });

            // Visible result point. It holds the tolerance, dimension and T1 to T3 comment Ids,
            // and ExecConstCastPoint fills it from the working point before text output and
            // dimensioning.
            InternalDatatypes.Add(new MeasurePointInfo()
            {
                Name = "AA",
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

            // ORIGINALCS names the system that is saved before the relative measurement and
            // recalled after it; ALIGNRMEAS is the target passed to ExecRMeas2.
            InternalDatatypes.Add(new DataString() { Id = "ORIGINALCS", Value = "TempAlign0" });
            InternalDatatypes.Add(new DataString() { Id = "ALIGNRMEAS", Value = "TempAlign100" });

            #endregion

            InternalDatatypes.AddDatatypesRMeas();
            InternalDatatypes.AddDatatypesSymmetrical();


            return InternalDatatypes;
        }

        /// <summary>
        /// Reports the probed points as a FeatureProbings list holding the single Id of the point
        /// looked up by "FeatureID".
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            var point = cmd.GetMeasurePointInfoFromId("FeatureID");

            return new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() { point.Id } };
        }

        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }

        /// <summary>
        /// Builds the run-time program as a flat list in which If, Else and Endif markers form
        /// nested blocks. The current system is saved and the relative measurement applied. Then
        /// the contact branch (MeasurementTypeOptTact == 1) probes the working point, or the else
        /// branch scans it with the optical parameters. Afterwards the saved system is recalled, so
        /// the cast, output and dimension steps run in the original system.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // In the contact branch, AvoidanceMove chooses the extra moves along the working
            // point's vector at SafeDistance. A value of 1 moves both before and after the probe,
            // 2 moves only before, 3 only after, and any other value probes with no extra move.
            var point1 = cmd.GetMeasurePointInfoFromId("_FeatureID");
            var point = cmd.GetMeasurePointInfoFromId("FeatureID");

            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {
                new ExecLabelStart(point),

                new ExecIf("MeasurementTypeOptTact == 1"),
                new ExecDefineVariable("AvoidanceMove"),
                new ExecEndif(),

                new ExecCopyCS("ORIGINALCS"),

                new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys),

                new ExecIf("MeasurementTypeOptTact == 1"),
                new ExecIf( "AvoidanceMove == 1","MeasurementTypeOptTact == 1"),
                new ExecMovePointInDistance(point1.TheoCoord, point1.TheoVector, point1.ActualThickness.Id, "SafeDistance"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 2","MeasurementTypeOptTact == 1"),
                new ExecMovePointInDistance(point1.TheoCoord, point1.TheoVector, point1.ActualThickness.Id, "SafeDistance"),
                new ExecEndif(),

                new ExecMeasurePoint(point1),

                new ExecIf("AvoidanceMove == 1","MeasurementTypeOptTact == 1"),
                new ExecMovePointInDistance(point1.TheoCoord, point1.TheoVector, point1.ActualThickness.Id, "SafeDistance"),
                new ExecEndif(),
                new ExecIf("AvoidanceMove == 3","MeasurementTypeOptTact == 1"),
                new ExecMovePointInDistance(point1.TheoCoord, point1.TheoVector, point1.ActualThickness.Id, "SafeDistance"),
                new ExecEndif(),

                new ExecElse(),

                new ExecScanPoint(point1, "PointCloudName", "SphereDiameter", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation"),


                new ExecEndif(),

                new ExecRecallCS("ORIGINALCS"),

                new ExecConstCastPoint(point,point1),
                new ExecTextToOutput(point),
                new ExecDimension(point),

                new ExecLabelEnd(point),
            };
        }

        /// <summary>
        /// Builds the named list "UpdateCommentsList" with one step that updates the visible
        /// point's comment from its T3 Id. The selection and draw builders below append it to the
        /// end of their own lists.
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
        /// Interactive selection: the CAD model is sliced, the user's pick is stored in the visible
        /// point and drawn in blue, and then CADSelectCopyPoint runs on the visible and working
        /// points. Because the copy comes after the pick, it acts on the coordinates just selected.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("_FeatureID");
            var point = cmd.GetMeasurePointInfoFromId("FeatureID");
            var slice = cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
            var allCommands =  new CADSelectionCommands(cmd)
            {
                new CADSelectSliceCAD("error during slicing CAD",Color.Black),
                new CADSelectGetSelectionPoint(point,"Please select a point on CAD."),
                new CADSelectDrawBasicPoint(point, Color.Blue, false),
                new CADSelectCopyPoint(point,point1),
            };
            allCommands.AddRange(DefineUpdateCommentsList(cmd));

            return allCommands;
        }
        /// <summary>
        /// Selection without a user pick: only the copy between the two points and the comment
        /// update run, with no slicing or drawing.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("_FeatureID");
            var point = cmd.GetMeasurePointInfoFromId("FeatureID");

            var allCommands =  new CADSelectionCommands(cmd)
            {
                new CADSelectCopyPoint(point,point1),
            };

            allCommands.AddRange(DefineUpdateCommentsList(cmd));
            return allCommands;
        }

        /// <summary>
        /// Returns an empty command list, so an automation update runs no selection steps for this
        /// feature.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {

            return new CADSelectionCommands(cmd)
            {
            };
        }

        /// <summary>
        /// Draws only when MeasurementTypeOptTact is not 1, because the final Endif closes that
        /// outer block around both inner blocks. With ShowOpticalParameter, two yellow
        /// SphereDiameter circles at offsets 2.0 and -2.0 and the orange cylinder points are drawn
        /// around the working point. With ShowMeasuredPoints, measured points are drawn green with
        /// PointSizeMP and the 0.1 plus and minus tolerances. For a contact feature only the
        /// appended comment update runs.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            var point1 = cmd.GetMeasurePointInfoFromId("_FeatureID");
            var allCommands = new CADSelectionCommands(cmd)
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
