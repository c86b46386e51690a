/*
 * Builds the whole definition of a hole command that measures an n-sided polygonal hole and
 * reports it as a circle. It fills the command's lists of named values, machine execution steps,
 * CAD point-generation steps and dialog preview steps. Init first adds and registers every value
 * and feature, then fetches the features back by id so the later steps can be built from them.
 * Most steps share state only through variable names: a generation step that writes a name such as
 * Offset1 or AuxPoint6 supplies the value a later execution step reads. MeasurementTypeOptTact
 * chooses probing (1) or one of two scanning branches (2, 3) throughout.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// This sets up the polygon-hole command. It covers defaults, the machine execution sequence,
    /// CAD point generation and the dialog preview.
    /// </summary>
    class VWGD : IInit
    {
        /// <summary>
        /// The order inside Init matters. Values are added and then registered through
        /// AddInternalDatatypes before GetBaseDatatypeFromID is asked for them. The command lists
        /// are built only after those lookups, because many command constructors receive the
        /// fetched objects and read names such as AP6.TheoCoord or GD.Orientation.Id from them.
        /// Many formula and condition strings further down also name values directly, so they
        /// depend on the ids chosen here.
        /// </summary>
        public void Init(QuataBex cmd)
        {
            // The lists are cleared first, so calling Init again rebuilds the definition instead
            // of adding duplicates.
            cmd.InternalDatatypes.Clear();

            // Each entry is a plain value keyed by its Id string. Conditions, formulas and command
            // arguments later in Init read and write these values by that string, for example
            // "MeasurementTypeOptTact == 1" or "ShortSpacer". Renaming an Id therefore means
            // renaming every string that mentions it, including text assembled with string.Format
            // or concatenation.
            cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_TEMPLATE", Value = "GD.xml" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_IDPREFIX", Value = "GD" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "CounterName", Value = "VWMP" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ACTIVEALIGNMENTNAME", Value = "" });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK", Value = 4 });

            cmd.InternalDatatypes.Add(new DataInteger() { Id = "NumberOfIDs", Value = 1 });

            // RMEASTYPE is passed by name to ExecRMeas2 in the execution list and to every preview
            // drawing step, each time together with cmd.RelativeMeasurementKeys. It starts at 0.
            // The RELATIVEMEASUREFEATURE strings beside it start empty.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "RMEASTYPE", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATURE", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREX", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREY", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREZ", Value = "" });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeas", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeasSingle", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeasMulti", Value = false });

            // With the default 1, the TheoCenter clearance move runs both before the hole search
            // and after the last edge pair. Any value other than 1, 2 or 3 skips both of those
            // moves. The moves that belong to individual search branches and edge pairs are not
            // affected by this value.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "AvoidanceMove", Value = 1 });
            // ThicknessChanged decides whether the generator derives FromBelowWithThickness from
            // TheoThickness or from ActlThickness. With the defaults (false, ActlThickness 0.0,
            // FromBelow 0.1), the lower scan limit becomes 0.0 - 0.1 = -0.1. ThicknessToggle is
            // stored with value 1.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "ThicknessToggle", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "TheoThickness", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ThicknessChanged", Value = false });
            // Both flags affect only the dialog preview, and only when MeasurementTypeOptTact is
            // not 1. ShowOpticalParameter gates the cylinder and limit drawings.
            // ShowMeasuredPoints gates the measured-point drawing independently of
            // ShowOpticalParameter, because its block sits outside that inner guard.
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowMeasuredPoints", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HasUserClickedOnCAD", Value = false });
            // TheoCenterWithThickness is the theoretical coordinate name of AC1, CP and RP. The
            // generator shifts it by ActlThickness along TheoVector once GDCircle has been copied
            // into AC1. During execution, the frame is moved onto it only when ActlThickness is
            // nonzero.
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "TheoCenterWithThickness", Value = new Point3() });

            cmd.InternalDatatypes.Add(new DataBool() { Id = "Symmetrical", Value = false });
            // Value 1 runs the probing branches, whose description string is CONTACT; values 2 and
            // 3 run the two scan commands. A value outside 1..3 runs neither probing nor scanning.
            // It still reaches the else branch of the final construction, which copies GENC into
            // GDCircle.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "MeasurementTypeOptTact", Value = 1 });
            cmd.InternalDatatypes.Add(new DataString() { Id = "MeasurementTypeDescr", Value = "CONTACT" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "PointCloudName", Value = "" });

            // These tuning values are passed by name, unchanged, to both ExecScanGD and
            // ExecScanGDNm. Both scans therefore share SmoothingFactor 0.007, MaxDistBetweenPoints
            // 1.0, MaxAvgDistance 0.3, ForceComputation and PointCloudName. Changing one value
            // here changes it for both optical modes.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SmoothingFactor", Value = 0.007 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MaxDistBetweenPoints", Value = 1.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MaxAvgDistance", Value = 0.3 });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ForceComputation", Value = false });

            // Cylinder1 (3.0) and Cylinder2 (5.0) go to both scan commands as they are. The dialog
            // preview draws them widened by DiffRadius, as NewCylinder1 and NewCylinder2. Only
            // mode 2 also receives FromAbove and the derived FromBelowWithThickness. Mode 3 gets
            // neither height limit at run time.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder1", Value = 3.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder2", Value = 5.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromAbove", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromBelow", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromBelowWithThickness", Value = 0.1 });

            // In this routine Height1 (2.0) and Height2 (-2.0) feed the dialog preview. Each
            // widened cylinder is drawn as a circle at both heights. In mode 3 the two values also
            // bound the point preview inside NewCylinder2.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height1", Value = 2.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height2", Value = -2.0 });

            // These three values are outputs of the preview formulas and are recomputed each time
            // the dialog draw list runs. Their stored zeros matter only before the first draw.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "DiffRadius", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "NewCylinder1", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "NewCylinder2", Value = 0.0 });

            // The point size and the plus and minus tolerances are passed by name to
            // CADSelectDrawMeasuredPointsCop. That step runs only when ShowMeasuredPoints is set
            // and the mode is not contact.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "PointSizeMP", Value = 1.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "PlusTolMP", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusTolMP", Value = 0.1 });

            // GDCircle is the reported feature. The dialog shows it, and execution labels, outputs
            // and dimensions it; the final best fit or cast writes it. Its value names
            // (TheoCenter, TheoVector, TheoDiameter, MeasCenter and the others) and its dimension
            // and tolerance names are the same strings the polygon entry uses, so both objects
            // read and write the same values. Its Depth id ShortDepth is the name the edge-hit
            // depth formulas use. StartAngle and CCW are shared by id with AC1.
            cmd.InternalDatatypes.Add(
                new CircleInfo()
                {
                    Name = "GD",
                    Id = "FeatureID",
                    Skip = "GD_SKIP",

                    ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                    TheoCoord = "TheoCenter",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    TheoDiameter = "TheoDiameter",
                    MeasCoord = "MeasCenter",
                    MeasVector = "MeasVector",
                    MeasDiameter = "MeasDiameter",
                    StartAngle = new DataDouble() { Id = "StartAngle", Value = 0 },
                    CounterClockwise = new DataBool() { Id = "CCW", Value = false },
                    Depth = new DataDouble() { Id = "ShortDepth", Value = 0.3 },
                    NumberOfPoints = new DataInteger() { Id = "NumberOfPoints", Value = 4 },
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
                    Color = "Color",
                    CounterOffset = new DataInteger(){ Id = "CounterOffset", Value=0 }
                }
            );

            // This helper point takes TheoCenter as its position and TheoAxisVector as its
            // direction; TheoAxisVector is the id of the polygon's Orientation value. It also uses
            // OrientationColor, the id of the polygon's DataColor. It therefore follows whatever
            // orientation and colour the polygon holds.
            cmd.InternalDatatypes.Add(
                new BasicPointInfo()
                {
                    Id = "AngleVectorID",
                    Name = "TempPoint999",

                    TheoCoord = "TheoCenter",
                    TheoVector = "TheoAxisVector",
                    Color = "OrientationColor"
                }
            );

            cmd.InternalDatatypes.Add(new DataPoint() { Id = "TheoCenterWithThickness", Value = new Point3() });

            // LongDepth sets how far the four centring hits AP2 to AP5 are shifted along
            // TheoVector, compared with ShortDepth 0.3 for the edge hits. The shift is
            // ActlThickness - LongDepth, so it stays negative while the thickness is below 3.5.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "LongDepth", Value = 3.5 });

            // The generator writes AuxPoint6 to AuxPoint16 from the edge hits AP7 to AP17, each
            // offset along the hit vector. Execution moves to each one after probing its edge hit,
            // and again after recalling the saved frame.
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint6", Value = new Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint8", Value = new Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint10", Value = new Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint12", Value = new Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint14", Value = new Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint16", Value = new Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint18", Value = new Point3() });

            // Offset1 to Offset6 hold the signed distances of the six depth-shifted edge hits from
            // PLANE1. They are computed in the generator. At run time ExecConstOffsetPlane2
            // receives the name stem Offset that these six share.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset1", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset2", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset3", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset4", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset5", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset6", Value = 0.0 });

            // The generator sets this value to ActlThickness - ShortDepth, which with the defaults
            // is 0.0 - 0.3 = -0.3. Execution passes it, with factor -1.0, to the step that offsets
            // IP1 into MP1.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ActlThicknessMinusShortDepth", Value = 0.0 });

            // POINT1 is a string variable, not a point. ExecConstCastLine receives the id POINT1,
            // and its stored value is the text TempPoint250.
            cmd.InternalDatatypes.Add(new DataString() { Id = "POINT1", Value = "TempPoint250" });

            // The polygon is what the user picks. It is hidden in the dialog but still drawn.
            // NumberOfEdges (6) drives the shank choice, AC1's point count and DiffRadius.
            // Orientation, id TheoAxisVector, starts along X as (1, 0, 0) and is the direction
            // every point-generation and scan step receives. TheoOuterDiameter sizes ShankGD2 when
            // NumberOfEdges/2 is odd.
            cmd.InternalDatatypes.Add(
                    new PolygonInfo()
                    {
                        Name = "Polygon",
                        Id = "PolygonFeatureID",
                        Skip = "Polygon_SKIP",

                        ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                        TheoCoord = "TheoCenter",
                        TheoVector = "TheoVector",
                        ReportVector = "TheoReportVector",
                        TheoDiameter = "TheoDiameter",
                        MeasCoord = "MeasCenter",
                        MeasVector = "MeasVector",
                        MeasDiameter = "MeasDiameter",
                        Depth = new DataDouble() { Id = "ZeroDepth", Value = 0.0 },
                        NumberOfEdges = new DataInteger() { Id = "NumberOfEdges", Value = 6 },
                        Orientation = new DataPoint() { Id = "TheoAxisVector", Value = new Point3(1.0, 0.0, 0.0) },
                        TheoOuterDiameter = new DataDouble() { Id = "TheoOuterDiameter", Value = 0.0 },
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
                        IsVisibleInDialog = false,
                        IsDrawable = true,
                        Color = "Color",
                        OrientationColor = new DataColor() { Id = "OrientationColor", Value = System.Drawing.Color.Green },
                        CounterOffset = new DataInteger() { Id = "CounterOffset", Value = 0 },
                    }
            );

            // The first shank circle supplies AP2 and AP3 from hit indexes 0 and 2. When
            // NumberOfEdges/2 is even, it also supplies AP4 and AP5 from indexes 1 and 3. Index 3
            // needs at least four generated points, which matches the default of 4.
            cmd.InternalDatatypes.Add(
                new CircleInfo("TempCircle2", "ShankGD")
                {
                    ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                    Depth = new DataDouble() { Id = "ZeroDepth", Value = 0.0 },
                    NumberOfPoints = new DataInteger() { Id = "ShankGD_NumberOfPoints", Value = 4 }
                }
            );
            // The second shank circle is used only when NumberOfEdges/2 is odd. Its diameter is
            // first set to the polygon's outer diameter and its vector to TheoReportVector. Its
            // hit indexes 1 and 3 then become AP4 and AP5.
            cmd.InternalDatatypes.Add(
                new CircleInfo("TempCircle22", "ShankGD2")
                {
                    ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                    Depth = new DataDouble() { Id = "ZeroDepth", Value = 0.0 },
                    NumberOfPoints = new DataInteger() { Id = "ShankGD2_NumberOfPoints", Value = 4 }
                }
            );
            // AC1 reads TheoCenterWithThickness and has its own measured names (AC1MeasCoord and
            // the others), so its results do not overwrite GDCircle's measured values. Before its
            // points are generated, the generator sets its point count to NumberOfEdges/2. It is
            // neither shown in the dialog nor drawn.
            cmd.InternalDatatypes.Add(
                new CircleInfo()
                {
                    Name = "TempCircle3",
                    Id = "AC1_ID",
                    ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                    TheoCoord = "TheoCenterWithThickness",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    TheoDiameter = "TheoDiameter",
                    MeasCoord = "AC1MeasCoord",
                    MeasVector = "AC1MeasVector",
                    MeasDiameter = "AC1MeasDiameter",
                    Depth = new DataDouble() { Id = "ZeroDepth", Value = 0.0 },
                    NumberOfPoints = new DataInteger() { Id = "AC1_CirclePoints", Value = 3 },
                    StartAngle = new DataDouble() { Id = "StartAngle", Value = 0 },
                    CounterClockwise = new DataBool() { Id = "CCW", Value = false },
                    IsVisibleInDialog = false,
                    IsDrawable = false,
                }
            );
            // GENC is the working circle in every mode. The generator places AP1 around it and
            // copies its six hits into AP7 to AP17. Contact execution fits it from PP0 to PP5, the
            // scan commands receive it, and the optical branch copies it into GDCircle. Its
            // six-point default matches the indexes 0 to 5 read from it.
            cmd.InternalDatatypes.Add(
                new CircleInfo("TempCircle4", "GENC")
                {
                    ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                    Depth = new DataDouble() { Id = "ZeroDepth", Value = 0.0 },
                    NumberOfPoints = new DataInteger() { Id = "GENCNumberOfPoints", Value = 6 }
                }
            );
            // CP is the target of the stamped-hole check move when HOLE_SEARCH is 2. It shares the
            // thickness-corrected centre with RP and AC1 but keeps its own measured names.
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo()
                {
                    Name = "TempPoint3",
                    Id = "CP_ID",
                    ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                    TheoCoord = "TheoCenterWithThickness",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    MeasCoord = "CP_MeasCoord",
                    MeasVector = "CP_MeasVector",
                    IsVisibleInDialog = false,
                    IsDrawable = false,
                }
            );
            // RP is the jogbox target when HOLE_SEARCH is 0. The generator copies AC1 into it
            // after the thickness shift, so it stands at the thickness-corrected centre.
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo()
                {
                    Name = "TempPoint4",
                    Id = "RP_ID",
                    ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                    TheoCoord = "TheoCenterWithThickness",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    MeasCoord = "RP_MeasCoord",
                    MeasVector = "RP_MeasVector",
                    IsVisibleInDialog = false,
                    IsDrawable = false,
                }
            );
            // LIN1, APLANE1, PLANE1 and APLANE2 are the construction features of contact mode.
            // Their geometry is first prepared in the generator so the dialog has values. At run
            // time they are rebuilt from measured points.
            cmd.InternalDatatypes.Add(
                new LineInfo("TempLine0", "LIN1")
                {
                }
            );
            // APLANE1 receives AC1's thickness-corrected position in the generator. At run time it
            // is defined before the six edge hits are projected onto it as PP0 to PP5.
            cmd.InternalDatatypes.Add(
                new PlaneInfo("TempPlane2", "APLANE1")
                {
                    ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 }
                }
            );
            // PLANE1 is placed at GENC with the nominal axis and shifted to the edge-hit depth.
            // Offset1 to Offset6 are measured against it, and at run time it is refitted through
            // the cast edge hits.
            cmd.InternalDatatypes.Add(
                new PlaneInfo("TempPlane3", "PLANE1")
                {
                    ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 }
                }
            );
            // APLANE2 is the plane of the final contact circle. At run time it passes through MP1
            // and is parallel to APLANE1.
            cmd.InternalDatatypes.Add(
                new PlaneInfo("TempPlane4", "APLANE2")
                {
                    ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 }
                }
            );
            // AP1 is the surface point used by HOLE_SEARCH 1. It is generated LongSpacer away from
            // GENC and pierced onto the CAD surface. AP1_PLANE is a copy taken before that pierce
            // and serves as the second reference of the AP1 local alignment.
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint5", "AP1")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint501", "AP1_PLANE")
                {
                }
            );
            // AP2 to AP5 are the four centring hits inside the hole, taken at LongDepth. Each of
            // the pairs AP2/AP3 and AP4/AP5 gives one symmetry point.
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint6", "AP2")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint7", "AP3")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint8", "AP4")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint9", "AP5")
                {
                }
            );
            // From AP6 onward the points alternate. Each even number is a surface point, and the
            // next odd number is the edge hit paired with it, giving six pairs from AP6/AP7 to
            // AP16/AP17. Every pair is generated, probed and aligned the same way.
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint10", "AP6")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint11", "AP7")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint12", "AP8")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint13", "AP9")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint14", "AP10")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint15", "AP11")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint16", "AP12")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint17", "AP13")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint18", "AP14")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint19", "AP15")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint20", "AP16")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint21", "AP17")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint22", "AP18")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint23", "AP19")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint24", "AP20")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint25", "AP21")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint26", "AP22")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint27", "AP23")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint28", "P1_LINE2")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint29", "P2_LINE2")
                {
                }
            );

            //GD Symmetry / Best fit
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint30", "SP1")
                {
                }
            );
            // SP1 and SP2 hold the midpoints of AP2/AP3 and AP4/AP5. They are built both in the
            // generator and at run time, and each fixes one in-plane axis of the local frame.
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint31", "SP2")
                {
                }
            );

            //Planes
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint118", "AP0_PLANE")
                {
                }
            );
            // Each *_PLANE point is a copy of its surface point, taken after the ShortSpacer
            // pull-back and the vector change but before the pierce. Execution passes it as the
            // second reference of the surface point's second local alignment.
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint119", "AP6_PLANE")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint120", "AP8_PLANE")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint121", "AP10_PLANE")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint122", "AP12_PLANE")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint123", "AP14_PLANE")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint124", "AP16_PLANE")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint125", "AP18_PLANE")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint126", "AP20_PLANE")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint127", "AP22_PLANE")
                {
                }
            );

            //CAD
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint305", "AP1_CAD")
                {
                }
            );
            // The *_CAD points keep the positions the last CAD pass generated, after the pierce
            // and edge drops but before any depth or thickness shift. When the generator runs
            // without CAD geometry, it copies them back into AP1 to AP17.
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint306", "AP2_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint307", "AP3_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint308", "AP4_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint309", "AP5_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint310", "AP6_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint311", "AP7_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint312", "AP8_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint313", "AP9_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint314", "AP10_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint315", "AP11_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint316", "AP12_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint317", "AP13_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint318", "AP14_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint319", "AP15_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint320", "AP16_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint321", "AP17_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint322", "AP18_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint323", "AP19_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint324", "AP20_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint325", "AP21_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint326", "AP22_CAD")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint327", "AP23_CAD")
                {
                }
            );

            //GENC OPTTACT TYPE
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint349", "AP71")
                {
                }
            );
            // AP71 to AP171 are copies of the six edge hits. The generator copies AP7 to AP17 into
            // them, and execution casts them again from the measured hits before they define
            // PLANE1.
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint350", "AP91")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint351", "AP111")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint352", "AP131")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint353", "AP151")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint354", "AP171")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint355", "AP191")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint356", "AP211")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint357", "AP231")
                {
                }
            );

            //Points projected for CGENERIC (MODE2)
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint420", "PP0")
                {
                }
            );
            // There are three projection sets of the six edge hits: PP0 to PP5 onto APLANE1, PP01
            // to PP51 onto APLANE2, and PP02 to PP52 onto PLANE1. Execution rebuilds only the
            // first two sets. The third is used in the generator to compute the offsets.
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint421", "PP1")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint422", "PP2")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint423", "PP3")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint424", "PP4")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint425", "PP5")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint426", "PP6")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint427", "PP7")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint430", "PP01")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint431", "PP11")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint432", "PP21")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint433", "PP31")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint434", "PP41")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint435", "PP51")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint436", "PP61")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint437", "PP71")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint440", "PP02")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint441", "PP12")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint442", "PP22")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint443", "PP32")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint444", "PP42")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint445", "PP52")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint446", "PP62")
                {
                }
            );
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint447", "PP72")
                {
                }
            );

            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint451", "IP1")
                {
                }
            );
            // IP1 is where LINE1 meets PLANE1. MP1 is IP1 moved along its vector by the depth
            // value, and it fixes where APLANE2 passes.
            cmd.InternalDatatypes.Add(
                new BasicPointInfo("TempPoint452", "MP1")
                {
                }
            );

            // POINT_1 is cast from GENC's centre, and LINE1 is then cast from it.
            cmd.InternalDatatypes.Add(
                new MeasurePointInfo("TempPoint453", "POINT_1")
                {
                }
            );

            // The default 1 measures AP1 and the two symmetry pairs before the edge pairs. Any
            // value other than 0, 1 or 2 runs none of the search branches and goes straight to the
            // prehit setting and the edge pairs.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "HOLE_SEARCH", Value = 1 });
            // HOLE_CHECKSTAMPED and HOLE_SHOWERRORMESSAGEIFNOTSTAMPED are tested only inside the
            // HOLE_SEARCH 2 branch. HOLE_CHECKDISTANCESTAMPED (2.0) is the distance name given to
            // the check move toward CP.
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", Value = true });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HOLE_CHECKSTAMPED", Value = true });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "HOLE_CHECKDISTANCESTAMPED", Value = 2.0 });

            // SafeDistance (9.0) is the clearance passed to every approach and retract move except
            // the jogbox branch, which passes null. LongSpacer (5.0) sets how far AP1 is placed
            // from GENC. ShortSpacer (1.0) pulls each surface point back along its own vector
            // before the pierce.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SafeDistance", Value = 9.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "LongSpacer", Value = 5.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShortSpacer", Value = 1.0 });

            // These strings name the coordinate systems that execution creates, saves and recalls.
            // Commands receive the variable id, such as ALIGN1 or ORIGINALCS, and not the stored
            // TempAlign text. Each edge pair uses three of them: ALIGN8x0 to save the frame, and
            // ALIGN8x and ALIGN8x1 for its two local alignments.
            cmd.InternalDatatypes.Add(new DataString() { Id = "ORIGINALCS", Value = "TempAlign0" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN1", Value = "TempAlign1" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN2", Value = "TempAlign2" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN3", Value = "TempAlign3" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN31", Value = "TempAlign31" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN32", Value = "TempAlign32" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN4", Value = "TempAlign4" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN42", Value = "TempAlign42" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN5", Value = "TempAlign5" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN51", Value = "TempAlign51" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN6", Value = "TempAlign6" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN7", Value = "TempAlign7" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN8", Value = "TempAlign8" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN9", Value = "TempAlign9" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN10", Value = "TempAlign10" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN11", Value = "TempAlign11" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN12", Value = "TempAlign12" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN13", Value = "TempAlign13" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN80", Value = "TempAlign80" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN81", Value = "TempAlign81" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN82", Value = "TempAlign82" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN83", Value = "TempAlign83" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN84", Value = "TempAlign84" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN85", Value = "TempAlign85" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN86", Value = "TempAlign86" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN87", Value = "TempAlign87" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN88", Value = "TempAlign88" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN800", Value = "TempAlign800" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN810", Value = "TempAlign810" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN820", Value = "TempAlign820" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN830", Value = "TempAlign830" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN840", Value = "TempAlign840" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN850", Value = "TempAlign850" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN860", Value = "TempAlign860" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN870", Value = "TempAlign870" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN880", Value = "TempAlign880" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN801", Value = "TempAlign801" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN811", Value = "TempAlign811" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN821", Value = "TempAlign821" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN831", Value = "TempAlign831" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN841", Value = "TempAlign841" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN851", Value = "TempAlign851" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN861", Value = "TempAlign861" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN871", Value = "TempAlign871" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN881", Value = "TempAlign881" });

            // VARFINDHOLE is a run-time flag that is compared with 1 after the stamped check.
            // HOLE_T_SKIP_COMMENT starts empty and is the target of the skip reason in one of the
            // two message branches.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "VARFINDHOLE", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString() { Id = "HOLE_T_SKIP_COMMENT", Value = "" });

            // Prehit and Retract both start at -1.0. The set and restore steps name this same
            // pair, so any step that changes prehit and retract must use both ids, or the restore
            // will not match the set.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Prehit", Value = -1.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Retract", Value = -1.0 });
            // ActlThickness defaults to 0.0. At that value the thickness-only frame moves and the
            // vector flips are skipped, and every "+= ActlThickness * ..." formula leaves its
            // point where it is.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ActlThickness", Value = 0.0 });

            // All additions above are registered here, before the lookups below fetch them. Each
            // lookup uses as, so an id that is missing or registered with another type gives null.
            // The first member access on such a variable, for example GD.Orientation.Id or
            // AP6.TheoCoord, then throws NullReferenceException.
            cmd.AddInternalDatatypes();

            //extract all the features
            PolygonInfo GD = cmd.GetBaseDatatypeFromID("PolygonFeatureID") as PolygonInfo;
            CircleInfo GDCircle = cmd.GetBaseDatatypeFromID("FeatureID") as CircleInfo;
            CircleInfo GDShank = cmd.GetBaseDatatypeFromID("ShankGD_ID") as CircleInfo;
            CircleInfo GDShank2 = cmd.GetBaseDatatypeFromID("ShankGD2_ID") as CircleInfo;
            CircleInfo AC1 = cmd.GetBaseDatatypeFromID("AC1_ID") as CircleInfo;
            CircleInfo GENC = cmd.GetBaseDatatypeFromID("GENC_ID") as CircleInfo;
            MeasurePointInfo RP = cmd.GetBaseDatatypeFromID("RP_ID") as MeasurePointInfo;
            MeasurePointInfo AP1 = cmd.GetBaseDatatypeFromID("AP1_ID") as MeasurePointInfo;
            BasicPointInfo AP2 = cmd.GetBaseDatatypeFromID("AP2_ID") as BasicPointInfo;
            BasicPointInfo AP3 = cmd.GetBaseDatatypeFromID("AP3_ID") as BasicPointInfo;
            BasicPointInfo AP4 = cmd.GetBaseDatatypeFromID("AP4_ID") as BasicPointInfo;
            BasicPointInfo AP5 = cmd.GetBaseDatatypeFromID("AP5_ID") as BasicPointInfo;
            BasicPointInfo SP1 = cmd.GetBaseDatatypeFromID("SP1_ID") as BasicPointInfo;
            BasicPointInfo SP2 = cmd.GetBaseDatatypeFromID("SP2_ID") as BasicPointInfo;
            MeasurePointInfo AP1_PLANE = cmd.GetBaseDatatypeFromID("AP1_PLANE_ID") as MeasurePointInfo;
            BasicPointInfo AP6 = cmd.GetBaseDatatypeFromID("AP6_ID") as BasicPointInfo;
            BasicPointInfo AP7 = cmd.GetBaseDatatypeFromID("AP7_ID") as BasicPointInfo;
            BasicPointInfo AP8 = cmd.GetBaseDatatypeFromID("AP8_ID") as BasicPointInfo;
            BasicPointInfo AP9 = cmd.GetBaseDatatypeFromID("AP9_ID") as BasicPointInfo;
            BasicPointInfo AP10 = cmd.GetBaseDatatypeFromID("AP10_ID") as BasicPointInfo;
            BasicPointInfo AP11 = cmd.GetBaseDatatypeFromID("AP11_ID") as BasicPointInfo;
            BasicPointInfo AP12 = cmd.GetBaseDatatypeFromID("AP12_ID") as BasicPointInfo;
            BasicPointInfo AP13 = cmd.GetBaseDatatypeFromID("AP13_ID") as BasicPointInfo;
            BasicPointInfo AP14 = cmd.GetBaseDatatypeFromID("AP14_ID") as BasicPointInfo;
            BasicPointInfo AP15 = cmd.GetBaseDatatypeFromID("AP15_ID") as BasicPointInfo;
            BasicPointInfo AP16 = cmd.GetBaseDatatypeFromID("AP16_ID") as BasicPointInfo;
            BasicPointInfo AP17 = cmd.GetBaseDatatypeFromID("AP17_ID") as BasicPointInfo;
            BasicPointInfo AP6_PLANE = cmd.GetBaseDatatypeFromID("AP6_PLANE_ID") as BasicPointInfo;
            BasicPointInfo AP8_PLANE = cmd.GetBaseDatatypeFromID("AP8_PLANE_ID") as BasicPointInfo;
            BasicPointInfo AP10_PLANE = cmd.GetBaseDatatypeFromID("AP10_PLANE_ID") as BasicPointInfo;
            BasicPointInfo AP12_PLANE = cmd.GetBaseDatatypeFromID("AP12_PLANE_ID") as BasicPointInfo;
            BasicPointInfo AP14_PLANE = cmd.GetBaseDatatypeFromID("AP14_PLANE_ID") as BasicPointInfo;
            BasicPointInfo AP16_PLANE = cmd.GetBaseDatatypeFromID("AP16_PLANE_ID") as BasicPointInfo;
            MeasurePointInfo AP1_CAD = cmd.GetBaseDatatypeFromID("AP1_CAD_ID") as MeasurePointInfo;
            BasicPointInfo AP2_CAD = cmd.GetBaseDatatypeFromID("AP2_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP3_CAD = cmd.GetBaseDatatypeFromID("AP3_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP4_CAD = cmd.GetBaseDatatypeFromID("AP4_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP5_CAD = cmd.GetBaseDatatypeFromID("AP5_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP6_CAD = cmd.GetBaseDatatypeFromID("AP6_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP7_CAD = cmd.GetBaseDatatypeFromID("AP7_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP8_CAD = cmd.GetBaseDatatypeFromID("AP8_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP9_CAD = cmd.GetBaseDatatypeFromID("AP9_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP10_CAD = cmd.GetBaseDatatypeFromID("AP10_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP11_CAD = cmd.GetBaseDatatypeFromID("AP11_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP12_CAD = cmd.GetBaseDatatypeFromID("AP12_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP13_CAD = cmd.GetBaseDatatypeFromID("AP13_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP14_CAD = cmd.GetBaseDatatypeFromID("AP14_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP15_CAD = cmd.GetBaseDatatypeFromID("AP15_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP16_CAD = cmd.GetBaseDatatypeFromID("AP16_CAD_ID") as BasicPointInfo;
            BasicPointInfo AP17_CAD = cmd.GetBaseDatatypeFromID("AP17_CAD_ID") as BasicPointInfo;

            MeasurePointInfo AP71 = cmd.GetBaseDatatypeFromID("AP71_ID") as MeasurePointInfo;
            MeasurePointInfo AP91 = cmd.GetBaseDatatypeFromID("AP91_ID") as MeasurePointInfo;
            MeasurePointInfo AP111 = cmd.GetBaseDatatypeFromID("AP111_ID") as MeasurePointInfo;
            MeasurePointInfo AP131 = cmd.GetBaseDatatypeFromID("AP131_ID") as MeasurePointInfo;
            MeasurePointInfo AP151 = cmd.GetBaseDatatypeFromID("AP151_ID") as MeasurePointInfo;
            MeasurePointInfo AP171 = cmd.GetBaseDatatypeFromID("AP171_ID") as MeasurePointInfo;

            BasicPointInfo PP0 = cmd.GetBaseDatatypeFromID("PP0_ID") as BasicPointInfo;
            BasicPointInfo PP1 = cmd.GetBaseDatatypeFromID("PP1_ID") as BasicPointInfo;
            BasicPointInfo PP2 = cmd.GetBaseDatatypeFromID("PP2_ID") as BasicPointInfo;
            BasicPointInfo PP3 = cmd.GetBaseDatatypeFromID("PP3_ID") as BasicPointInfo;
            BasicPointInfo PP4 = cmd.GetBaseDatatypeFromID("PP4_ID") as BasicPointInfo;
            BasicPointInfo PP5 = cmd.GetBaseDatatypeFromID("PP5_ID") as BasicPointInfo;
            BasicPointInfo PP6 = cmd.GetBaseDatatypeFromID("PP6_ID") as BasicPointInfo;
            BasicPointInfo PP7 = cmd.GetBaseDatatypeFromID("PP7_ID") as BasicPointInfo;
            BasicPointInfo PP01 = cmd.GetBaseDatatypeFromID("PP01_ID") as BasicPointInfo;
            BasicPointInfo PP11 = cmd.GetBaseDatatypeFromID("PP11_ID") as BasicPointInfo;
            BasicPointInfo PP21 = cmd.GetBaseDatatypeFromID("PP21_ID") as BasicPointInfo;
            BasicPointInfo PP31 = cmd.GetBaseDatatypeFromID("PP31_ID") as BasicPointInfo;
            BasicPointInfo PP41 = cmd.GetBaseDatatypeFromID("PP41_ID") as BasicPointInfo;
            BasicPointInfo PP51 = cmd.GetBaseDatatypeFromID("PP51_ID") as BasicPointInfo;
            BasicPointInfo PP61 = cmd.GetBaseDatatypeFromID("PP61_ID") as BasicPointInfo;
            BasicPointInfo PP71 = cmd.GetBaseDatatypeFromID("PP71_ID") as BasicPointInfo;
            BasicPointInfo PP02 = cmd.GetBaseDatatypeFromID("PP02_ID") as BasicPointInfo;
            BasicPointInfo PP12 = cmd.GetBaseDatatypeFromID("PP12_ID") as BasicPointInfo;
            BasicPointInfo PP22 = cmd.GetBaseDatatypeFromID("PP22_ID") as BasicPointInfo;
            BasicPointInfo PP32 = cmd.GetBaseDatatypeFromID("PP32_ID") as BasicPointInfo;
            BasicPointInfo PP42 = cmd.GetBaseDatatypeFromID("PP42_ID") as BasicPointInfo;
            BasicPointInfo PP52 = cmd.GetBaseDatatypeFromID("PP52_ID") as BasicPointInfo;
            BasicPointInfo PP62 = cmd.GetBaseDatatypeFromID("PP62_ID") as BasicPointInfo;
            BasicPointInfo PP72 = cmd.GetBaseDatatypeFromID("PP72_ID") as BasicPointInfo;

            BasicPointInfo IP1 = cmd.GetBaseDatatypeFromID("IP1_ID") as BasicPointInfo;
            BasicPointInfo MP1 = cmd.GetBaseDatatypeFromID("MP1_ID") as BasicPointInfo;
            MeasurePointInfo SLOTPOINT1 = cmd.GetBaseDatatypeFromID("POINT_SLOT_ID") as MeasurePointInfo;
            PlaneInfo APLANE1 = cmd.GetBaseDatatypeFromID("APLANE1_ID") as PlaneInfo;
            PlaneInfo APLANE2 = cmd.GetBaseDatatypeFromID("APLANE2_ID") as PlaneInfo;
            PlaneInfo PLANE1 = cmd.GetBaseDatatypeFromID("PLANE1_ID") as PlaneInfo;
            MeasurePointInfo POINT_1 = cmd.GetBaseDatatypeFromID("POINT_1_ID") as MeasurePointInfo;
            LineInfo LINE1 = cmd.GetBaseDatatypeFromID("LIN1_ID") as LineInfo;

            MeasurePointInfo CP = cmd.GetBaseDatatypeFromID("CP_ID") as MeasurePointInfo;

            // The steps below form one ordered program for the feature. ExecIf, ExecElse and
            // ExecEndif pair up and nest, so every ExecIf needs its ExecEndif at the matching
            // place in the sequence. Otherwise every later block shifts into the wrong branch.
            cmd.ExecutionCommands.Clear();

            // The label opens the section that ExecGotoEnd(GDCircle) can leave early.
            // ExecLabelEnd(GDCircle) closes it as the final execution step.
            cmd.ExecutionCommands.Add(new ExecLabelStart(GDCircle));
            // The hole-search and avoidance variables are exposed only in contact mode. The
            // optical modes never read them.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SEARCH"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_CHECKSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The coordinate system is saved before any local alignment. It is recalled at 1140 so
            // that constructions and output use the original frame.
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));

            // This builds a relative-measurement alignment chosen by RMEASTYPE, before the local
            // alignments are stacked on top of it.
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // The contact block opened just above holds all probing and runs through to the
            // projections onto APLANE1. Its first alignment moves the frame origin onto
            // TheoCenter, and the axis snapping and rotation are then applied to that frame.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));

            // The nominal and measured vectors are first snapped to the nearest axis. Then the
            // next line rotates the frame so that the polygon orientation vector lines up.
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", "TheoVector", "MeasVector"));
            // GD.Orientation.Id resolves to TheoAxisVector, so the rotation lines TheoVector up
            // with the polygon orientation the user selected.
            cmd.ExecutionCommands.Add(new ExecAlignRotateAroundVectorToVector("ALIGN31", "TheoVector", GD.Orientation.Id));

            // Only a nonzero thickness shifts the frame to the thickness-corrected centre. With
            // zero thickness the centre is already correct.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN32", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // AvoidanceMove decides where the safe-distance move happens. Value 1 moves here and
            // again after the edge hits at 1102. Value 2 moves only here. Value 3 moves only after
            // the edge hits at 1106.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // HOLE_SEARCH selects how the hole is located. Value 0 uses jogbox positioning on RP.
            // Value 1 uses a surface point plus two symmetry pairs. Value 2 uses a stamped-hole
            // check.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==0", true));
            // In the jogbox branch, the arms are synchronised, the operator jogs to RP, and the
            // frame is moved onto RP. The following move passes null for the distance, while every
            // other clearance move passes SafeDistance.
            cmd.ExecutionCommands.Add(new ExecDualArmSync());
            cmd.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(RP, "Move to the center of the measured GD polygon with jogbox"));
            cmd.ExecutionCommands.Add(new ExecMoveCSToPoint("ALIGN4", RP));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", null));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==1", true));
            // AP1 is probed first, and the frame is moved onto it twice, the second time also
            // using AP1_PLANE. The centring hits that follow are therefore taken relative to the
            // measured surface point.
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP1));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", AP1));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN51", AP1, AP1_PLANE));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            // Prehit and retract are adjusted to the hole diameter for probing inside it. They
            // must be restored at 1011, before the moves outside the hole.
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
            // AP2 and AP3 are probed after prehit and retract have been sized to TheoDiameter.
            // Both points sit at LongDepth inside the hole.
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP2));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP3));
            // The midpoint of each opposite pair fixes one in-plane axis. AP2/AP3 fix X and
            // AP4/AP5 fix Y, so the frame is centred on the hole.
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP2, AP3, SP1, true));
            // ALIGN6 fixes the X axis from SP1 before AP4 and AP5 are probed, so the second pair
            // is measured in a frame already centred along X.
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN6", SP1, "TheoVector", VectorMath.Axis2D.X));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP4));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP5));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP4, AP5, SP2, true));
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN7", SP2, "TheoVector", VectorMath.Axis2D.Y));
            // Restoring here means the clearance move that closes the branch runs with the prehit
            // and retract that were in force before the branch.
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==2", true));
            // The check runs only when HOLE_CHECKSTAMPED is set. With it cleared, the HOLE_SEARCH
            // 2 branch adds no steps at all, not even a clearance move.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_CHECKSTAMPED", true));
            // VARFINDHOLE is reset to 0 before the check. Only a probe-miss error raised during
            // the move sets it, through the handler armed at 1018.
            cmd.ExecutionCommands.Add(new ExecVariable("VARFINDHOLE", 0));
            cmd.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"));
            cmd.ExecutionCommands.Add(new ExecMoveCheck(CP,"HOLE_CHECKDISTANCESTAMPED"));
            // The error handler is switched off straight after the check move, so later probe
            // misses are not turned into a skip.
            cmd.ExecutionCommands.Add(new ExecOnErrorOff());

            // A miss means the hole was not found. The feature is skipped, and the reason goes
            // either to the operator or into HOLE_T_SKIP_COMMENT. Then execution jumps to the end
            // label.
            cmd.ExecutionCommands.Add(new ExecIf("VARFINDHOLE==1", true));
            cmd.ExecutionCommands.Add(new ExecSkipExecution());

            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", true));
            cmd.ExecutionCommands.Add(new ExecOperatorComment("Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false));
            cmd.ExecutionCommands.Add(new ExecComment("HOLE_T_SKIP_COMMENT","Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // This jump needs the matching ExecLabelEnd at 1180 for the same feature.
            cmd.ExecutionCommands.Add(new ExecGotoEnd(GDCircle));

            cmd.ExecutionCommands.Add(new ExecEndif());

            // When the hole was found, the probe withdraws SafeDistance along TheoVector from
            // TheoCenter before the edge pairs start. This move and the check share the
            // HOLE_CHECKSTAMPED block.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // The two ExecEndif steps close the HOLE_CHECKSTAMPED condition and then the
            // HOLE_SEARCH 2 condition.
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Prehit and retract are set again for the edge hits, because the branch above
            // restores them.
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));

            // Each edge pair follows the same pattern. First approach, then save the frame, then
            // measure the surface point and align locally to it. Next retract to the auxiliary
            // point and measure the edge hit, then recall the saved frame. Omitting the recall
            // leaves the next pair in the previous local frame.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP6.TheoCoord, AP6.TheoVector, "ZeroThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN800"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP6));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN80", AP6));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN801", AP6, AP6_PLANE));
            // The auxiliary point lies one probe-radius step off the edge hit, along the hit
            // vector. This gives a clear approach into the hole.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint6", "TheoVector", "ActlThickness", "SafeDistance"));
            // AP7 is probed while the frame from ALIGN801 is still active, so the edge hit is
            // taken relative to the measured surface point AP6 and its plane copy.
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP7));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN800"));
            // The second move to AuxPoint6 comes after the recall, so it is expressed in the frame
            // saved as ALIGN800 rather than in the local frame of AP6.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint6", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP8.TheoCoord, AP8.TheoVector, "ZeroThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN810"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP8));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN81", AP8));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN811", AP8, AP8_PLANE));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint8", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP9));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN810"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint8", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP10.TheoCoord, AP10.TheoVector, "ZeroThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN820"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP10));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN82", AP10));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN821", AP10, AP10_PLANE));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint10", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP11));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN820"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint10", "TheoVector", "ActlThickness", "SafeDistance"));

            // From this pair on, the approach passes ActlThickness where the first three pairs
            // pass ZeroThickness. With the default thickness 0.0, both give the same approach.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP12.TheoCoord, AP12.TheoVector, "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN830"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP12));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN83", AP12));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN831", AP12, AP12_PLANE));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint12", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP13));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN830"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint12", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP14.TheoCoord, AP14.TheoVector, "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN840"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP14));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN84", AP14));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN841", AP14, AP14_PLANE));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint14", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP15));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN840"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint14", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(AP16.TheoCoord, AP16.TheoVector, "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN850"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP16));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN85", AP16));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN851", AP16, AP16_PLANE));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint16", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP17));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN850"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint16", "TheoVector", "ActlThickness", "SafeDistance"));

            // This is the second half of the AvoidanceMove choice described at 981.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Prehit and retract return to the values saved by ExecSetPrehitAndRetractDiameter
            // once all six edge hits are done, before any frame change or construction.
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));

            // This re-centres the frame on the nominal centre before the plane is defined, but
            // only when a thickness offset was used.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN10", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The projected points PP0..PP5 must lie in APLANE1 for the best-fit circle at 1144.
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(APLANE1));

            //CGENERIC usando MODE2
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP0, APLANE1, AP7));
            // PP0 to PP5 take the measured edge hits in GENC's hit order: index 0 is AP7 and index
            // 5 is AP17. The same order is repeated in every later six-point list.
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP1, APLANE1, AP9));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP2, APLANE1, AP11));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP3, APLANE1, AP13));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP4, APLANE1, AP15));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP5, APLANE1, AP17));

            // This ExecEndif closes the contact block that was opened after ExecRMeas2.
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The optical modes scan instead of probing. Mode 2 uses the upper and lower limits,
            // and mode 3 uses only the two cylinders.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 2", false));
            // Mode 2 passes the polygon orientation and the edge count by id (TheoAxisVector and
            // NumberOfEdges), together with FromBelowWithThickness. It does not pass the raw
            // FromBelow, so the lower limit follows the thickness chosen during generation.
            cmd.ExecutionCommands.Add(new ExecScanGD(GENC, GD.Orientation.Id, GD.NumberOfEdges.Id,
                                                        "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation",
                                                        "Cylinder1", "Cylinder2", "FromAbove", "FromBelowWithThickness"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 3", false));
            // Mode 3 takes the same inputs without FromAbove and FromBelowWithThickness. Both scan
            // commands receive GENC, which the optical branch below copies into GDCircle.
            cmd.ExecutionCommands.Add(new ExecScanGDNm(GENC, GD.Orientation.Id, GD.NumberOfEdges.Id,
                                                        "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation",
                                                        "Cylinder1", "Cylinder2"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Constructions below are expressed in the original frame saved at 967.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            // The second contact block builds GDCircle from measured points in the recalled
            // original frame. Every other mode value takes the else branch.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));

            // The first best-fit circle on the APLANE1 projections gives the centre for LINE1.
            // LINE1 meets PLANE1 at IP1, and IP1 is moved to MP1 to place APLANE2.
            cmd.ExecutionCommands.Add(new ExecConstBfCircle2(GENC, PP0, PP1, PP2, PP3, PP4, PP5));

            // POINT_1 takes GENC's fitted centre, and LINE1 is cast from it. The third argument is
            // the id of the string variable POINT1, not the point POINT_1.
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(POINT_1, GENC));
            cmd.ExecutionCommands.Add(new ExecConstCastLine(LINE1, POINT_1, "POINT1"));

            //PLANE using preset GENERIC 6 POINTS
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP71, AP7));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP91, AP9));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP111, AP11));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP131, AP13));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP151, AP15));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP171, AP17));

            // PLANE1 is fitted through the six cast edge hits and receives the name stem Offset of
            // Offset1 to Offset6. Those values were computed during generation as signed distances
            // of the depth-shifted hits from PLANE1.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPlane2(PLANE1, "Offset", AP71, AP91, AP111, AP131, AP151, AP171));
            // IP1 is where LINE1, running from the first fitted centre, crosses the refitted
            // PLANE1.
            cmd.ExecutionCommands.Add(new ExecConstIntersectionPlaneLine(IP1, PLANE1, LINE1));
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(MP1, IP1, "ActlThicknessMinusShortDepth", -1.0));
            // APLANE2 is built through MP1 and parallel to APLANE1, so the final projections lie
            // on a plane at MP1's level.
            cmd.ExecutionCommands.Add(new ExecConstParallelPlane(APLANE2, MP1, APLANE1));

            // The measured edge hits are projected again, this time onto APLANE2. In contact mode
            // only this second set, PP01 to PP51, defines GDCircle.
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP01, APLANE2, AP7));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP11, APLANE2, AP9));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP21, APLANE2, AP11));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP31, APLANE2, AP13));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP41, APLANE2, AP15));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(PP51, APLANE2, AP17));

            //GENERIC using preset GENERIC 6 POINTS
            cmd.ExecutionCommands.Add(new ExecConstBfCircle2(GDCircle, PP01, PP11, PP21, PP31, PP41, PP51));
            // In the optical modes the scanned circle is copied directly into the reported
            // feature.
            cmd.ExecutionCommands.Add(new ExecElse());

            cmd.ExecutionCommands.Add(new ExecConstCastCircle(GDCircle, GENC));

            cmd.ExecutionCommands.Add(new ExecEndif());

            // Output and dimensioning come after the label-guarded body, so a skipped hole jumps
            // past them.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(GDCircle));
            cmd.ExecutionCommands.Add(new ExecDimension(GDCircle));

            cmd.ExecutionCommands.Add(new ExecLabelEnd(GDCircle));

            cmd.InternalDatatypes.Add(
              new StringList() { Id = "FeatureProbings", Items = new CytaVik.Toolkit.Command.CommandData.SerializableList<string>() });

            // The manual selection list runs in this order: the polygon pick, the copy into
            // GDCircle, the shared generator, and then the comment update. The automation list
            // repeats the generator and the comment update after its own contact-only prelude.
            cmd.CADSelectionCommands.Clear();
            // The user picks the polygon. Its data is then copied into the circle feature that the
            // rest of the routine measures and reports.
            cmd.CADSelectionCommands.Add(new CADSelectPolygon(GD, "Please select n-sided polygon", System.Drawing.Color.Blue, System.Drawing.Color.Green));
            cmd.CADSelectionCommands.Add(new CADSelectCopyPolygon(GD, GDCircle));

            // This named list is added to the selection commands and also cloned into the
            // automation and dialog lists. Any edit here affects all of them.
            CADSelectionCommands selGen = new CADSelectionCommands(cmd, "CADSelectionGenerator");

            // GDCircle is copied into the four working circles before any formula changes them.
            // AC1, GENC and both shanks therefore start from the selected circle.
            selGen.Add(new CADSelectCopyCircle(GDCircle, AC1));
            selGen.Add(new CADSelectCopyCircle(GDCircle, GENC));
            selGen.Add(new CADSelectCopyCircle(GDCircle, GDShank));
            selGen.Add(new CADSelectCopyCircle(GDCircle, GDShank2));
            // AC1 is moved by ActlThickness along TheoVector before it is copied to APLANE1 and
            // RP. Those two therefore sit on the thickness-corrected level.
            selGen.Add(new CADSelectFormula(AC1.TheoCoord + " += ActlThickness * TheoVector"));
            // Since AC1.TheoCoord holds TheoCenterWithThickness, the formula just before this step
            // expands to "TheoCenterWithThickness += ActlThickness * TheoVector". With the default
            // thickness 0.0, the copies into APLANE1 and RP take the unshifted centre.
            selGen.Add(new CADSelectCopyPoint(AC1, APLANE1, false));
            selGen.Add(new CADSelectCopyPoint(AC1, RP, false));

            // The shank circles take the report vector so that their generated hits share its
            // direction with the CAD drops at 1239.
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", GDShank.TheoVector, "TheoReportVector")));
            // The shank points are generated about TheoAxisVector. Indexes 0 and 2 become AP2 and
            // AP3 whatever NumberOfEdges is.
            selGen.Add(new CADSelectGPointsCircle(GDShank, GD.Orientation.Id));
            selGen.Add(new CADSelectGCopyHitToPoint(GDShank, 0, AP2));
            selGen.Add(new CADSelectGCopyHitToPoint(GDShank, 2, AP3));

            // This uses integer division before the modulo. For n = 6, 6/2 = 3 and 3 % 2 = 1, so
            // the AP4/AP5 hits come from the second shank circle sized on the outer diameter. For
            // n = 4 or n = 8 the result is 0, so they come from hits 1 and 3 of the first shank
            // circle.
            selGen.Add(new CADSelectIf("NumberOfEdges / 2 % 2 == 1"));
            // ShankGD2_ID and PolygonFeatureID are written as literal ids in this formula text.
            // Renaming either Id changes what this formula can resolve.
            selGen.Add(new CADSelectFormula("ShankGD2_ID.TheoDiameter = PolygonFeatureID.TheoOuterDiameter"));
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", GDShank2.TheoVector, "TheoReportVector")));
            selGen.Add(new CADSelectGPointsCircle(GDShank2, GD.Orientation.Id));
            selGen.Add(new CADSelectGCopyHitToPoint(GDShank2, 1, AP4));
            selGen.Add(new CADSelectGCopyHitToPoint(GDShank2, 3, AP5));
            selGen.Add(new CADSelectElse());
            // In the else branch all four centring hits come from the first shank circle and its
            // diameter, which is the case for NumberOfEdges 4 or 8.
            selGen.Add(new CADSelectGCopyHitToPoint(GDShank, 1, AP4));
            selGen.Add(new CADSelectGCopyHitToPoint(GDShank, 3, AP5));
            selGen.Add(new CADSelectEndif());

            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", GENC.TheoVector, "TheoReportVector")));
            // AP1 is placed LongSpacer away from the circle, along the polygon orientation. The
            // later CAD pierce then drops it onto the sheet surface.
            selGen.Add(new CADSelectGPointAroundCircle(GENC, AP1, "LongSpacer", GD.Orientation.Id));
            // AP1_PLANE copies AP1 at its generated position around GENC, before the CAD pierce
            // moves AP1.
            selGen.Add(new CADSelectCopyPoint(AP1, AP1_PLANE, false));
            selGen.Add(new CADSelectGPointsCircle(GENC, GD.Orientation.Id));
            // GENC index i goes to the odd edge hit AP7 + 2i; for example, index 3 goes to AP13.
            // These six hits are later copied back into AP6 to AP16 as surface-point seeds.
            selGen.Add(new CADSelectGCopyHitToPoint(GENC, 0, AP7));
            selGen.Add(new CADSelectGCopyHitToPoint(GENC, 1, AP9));
            selGen.Add(new CADSelectGCopyHitToPoint(GENC, 2, AP11));
            selGen.Add(new CADSelectGCopyHitToPoint(GENC, 3, AP13));
            selGen.Add(new CADSelectGCopyHitToPoint(GENC, 4, AP15));
            selGen.Add(new CADSelectGCopyHitToPoint(GENC, 5, AP17));
            // GENC takes TheoReportVector only while its points are generated, and is then reset
            // to TheoVector for the constructions that follow.
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", GENC.TheoVector, "TheoVector")));

            // Each surface point starts as a copy of the edge hit it pairs with (AP6 with AP7, and
            // so on). The later steps then pull it back by ShortSpacer and pierce it onto the CAD
            // surface.
            selGen.Add(new CADSelectCopyPoint(AP7, AP6, false));
            selGen.Add(new CADSelectCopyPoint(AP9, AP8, false));
            selGen.Add(new CADSelectCopyPoint(AP11, AP10, false));
            selGen.Add(new CADSelectCopyPoint(AP13, AP12, false));
            selGen.Add(new CADSelectCopyPoint(AP15, AP14, false));
            selGen.Add(new CADSelectCopyPoint(AP17, AP16, false));

            // CAD-based generation runs unless this is a data-only pass. A data-only pass still
            // generates when a CAD model exists and the command is in the MELLETOR dialog.
            // Otherwise the else branch restores the points from the *_CAD copies saved on the
            // last CAD pass.
            selGen.Add(new CADSelectIf("Cmd.CADManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly || "+
                                       "(Cmd.CADExists && Cmd.IsVWDialog && Cmd.CADManager.ExecuteFlag == CADSelectionManagerExecuteFlag.DataOnly)"));
            // Inside the CAD branch, the pierce, the edge drops and the saving of the *_CAD copies
            // all sit in this contact-only block. It closes just before the else that restores the
            // copies.
            selGen.Add(new CADSelectIf("MeasurementTypeOptTact == 1"));
            // AP1 is pierced onto the CAD surface along TheoReportVector, and the failure text
            // "CAD pierce failed" is supplied with it.
            selGen.Add(new CADSelectCADPierce("CAD pierce failed", AP1, "TheoReportVector"));

            // The tolerance 0.5 is used for AP2/AP3 but 0.1 for AP4/AP5. AP4 and AP5 may come from
            // the outer-diameter circle chosen at 1204.
            selGen.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP2, "TheoReportVector", true, 0.5, 6.0, false));
            selGen.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP3, "TheoReportVector", true, 0.5, 6.0, false));
            selGen.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP4, "TheoReportVector", true, 0.1, 6.0, false));
            selGen.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP5, "TheoReportVector", true, 0.1, 6.0, false));

            // This step uses the point's own vector before the next line overwrites it with
            // TheoReportVector. Swapping the two lines would shift the point along the report
            // vector instead.
            selGen.Add(new CADSelectFormula(AP6.TheoCoord + " -= " + AP6.TheoVector + " * " + "ShortSpacer"));
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", AP6.TheoVector, "TheoReportVector")));

            // The *_PLANE copy is taken after the pull-back and the switch to TheoReportVector but
            // before the pierce, so it keeps the off-surface position.
            selGen.Add(new CADSelectCopyPoint(AP6, AP6_PLANE, false));
            selGen.Add(new CADSelectCADPierce("CAD pierce failed", AP6, "TheoReportVector"));
            // Each edge hit is dropped onto the boundary along TheoReportVector with the same 0.5
            // and 6.0 values as AP2 and AP3.
            selGen.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP7, "TheoReportVector", true, 0.5, 6.0, false));

            selGen.Add(new CADSelectFormula(AP8.TheoCoord + " -= " + AP8.TheoVector + " * " + "ShortSpacer"));
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", AP8.TheoVector, "TheoReportVector")));

            selGen.Add(new CADSelectCopyPoint(AP8, AP8_PLANE, false));
            selGen.Add(new CADSelectCADPierce("CAD pierce failed", AP8, "TheoReportVector"));
            selGen.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP9, "TheoReportVector", true, 0.5, 6.0, false));

            selGen.Add(new CADSelectFormula(AP10.TheoCoord + " -= " + AP10.TheoVector + " * " + "ShortSpacer"));
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", AP10.TheoVector, "TheoReportVector")));

            selGen.Add(new CADSelectCopyPoint(AP10, AP10_PLANE, false));
            selGen.Add(new CADSelectCADPierce("CAD pierce failed", AP10, "TheoReportVector"));
            selGen.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP11, "TheoReportVector", true, 0.5, 6.0, false));

            selGen.Add(new CADSelectFormula(AP12.TheoCoord + " -= " + AP12.TheoVector + " * " + "ShortSpacer"));
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", AP12.TheoVector, "TheoReportVector")));

            selGen.Add(new CADSelectCopyPoint(AP12, AP12_PLANE, false));
            selGen.Add(new CADSelectCADPierce("CAD pierce failed", AP12, "TheoReportVector"));
            selGen.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP13, "TheoReportVector", true, 0.5, 6.0, false));

            selGen.Add(new CADSelectFormula(AP14.TheoCoord + " -= " + AP14.TheoVector + " * " + "ShortSpacer"));
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", AP14.TheoVector, "TheoReportVector")));

            selGen.Add(new CADSelectCopyPoint(AP14, AP14_PLANE, false));
            selGen.Add(new CADSelectCADPierce("CAD pierce failed", AP14, "TheoReportVector"));
            selGen.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP15, "TheoReportVector", true, 0.5, 6.0, false));

            selGen.Add(new CADSelectFormula(AP16.TheoCoord + " -= " + AP16.TheoVector + " * " + "ShortSpacer"));
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", AP16.TheoVector, "TheoReportVector")));

            selGen.Add(new CADSelectCopyPoint(AP16, AP16_PLANE, false));
            selGen.Add(new CADSelectCADPierce("CAD pierce failed", AP16, "TheoReportVector"));
            selGen.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", AP17, "TheoReportVector", true, 0.5, 6.0, false));

            // These copies keep the CAD-generated positions so that a later data-only pass can
            // restore them without CAD.
            selGen.Add(new CADSelectCopyPoint(AP1, AP1_CAD, false));

            selGen.Add(new CADSelectCopyPoint(AP2, AP2_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP3, AP3_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP4, AP4_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP5, AP5_CAD, false));

            selGen.Add(new CADSelectCopyPoint(AP7, AP7_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP9, AP9_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP11, AP11_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP13, AP13_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP15, AP15_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP17, AP17_CAD, false));

            selGen.Add(new CADSelectCopyPoint(AP6, AP6_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP8, AP8_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP10, AP10_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP12, AP12_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP14, AP14_CAD, false));
            selGen.Add(new CADSelectCopyPoint(AP16, AP16_CAD, false));
            selGen.Add(new CADSelectEndif());

            // There is no CAD geometry on this pass, so each point is reset to its stored CAD copy
            // before the depth and thickness offsets below are applied again.
            selGen.Add(new CADSelectElse());
            selGen.Add(new CADSelectCopyPoint(AP1_CAD, AP1, false));

            selGen.Add(new CADSelectCopyPoint(AP2_CAD, AP2, false));
            selGen.Add(new CADSelectCopyPoint(AP3_CAD, AP3, false));
            selGen.Add(new CADSelectCopyPoint(AP4_CAD, AP4, false));
            selGen.Add(new CADSelectCopyPoint(AP5_CAD, AP5, false));

            selGen.Add(new CADSelectCopyPoint(AP7_CAD, AP7, false));
            selGen.Add(new CADSelectCopyPoint(AP9_CAD, AP9, false));
            selGen.Add(new CADSelectCopyPoint(AP11_CAD, AP11, false));
            selGen.Add(new CADSelectCopyPoint(AP13_CAD, AP13, false));
            selGen.Add(new CADSelectCopyPoint(AP15_CAD, AP15, false));
            selGen.Add(new CADSelectCopyPoint(AP17_CAD, AP17, false));

            selGen.Add(new CADSelectCopyPoint(AP6_CAD, AP6, false));
            selGen.Add(new CADSelectCopyPoint(AP8_CAD, AP8, false));
            selGen.Add(new CADSelectCopyPoint(AP10_CAD, AP10, false));
            selGen.Add(new CADSelectCopyPoint(AP12_CAD, AP12, false));
            selGen.Add(new CADSelectCopyPoint(AP14_CAD, AP14, false));
            selGen.Add(new CADSelectCopyPoint(AP16_CAD, AP16, false));
            // This closes the CAD-availability condition. Every later step runs on each generator
            // pass, starting from points that are either freshly generated or restored from the
            // *_CAD copies.
            selGen.Add(new CADSelectEndif());

            // Integer division truncates here, so n = 6 gives 3 points and n = 5 gives 2 points.
            selGen.Add(new CADSelectFormula("AC1_ID.NumberOfPoints = NumberOfEdges/2"));
            // With the default NumberOfEdges 6, the formula gives 3, which matches
            // AC1_CirclePoints' initial value. AC1's hits are then regenerated about
            // TheoAxisVector with that count.
            selGen.Add(new CADSelectGPointsCircle(AC1, GD.Orientation.Id));

            // The centring hits sit deeper than the edge hits. With ActlThickness = 0 and
            // LongDepth = 3.5, they move 3.5 against TheoVector.
            selGen.Add(new CADSelectFormula(AP2.TheoCoord + " += (ActlThickness-LongDepth) * " + "TheoVector"));
            selGen.Add(new CADSelectFormula(AP3.TheoCoord + " += (ActlThickness-LongDepth) * " + "TheoVector"));
            selGen.Add(new CADSelectFormula(AP4.TheoCoord + " += (ActlThickness-LongDepth) * " + "TheoVector"));
            selGen.Add(new CADSelectFormula(AP5.TheoCoord + " += (ActlThickness-LongDepth) * " + "TheoVector"));

            // On a nonzero thickness, any surface vector that points against TheoVector is flipped
            // first. This makes the "+= ActlThickness * vector" steps below move every surface
            // point to the same side of the sheet.
            selGen.Add(new CADSelectIf("ActlThickness != 0.0"));
            // For example, if AP1's vector is (0, 0, -1) and TheoVector is (0, 0, 1), the dot
            // product is -1 and the vector becomes (0, 0, 1). A vector whose dot product is zero
            // or positive is kept as it is.
            selGen.Add(new CADSelectFormula(AP1.TheoVector + " = " + AP1.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP1.TheoVector + " : " + AP1.TheoVector));

            selGen.Add(new CADSelectFormula(AP6.TheoVector + " = " + AP6.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP6.TheoVector + " : " + AP6.TheoVector));
            selGen.Add(new CADSelectFormula(AP8.TheoVector + " = " + AP8.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP8.TheoVector + " : " + AP8.TheoVector));
            selGen.Add(new CADSelectFormula(AP10.TheoVector + " = " + AP10.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP10.TheoVector + " : " + AP10.TheoVector));
            selGen.Add(new CADSelectFormula(AP12.TheoVector + " = " + AP12.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP12.TheoVector + " : " + AP12.TheoVector));
            selGen.Add(new CADSelectFormula(AP14.TheoVector + " = " + AP14.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP14.TheoVector + " : " + AP14.TheoVector));
            selGen.Add(new CADSelectFormula(AP16.TheoVector + " = " + AP16.TheoVector + ".Dot(TheoVector) < 0.0 ? -" + AP16.TheoVector + " : " + AP16.TheoVector));
            selGen.Add(new CADSelectEndif());

            // With ActlThickness 2.0 and AP1's vector (0, 0, 1), AP1 moves 2.0 along +Z. AP1's
            // shift happens after its pierce, so the stored AP1_CAD copy stays unshifted.
            selGen.Add(new CADSelectFormula(AP1.TheoCoord + " += ActlThickness * " + AP1.TheoVector));

            selGen.Add(new CADSelectFormula(AP6.TheoCoord + " += ActlThickness * " + AP6.TheoVector));
            selGen.Add(new CADSelectFormula(AP8.TheoCoord + " += ActlThickness * " + AP8.TheoVector));
            selGen.Add(new CADSelectFormula(AP10.TheoCoord + " += ActlThickness * " + AP10.TheoVector));
            selGen.Add(new CADSelectFormula(AP12.TheoCoord + " += ActlThickness * " + AP12.TheoVector));
            selGen.Add(new CADSelectFormula(AP14.TheoCoord + " += ActlThickness * " + AP14.TheoVector));
            selGen.Add(new CADSelectFormula(AP16.TheoCoord + " += ActlThickness * " + AP16.TheoVector));

            // The auxiliary retract points are taken from AP7..AP17 before the depth shift below
            // moves them. If this block is placed after that shift, the auxiliary points would
            // follow the shifted hits.
            selGen.Add(new CADSelectFormula("AuxPoint6" + " = " + AP7.TheoCoord + " + " + AP7.TheoVector + " * " + "Cmd.ProbeRadiusMaxPrehitRetractHole" + "(" + GDCircle.TheoDiameter + ")"));
            selGen.Add(new CADSelectFormula("AuxPoint8" + " = " + AP9.TheoCoord + " + " + AP9.TheoVector + " * " + "Cmd.ProbeRadiusMaxPrehitRetractHole" + "(" + GDCircle.TheoDiameter + ")"));
            selGen.Add(new CADSelectFormula("AuxPoint10" + " = " + AP11.TheoCoord + " + " + AP11.TheoVector + " * " + "Cmd.ProbeRadiusMaxPrehitRetractHole" + "(" + GDCircle.TheoDiameter + ")"));
            selGen.Add(new CADSelectFormula("AuxPoint12" + " = " + AP13.TheoCoord + " + " + AP13.TheoVector + " * " + "Cmd.ProbeRadiusMaxPrehitRetractHole" + "(" + GDCircle.TheoDiameter + ")"));
            selGen.Add(new CADSelectFormula("AuxPoint14" + " = " + AP15.TheoCoord + " + " + AP15.TheoVector + " * " + "Cmd.ProbeRadiusMaxPrehitRetractHole" + "(" + GDCircle.TheoDiameter + ")"));
            selGen.Add(new CADSelectFormula("AuxPoint16" + " = " + AP17.TheoCoord + " + " + AP17.TheoVector + " * " + "Cmd.ProbeRadiusMaxPrehitRetractHole" + "(" + GDCircle.TheoDiameter + ")"));

            // Each edge hit is moved by ActlThickness - ShortDepth along TheoVector. With the
            // defaults, ActlThickness = 0 and ShortDepth = 0.3, so each hit moves 0.3 against
            // TheoVector.
            selGen.Add(new CADSelectFormula(AP7.TheoCoord + " += " + "(ActlThickness-ShortDepth) * " + "TheoVector"));
            selGen.Add(new CADSelectFormula(AP9.TheoCoord + " += " + "(ActlThickness-ShortDepth) * " + "TheoVector"));
            selGen.Add(new CADSelectFormula(AP11.TheoCoord + " += " + "(ActlThickness-ShortDepth) * " + "TheoVector"));
            selGen.Add(new CADSelectFormula(AP13.TheoCoord + " += " + "(ActlThickness-ShortDepth) * " + "TheoVector"));
            selGen.Add(new CADSelectFormula(AP15.TheoCoord + " += " + "(ActlThickness-ShortDepth) * " + "TheoVector"));
            selGen.Add(new CADSelectFormula(AP17.TheoCoord + " += " + "(ActlThickness-ShortDepth) * " + "TheoVector"));

            // The edge hits and APLANE1 get their theoretical values as measured values, so the
            // dialog projections below have data before any measurement.
            selGen.Add(new CADSelectCopyTheoToMeas(AP7, AP9, AP11, AP13, AP15, AP17, APLANE1));

            selGen.Add(new CADSelectProjectPointOnPlane(AP7, APLANE1, PP0));
            selGen.Add(new CADSelectProjectPointOnPlane(AP9, APLANE1, PP1));
            selGen.Add(new CADSelectProjectPointOnPlane(AP11, APLANE1, PP2));
            selGen.Add(new CADSelectProjectPointOnPlane(AP13, APLANE1, PP3));
            selGen.Add(new CADSelectProjectPointOnPlane(AP15, APLANE1, PP4));
            selGen.Add(new CADSelectProjectPointOnPlane(AP17, APLANE1, PP5));

            // PLANE1 starts at the GENC centre with the nominal axis, and is then shifted to the
            // depth of the edge hits.
            selGen.Add(new CADSelectCopyPoint(GENC, PLANE1, false));
            // PLANE1's vector is set to TheoVector, so the plane lies across the nominal axis. Its
            // position is the GENC centre copied just before.
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", PLANE1.TheoVector, "TheoVector")));

            selGen.Add(new CADSelectFormula(PLANE1.TheoCoord + " += " + "(ActlThickness-ShortDepth) * " + "TheoVector"));
            // PLANE1's measured values are set to its shifted theoretical ones, so the
            // intersection and projections below have data before any measurement.
            selGen.Add(new CADSelectCopyTheoToMeas(PLANE1));

            // LINE1 starts at the thickness-corrected centre. It is intersected with PLANE1 to
            // give IP1.
            selGen.Add(new CADSelectCopyPoint(AC1, LINE1, false));
            // The intersection reads LINE1 placed at AC1 and PLANE1 at the edge-hit depth. IP1
            // then takes TheoVector, so MP1's pull-back runs along the nominal axis.
            selGen.Add(new CADSelectIntersectLinePlane(LINE1, PLANE1, IP1));
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", IP1.TheoVector, "TheoVector")));
            selGen.Add(new CADSelectCopyPoint(IP1, MP1, false));
            // MP1 is pulled back along its vector by the same ActlThickness - ShortDepth that was
            // added to PLANE1 at 1385. This puts it back on the level of the unshifted plane. The
            // execution step at 1159 applies the same amount with factor -1.0.
            selGen.Add(new CADSelectFormula(MP1.TheoCoord + " -= " + MP1.TheoVector + " * " + "(ActlThickness-ShortDepth)"));

            // This value feeds the offset-point construction at run time, so it must stay equal to
            // the shift used for PLANE1 and MP1 here.
            selGen.Add(new CADSelectFormula("ActlThicknessMinusShortDepth" + " = " + "ActlThickness" + " - " + "ShortDepth"));

            // All four construction features receive measured copies of their theoretical values,
            // so later dialog steps can read measured data from them.
            selGen.Add(new CADSelectCopyTheoToMeas(PLANE1, LINE1, IP1, MP1));

            // APLANE2 carries the report vector. The edge hits are projected onto it to give the
            // PP01..PP51 set used for the final circle.
            selGen.Add(new CADSelectCopyPoint(GDCircle, APLANE2, false));
            // In the generator, APLANE2 is placed at GDCircle's centre with TheoReportVector. At
            // run time it is rebuilt through MP1 parallel to APLANE1 instead.
            selGen.Add(new CADSelectFormula(string.Format("{0} = {1}", APLANE2.TheoVector, "TheoReportVector")));
            selGen.Add(new CADSelectCopyTheoToMeas(APLANE2));

            selGen.Add(new CADSelectProjectPointOnPlane(AP7, APLANE2, PP01));
            selGen.Add(new CADSelectProjectPointOnPlane(AP9, APLANE2, PP11));
            selGen.Add(new CADSelectProjectPointOnPlane(AP11, APLANE2, PP21));
            selGen.Add(new CADSelectProjectPointOnPlane(AP13, APLANE2, PP31));
            selGen.Add(new CADSelectProjectPointOnPlane(AP15, APLANE2, PP41));
            selGen.Add(new CADSelectProjectPointOnPlane(AP17, APLANE2, PP51));

            // These projections exist only to compute Offset1..Offset6 below.
            selGen.Add(new CADSelectProjectPointOnPlane(AP7, PLANE1, PP02));
            selGen.Add(new CADSelectProjectPointOnPlane(AP9, PLANE1, PP12));
            selGen.Add(new CADSelectProjectPointOnPlane(AP11, PLANE1, PP22));
            selGen.Add(new CADSelectProjectPointOnPlane(AP13, PLANE1, PP32));
            selGen.Add(new CADSelectProjectPointOnPlane(AP15, PLANE1, PP42));
            selGen.Add(new CADSelectProjectPointOnPlane(AP17, PLANE1, PP52));

            // Each offset is the distance of an edge hit from PLANE1, taken after the hit has been
            // shifted by depth.
            selGen.Add(new CADSelectFormula("Offset1 = (" + AP7.TheoCoord + " - " + PP02.TheoCoord + ").Norm()"));
            selGen.Add(new CADSelectFormula("Offset2 = (" + AP9.TheoCoord + " - " + PP12.TheoCoord + ").Norm()"));
            selGen.Add(new CADSelectFormula("Offset3 = (" + AP11.TheoCoord + " - " + PP22.TheoCoord + ").Norm()"));
            selGen.Add(new CADSelectFormula("Offset4 = (" + AP13.TheoCoord + " - " + PP32.TheoCoord + ").Norm()"));
            selGen.Add(new CADSelectFormula("Offset5 = (" + AP15.TheoCoord + " - " + PP42.TheoCoord + ").Norm()"));
            selGen.Add(new CADSelectFormula("Offset6 = (" + AP17.TheoCoord + " - " + PP52.TheoCoord + ").Norm()"));

            // The distance from a hit to its projection on PLANE1 is always positive. The sign is
            // set here, so a point on the plus side of PLANE1 gives a negative offset.
            selGen.Add(new CADSelectFormula(string.Format("Offset1 = Cmd.CADManager.PlusSideOfPlane({0}, {1}, {2}) ? -Offset1 : Offset1", AP7.TheoCoord, PLANE1.TheoCoord, PLANE1.TheoVector)));
            selGen.Add(new CADSelectFormula(string.Format("Offset2 = Cmd.CADManager.PlusSideOfPlane({0}, {1}, {2}) ? -Offset2 : Offset2", AP9.TheoCoord, PLANE1.TheoCoord, PLANE1.TheoVector)));
            selGen.Add(new CADSelectFormula(string.Format("Offset3 = Cmd.CADManager.PlusSideOfPlane({0}, {1}, {2}) ? -Offset3 : Offset3", AP11.TheoCoord, PLANE1.TheoCoord, PLANE1.TheoVector)));
            selGen.Add(new CADSelectFormula(string.Format("Offset4 = Cmd.CADManager.PlusSideOfPlane({0}, {1}, {2}) ? -Offset4 : Offset4", AP13.TheoCoord, PLANE1.TheoCoord, PLANE1.TheoVector)));
            selGen.Add(new CADSelectFormula(string.Format("Offset5 = Cmd.CADManager.PlusSideOfPlane({0}, {1}, {2}) ? -Offset5 : Offset5", AP15.TheoCoord, PLANE1.TheoCoord, PLANE1.TheoVector)));
            selGen.Add(new CADSelectFormula(string.Format("Offset6 = Cmd.CADManager.PlusSideOfPlane({0}, {1}, {2}) ? -Offset6 : Offset6", AP17.TheoCoord, PLANE1.TheoCoord, PLANE1.TheoVector)));

            //copy in meas
            selGen.Add(new CADSelectCopyTheoToMeas(AP1, RP, AP2, AP3, AP4, AP5));
            selGen.Add(new CADSelectCopyTheoToMeas(AP1, RP, AP2, AP3, AP4, AP5, AP6, AP7, AP8, AP9, AP10, AP11, AP12, AP13, AP14, AP15, AP16, AP17));

            //measured symmetry
            selGen.Add(new CADSelectSymmetryPoint(SP1, AP2, AP3, System.Drawing.Color.Black));
            // The symmetry points are rebuilt from the pairs AP2/AP3 and AP4/AP5, in the same
            // pairing the execution uses at 1005 and 1009.
            selGen.Add(new CADSelectSymmetryPoint(SP2, AP4, AP5, System.Drawing.Color.Black));

            // The edge hits are copied into AP71 to AP171 so the stored points match what
            // execution casts before refitting PLANE1.
            selGen.Add(new CADSelectCopyPoint(AP7, AP71, false));
            selGen.Add(new CADSelectCopyPoint(AP9, AP91, false));
            selGen.Add(new CADSelectCopyPoint(AP11, AP111, false));
            selGen.Add(new CADSelectCopyPoint(AP13, AP131, false));
            selGen.Add(new CADSelectCopyPoint(AP15, AP151, false));
            selGen.Add(new CADSelectCopyPoint(AP17, AP171, false));

            selGen.Add(new CADSelectIf("ThicknessChanged"));
            // The lower scan limit is counted from the sheet thickness. When the user has changed
            // the thickness, TheoThickness is used. Otherwise ActlThickness is used. For example,
            // a thickness of 2.0 with FromBelow = 0.1 gives 1.9.
            selGen.Add(new CADSelectFormula("FromBelowWithThickness=TheoThickness-FromBelow"));
            selGen.Add(new CADSelectElse());
            selGen.Add(new CADSelectFormula("FromBelowWithThickness=ActlThickness-FromBelow"));
            selGen.Add(new CADSelectEndif());

            selGen.Add(new CADSelectDebug("VWGD",
                             RP, AP1, AP2, AP3, AP4, AP5,
                             AP6, AP7, AP8, AP9,
                             AP10, AP11, AP12, AP13,
                             AP15, AP16, AP17,
                             APLANE1, APLANE2, PLANE1, POINT_1, LINE1,
                             MP1, IP1,
                             GDCircle, GENC, AC1, GDShank, GDShank2, SP1, SP2,
                             PP0, PP1, PP2, PP3, PP4, PP5
                            ));

            // The generator is appended after the polygon pick and copy, so in the manual list it
            // runs on the geometry just selected.
            cmd.CADSelectionCommands.AddRange(selGen);

            // A separate named list updates GDCircle's comment using its T3 name. It is appended
            // to the selection list, and clones of it end the automation and dialog draw lists.
            CADSelectionCommands selComments = new CADSelectionCommands(cmd, "UpdateCommentsList");
            selComments.Add(new CADSelectUpdateCommentMP(GDCircle, GDCircle.T3, true));
            cmd.CADSelectionCommands.AddRange(selComments);

            cmd.CADSelectionAutomationCommands.Clear();
            // In contact mode the automation first copies theoretical to measured values and
            // derives the edges from the polygon. Only then does it run the same generator as the
            // manual selection.
            cmd.CADSelectionAutomationCommands.Add(new CADSelectIf("MeasurementTypeOptTact == 1"));
            // TheoToMeas on the polygon and the edge calculation into GDCircle run before the
            // generator clone. They therefore supply the circle the generator starts from.
            cmd.CADSelectionAutomationCommands.Add(new CADSelectTheoToMeas (GD));
            cmd.CADSelectionAutomationCommands.Add(new CADSelectPolygonCalculateEdges(GD, GDCircle));
            cmd.CADSelectionAutomationCommands.Add(new CADSelectEndif());            
            cmd.CADSelectionAutomationCommands.AddRange(selGen.CloneList());
            // The comment update clone is appended last, after the generator clone, in the same
            // order as the manual list.
            cmd.CADSelectionAutomationCommands.AddRange(selComments.CloneList());

            // The automation-update and version-update lists are cleared and left empty, so
            // neither holds any step for this command.
            cmd.CADSelectionAutomationUpdateCommands.Clear();

            cmd.DefineVersionUpdateCommands.Clear();

            // The draw list drives the dialog preview. Its outer guard keeps every drawing step
            // out of contact mode.
            cmd.DefineDrawCommandsInDialog.Clear();

            // The scan preview is drawn only for the optical modes when the parameter panel is
            // shown.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));

            // Widens the scan cylinders by the gap between half of TheoDiameter and the corner
            // radius of a regular n-gon. D*sqrt(1+tan²(π/n)) equals D/cos(π/n), the
            // corner-to-corner width when D is measured across flats. For example, n = 6 and D =
            // 10 gives tan(30°) = 0.5774 and sqrt(1.3333) = 1.1547, so (11.547 - 10) * 0.5 =
            // 0.7735. NumberOfEdges must be at least 3, because n = 2 makes tan(π/2) blow up.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("DiffRadius = ((TheoDiameter * System.Math.Sqrt(1.0 + System.Math.Tan(System.Math.PI / NumberOfEdges)*" +
                                                                    "System.Math.Tan(System.Math.PI / NumberOfEdges)))-TheoDiameter)*0.5"));
            // For NumberOfEdges 4 and D = 10: tan(45°) = 1 and sqrt(2) = 1.4142, so DiffRadius =
            // (14.142 - 10) * 0.5 = 2.071 and NewCylinder1 = 3.0 + 2.071 = 5.071. For n = 6,
            // NewCylinder1 is 3.7735.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("NewCylinder1=Cylinder1+DiffRadius"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("NewCylinder2=Cylinder2+DiffRadius"));
            // Four yellow circles follow, one for each widened cylinder at Height1 and at Height2,
            // placed about GENC. Each step also receives RMEASTYPE and the relative-measurement
            // keys.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, GENC, "NewCylinder1", "Height1", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, GENC, "NewCylinder1", "Height2", System.Drawing.Color.Yellow));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, GENC, "NewCylinder2", "Height1", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, GENC, "NewCylinder2", "Height2", System.Drawing.Color.Yellow));

            // Mode 2 previews the upper and lower limits. Mode 3 previews the points between
            // Height1 and Height2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
            //update based on mode
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, GENC, "FromAbove", System.Drawing.Color.Yellow));
            // In mode 2, FromAbove is drawn in yellow and the thickness-based lower limit in
            // green. This is the same pair of limits that ExecScanGD receives.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, GENC, "FromBelowWithThickness", System.Drawing.Color.Green));

            // Orange points are those inside NewCylinder2 and between the two limits. Mode 3 below
            // uses Height1 and Height2 as the limits instead.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, GENC, "NewCylinder2",
                                                                                                              "FromAbove", "FromBelowWithThickness", System.Drawing.Color.Orange));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectElif("MeasurementTypeOptTact == 3"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, GENC, "NewCylinder2",
                                                                                                              "Height1", "Height2", System.Drawing.Color.Orange));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // The first ExecEndif closes the mode choice and the second closes the
            // ShowOpticalParameter guard. The measured-point block after them stays inside the
            // guard for modes other than 1.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            // Measured points are drawn in green with the size and tolerances read from
            // PointSizeMP, PlusTolMP and MinusTolMP.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", System.Drawing.Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            // This closes the MeasurementTypeOptTact != 1 guard opened at the start of the draw
            // list.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());


            // The comment update ends the draw list as its own clone, so each preview pass also
            // runs the same GDCircle comment step as the selection lists.
            cmd.DefineDrawCommandsInDialog.AddRange(selComments.CloneList());
        }
    }
}
