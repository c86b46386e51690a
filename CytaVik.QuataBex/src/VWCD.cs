/*
 * Builds one circle-feature command by filling the passed QuataBex with four things: named data
 * values, an execution script, CAD selection and generator steps, and draw steps for the dialog.
 * The data values are created first and registered through AddInternalDatatypes. Only after that
 * are the circle, plane, point and line descriptors fetched back by id, because the script and
 * generator steps are built from those objects. The string fields the descriptors use, such as
 * TheoCenter, TheoVector and ActlThickness, are resolved later by formulas and commands through
 * their ids. MeasurementTypeOptTact chooses the measuring strategy. Value 1 measures points around
 * four bulls-eye pairs and fits circles through plane projections, while 2 and 3 hand the work to
 * scan commands. The CAD generator computes the theoretical positions, offsets and projections
 * that the execution script then measures or constructs against.
 */
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using System.Drawing;
using CytaVik.Measurement.Default;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Implements IInit through a single Init that rewrites the lists it touches on the command.
    /// Each list is cleared before it is filled, so running Init again rebuilds the definition
    /// instead of adding to it.
    /// </summary>
    internal class VWCD : IInit
    {
        /// <summary>
        /// VWCD : Intialization of needed dara
        /// </summary>
        /// <param name="cmd"> DALSARIX Command Holding all the data </param>
        public void Init(QuataBex cmd)
        {
            // Everything added below is looked up later by its string id, in GetBaseDatatypeFromID
            // calls, in ExecIf conditions and in CADSelectFormula text. Renaming an id here
            // without renaming every string that mentions it leaves those references unresolved.
            cmd.InternalDatatypes.Clear();

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "FEATURE_TEMPLATE",
                Value = "CD.xml"
            });

            // Read back at ExecMoveJogBoxToPoint through cmd.Get<string>. With the value "CD", the
            // jogbox prompt becomes "Move to the center of the measured hole CD with jogbox".
            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "FEATURE_IDPREFIX",
                Value = "CD"
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "CounterName",
                Value = "DALSARIX",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ACTIVEALIGNMENTNAME",
                Value = "",
            });

            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "SINGLECLICK",
                Value = 5,
            });

            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "NumberOfIDs",
                Value = 1,
            });

            // Chooses where the script retreats to SafeDistance above TheoCenter. Value 1 adds the
            // retreat both before hole search and after the four bulls eyes, 2 adds it only
            // before, and 3 adds it only after. Any other value adds neither.
            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "AvoidanceMove",
                Value = 1,
            });

            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "ThicknessToggle",
                Value = 1,
            });

            // Script and draw commands branch on this value. Value 1 (the default, matching the
            // CONTACT description) runs point probing and circle construction. Value 2 runs
            // ExecScanCD and value 3 runs ExecScanCDNM. Both of those copy GENC into CD, and only
            // they get the optical draw steps.
            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "MeasurementTypeOptTact",
                Value = 1,
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "MeasurementTypeDescr",
                Value = "CONTACT",
            });

            // Both show flags are read only by the dialog draw commands at the end of Init.
            // ShowOpticalParameter gates the cylinder and height circles, and ShowMeasuredPoints
            // gates the measured-point drawing. Both sit inside the MeasurementTypeOptTact != 1
            // branch.
            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "ShowOpticalParameter",
                Value = false,
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "ShowMeasuredPoints",
                Value = false,
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "HasUserClickedOnCAD",
                Value = false,
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "PointCloudName",
                Value = "",
            });

            // SmoothingFactor evaluates to 0.007. Together with MaxDistBetweenPoints,
            // MaxAvgDistance and ForceComputation, it is passed by id to both scan commands.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "SmoothingFactor",
                Value = 7.0 / 1000.0,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MaxDistBetweenPoints",
                Value = 1.0,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MaxAvgDistance",
                Value = 0.3,
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "ForceComputation",
                Value = false,
            });

            // Cylinder1 and Cylinder2 go to both scan commands and to the draw steps. There each
            // is paired with Height1 (2.0) and Height2 (-2.0), giving four yellow circles around
            // AC1.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Cylinder1",
                Value = 3.0,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Cylinder2",
                Value = 5.0,
            });

            // FromAbove goes directly to ExecScanCD and to a draw step. FromBelow is used only
            // through the generator formula that derives FromBelowWithThickness from it.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "FromAbove",
                Value = 0.1,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "FromBelow",
                Value = 0.1,
            });

            // TheoThickness is read only when ThicknessChanged is true. In that case it replaces
            // ActlThickness in the FromBelowWithThickness formula near the end of the generator.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "TheoThickness",
                Value = 0.0,
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "ThicknessChanged",
                Value = false,
            });

            // The default 0.1 holds only until the generator runs, which always overwrites it with
            // TheoThickness - FromBelow or ActlThickness - FromBelow.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "FromBelowWithThickness",
                Value = 0.1,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Height1",
                Value = 2.0,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Height2",
                Value = -2.0,
            });

            // PointSizeMP, PlusTolMP and MinusTolMP are used only by
            // CADSelectDrawMeasuredPointsCop, which draws in green when ShowMeasuredPoints is set.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "PointSizeMP",
                Value = 1.0,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "PlusTolMP",
                Value = 0.1,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "MinusTolMP",
                Value = 0.1,
            });

            // CD is the result feature. Its string members name values that the script and
            // formulas resolve by id: TheoCenter, TheoVector, TheoReportVector, TheoDiameter and
            // the tolerance and dimension flags. Its Depth entry is the only ShortDepth value
            // created here (0.3), and the (ActlThickness-ShortDepth) formulas use it.
            // ExecLabelStart, ExecLabelEnd and ExecGotoEnd all take CD, so a skip jumps to the end
            // of this feature.
            cmd.InternalDatatypes.Add(new CircleInfo()
            {
                Name = "CD",
                Id = "FeatureID",
                Skip = "CD_SKIP",
                ActualThickness = new DataDouble()
                {
                    Id = "ZeroThickness",
                    Value = 0.0,
                },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasDiameter = "MeasDiameter",
                StartAngle = new DataDouble()
                {
                    Id = "StartAngle",
                    Value = 0.0,
                },
                CounterClockwise = new DataBool()
                {
                    Id = "CCW",
                    Value = false,
                },
                Depth = new DataDouble()
                {
                    Id = "ShortDepth",
                    Value = 0.3,
                },
                NumberOfPoints = new DataInteger()
                {
                    Id = "NumberOfPoints",
                    Value = 4,
                },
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
                LowerToleranceD = "MinusTol_D",
                UpperToleranceD = "PlusTol_D",
                IsDimensionX = "IsDimensionX",
                IsDimensionY = "IsDimensionY",
                IsDimensionZ = "IsDimensionZ",
                IsDimensionRT = "IsDimensionRT",
                IsDimensionD = "IsDimensionD",
                IsVisibleInDialog = true,
                IsDrawable = true,
                Color = "CDColor",
                CounterOffset = new DataInteger()
                {
                    Id = "CounterOffset",
                    Value = 0,
                }
            });

            // Serves as the TheoCoord of AC1, CP and RP and is the target of ALIGN31. The
            // generator first copies CD's circle into AC1, then adds ActlThickness along
            // TheoVector to this point.
            cmd.InternalDatatypes.Add(new DataPoint()
            {
                Id = "TheoCenterWithThickness",
                Value = new Point3(),
            });

            // The four AuxPoint values start at the default Point3. Generator formulas set each
            // one to an edge point pushed out along its own vector, and the bulls-eye blocks use
            // them as retreat positions between probing the plane point and the edge point.
            cmd.InternalDatatypes.Add(new DataPoint()
            {
                Id = "AuxPoint6",
                Value = new Point3(),
            });

            cmd.InternalDatatypes.Add(new DataPoint()
            {
                Id = "AuxPoint8",
                Value = new Point3(),
            });

            cmd.InternalDatatypes.Add(new DataPoint()
            {
                Id = "AuxPoint10",
                Value = new Point3(),
            });

            cmd.InternalDatatypes.Add(new DataPoint()
            {
                Id = "AuxPoint12",
                Value = new Point3(),
            });

            // Used only in the AP2 to AP5 formulas. With ActlThickness 1.5, those points move by
            // 1.5 - 3.5 = -2.0, which is 2.0 against TheoVector.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "LongDepth",
                Value = 3.5,
            });

            // AC1 shares TheoVector, TheoReportVector and TheoDiameter with CD but keeps its own
            // measured ids, so fitting into it does not overwrite CD's results. It is neither
            // shown in the dialog nor drawn. In contact mode it receives the best fit of PP1 to
            // PP4, and its centre is then cast into AP14.
            cmd.InternalDatatypes.Add(new CircleInfo()
            {
                Name = "TempCircle3",
                Id = "AC1_ID",
                ActualThickness = new DataDouble()
                {
                    Id = "ZeroThickness",
                    Value = 0,
                },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasTempCircle2Coord",
                MeasVector = "MeasTempCircle2Vector",
                MeasDiameter = "MeasTempCircle2Diameter",
                Depth = new DataDouble()
                {
                    Id = "ZeroDepth",
                    Value = 0,
                },
                NumberOfPoints = new DataInteger()
                {
                    Id = "AC1_CirclePoints",
                    Value = 4,
                },
                StartAngle = new DataDouble()
                {
                    Id = "StartAngle",
                    Value = 0.0,
                },
                CounterClockwise = new DataBool()
                {
                    Id = "CCW",
                    Value = false,
                },
                IsVisibleInDialog = false,
                IsDrawable = false,
            });

            // The lookup below uses GENC_ID, the second constructor argument followed by _ID. The
            // same pairing holds for every two-argument descriptor here, so a rename must change
            // both sides. The generator spreads GENCNumberOfPoints (4) hits around this circle,
            // and those hits seed the edge points AP7, AP9, AP11 and AP13.
            cmd.InternalDatatypes.Add(new CircleInfo("TempCircle4", "GENC")
            {
                Depth = new DataDouble()
                {
                    Id = "ZeroDepth",
                    Value = 0,
                },
                NumberOfPoints = new DataInteger()
                {
                    Id = "GENCNumberOfPoints",
                    Value = 4,
                },
            });

            // CP is used only by ExecMoveCheck in the stamped-hole check. It sits at
            // TheoCenterWithThickness and takes HOLE_CHECKDISTANCESTAMPED as its move distance.
            cmd.InternalDatatypes.Add(new MeasurePointInfo()
            {
                Name = "TempPoint3",
                Id = "CP_ID",
                ActualThickness = new DataDouble()
                {
                    Id = "ZeroThickness",
                    Value = 0.0,
                },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                MeasCoord = "CP_MeasCoord",
                MeasVector = "CP_MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
            });

            // RP is placed at AC1 by the generator. In HOLE_SEARCH 0, the operator jogs to it and
            // ALIGN4 is built from it.
            cmd.InternalDatatypes.Add(new MeasurePointInfo()
            {
                Name = "TempPoint4",
                Id = "RP_ID",
                ActualThickness = new DataDouble()
                {
                    Id = "ZeroThickness",
                    Value = 0.0,
                },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                MeasCoord = "RP_MeasCoord",
                MeasVector = "RP_MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false,
            });

            // AP1 is probed first in HOLE_SEARCH 1. AP1_PLANE is its companion for the second
            // coordinate-system move. The generator places both around a circle at LongSpacer
            // distance.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint5", "AP1"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint501", "AP1_PLANE"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint6", "AP2"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint7", "AP3"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint8", "AP4"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint9", "AP5"));

            // SP1 and SP2 are BasicPointInfo results filled by ExecSymmetryPoint from the AP2/AP3
            // and AP4/AP5 pairs. The X and Y axis alignments then use them.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint10", "SP1"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint11", "SP2"));

            // Even-numbered AP6 to AP12 are the plane points around CD at ShortSpacer, taken from
            // the APL1 hits. Odd-numbered AP7 to AP13 are the edge points taken from the GENC
            // hits. Each bulls eye measures one even point and then the next odd point.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint12", "AP6"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint13", "AP7"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint14", "AP8"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint15", "AP9"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint16", "AP10"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint17", "AP11"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint18", "AP12"));

            // The _PLANE copies take the plane points' theoretical positions before those are
            // shifted by ActlThickness. ExecMoveCSToMeasurePointRelatedToVector2 then uses each
            // copy with its measured point.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint121", "AP6_PLANE"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint122", "AP8_PLANE"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint123", "AP10_PLANE"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint124", "AP12_PLANE"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint19", "AP13"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint20", "AP14"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint22", "AP16"));

            // The _CAD copies keep the result of CAD piercing or edge dropping. When the generator
            // cannot query CAD, it copies them back into the working points instead.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint75", "AP1_CAD"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint712", "AP6_CAD"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint713", "AP7_CAD"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint714", "AP8_CAD"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint715", "AP9_CAD"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint716", "AP10_CAD"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint717", "AP11_CAD"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint718", "AP12_CAD"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint719", "AP13_CAD"));

            // PP1 to PP4 are the edge points projected onto APLANE1, and PP5 to PP8 are the same
            // points projected onto APLANE2. The generator and the execution script both fill
            // them, and each group of four feeds one best-fit circle.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint23", "PP1"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint24", "PP2"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint25", "PP3"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint26", "PP4"));

            // IP1 is where LIN1 meets PLANE1. MP1 is IP1 moved by ActlThickness - ShortDepth, and
            // it anchors APLANE2.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint27", "IP1"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint28", "MP1"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint29", "PP5"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint30", "PP6"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint31", "PP7"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint32", "PP8"));

            // AP71 to AP131 get the edge points by cast in the script and by copy in the
            // generator. The offset plane is then built from them, leaving the edge points
            // themselves unchanged.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint33", "AP71"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint34", "AP91"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint35", "AP111"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint36", "AP131"));

            // The _PL1 points are projections of the edge points onto PLANE1. They exist only to
            // measure each edge point's distance to that plane for Offset1 to Offset4.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint37", "AP7_PL1"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint38", "AP9_PL1"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint39", "AP11_PL1"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint40", "AP13_PL1"));



            // This is passed by id to ExecConstCastLine as the second input together with AP14,
            // which the script casts from AC1's centre.
            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "POINT1",
                Value = "TempPoint250",
            });

            // Offset1 to Offset4 are overwritten by the generator with signed distances from the
            // edge points to PLANE1. They are used in the order Offset1, Offset3, Offset2, Offset4
            // by ExecConstOffsetPlane.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Offset1",
                Value = 0.0,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Offset2",
                Value = 0.0,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Offset3",
                Value = 0.0,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Offset4",
                Value = 0.0,
            });

            // The generator keeps this equal to ActlThickness - ShortDepth (1.2 for a thickness of
            // 1.5). ExecConstOffsetPoint reads it with factor -1 to place MP1.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "ActlThicknessMinusShortDepth",
                Value = 0.0,
            });

            // APL1 receives four points around CD at ShortSpacer, and hits 0, 2, 1 and 3 become
            // AP6, AP8, AP10 and AP12. Both scan commands also receive it.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane1", "APL1")
            {
                ActualThickness = new DataDouble()
                {
                    Id = "ZeroThickness",
                    Value = 0.0,
                },
                NumberOfPoints = new DataInteger()
                {
                    Id = "APL1NumberOfPoints",
                    Value = 4,
                },
            });

            // APLANE1 is defined in the script after the four bulls eyes. The first set of edge
            // points is projected onto it.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane2", "APLANE1")
            {
                ActualThickness = new DataDouble()
                {
                    Id = "ZeroThickness",
                    Value = 0.0,
                },
            });

            // In the generator, PLANE1 is CD moved by ActlThickness - ShortDepth along TheoVector.
            // In the script it is rebuilt as an offset plane and intersected with LIN1.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane3", "PLANE1")
            {
                ActualThickness = new DataDouble()
                {
                    Id = "ZeroThickness",
                    Value = 0.0,
                },
            });

            // APLANE2 is built in the script parallel to APLANE1 through MP1. The second
            // projection of the edge points lands on it.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane4", "APLANE2")
            {
                ActualThickness = new DataDouble()
                {
                    Id = "ZeroThickness",
                    Value = 0.0,
                },
            });

            // LIN1 takes CD's position in the generator and its surface vector from AP7. The
            // script builds it from AP14 and POINT1 and intersects it with PLANE1.
            cmd.InternalDatatypes.Add(new LineInfo("TempLine1", "LIN1"));



            // Only the values 0, 1 and 2 have branches in the script. Value 0 jogs to RP, 1 probes
            // AP1 to AP5 and aligns on the symmetry points, and 2 only checks that the hole is
            // stamped. Any other value runs none of them.
            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "HOLE_SEARCH",
                Value = (int)HoleSearchOptions.Measure
            });


            // HOLE_CHECKSTAMPED enables the check inside HOLE_SEARCH 2.
            // HOLE_SHOWERRORMESSAGEIFNOTSTAMPED chooses between an operator comment and a comment
            // stored under HOLE_T_SKIP_COMMENT. HOLE_CHECKDISTANCESTAMPED (2.0) is the check-move
            // distance given to ExecMoveCheck.
            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED",
                Value = true,
            });

            cmd.InternalDatatypes.Add(new DataBool()
            {
                Id = "HOLE_CHECKSTAMPED",
                Value = true
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "HOLE_CHECKDISTANCESTAMPED",
                Value = 2.0
            });


            // Every ExecMovePointInDistance below uses this as its distance.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "SafeDistance",
                Value = 9.0, // HARD-CODED 

            });

            // LongSpacer places AP1 and AP1_PLANE around the circles. ShortSpacer places the four
            // APL1 plane points around CD.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "LongSpacer",
                Value = 5.0,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "ShortSpacer",
                Value = 0.3, // harde-coded
            });

            // These hold the names of the temporary coordinate systems the script creates.
            // ORIGINALCS is saved before any alignment and recalled before construction. ALIGN810,
            // ALIGN820, ALIGN830 and ALIGN840 are saved and recalled around each bulls eye.
            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ORIGINALCS",
                Value = "TempAlign0",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGNRMEAS",
                Value = "TempAlign100",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN1",
                Value = "TempAlign1",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN2",
                Value = "TempAlign2",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN3",
                Value = "TempAlign3",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN31",
                Value = "TempAlign31",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN4",
                Value = "TempAlign4",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN42",
                Value = "TempAlign42",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN5",
                Value = "TempAlign5",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN51",
                Value = "TempAlign51",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN6",
                Value = "TempAlign6",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN7",
                Value = "TempAlign7",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN8",
                Value = "TempAlign8",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN81",
                Value = "TempAlign81",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN82",
                Value = "TempAlign82",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN83",
                Value = "TempAlign83",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN84",
                Value = "TempAlign84",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN810",
                Value = "TempAlign810",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN820",
                Value = "TempAlign820",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN830",
                Value = "TempAlign830",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN840",
                Value = "TempAlign840",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN811",
                Value = "TempAlign811",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN821",
                Value = "TempAlign821",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN831",
                Value = "TempAlign831",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN841",
                Value = "TempAlign841",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN9",
                Value = "TempAlign9",
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN10",
                Value = "TempAlign10",
            });

            // VARFINDHOLE is reset to 0 before the stamped check. A missed probe sets it, and a
            // value of 1 leads to the skip.
            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "VARFINDHOLE",
                Value = 0,
            });

            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "HOLE_T_SKIP_COMMENT",
                Value = "",
            });

            // Prehit and Retract start at -1. Each ExecSetPrehitAndRetractDiameter here is
            // followed on the same path by an ExecRestorePrehitAndRetract that names the same two
            // ids.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Prehit",
                Value = -1,
            });

            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Retract",
                Value = -1,
            });

            // With the default 0.0, the "ActlThickness != 0.0" branches skip ALIGN31, ALIGN10 and
            // the normal flips. The "+= ActlThickness * ..." formulas then leave their points in
            // place.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "ActlThickness",
                Value = 0.0,
            });

            // These calls must run in this order. The RMeas and symmetry datatypes are appended to
            // the same list before AddInternalDatatypes, and the lookups that follow come after
            // registration.
            cmd.InternalDatatypes.AddDatatypesRMeas();
            cmd.InternalDatatypes.AddDatatypesSymmetrical();
            cmd.AddInternalDatatypes();

            // An "as" cast yields null when the id is missing or the stored object has another
            // type. A null here would then be passed into the commands below.
            PlaneInfo planeAPL1 = cmd.GetBaseDatatypeFromID("APL1_ID") as PlaneInfo;

            PlaneInfo planeAPLANE1 = cmd.GetBaseDatatypeFromID("APLANE1_ID") as PlaneInfo;
            PlaneInfo planePLANE1 = cmd.GetBaseDatatypeFromID("PLANE1_ID") as PlaneInfo;
            PlaneInfo planeAPLANE2 = cmd.GetBaseDatatypeFromID("APLANE2_ID") as PlaneInfo;

            CircleInfo CD = cmd.GetBaseDatatypeFromID("FeatureID") as CircleInfo;
            CircleInfo AC1 = cmd.GetBaseDatatypeFromID("AC1_ID") as CircleInfo;
            CircleInfo GENC = cmd.GetBaseDatatypeFromID("GENC_ID") as CircleInfo;
            MeasurePointInfo RP = cmd.GetBaseDatatypeFromID("RP_ID") as MeasurePointInfo;
            MeasurePointInfo AP1 = cmd.GetBaseDatatypeFromID("AP1_ID") as MeasurePointInfo;
            MeasurePointInfo AP1_plus_ShortD = cmd.GetBaseDatatypeFromID("AP1_PLANE_ID") as MeasurePointInfo;
            BasicPointInfo AP1_CAD = cmd.GetBaseDatatypeFromID("AP1_CAD_ID") as MeasurePointInfo;
            BasicPointInfo AP2 = cmd.GetBaseDatatypeFromID("AP2_ID") as BasicPointInfo;
            BasicPointInfo AP3 = cmd.GetBaseDatatypeFromID("AP3_ID") as BasicPointInfo;
            BasicPointInfo AP4 = cmd.GetBaseDatatypeFromID("AP4_ID") as BasicPointInfo;
            BasicPointInfo AP5 = cmd.GetBaseDatatypeFromID("AP5_ID") as BasicPointInfo;
            BasicPointInfo SP1 = cmd.GetBaseDatatypeFromID("SP1_ID") as BasicPointInfo;
            BasicPointInfo SP2 = cmd.GetBaseDatatypeFromID("SP2_ID") as BasicPointInfo;

            BasicPointInfo AP6 = cmd.GetBaseDatatypeFromID("AP6_ID") as BasicPointInfo;
            MeasurePointInfo AP7 = cmd.GetBaseDatatypeFromID("AP7_ID") as MeasurePointInfo;
            BasicPointInfo AP8 = cmd.GetBaseDatatypeFromID("AP8_ID") as BasicPointInfo;
            MeasurePointInfo AP9 = cmd.GetBaseDatatypeFromID("AP9_ID") as MeasurePointInfo;
            BasicPointInfo AP10 = cmd.GetBaseDatatypeFromID("AP10_ID") as BasicPointInfo;
            MeasurePointInfo AP11 = cmd.GetBaseDatatypeFromID("AP11_ID") as MeasurePointInfo;
            BasicPointInfo AP12 = cmd.GetBaseDatatypeFromID("AP12_ID") as BasicPointInfo;
            MeasurePointInfo AP13 = cmd.GetBaseDatatypeFromID("AP13_ID") as MeasurePointInfo;
            MeasurePointInfo AP14 = cmd.GetBaseDatatypeFromID("AP14_ID") as MeasurePointInfo;
            BasicPointInfo AP6_plus_ShortD = cmd.GetBaseDatatypeFromID("AP6_PLANE_ID") as BasicPointInfo;
            BasicPointInfo AP8_plus_ShortD = cmd.GetBaseDatatypeFromID("AP8_PLANE_ID") as BasicPointInfo;
            BasicPointInfo AP10_plus_ShortD = cmd.GetBaseDatatypeFromID("AP10_PLANE_ID") as BasicPointInfo;
            BasicPointInfo AP12_plus_ShortD = cmd.GetBaseDatatypeFromID("AP12_PLANE_ID") as BasicPointInfo;
            BasicPointInfo AP6_CAD = cmd.GetBaseDatatypeFromID("AP6_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP7_CAD = cmd.GetBaseDatatypeFromID("AP7_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP8_CAD = cmd.GetBaseDatatypeFromID("AP8_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP9_CAD = cmd.GetBaseDatatypeFromID("AP9_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP10_CAD = cmd.GetBaseDatatypeFromID("AP10_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP11_CAD = cmd.GetBaseDatatypeFromID("AP11_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP12_CAD = cmd.GetBaseDatatypeFromID("AP12_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP13_CAD = cmd.GetBaseDatatypeFromID("AP13_CAD_ID") as BasicPointInfo;
            MeasurePointInfo AP71 = cmd.GetBaseDatatypeFromID("AP71_ID") as MeasurePointInfo;
            MeasurePointInfo AP91 = cmd.GetBaseDatatypeFromID("AP91_ID") as MeasurePointInfo;
            MeasurePointInfo AP111 = cmd.GetBaseDatatypeFromID("AP111_ID") as MeasurePointInfo;
            MeasurePointInfo AP131 = cmd.GetBaseDatatypeFromID("AP131_ID") as MeasurePointInfo;
            MeasurePointInfo PP1 = cmd.GetBaseDatatypeFromID("PP1_ID") as MeasurePointInfo;
            MeasurePointInfo PP2 = cmd.GetBaseDatatypeFromID("PP2_ID") as MeasurePointInfo;
            MeasurePointInfo PP3 = cmd.GetBaseDatatypeFromID("PP3_ID") as MeasurePointInfo;
            MeasurePointInfo PP4 = cmd.GetBaseDatatypeFromID("PP4_ID") as MeasurePointInfo;
            MeasurePointInfo IP1 = cmd.GetBaseDatatypeFromID("IP1_ID") as MeasurePointInfo;
            MeasurePointInfo MP1 = cmd.GetBaseDatatypeFromID("MP1_ID") as MeasurePointInfo;
            MeasurePointInfo PP5 = cmd.GetBaseDatatypeFromID("PP5_ID") as MeasurePointInfo;
            MeasurePointInfo PP6 = cmd.GetBaseDatatypeFromID("PP6_ID") as MeasurePointInfo;
            MeasurePointInfo PP7 = cmd.GetBaseDatatypeFromID("PP7_ID") as MeasurePointInfo;
            MeasurePointInfo PP8 = cmd.GetBaseDatatypeFromID("PP8_ID") as MeasurePointInfo;
            BasicPointInfo AP7_PL1 = cmd.GetBaseDatatypeFromID("AP7_PL1_ID") as BasicPointInfo;
            BasicPointInfo AP9_PL1 = cmd.GetBaseDatatypeFromID("AP9_PL1_ID") as BasicPointInfo;
            BasicPointInfo AP11_PL1 = cmd.GetBaseDatatypeFromID("AP11_PL1_ID") as BasicPointInfo;
            BasicPointInfo AP13_PL1 = cmd.GetBaseDatatypeFromID("AP13_PL1_ID") as BasicPointInfo;
            LineInfo LIN1 = cmd.GetBaseDatatypeFromID("LIN1_ID") as LineInfo;


            // CP is fetched only for the stamped check in HOLE_SEARCH 2.
            MeasurePointInfo CP = cmd.GetBaseDatatypeFromID("CP_ID") as MeasurePointInfo;  //probing point.

            // The script is a flat list. Every ExecIf or ExecIf/ExecElse must be closed by a
            // matching ExecEndif later in the list, so adding or moving commands means keeping
            // these pairs balanced.
            cmd.ExecutionCommands.Clear();

            // ExecGotoEnd(CD) in the stamped check jumps to the matching ExecLabelEnd(CD) at the
            // end. That skips all measurement, construction, output and dimensioning.
            cmd.ExecutionCommands.Add(new ExecLabelStart(CD));

            // These definitions are made only in contact mode, and only for the variables that
            // contact-mode branches test.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SEARCH"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_CHECKSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Saves the starting coordinate system before RMeas and the alignments change it. It
            // is recalled before construction, so constructed features are expressed in the
            // original system.
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));

            // RMEASTYPE and RelativeMeasurementKeys are used again by the draw commands at the
            // end.
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));



            // This contact-mode block runs up to the ExecEndif just before the scan branches. It
            // holds the ALIGN1 to ALIGN3 alignment, hole search, the four bulls eyes and the
            // APLANE1 projections.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));

            // ALIGN2 and ALIGN3 are named here. TheoVector and MeasVector are CD's theoretical and
            // measured vector ids.
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", "TheoVector", "MeasVector"));
            // Shifts to the thickness-corrected centre only for nonzero thickness. For thickness
            // 0, TheoCenterWithThickness equals the copied centre.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN31", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // With HOLE_SEARCH 0, the arms are synchronised and the operator jogs to RP. ALIGN4 is
            // built from that point, and then the script retreats.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==0", true));
            cmd.ExecutionCommands.Add(new ExecDualArmSync());
            cmd.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(RP, string.Format("Move to the center of the measured hole {0} with jogbox", cmd.Get<string>("FEATURE_IDPREFIX"))));
            cmd.ExecutionCommands.Add(new ExecMoveCSToPoint("ALIGN4", RP));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // With HOLE_SEARCH 1, AP1 fixes ALIGN5 and ALIGN51. Each symmetric pair then centres
            // one axis: AP2/AP3 give SP1 for X (ALIGN6), and AP4/AP5 give SP2 for Y (ALIGN7).
            // Prehit and retract are narrowed to TheoDiameter only while these four points are
            // probed.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==1", true));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP1));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", AP1));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN51", AP1, AP1_plus_ShortD));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP2));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP3));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP2, AP3, SP1, true));
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN6", SP1, "TheoVector", VectorMath.Axis2D.X));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP4));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP5));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP4, AP5, SP2, true));
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN7", SP2, "TheoVector", VectorMath.Axis2D.Y));
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // With HOLE_SEARCH 2, nothing is measured or aligned here. Only the stamped check
            // runs, and only when HOLE_CHECKSTAMPED is true.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==2", true));
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_CHECKSTAMPED", true));
            cmd.ExecutionCommands.Add(new ExecVariable("VARFINDHOLE", 0));
            // A missed probe during ExecMoveCheck sets VARFINDHOLE instead of failing. Error
            // handling is switched off again right after, so later probes fail normally.
            cmd.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"));
            cmd.ExecutionCommands.Add(new ExecMoveCheck(CP, "HOLE_CHECKDISTANCESTAMPED"));
            cmd.ExecutionCommands.Add(new ExecOnErrorOff());
            // When the hole was not found, the feature is marked skipped and a message is written
            // as either an operator comment or a stored comment. The script then jumps to the
            // feature's end label, so the retreat below runs only when the hole was found.
            cmd.ExecutionCommands.Add(new ExecIf("VARFINDHOLE==1", true));
            cmd.ExecutionCommands.Add(new ExecSkipExecution());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", true));
            cmd.ExecutionCommands.Add(new ExecOperatorComment("Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false));
            cmd.ExecutionCommands.Add(new ExecComment("HOLE_T_SKIP_COMMENT", "Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecGotoEnd(CD));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());

            //The first bulls eye is created
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
            // Each of the four bulls-eye blocks follows the same order. It approaches the plane
            // point at SafeDistance, saves the current system, measures the plane point and builds
            // two systems from it, retreats to the AuxPoint, measures the edge point, then recalls
            // the saved system and retreats again.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP6.TheoCoord, AP6.TheoVector, "ZeroThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN810"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP6));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN81", AP6));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN811", AP6, AP6_plus_ShortD));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint6", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP7));
            // Recalling ALIGN810 drops ALIGN81 and ALIGN811. The next bulls eye therefore starts
            // from the same system as this one, not from one built on AP6.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN810"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint6", "TheoVector", "ActlThickness", "SafeDistance"));

            //The second bulls eye is created
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP8.TheoCoord, AP8.TheoVector, "ZeroThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN820"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP8));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN82", AP8));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN821", AP8, AP8_plus_ShortD));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint8", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP9));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN820"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint8", "TheoVector", "ActlThickness", "SafeDistance"));

            //The third bulls eye is created
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP10.TheoCoord, AP10.TheoVector, "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN830"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP10));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN83", AP10));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN831", AP10, AP10_plus_ShortD));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint10", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP11));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN830"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint10", "TheoVector", "ActlThickness", "SafeDistance"));

            //The fourth bulls eye is created
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP12.TheoCoord, AP12.TheoVector, "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN840"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP12));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN84", AP12));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN841", AP12, AP12_plus_ShortD));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint12", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP13));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN840"));
            // AvoidanceMove values 1 and 3 add this final retreat to TheoCenter after the fourth
            // bulls eye, and value 2 does not.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));
            // ALIGN10 moves the system back to TheoCenter for nonzero thickness, after the earlier
            // moves may have used the thickness-corrected centre.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN10", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // APLANE1 is defined as a generic plane, and the four measured edge points are
            // projected onto it as PP1 to PP4. These are the inputs to AC1's best fit after
            // ORIGINALCS is recalled.
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(planeAPLANE1));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP1, planeAPLANE1, AP7));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP2, planeAPLANE1, AP9));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP3, planeAPLANE1, AP11));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP4, planeAPLANE1, AP13));

            cmd.ExecutionCommands.Add(new ExecEndif());

            // The scan modes pass GENC, APL1 and the scan parameters by id. Mode 2 also passes
            // FromAbove and FromBelowWithThickness, which mode 3 omits.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 2", false));
            cmd.ExecutionCommands.Add(new ExecScanCD(GENC, planeAPL1, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2", "FromAbove", "FromBelowWithThickness"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 3", false));
            cmd.ExecutionCommands.Add(new ExecScanCDNM(GENC, planeAPL1, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The recall runs in all modes, so both the construction and the GENC-to-CD copy work
            // in the saved original system.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // The generator maps GENC hits 0, 2, 1 and 3 to AP7, AP9, AP11 and AP13, which project
            // to PP1, PP2, PP3 and PP4. Passing PP1, PP3, PP2, PP4 therefore gives the fit the
            // points in hit order 0, 1, 2, 3.
            cmd.ExecutionCommands.Add(new ExecConstBfCircle(PP1, PP3, PP2, PP4, AC1));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP14, AC1));

            // LIN1 runs through AP14, the centre of AC1, so the intersection with PLANE1 that
            // follows lies on the fitted circle's line.
            cmd.ExecutionCommands.Add(new ExecConstCastLine(LIN1, AP14, "POINT1"));

            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP71, AP7)); // Transfer from AP7's pose to AP71's pose.
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP91, AP9)); // Transfer from AP9's pose to AP91's pose.
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP111, AP11)); // Transfer from AP11's pose to AP111's pose.
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP131, AP13)); // Transfer from AP13's pose to AP131's pose.
            // The points and offsets are given in matching pairs: AP71 with Offset1, AP111 with
            // Offset3, AP91 with Offset2 and AP131 with Offset4. Each offset is the generator's
            // signed distance of that same edge point from PLANE1.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPlane(planePLANE1, AP71, AP111, AP91, AP131, "Offset1", "Offset3", "Offset2", "Offset4"));
            cmd.ExecutionCommands.Add(new ExecConstIntersectionPlaneLine(IP1, planePLANE1, LIN1));

            // The -1 factor corresponds to the generator formula that subtracts IP1's vector times
            // (ActlThickness-ShortDepth) to place MP1.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(MP1, IP1, "ActlThicknessMinusShortDepth", -1));
            cmd.ExecutionCommands.Add(new ExecConstParallelPlane(planeAPLANE2, MP1, planeAPLANE1));

            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP5, planeAPLANE2, AP7)); // [(AP7, PLANE2)=PP5, (AP9, PLANE2)=PP6, (AP11, PLANE2)=PP7. (AP13, PLANE2)=PP8]
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP6, planeAPLANE2, AP9));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP7, planeAPLANE2, AP11));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP8, planeAPLANE2, AP13));
            // The second fit uses the same hit order as AC1 but on APLANE2. Its result replaces
            // GENC, and CD is cast from it in contact mode.
            cmd.ExecutionCommands.Add(new ExecConstBfCircle(PP5, PP7, PP6, PP8, GENC));
            cmd.ExecutionCommands.Add(new ExecConstCastCircle(CD, GENC));
            // In scan modes CD is cast straight from GENC, which the scan commands received. In
            // contact mode the cast happens after GENC has been refit from PP5 to PP8.
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecConstCastCircle(CD, GENC));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Output and dimensioning come after both branches, so they report CD whichever mode
            // filled it. A stamped-check skip jumps past them to the label end.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(CD));
            cmd.ExecutionCommands.Add(new ExecDimension(CD));
            cmd.ExecutionCommands.Add(new ExecLabelEnd(CD));

            // FeatureProbings is appended after AddInternalDatatypes and the lookups above, and it
            // starts as an empty SerializableList.
            cmd.InternalDatatypes.Add(new StringList()
            {
                Id = "FeatureProbings",
                Items = new SerializableList<string>(),
            });

            cmd.CADSelectionCommands.Clear();
            // The interactive selection only asks the user for CD's circle. Everything else is
            // derived from it by the generator group below.
            cmd.CADSelectionCommands.Add(new CADSelectCircle(CD, "Please select circle", Color.Blue));



            // The generator steps run in list order. Most formulas read values set by earlier
            // steps, so moving a step changes the positions it sees.
            CADSelectionCommands genCmds = new CADSelectionCommands(cmd, "CADSelectionGenerator");
            genCmds.Add(new CADSelectCopyCircle(CD, AC1));
            genCmds.Add(new CADSelectCopyCircle(CD, GENC));

            // This formula expands to "TheoCenterWithThickness += ActlThickness * TheoVector" on
            // AC1 after CD was copied into it. For example, a centre of (10,20,0) with TheoVector
            // (0,0,1) and thickness 1.5 becomes (10,20,1.5).
            genCmds.Add(new CADSelectFormula(AC1.TheoCoord + " += ActlThickness * TheoVector"));
            genCmds.Add(new CADSelectCopyPoint(CD, planeAPL1, false));
            genCmds.Add(new CADSelectCopyPoint(AC1, planeAPLANE1, false));
            genCmds.Add(new CADSelectCopyPoint(AC1, RP, false));
            // AP1_PLANE is placed around the thickness-shifted AC1, while AP1 is placed around
            // GENC, which holds CD's unshifted circle. Both use LongSpacer.
            genCmds.Add(new CADSelectGPointAroundCircle(AC1, AP1_plus_ShortD, "LongSpacer", false));
            genCmds.Add(new CADSelectGPointAroundCircle(GENC, AP1, "LongSpacer", false));

            genCmds.Add(new CADSelectGPointsCircle(GENC, false));
            // Hits 0 and 2 go to AP7 and AP9, and hits 1 and 3 to AP11 and AP13. The same 0, 2, 1,
            // 3 mapping is used for the APL1 plane points.
            genCmds.Add(new CADSelectGCopyHitToPoint(GENC, 0, AP7));
            genCmds.Add(new CADSelectGCopyHitToPoint(GENC, 2, AP9));
            genCmds.Add(new CADSelectGCopyHitToPoint(GENC, 1, AP11));
            genCmds.Add(new CADSelectGCopyHitToPoint(GENC, 3, AP13));
            genCmds.Add(new CADSelectCopyPoint(AC1, AP14, false));



            genCmds.Add(new CADSelectFormula(AP1.TheoVector + " = TheoReportVector"));
            // LIN1's surface vector comes from AP7's theoretical vector as it is at this step,
            // before CAD edge dropping changes AP7.
            genCmds.Add(new CADSelectFormula(LIN1.TheoSurfaceVector + " = " + AP7.TheoVector));


            genCmds.Add(new CADSelectGPlanePointsAroundCircle(CD, planeAPL1, "ShortSpacer", false));
            genCmds.Add(new CADSelectGCopyHitToPoint(planeAPL1, 0, AP6));
            genCmds.Add(new CADSelectGCopyHitToPoint(planeAPL1, 2, AP8));
            genCmds.Add(new CADSelectGCopyHitToPoint(planeAPL1, 1, AP10));
            genCmds.Add(new CADSelectGCopyHitToPoint(planeAPL1, 3, AP12));
            genCmds.Add(new CADSelectFormula(AP6.TheoVector + " = TheoReportVector"));
            genCmds.Add(new CADSelectFormula(AP8.TheoVector + " = TheoReportVector"));
            genCmds.Add(new CADSelectFormula(AP10.TheoVector + " = TheoReportVector"));
            genCmds.Add(new CADSelectFormula(AP12.TheoVector + " = TheoReportVector"));
            genCmds.Add(new CADSelectCopyPoint(AP6, AP6_plus_ShortD, false));
            genCmds.Add(new CADSelectCopyPoint(AP8, AP8_plus_ShortD, false));
            genCmds.Add(new CADSelectCopyPoint(AP10, AP10_plus_ShortD, false));
            genCmds.Add(new CADSelectCopyPoint(AP12, AP12_plus_ShortD, false));
            // The CAD queries run unless this is a DataOnly run without an existing CAD model and
            // VW dialog. For example, a DataOnly run without CAD takes the else branch and copies
            // the stored _CAD points back.
            genCmds.Add(new CADSelectIf("Cmd.CADManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly || " + "(Cmd.CADExists && Cmd.IsVWDialog && Cmd.CADManager.ExecuteFlag == CADSelectionManagerExecuteFlag.DataOnly)"));
            genCmds.Add(new CADSelectCADPierce("CAD pierce failed", AP1, "TheoReportVector"));
            // Each edge point is dropped onto the CAD boundary along TheoReportVector. A failure
            // raises the given message. The same remaining arguments are used for all four points.
            genCmds.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP7, "TheoReportVector", true, 0.5, 6.0, false));
            genCmds.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP9, "TheoReportVector", true, 0.5, 6.0, false));
            genCmds.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP11, "TheoReportVector", true, 0.5, 6.0, false));
            genCmds.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP13, "TheoReportVector", true, 0.5, 6.0, false));
            genCmds.Add(new CADSelectCopyPoint(AP1, AP1_CAD, false));
            genCmds.Add(new CADSelectCopyPoint(AP7, AP7_CAD, false));
            genCmds.Add(new CADSelectCopyPoint(AP9, AP9_CAD, false));
            genCmds.Add(new CADSelectCopyPoint(AP11, AP11_CAD, false));
            genCmds.Add(new CADSelectCopyPoint(AP13, AP13_CAD, false));
            genCmds.Add(new CADSelectElse());
            genCmds.Add(new CADSelectCopyPoint(AP1_CAD, AP1, false));
            genCmds.Add(new CADSelectCopyPoint(AP7_CAD, AP7, false));
            genCmds.Add(new CADSelectCopyPoint(AP9_CAD, AP9, false));
            genCmds.Add(new CADSelectCopyPoint(AP11_CAD, AP11, false));
            genCmds.Add(new CADSelectCopyPoint(AP13_CAD, AP13, false));
            genCmds.Add(new CADSelectEndif());
            // The AP2 to AP5 copies are taken after the CAD branch and before the ShortDepth
            // shift. They therefore start from the unshifted edge positions and are then moved by
            // ActlThickness - LongDepth.
            genCmds.Add(new CADSelectCopyPoint(AP7, AP2, false));
            genCmds.Add(new CADSelectCopyPoint(AP9, AP3, false));
            genCmds.Add(new CADSelectCopyPoint(AP11, AP4, false));
            genCmds.Add(new CADSelectCopyPoint(AP13, AP5, false));
            // With thickness 1.5 this moves AP2 by -2.0 along TheoVector. With thickness 0 it
            // moves AP2 by -3.5.
            genCmds.Add(new CADSelectFormula(AP2.TheoCoord + " += (ActlThickness-LongDepth) * TheoVector"));
            genCmds.Add(new CADSelectFormula(AP3.TheoCoord + " += (ActlThickness-LongDepth) * TheoVector"));
            genCmds.Add(new CADSelectFormula(AP4.TheoCoord + " += (ActlThickness-LongDepth) * TheoVector"));
            genCmds.Add(new CADSelectFormula(AP5.TheoCoord + " += (ActlThickness-LongDepth) * TheoVector"));
            genCmds.Add(new CADSelectIf("Cmd.CADManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly || " + "(Cmd.CADExists && Cmd.IsVWDialog && Cmd.CADManager.ExecuteFlag == CADSelectionManagerExecuteFlag.DataOnly)"));
            genCmds.Add(new CADSelectCADPierce("CAD pierce failed", AP6, "TheoReportVector"));
            genCmds.Add(new CADSelectCADPierce("CAD pierce failed", AP8, "TheoReportVector"));
            genCmds.Add(new CADSelectCADPierce("CAD pierce failed", AP10, "TheoReportVector"));
            genCmds.Add(new CADSelectCADPierce("CAD pierce failed", AP12, "TheoReportVector"));
            genCmds.Add(new CADSelectCopyPoint(AP6, AP6_CAD, false));
            genCmds.Add(new CADSelectCopyPoint(AP8, AP8_CAD, false));
            genCmds.Add(new CADSelectCopyPoint(AP10, AP10_CAD, false));
            genCmds.Add(new CADSelectCopyPoint(AP12, AP12_CAD, false));
            genCmds.Add(new CADSelectElse());
            genCmds.Add(new CADSelectCopyPoint(AP6_CAD, AP6, false));
            genCmds.Add(new CADSelectCopyPoint(AP8_CAD, AP8, false));
            genCmds.Add(new CADSelectCopyPoint(AP10_CAD, AP10, false));
            genCmds.Add(new CADSelectCopyPoint(AP12_CAD, AP12, false));
            genCmds.Add(new CADSelectEndif());
            // The flip runs only for nonzero thickness. Each point vector that has a negative dot
            // product with TheoVector is reversed, so the ActlThickness shifts that follow all go
            // in the same direction as TheoVector.
            genCmds.Add(new CADSelectIf("ActlThickness != 0.0")); // correct the point normals related to the plane
            // For example, AP1's vector (0,0,-1) against TheoVector (0,0,1) gives a dot product of
            // -1 < 0, so it becomes (0,0,1). A vector perpendicular to TheoVector, with dot
            // product 0, is kept.
            genCmds.Add(new CADSelectFormula(AP1.TheoVector + " = " + AP1.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP1.TheoVector + " : " + AP1.TheoVector));
            genCmds.Add(new CADSelectFormula(AP6.TheoVector + " = " + AP6.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP6.TheoVector + " : " + AP6.TheoVector));
            genCmds.Add(new CADSelectFormula(AP8.TheoVector + " = " + AP8.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP8.TheoVector + " : " + AP8.TheoVector));
            genCmds.Add(new CADSelectFormula(AP10.TheoVector + " = " + AP10.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP10.TheoVector + " : " + AP10.TheoVector));
            genCmds.Add(new CADSelectFormula(AP12.TheoVector + " = " + AP12.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP12.TheoVector + " : " + AP12.TheoVector));
            genCmds.Add(new CADSelectEndif());

            // Each plane point moves by ActlThickness along its own vector. For vector (0,0,1) and
            // thickness 1.5, a point at z 0 moves to z 1.5.
            genCmds.Add(new CADSelectFormula(AP1.TheoCoord + " += ActlThickness * " + AP1.TheoVector));
            genCmds.Add(new CADSelectFormula(AP6.TheoCoord + " += ActlThickness * " + AP6.TheoVector));
            genCmds.Add(new CADSelectFormula(AP8.TheoCoord + " += ActlThickness * " + AP8.TheoVector));
            genCmds.Add(new CADSelectFormula(AP10.TheoCoord + " += ActlThickness * " + AP10.TheoVector));
            genCmds.Add(new CADSelectFormula(AP12.TheoCoord + " += ActlThickness * " + AP12.TheoVector));

            // The AuxPoints are set from the edge points before the (ActlThickness-ShortDepth)
            // shift. Each one lies off the edge point along AP7's (or the matching point's) vector
            // by the distance returned for CD's TheoDiameter.
            genCmds.Add(new CADSelectFormula("AuxPoint6 = " + AP7.TheoCoord + " + " +
                                    AP7.TheoVector + " * Cmd.ProbeRadiusMaxPrehitRetractHole(" + CD.TheoDiameter + ")"));

            genCmds.Add(new CADSelectFormula("AuxPoint8 = " + AP9.TheoCoord + " + " +
                                    AP9.TheoVector + " * Cmd.ProbeRadiusMaxPrehitRetractHole(" + CD.TheoDiameter + ")"));
            genCmds.Add(new CADSelectFormula("AuxPoint10 = " + AP11.TheoCoord + " + " +
                                    AP11.TheoVector + " * Cmd.ProbeRadiusMaxPrehitRetractHole(" + CD.TheoDiameter + ")"));
            genCmds.Add(new CADSelectFormula("AuxPoint12 = " + AP13.TheoCoord + " + " +
                                    AP13.TheoVector + " * Cmd.ProbeRadiusMaxPrehitRetractHole(" + CD.TheoDiameter + ")"));
            // With thickness 1.5 and ShortDepth 0.3, each edge point moves 1.2 along TheoVector.
            // With thickness 0, it moves 0.3 against TheoVector.
            genCmds.Add(new CADSelectFormula(AP7.TheoCoord + " += (ActlThickness-ShortDepth) * TheoVector"));
            genCmds.Add(new CADSelectFormula(AP9.TheoCoord + " += (ActlThickness-ShortDepth) * TheoVector"));
            genCmds.Add(new CADSelectFormula(AP11.TheoCoord + " += (ActlThickness-ShortDepth) * TheoVector"));
            genCmds.Add(new CADSelectFormula(AP13.TheoCoord + " += (ActlThickness-ShortDepth) * TheoVector"));

            // The shifted edge points are copied to measured and then projected onto APLANE1. PP1
            // to PP4 thus start with theoretical values matching what the script will project.
            genCmds.Add(new CADSelectCopyTheoToMeas(AP7, AP9, AP11, AP13, planeAPLANE1));
            genCmds.Add(new CADSelectProjectPointOnPlane(AP7, planeAPLANE1, PP1));
            genCmds.Add(new CADSelectProjectPointOnPlane(AP9, planeAPLANE1, PP2));
            genCmds.Add(new CADSelectProjectPointOnPlane(AP11, planeAPLANE1, PP3));
            genCmds.Add(new CADSelectProjectPointOnPlane(AP13, planeAPLANE1, PP4));

            // PLANE1 gets CD's position shifted by ActlThickness - ShortDepth, the same depth as
            // the edge points. After the copy, their offsets from it come out as their distances
            // to that plane.
            genCmds.Add(new CADSelectFormula(planePLANE1.TheoVector + " = TheoReportVector"));
            genCmds.Add(new CADSelectCopyPoint(CD, planePLANE1, false));
            genCmds.Add(new CADSelectFormula(planePLANE1.TheoCoord + " += (ActlThickness-ShortDepth) * TheoVector"));

            genCmds.Add(new CADSelectCopyTheoToMeas(planePLANE1));
            genCmds.Add(new CADSelectCopyPoint(CD, LIN1, false));
            // IP1 is taken as the point where LIN1 meets PLANE1, and it is given TheoReportVector.
            // MP1 is then moved back from it by (ActlThickness-ShortDepth) along that vector.
            genCmds.Add(new CADSelectIntersectLinePlane(LIN1, planePLANE1, IP1));
            genCmds.Add(new CADSelectFormula(IP1.TheoVector + " = TheoReportVector"));
            genCmds.Add(new CADSelectCopyTheoToMeas(IP1));
            genCmds.Add(new CADSelectCopyPoint(IP1, MP1, false));
            genCmds.Add(new CADSelectFormula(MP1.TheoCoord + " -= " + MP1.TheoVector + " * " + "(ActlThickness-ShortDepth)"));
            genCmds.Add(new CADSelectCopyTheoToMeas(MP1));

            // Storing this difference lets the script's ExecConstOffsetPoint read it by id when it
            // builds MP1.
            genCmds.Add(new CADSelectFormula("ActlThicknessMinusShortDepth = ActlThickness - ShortDepth"));

            // APLANE2 takes CD's position with TheoReportVector. The edge points are projected
            // onto it as PP5 to PP8, matching the script's second projection.
            genCmds.Add(new CADSelectCopyPoint(CD, planeAPLANE2, false));
            genCmds.Add(new CADSelectFormula(planeAPLANE2.TheoVector + " = TheoReportVector"));
            genCmds.Add(new CADSelectCopyTheoToMeas(planeAPLANE2));    // target Parallel plane
            genCmds.Add(new CADSelectProjectPointOnPlane(AP7, planeAPLANE2, PP5));
            genCmds.Add(new CADSelectProjectPointOnPlane(AP9, planeAPLANE2, PP6));
            genCmds.Add(new CADSelectProjectPointOnPlane(AP11, planeAPLANE2, PP7));
            genCmds.Add(new CADSelectProjectPointOnPlane(AP13, planeAPLANE2, PP8));
            // The _PL1 projections onto PLANE1 give each edge point a foot point. The offset
            // formulas measure the distance between each point and its foot point.
            genCmds.Add(new CADSelectProjectPointOnPlane(AP7, planePLANE1, AP7_PL1));
            genCmds.Add(new CADSelectProjectPointOnPlane(AP9, planePLANE1, AP9_PL1));
            genCmds.Add(new CADSelectProjectPointOnPlane(AP11, planePLANE1, AP11_PL1));
            genCmds.Add(new CADSelectProjectPointOnPlane(AP13, planePLANE1, AP13_PL1));
            // Offset1 is the unsigned distance from AP7 to its projection. The next formula gives
            // it a sign.
            genCmds.Add(new CADSelectFormula("Offset1 = (" + AP7.TheoCoord + " - " + AP7_PL1.TheoCoord + ").Norm()"));
            genCmds.Add(new CADSelectFormula("Offset2 = (" + AP9.TheoCoord + " - " + AP9_PL1.TheoCoord + ").Norm()"));
            genCmds.Add(new CADSelectFormula("Offset3 = (" + AP11.TheoCoord + " - " + AP11_PL1.TheoCoord + ").Norm()"));
            genCmds.Add(new CADSelectFormula("Offset4 = (" + AP13.TheoCoord + " - " + AP13_PL1.TheoCoord + ").Norm()"));
            // A point on the plus side of PLANE1 gets a negative offset. For example, AP7 lying
            // 0.4 on the plus side gives -0.4, and 0.4 on the other side gives 0.4.
            genCmds.Add(new CADSelectFormula("Offset1 = Cmd.CADManager.PlusSideOfPlane(" +
                AP7.TheoCoord + ", " + planePLANE1.TheoCoord + ", " + planePLANE1.TheoVector + ") ? -Offset1 : Offset1"));
            genCmds.Add(new CADSelectFormula("Offset2 = Cmd.CADManager.PlusSideOfPlane(" +
                AP9.TheoCoord + ", " + planePLANE1.TheoCoord + ", " + planePLANE1.TheoVector + ") ? -Offset2 : Offset2"));
            genCmds.Add(new CADSelectFormula("Offset3 = Cmd.CADManager.PlusSideOfPlane(" +
                AP11.TheoCoord + ", " + planePLANE1.TheoCoord + ", " + planePLANE1.TheoVector + ") ? -Offset3 : Offset3"));
            genCmds.Add(new CADSelectFormula("Offset4 = Cmd.CADManager.PlusSideOfPlane(" +
                AP13.TheoCoord + ", " + planePLANE1.TheoCoord + ", " + planePLANE1.TheoVector + ") ? -Offset4 : Offset4"));

            // All probed points get measured values equal to their final theoretical ones. AP71 to
            // AP131 are then copied from the shifted edge points.
            genCmds.Add(new CADSelectCopyTheoToMeas(AP1, RP, AP2, AP3, AP4, AP5, AP6, AP7, AP8, AP9, AP10, AP11, AP12, AP13));
            genCmds.Add(new CADSelectCopyPoint(AP7, AP71, false));
            genCmds.Add(new CADSelectCopyPoint(AP9, AP91, false));
            genCmds.Add(new CADSelectCopyPoint(AP11, AP111, false));
            genCmds.Add(new CADSelectCopyPoint(AP13, AP131, false));

            // For example, with FromBelow 0.1, a changed thickness of TheoThickness 2.0 gives 1.9,
            // and otherwise ActlThickness 1.5 gives 1.4. The result feeds ExecScanCD and the
            // mode-2 draw steps.
            genCmds.Add(new CADSelectIf("ThicknessChanged"));
            genCmds.Add(new CADSelectFormula("FromBelowWithThickness=TheoThickness-FromBelow"));
            genCmds.Add(new CADSelectElse());
            genCmds.Add(new CADSelectFormula("FromBelowWithThickness=ActlThickness-FromBelow"));
            genCmds.Add(new CADSelectEndif());

            // The debug step lists the offsets, aux points, probed points and constructed features
            // under the tag VWCD.
            genCmds.Add(new CADSelectDebug("VWCD",
                cmd.GetBaseDatatypeFromID("Offset1"),
                cmd.GetBaseDatatypeFromID("Offset2"),
                cmd.GetBaseDatatypeFromID("Offset3"),
                cmd.GetBaseDatatypeFromID("Offset4"),
                cmd.GetBaseDatatypeFromID("AuxPoint6"),
                cmd.GetBaseDatatypeFromID("AuxPoint8"),
                cmd.GetBaseDatatypeFromID("AuxPoint10"),
                cmd.GetBaseDatatypeFromID("AuxPoint12"),
                RP, AP1,
                AP1_plus_ShortD,
                AP2,
                AP3,
                AP4,
                AP5,
                AP6,
                AP7,
                AP8,
                AP9,
                AP6_plus_ShortD,
                AP8_plus_ShortD,
                AP10_plus_ShortD,
                AP12_plus_ShortD,
                AP10,
                AP11,
                AP12,
                AP13,
                CD, AC1, planePLANE1, LIN1, IP1, planeAPLANE2,
                IP1,
                MP1,
                PP1,
                PP2,
                PP3,
                PP4));
            // The generator group is appended after the CAD circle selection, so it runs only once
            // CD has a selected circle.
            cmd.CADSelectionCommands.AddRange(genCmds);

            // This group adds a single comment update based on CD's T3 id.
            CADSelectionCommands updateCmds = new CADSelectionCommands(cmd, "UpdateCommentsList");
            updateCmds.Add(new CADSelectUpdateCommentMP(CD, CD.T3, true));
            cmd.CADSelectionCommands.AddRange(updateCmds);

            // The automation list is rebuilt from CloneList of the same two groups in the same
            // order. Automation therefore runs the generator and comment update without the
            // interactive circle selection.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationCommands.AddRange(genCmds.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(updateCmds.CloneList());

            // The automation update, version update and dialog draw lists are cleared. Only the
            // dialog draw list is refilled below.
            cmd.CADSelectionAutomationUpdateCommands.Clear();

            cmd.DefineVersionUpdateCommands.Clear();

            cmd.DefineDrawCommandsInDialog.Clear();

            // AC1_ID is looked up again for the draw steps, which place their circles and point
            // filters around AC1.
            CircleInfo AC1Circle1 = cmd.GetBaseDatatypeFromID("AC1_ID") as CircleInfo;

            // The outer condition wraps every draw step, so contact mode (value 1) draws nothing
            // here, not even measured points.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
            // These four steps draw each cylinder diameter at each height offset, giving four
            // yellow circles around AC1.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, AC1Circle1, "Cylinder1", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, AC1Circle1, "Cylinder1", "Height2", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, AC1Circle1, "Cylinder2", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, AC1Circle1, "Cylinder2", "Height2", Color.Yellow));
            // Mode 2 draws the FromAbove (yellow) and FromBelowWithThickness (green) limits and
            // the points inside Cylinder2 between them. Mode 3 filters the points between Height1
            // and Height2 instead.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, AC1Circle1, "FromAbove", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, AC1Circle1, "FromBelowWithThickness", Color.Green));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, AC1Circle1, "Cylinder2", "FromAbove", "FromBelowWithThickness", Color.Orange));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectElif("MeasurementTypeOptTact == 3"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, AC1Circle1, "Cylinder2", "Height1", "Height2", Color.Orange));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // Measured points are drawn independently of ShowOpticalParameter, but still only when
            // MeasurementTypeOptTact is not 1.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
        }
    }
}
