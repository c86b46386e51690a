/*
 * Builds the complete definition of a polygon-hole measuring command on the QuataBex object passed
 * in. It creates named default values and feature records, registers them, and fetches the
 * features back by Id. It then fills the runtime command sequence, the CAD-selection steps that
 * derive helper geometry from the picked polygon, the automation steps, and the dialog drawing
 * steps. Each collection it fills is cleared first. Almost everything is linked by string Id, so
 * the Ids in records, formulas and command arguments must stay in step with each other.
 */
using System;
using System.Collections.Generic;
using CytaVik.QuataBex;
using System.Drawing;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex

{
    /// <summary>
    /// Has no fields, so the only state it produces is what Init writes into the command object it
    /// is given.
    /// </summary>
    class VWGA : IInit
    {
        /// <summary>
        /// Works in a fixed order: value and feature definitions, then AddInternalDatatypes and the
        /// lookups by Id, then the execution list, then the CAD-selection, automation and
        /// dialog-draw lists. Later sections take the objects fetched in the lookup step, so the
        /// sections cannot be reordered. A null cmd throws NullReferenceException on the first
        /// statement.
        /// </summary>
        public void Init(QuataBex cmd)
        {
            //for GA
            cmd.InternalDatatypes.Clear();
            // GA is also the Name given to the main CircleInfo with Id FeatureID further down.
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "FEATURE_TEMPLATE",
                Value = "GA.xml"
            });

            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "FEATURE_IDPREFIX",
                Value = "GA"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "CounterName",
                Value = "VWMP"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ACTIVEALIGNMENTNAME",
                Value = ""
            });
            cmd.InternalDatatypes.Add(new DataInteger
            {
                Id = "SINGLECLICK",
                Value = 4
            });
            cmd.InternalDatatypes.Add(new DataInteger
            {
                Id = "NumberOfIDs",
                Value = 1
            });


            // RMEASTYPE is passed by name, together with cmd.RelativeMeasurementKeys, to the
            // relative-measurement step and to every circle and point drawing step in the dialog.
            // It starts at 0.
            cmd.InternalDatatypes.Add(new DataInteger
            {
                Id = "RMEASTYPE",
                Value = 0
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "RELATIVEMEASUREFEATURE",
                Value = ""
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "RELATIVEMEASUREFEATUREX",
                Value = ""
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "RELATIVEMEASUREFEATUREY",
                Value = ""
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "RELATIVEMEASUREFEATUREZ",
                Value = ""
            });
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "ShowRMeas",
                Value = false
            });
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "ShowRMeasSingle",
                Value = false
            });
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "ShowRMeasMulti",
                Value = false
            });
            // AvoidanceMove chooses where the SafeDistance moves run in contact mode. With 1 they
            // run both before the hole search and after the circle measurement. With 2 they run
            // only before, with 3 only after, and with any other value not at all.
            cmd.InternalDatatypes.Add(new DataInteger
            {
                Id = "AvoidanceMove",
                Value = 1
            });
            cmd.InternalDatatypes.Add(new DataInteger
            {
                Id = "ThicknessToggle",
                Value = 1
            });
            // Used only when ThicknessChanged is true, in place of ActlThickness, to derive
            // FromBelowWithThickness.
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "TheoThickness",
                Value = 0.0
            });
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "ThicknessChanged",
                Value = false
            });
            // Gates the optical cylinder and height drawings in the dialog. Those drawings are
            // also limited to the non-contact modes.
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "ShowOpticalParameter",
                Value = false
            });
            // Gates drawing of measured points in the dialog. That drawing sits inside the
            // MeasurementTypeOptTact != 1 block, so it is never drawn in contact mode.
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "ShowMeasuredPoints",
                Value = false
            });
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "HasUserClickedOnCAD",
                Value = false
            });
            // Shared theoretical position of the helper circles VWGA_ID, VWGAPLANE_ID, ShankGA_ID
            // and AC1_ID, the points CP_ID and RP_ID, and the plane APL1. The generator formula
            // moves it along TheoVector by ActlThickness.
            cmd.InternalDatatypes.Add(new DataPoint
            {
                Id = "TheoCenterWithThickness",
                Value = new Point3()
            });
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "Symmetrical",
                Value = false
            });
            // Written only by the dialog draw formula and then read by the NewCylinder1 and
            // NewCylinder2 formulas.
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "DiffRadius",
                Value = 0.0
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "NewCylinder1",
                Value = 0.0
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "NewCylinder2",
                Value = 0.0
            });


            // Selects the measuring path. 1 runs the contact branch, 2 runs ExecScanPolygon, and 3
            // runs ExecScanPolygonNm. Any other value still reaches the final cast, through the
            // non-contact branch.
            cmd.InternalDatatypes.Add(new DataInteger
            {
                Id = "MeasurementTypeOptTact",
                Value = 1
            });

            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "MeasurementTypeDescr",
                Value = "CONTACT",
            });
            //For Opticals
            cmd.InternalDatatypes.Add(new DataString { Id = "PointCloudName", Value = "" });
            // Like the three entries after it, passed by Id to both ExecScanPolygon and
            // ExecScanPolygonNm.
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "SmoothingFactor",
                Value = 0.007
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "MaxDistBetweenPoints",
                Value = 1.0
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "MaxAvgDistance",
                Value = 0.3
            });
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "ForceComputation",
                Value = false
            });
            // Cylinder1 and Cylinder2 are not drawn directly. The dialog widens each one by
            // DiffRadius into NewCylinder1 and NewCylinder2.
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "Cylinder1",
                Value = 3.0
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "Cylinder2",
                Value = 5.0
            });
            // FromAbove is passed to ExecScanPolygon and drawn as a height offset. FromBelow only
            // feeds the FromBelowWithThickness formula. The 0.1 stored in FromBelowWithThickness
            // is overwritten by that formula whenever the generator list runs.
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "FromAbove",
                Value = 0.1
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "FromBelow",
                Value = 0.1
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "FromBelowWithThickness",
                Value = 0.1
            });
            // Height1 and Height2 are the two offsets at which each widened cylinder circle is
            // drawn. They also bound the segregated points drawn for mode 3.
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "Height1",
                Value = 2.0
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "Height2",
                Value = -2.0
            });
            // Sizes and tolerances read by CADSelectDrawMeasuredPointsCop when ShowMeasuredPoints
            // is on.
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "PointSizeMP",
                Value = 1.0
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "PlusTolMP",
                Value = 0.1
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "MinusTolMP",
                Value = 0.1
            });
            //CircleInfo - Variables for ESF data format
            cmd.InternalDatatypes.Add(new CircleInfo
            {
                Name = "GA",
                Id = "FeatureID",
                Skip = "GA_SKIP",
                ActualThickness = new DataDouble
                {
                    Id = "ZeroThickness",
                    Value = 0
                },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasDiameter = "MeasDiameter",
                StartAngle = new DataDouble
                {
                    Id = "StartAngle",
                    Value = 0
                },
                CounterClockwise = new DataBool
                {
                    Id = "CCW",
                    Value = false
                },
                Depth = new DataDouble
                {
                    Id = "ShortDepth",
                    Value = 0.3
                },
                NumberOfPoints = new DataInteger
                {
                    Id = "NumberOfPoints",
                    Value = 4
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
                Color = "Color",
                CounterOffset = new DataInteger()
                {
                    Id = "CounterOffset",
                    Value = 0
                }
            });
            // Point record that reuses TheoCenter as its position and takes TheoAxisVector, the
            // polygon orientation Id, as its vector. Its color is read from the OrientationColor
            // Id that the polygon record defines.
            cmd.InternalDatatypes.Add(new BasicPointInfo
            {
                Id = "AngleVectorID",
                Name = "TempPoint999",
                TheoCoord = "TheoCenter",
                TheoVector = "TheoAxisVector",
                Color = "OrientationColor"
            });
            // The picked polygon. NumberOfEdges defaults to 6, and the Orientation vector, Id
            // TheoAxisVector, defaults to (1,0,0). TheoOuterDiameter starts at 0.0 from new
            // double(). Later commands pass polygon.Orientation.Id and polygon.NumberOfEdges.Id,
            // so those two Ids are the names used in formulas. The record is drawable but hidden
            // from the dialog.
            cmd.InternalDatatypes.Add(new PolygonInfo
            {
                Name = "Polygon",
                Id = "PolygonFeatureID",
                Skip = "Polygon_SKIP",
                ActualThickness = new DataDouble
                {
                    Id = "ZeroThickness",
                    Value = 0
                },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasDiameter = "MeasDiameter",
                Depth = new DataDouble
                {
                    Id = "ZeroDepth",
                    Value = 0
                },
                NumberOfEdges = new DataInteger
                {
                    Id = "NumberOfEdges",
                    Value = 6
                },
                Orientation = new DataPoint
                {
                    Id = "TheoAxisVector",
                    Value = new Point3(1, 0, 0)
                },
                TheoOuterDiameter = new DataDouble
                {
                    Id = "TheoOuterDiameter",
                    Value = new double()
                },
                IsVisibleInDialog = false,
                IsDrawable = true,
                Color = "Color",
                OrientationColor = new DataColor
                {
                    Id = "OrientationColor",
                    Value = Color.Green
                },
                CounterOffset = new DataInteger()
                {
                    Id = "CounterOffset",
                    Value = 0
                }
            });
            // Circle measured by probing in contact mode and scanned in both optical modes. The
            // generator sets its point count to NumberOfEdges, so the 4 here only lasts until that
            // formula runs. VWGAPLANE_ID below declares its point count under the same Id,
            // GA_NumberOfPoints.
            cmd.InternalDatatypes.Add(new CircleInfo
                {
                    Name = "TempCircle0",
                    Id = "VWGA_ID",
                    ActualThickness = new DataDouble
                    {
                        Id = "ZeroThickness",
                        Value = 0
                    },
                    TheoCoord = "TheoCenterWithThickness",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    TheoDiameter = "TheoDiameter",
                    MeasCoord = "VWGAMeasCoord",
                    MeasVector = "VWGAMeasVector",
                    MeasDiameter = "VWGAMeasDiameter",
                    StartAngle = new DataDouble
                    {
                        Id = "StartAngle",
                        Value = 0
                    },
                    CounterClockwise = new DataBool
                    {
                        Id = "CCW",
                        Value = false
                    },
                    Depth = new DataDouble
                    {
                        Id = "ShortDepth",
                        Value = 0.3
                    },
                    NumberOfPoints = new DataInteger
                    {
                        Id = "GA_NumberOfPoints",
                        Value = 4
                    },
                    IsVisibleInDialog = false,
                    IsDrawable = false
                });
            // Receives the projection of VWGA_ID onto APL1 or APL2. Its depth Id,
            // ShortProjectedDepth, holds 0, unlike the 0.3 short depth of the circle it is
            // projected from.
            cmd.InternalDatatypes.Add(new CircleInfo
                {
                    Name = "TempCircle1",
                    Id = "VWGAPLANE_ID",
                    ActualThickness = new DataDouble
                    {
                        Id = "ZeroThickness",
                        Value = 0
                    },
                    TheoCoord = "TheoCenterWithThickness",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    TheoDiameter = "TheoDiameter",
                    MeasCoord = "VWGAPLANEMeasCoord",
                    MeasVector = "VWGAPLANEMeasVector",
                    MeasDiameter = "VWGAPLANEMeasDiameter",
                    StartAngle = new DataDouble
                    {
                        Id = "StartAngle",
                        Value = 0
                    },
                    CounterClockwise = new DataBool
                    {
                        Id = "CCW",
                        Value = false
                    },
                    Depth = new DataDouble
                    {
                        Id = "ShortProjectedDepth",
                        Value = 0
                    },
                    NumberOfPoints = new DataInteger
                    {
                        Id = "GA_NumberOfPoints",
                        Value = 4
                    },
                    IsVisibleInDialog = false,
                    IsDrawable = false
                });
            // Drawable, unlike the other helper circles. The generator places points on it and
            // copies hits 0 and 2 into AP2 and AP3. When the half edge count is even it also
            // supplies hits 1 and 3 for AP4 and AP5.
            cmd.InternalDatatypes.Add(new CircleInfo
                {
                    Name = "TempCircle2",
                    Id = "ShankGA_ID",
                    ActualThickness = new DataDouble
                    {
                        Id = "ZeroThickness",
                        Value = 0
                    },
                    TheoCoord = "TheoCenterWithThickness",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    TheoDiameter = "TheoDiameter",
                    MeasCoord = "ShankGAMeasCoord",
                    MeasVector = "ShankGAMeasVector",
                    MeasDiameter = "ShankGAMeasDiameter",
                    StartAngle = new DataDouble
                    {
                        Id = "StartAngle",
                        Value = 0
                    },
                    CounterClockwise = new DataBool
                    {
                        Id = "CCW",
                        Value = false
                    },
                    Depth = new DataDouble
                    {
                        Id = "LongDepth",
                        Value = 3.5
                    },
                    NumberOfPoints = new DataInteger
                    {
                        Id = "ShankGA_NumberOfPoints",
                        Value = 4
                    },
                    IsVisibleInDialog = false,
                    IsDrawable = true
                });
            // The short constructor is given the bare name ShankGA2, while the lookup below asks
            // for ShankGA2_ID. The initializer sets only depth and point count, reusing the Ids
            // LongDepth and ShankGA_NumberOfPoints of ShankGA_ID. In the odd half-edge case its
            // TheoDiameter is set to the polygon's TheoOuterDiameter.
            cmd.InternalDatatypes.Add(new CircleInfo("TempCircle22", "ShankGA2")
                {
                Depth = new DataDouble
                {
                    Id = "LongDepth",
                    Value = 3.5
                },
                NumberOfPoints = new DataInteger
                {
                    Id = "ShankGA_NumberOfPoints",
                    Value = 4
                },
            });
            // Circle measured in contact mode when TheoDiameter is 10 or more. Its point count of
            // 3 is replaced by the generator rule based on NumberOfEdges.
            cmd.InternalDatatypes.Add(new CircleInfo
                {
                    Name = "TempCircle3",
                    Id = "AC1_ID",
                    ActualThickness = new DataDouble
                    {
                        Id = "ZeroThickness",
                        Value = 0
                    },
                    TheoCoord = "TheoCenterWithThickness",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    TheoDiameter = "TheoDiameter",
                    MeasCoord = "AC1MeasCoord",
                    MeasVector = "AC1MeasVector",
                    MeasDiameter = "AC1MeasDiameter",
                    Depth = new DataDouble
                    {
                        Id = "LongDepth",
                        Value = 3.5
                    },
                    NumberOfPoints = new DataInteger
                    {
                        Id = "AC1_CirclePoints",
                        Value = 3
                    },
                    StartAngle = new DataDouble
                    {
                        Id = "StartAngle",
                        Value = 0
                    },
                    CounterClockwise = new DataBool
                    {
                        Id = "CCW",
                        Value = false
                    },
                    IsVisibleInDialog = false,
                    IsDrawable = false
                });
            // Target of ExecMoveCheck in the stamped-hole check, moved over
            // HOLE_CHECKDISTANCESTAMPED.
            cmd.InternalDatatypes.Add(new MeasurePointInfo
                {
                    Name = "TempPoint3",
                    Id = "CP_ID",
                    ActualThickness = new DataDouble
                    {
                        Id = "ZeroThickness",
                        Value = 0
                    },
                    TheoCoord = "TheoCenterWithThickness",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    MeasCoord = "CP_MeasCoord",
                    MeasVector = "CP_MeasVector",
                    IsVisibleInDialog = false,
                    IsDrawable = false
                });
            // The point the operator moves the jog box to when HOLE_SEARCH is 0. The generator
            // copies its theoretical position from AC1_ID.
            cmd.InternalDatatypes.Add(new MeasurePointInfo
                {
                    Name = "TempPoint4",
                    Id = "RP_ID",
                    ActualThickness = new DataDouble
                    {
                        Id = "ZeroThickness",
                        Value = 0
                    },
                    TheoCoord = "TheoCenterWithThickness",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    MeasCoord = "RP_MeasCoord",
                    MeasVector = "RP_MeasVector",
                    IsVisibleInDialog = false,
                    IsDrawable = false
                });
            // Registered under bare names, while the lookups use AP1_ID to AP5_ID. AP1 is measured
            // on its own first. AP2 with AP3, and AP4 with AP5, are measured as pairs for small
            // holes.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint5", "AP1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint6", "AP2"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint7", "AP3"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint8", "AP4"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint9", "AP5"));
            // SP1 and SP2 are written by ExecSymmetryPoint from the AP2/AP3 and AP4/AP5 pairs.
            // They anchor the X and Y alignments ALIGN6 and ALIGN7.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint10", "SP1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint11", "SP2"));
            // Plane measured in contact mode. The generator places its points around AC1_ID at
            // ShortSpacer. StartAngle and CounterClockwise are given here as plain Id strings,
            // whereas the circles carry DataDouble and DataBool objects for them.
            cmd.InternalDatatypes.Add(new PlaneInfo
                {
                    Name = "TempPlane0",
                    Id = "APL1_ID",
                    ActualThickness = new DataDouble
                    {
                        Id = "ZeroThickness",
                        Value = 0
                    },
                    TheoCoord = "TheoCenterWithThickness",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    NumberOfPoints = new DataInteger
                    {
                        Id = "APL1_NumberOfPoints",
                        Value = 3
                    },
                    StartAngle = "StartAngle",
                    CounterClockwise = "CounterClockwise",
                    MeasCoord = "MeasAPL1_Coord",
                    MeasVector = "MeasAPL1_Vector",
                    IsVisibleInDialog = false,
                    IsDrawable = false
                });
            // Unlike APL1, this plane sits at TheoCenter without the thickness shift, and its
            // point is copied from the GA feature. It is defined with ExecDefineGenericPlane only
            // when ActlThickness is nonzero, and then serves as the projection plane.
            cmd.InternalDatatypes.Add(new PlaneInfo
                {
                    Name = "TempPlane1",
                    Id = "APL2_ID",
                    ActualThickness = new DataDouble
                    {
                        Id = "ZeroThickness",
                        Value = 0
                    },
                    TheoCoord = "TheoCenter",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    NumberOfPoints = new DataInteger
                    {
                        Id = "APL2_NumberOfPoints",
                        Value = 3
                    },
                    StartAngle = "StartAngle",
                    CounterClockwise = "CounterClockwise",
                    MeasCoord = "MeasAPL2_Coord",
                    MeasVector = "MeasAPL2_Vector",
                    IsVisibleInDialog = false,
                    IsDrawable = false
                });
            //for the VARS
            cmd.InternalDatatypes.Add(new DataInteger
            {
                Id = "HOLE_SEARCH",
                Value = 1
            });
            // Together with HOLE_SEARCH just above, which picks 0 for the jog box, 1 for point
            // probing and 2 for the stamped check, these are the values declared as runtime
            // variables at the start of contact mode.
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED",
                Value = true
            });
            cmd.InternalDatatypes.Add(new DataBool
            {
                Id = "HOLE_CHECKSTAMPED",
                Value = true
            });
            // Passed by name to ExecMoveCheck toward CP_ID. SafeDistance, next, is the distance
            // used by every avoidance move.
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "HOLE_CHECKDISTANCESTAMPED",
                Value = 2.0
            });
            cmd.InternalDatatypes.Add(new DataDouble
            {
                Id = "SafeDistance",
                Value = 9.0
            });
            //for the spacers
            cmd.InternalDatatypes.Add(new DataDouble { Id = "LongSpacer", Value = 5.0 });
            // ShortSpacer places the APL1 plane points around AC1_ID. LongSpacer, just above,
            // places AP1.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortSpacer", Value = 3.0 });
            //HARDCODED
            //ALIGNMENTS
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ORIGINALCS",
                Value = "TempAlign0"
            });
            // Each ALIGN key maps to its own TempAlign name, and ORIGINALCS is saved at the start
            // and recalled at the end. ALIGN13 is used in two places, but these sit under
            // MeasurementTypeOptTact == 1 and != 1 respectively, so at most one of them runs.
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGNRMEAS",
                Value = "TempAlign100"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN1",
                Value = "TempAlign1"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN2",
                Value = "TempAlign2"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN3",
                Value = "TempAlign3"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN31",
                Value = "TempAlign31"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN32",
                Value = "TempAlign32"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN4",
                Value = "TempAlign4"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN42",
                Value = "TempAlign42"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN5",
                Value = "TempAlign5"
            });
            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN6",
                Value = "TempAlign6"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN7",
                Value = "TempAlign7"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN8",
                Value = "TempAlign8"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN9",
                Value = "TempAlign9"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN10",
                Value = "TempAlign10"
            });
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "ALIGN11",
                Value = "TempAlign11"
            });
            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN12",
                Value = "TempAlign12"
            });
            cmd.InternalDatatypes.Add(new DataString()
            {
                Id = "ALIGN13",
                Value = "TempAlign13"
            });
            // Reset to 0 right before the stamped-check move and named by the probe-missed error
            // handler. A value of 1 afterwards takes the skip branch.
            cmd.InternalDatatypes.Add(new DataInteger()
            {
                Id = "VARFINDHOLE",
                Value = 0
            });
            // Id passed to ExecComment for the not-stamped message, used instead of the operator
            // comment.
            cmd.InternalDatatypes.Add(new DataString
            {
                Id = "HOLE_T_SKIP_COMMENT",
                Value = ""
            });

            // Prehit and Retract are passed by name to each ExecSetPrehitAndRetractDiameter and to
            // the matching ExecRestorePrehitAndRetract, which follows in the same branch.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Prehit",
                Value = -1.0
            });
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "Retract",
                Value = -1.0
            });
            // With the default 0.0, every ActlThickness != 0.0 branch is skipped. Contact mode
            // then projects VWGA_ID onto the measured APL1, and the optical modes cast VWGA_ID
            // straight into the GA feature.
            cmd.InternalDatatypes.Add(new DataDouble()
            {
                Id = "ActlThickness",
                Value = 0.0
            });

            // Runs after every record above has been added and before any lookup by Id.
            cmd.AddInternalDatatypes();

            // The as casts yield null when the stored object is not of the named type. AP2 to AP5
            // were added as MeasurePointInfo and are fetched here as BasicPointInfo, while AP1
            // stays MeasurePointInfo and is cast explicitly where a BasicPointInfo is needed.
            PlaneInfo APL1 = cmd.GetBaseDatatypeFromID("APL1_ID") as PlaneInfo;
            PlaneInfo APL2 = cmd.GetBaseDatatypeFromID("APL2_ID") as PlaneInfo;
            PolygonInfo polygon = cmd.GetBaseDatatypeFromID("PolygonFeatureID") as PolygonInfo;
            // gaFeature is the GA circle with Id FeatureID. Its Id strings point at TheoCenter,
            // MeasCenter, the tolerance and dimension names, and T1 to T3. It is the only circle
            // visible in the dialog.
            CircleInfo gaFeature = cmd.GetBaseDatatypeFromID("FeatureID") as CircleInfo;
            CircleInfo VWGAFeature = cmd.GetBaseDatatypeFromID("VWGA_ID") as CircleInfo;
            CircleInfo VWGAFeature2 = cmd.GetBaseDatatypeFromID("VWGAPLANE_ID") as CircleInfo;
            CircleInfo ShortSymFeature = cmd.GetBaseDatatypeFromID("ShankGA_ID") as CircleInfo;
            CircleInfo LongSymFeature = cmd.GetBaseDatatypeFromID("ShankGA2_ID") as CircleInfo;
            CircleInfo ACFeature = cmd.GetBaseDatatypeFromID("AC1_ID") as CircleInfo;
            MeasurePointInfo RP_Point = cmd.GetBaseDatatypeFromID("RP_ID") as MeasurePointInfo;
            MeasurePointInfo AP1_Point = cmd.GetBaseDatatypeFromID("AP1_ID") as MeasurePointInfo;
            BasicPointInfo AP2_Point = cmd.GetBaseDatatypeFromID("AP2_ID") as BasicPointInfo;
            BasicPointInfo AP3_Point = cmd.GetBaseDatatypeFromID("AP3_ID") as BasicPointInfo;
            BasicPointInfo AP4_Point = cmd.GetBaseDatatypeFromID("AP4_ID") as BasicPointInfo;
            BasicPointInfo AP5_Point = cmd.GetBaseDatatypeFromID("AP5_ID") as BasicPointInfo;
            BasicPointInfo SP1_Point = cmd.GetBaseDatatypeFromID("SP1_ID") as BasicPointInfo;
            BasicPointInfo SP2_Point = cmd.GetBaseDatatypeFromID("SP2_ID") as BasicPointInfo;
            MeasurePointInfo CP_Point = cmd.GetBaseDatatypeFromID("CP_ID") as MeasurePointInfo;

            // A flat list whose ExecIf, ExecElse and ExecEndif entries nest purely by position.
            // Each added Endif closes the most recent open If, so adding or removing one shifts
            // the meaning of everything after it.
            cmd.ExecutionCommands.Clear();
            // LabelStart, LabelEnd and the ExecGotoEnd in the not-stamped branch all name
            // gaFeature.
            cmd.ExecutionCommands.Add(new ExecLabelStart(gaFeature));
            //Tact Mode: Initialize
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SEARCH"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_CHECKSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Saved under the same key that ExecRecallCS uses after all measuring and projection.
            // Every alignment created in between builds on this saved system.
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));
            //Tact Mode: Alignment Step 1
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", "TheoVector", "MeasVector"));
            // Rotates about TheoVector toward the polygon orientation vector, TheoAxisVector, so
            // the later X and Y alignments follow the polygon's rotation.
            cmd.ExecutionCommands.Add(new ExecAlignRotateAroundVectorToVector("ALIGN31", "TheoVector", polygon.Orientation.Id));
            // With a nonzero thickness, the origin is moved again to the shifted center
            // TheoCenterWithThickness.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN32", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());
            //Tact Mode: Avoidance
            cmd.ExecutionCommands.Add(
                new ExecIf("AvoidanceMove == 1",
                    "MeasurementTypeOptTact == 1"));
            // Runs only when AvoidanceMove is 1. The 2 case just after issues the same move, so
            // values 1 and 2 both move before the hole search.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(
                new ExecIf("AvoidanceMove == 2",
                    "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            //Tact Mode: Initial Point Measurement (first time using the jogbox or just moving)
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==0",
                "MeasurementTypeOptTact == 1"));
            // Runs only when HOLE_SEARCH is 0. The operator drives to RP with the jog box, and
            // ALIGN4 takes RP as its origin.
            cmd.ExecutionCommands.Add(new ExecDualArmSync());
            cmd.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(RP_Point, "Move to the center of the measured GA polygon with jogbox"));
            cmd.ExecutionCommands.Add(new ExecMoveCSToPoint("ALIGN4", RP_Point));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", null));
            cmd.ExecutionCommands.Add(new ExecEndif());
            //Tact Mode: Point Measurement
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==1",
                "MeasurementTypeOptTact == 1"));
            // Runs only when HOLE_SEARCH is 1. AP1 is probed first, and ALIGN5 is built from it
            // before the diameter decides the next step.
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP1_Point));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", AP1_Point));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", null));
            // Strict comparison: a TheoDiameter of 8 takes the two point pairs, while 10 or 12
            // takes the AC1 circle instead.
            cmd.ExecutionCommands.Add(new ExecIf("TheoDiameter < 10", false));
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter",
                "Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP2_Point));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP3_Point));
            // SP1 comes from the AP2/AP3 pair and fixes X in ALIGN6. SP2 comes from the AP4/AP5
            // pair and fixes Y in ALIGN7. Prehit and Retract are restored before the Else.
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP2_Point, AP3_Point, SP1_Point, true));
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN6", SP1_Point, "TheoVector", VectorMath.Axis2D.X));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP4_Point));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP5_Point));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP4_Point, AP5_Point, SP2_Point, true));
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN7", SP2_Point, "TheoVector", VectorMath.Axis2D.Y));
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecMeasureCircle(ACFeature));
            cmd.ExecutionCommands.Add(new ExecAlignXY("ALIGN8", ACFeature, "TheoVector"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Runs after either diameter branch and before the HOLE_SEARCH == 1 block closes.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", null));
            cmd.ExecutionCommands.Add(new ExecEndif());

            //Tact Mode: Plane Measurement
            cmd.ExecutionCommands.Add(new ExecMeasurePlane(APL1));
            // Follows the closing of the HOLE_SEARCH == 1 block, so APL1 is measured and aligned
            // for every HOLE_SEARCH value in contact mode. ALIGN9 and ALIGN10 come from the plane,
            // and ALIGN12 then moves to it.
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN9",
                "ALIGN10",
                APL1));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN12",
                                                 APL1));
            //Tact Mode: Taking safe distance into account
            cmd.ExecutionCommands.Add(new ExecMovePointBetweenPlaneAndHole(APL1,
                                                                           VWGAFeature, null));
            // Runs only when HOLE_SEARCH is 2. It comes after the plane step, whereas the jog and
            // probe searches come before it.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==2",
                "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_CHECKSTAMPED", true));
            cmd.ExecutionCommands.Add(new ExecVariable("VARFINDHOLE", 0));
            // The probe-missed handler is switched on just before the single check move toward CP
            // and switched off right after it.
            cmd.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"));
            cmd.ExecutionCommands.Add(new ExecMoveCheck(CP_Point, "HOLE_CHECKDISTANCESTAMPED"));
            cmd.ExecutionCommands.Add(new ExecOnErrorOff());
            // When the check move missed, execution is skipped and the not-stamped text is issued,
            // as an operator comment or as a plain comment. ExecGotoEnd then names gaFeature, the
            // same feature as the closing label.
            cmd.ExecutionCommands.Add(new ExecIf("VARFINDHOLE==1", true));
            cmd.ExecutionCommands.Add(new ExecSkipExecution());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", true));
            cmd.ExecutionCommands.Add(new ExecOperatorComment("Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false));
            cmd.ExecutionCommands.Add(new ExecComment("HOLE_T_SKIP_COMMENT", "Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecGotoEnd(gaFeature));
            // These three Endifs close, in order, the VARFINDHOLE check, the HOLE_CHECKSTAMPED
            // check and the HOLE_SEARCH == 2 block.
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Every HOLE_SEARCH value in contact mode reaches this measurement of VWGA_ID,
            // bracketed by a Prehit/Retract set and restore.
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecMeasureCircle(VWGAFeature));
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));
            //Atc Tact Mode
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            // Nonzero thickness: a new system is placed at TheoCenter, APL2 is defined there, and
            // VWGA_ID is projected onto APL2 into VWGAPLANE_ID. Otherwise the Else projects onto
            // the measured APL1.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN13", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(APL2));
            cmd.ExecutionCommands.Add(new ExecProjectCircleOnPlane(VWGAFeature2, APL2, VWGAFeature));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecProjectCircleOnPlane(VWGAFeature2, APL1, VWGAFeature));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1",
                "MeasurementTypeOptTact == 1"));
            // Runs only for AvoidanceMove 1 or 3, after the circle measurement. Value 2 moves only
            // before the hole search.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(
               new ExecIf("AvoidanceMove == 3",
                   "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Closes the contact-mode block opened at alignment step 1.
            cmd.ExecutionCommands.Add(new ExecEndif());
            //Atc Opt Mode
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 2", false));
            // Mode 2 scan of VWGA_ID. It takes the polygon orientation and edge-count Ids and the
            // optical settings, including FromAbove and FromBelowWithThickness.
            cmd.ExecutionCommands.Add(
              new ExecScanPolygon(
                    VWGAFeature,
                    polygon.Orientation.Id,
                    polygon.NumberOfEdges.Id,
                    "PointCloudName",
                    "SmoothingFactor",
                    "MaxDistBetweenPoints",
                    "MaxAvgDistance",
                    "ForceComputation",
                    "Cylinder1",
                    "Cylinder2",
                    "FromAbove",
                    "FromBelowWithThickness"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            //Atc Nm Mode
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 3", false));
             // Mode 3 scan with the same settings as mode 2 except the two height limits.
             cmd.ExecutionCommands.Add(
              new ExecScanPolygonNm(
                    VWGAFeature,
                    polygon.Orientation.Id,
                    polygon.NumberOfEdges.Id,
                    "PointCloudName",
                    "SmoothingFactor",
                    "MaxDistBetweenPoints",
                    "MaxAvgDistance",
                    "ForceComputation",
                    "Cylinder1",
                    "Cylinder2"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Repeats the contact-mode APL2 projection for the optical modes with nonzero
            // thickness. It has no APL1 fallback, because APL1 is measured only in contact mode.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact != 1 && ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN13", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(APL2));
            cmd.ExecutionCommands.Add(new ExecProjectCircleOnPlane(VWGAFeature2, APL2, VWGAFeature));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Returns to the system saved under ORIGINALCS before the result is cast, output and
            // dimensioned.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            //Conversions to fit the general variable in the general template
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // The source always matches where a projection happened. Contact mode projects in both
            // branches, so the GA feature takes VWGAPLANE_ID. The optical modes project only for a
            // nonzero thickness, so otherwise VWGA_ID is cast as scanned.
            cmd.ExecutionCommands.Add(new ExecConstCastCircle(gaFeature, VWGAFeature2));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecConstCastCircle(gaFeature, VWGAFeature2));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecConstCastCircle(gaFeature, VWGAFeature));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Output and dimensioning come after the cast, so they act on gaFeature once the
            // measured circle has been copied into it.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(gaFeature));
            cmd.ExecutionCommands.Add(new ExecDimension((MeasurePointInfo)gaFeature));
            cmd.ExecutionCommands.Add(new ExecLabelEnd(gaFeature));

            // Added after AddInternalDatatypes and the lookups, so it is not among the records
            // fetched by Id above.
            cmd.InternalDatatypes.Add(new StringList
            {
                Id = "FeatureProbings",
                Items = new Toolkit.Command.CommandData.SerializableList<string>()
            });


            // Interactive selection: the operator picks a polygon, highlighted in blue and green,
            // and it is then copied into the GA feature.
            cmd.CADSelectionCommands.Clear();
            cmd.CADSelectionCommands.Add(new CADSelectPolygon(polygon, "Please select n-sided polygon", Color.Blue, Color.Green));
            cmd.CADSelectionCommands.Add(new CADSelectCopyPolygon(polygon, gaFeature));

            // Named list built once. It is appended to the interactive selection commands and
            // appended again, through CloneList, to the automation commands.
            CADSelectionCommands list2 = new CADSelectionCommands(cmd, "CADSelectionGenerator");
            list2.Add(new CADSelectCopyCircle(gaFeature, ACFeature));
            // The interpolation expands ACFeature.TheoCoord, so the formula reads
            // TheoCenterWithThickness += ActlThickness * TheoVector. With thickness 1.5 and
            // TheoVector (0,0,1), the point moves by (0,0,1.5).
            list2.Add(new CADSelectFormula($"{ACFeature.TheoCoord} += ActlThickness * TheoVector"));
            // AC1_ID is copied after the thickness formula has run, into both shank circles and
            // both VWGA circles.
            list2.Add(new CADSelectCopyCircle(ACFeature, ShortSymFeature));
            list2.Add(new CADSelectCopyCircle(ACFeature, LongSymFeature));
            list2.Add(new CADSelectCopyCircle(ACFeature, VWGAFeature));
            list2.Add(new CADSelectCopyCircle(ACFeature, VWGAFeature2));
            // APL1 and RP take their point from AC1_ID, while APL2 takes it from the GA feature,
            // matching the unshifted TheoCenter that APL2 declares.
            list2.Add(new CADSelectCopyPoint(ACFeature, APL1, false));
            list2.Add(new CADSelectCopyPoint(gaFeature, APL2, false));
            list2.Add(new CADSelectCopyPoint(ACFeature, RP_Point, false));
            // AP1 is placed around AC1_ID at LongSpacer, oriented by the polygon axis vector.
            list2.Add(new CADSelectGPointAroundCircle(ACFeature, (BasicPointInfo)AP1_Point, "LongSpacer",
                                                 polygon.Orientation.Id));
            // Hits 0 and 2 of the ShankGA_ID points become AP2 and AP3.
            list2.Add(new CADSelectGPointsCircle(ShortSymFeature, polygon.Orientation.Id));
            list2.Add(new CADSelectGCopyHitToPoint(ShortSymFeature, 0, AP2_Point));
            list2.Add(new CADSelectGCopyHitToPoint(ShortSymFeature, 2, AP3_Point));
            // Integer arithmetic on the edge count. A hexagon gives 6/2=3 and 3%2=1, so AP4 and
            // AP5 come from ShankGA2_ID sized to TheoOuterDiameter. A square gives 4/2=2 and
            // 2%2=0, so they are hits 1 and 3 of ShankGA_ID. An octagon gives 8/2=4 and 4%2=0, the
            // square case.
            list2.Add(new CADSelectIf("NumberOfEdges / 2 % 2 == 1"));
            list2.Add(new CADSelectFormula("ShankGA2_ID.TheoDiameter = PolygonFeatureID.TheoOuterDiameter"));
            list2.Add(new CADSelectGPointsCircle(LongSymFeature, polygon.Orientation.Id));
            list2.Add(new CADSelectGCopyHitToPoint(LongSymFeature, 1, AP4_Point));
            list2.Add(new CADSelectGCopyHitToPoint(LongSymFeature, 3, AP5_Point));
            list2.Add(new CADSelectElse());
            list2.Add(new CADSelectGCopyHitToPoint(ShortSymFeature, 1, AP4_Point));
            list2.Add(new CADSelectGCopyHitToPoint(ShortSymFeature, 3, AP5_Point));
            list2.Add(new CADSelectEndif());
            // Places the APL1 points around AC1_ID at ShortSpacer. The next formula gives VWGA_ID
            // one point per edge, for example 6 for a hexagon.
            list2.Add(new CADSelectGPlanePointsAroundCircle(ACFeature, APL1, "ShortSpacer", polygon.Orientation.Id));
            list2.Add(new CADSelectFormula("VWGA_ID.NumberOfPoints = NumberOfEdges"));
            list2.Add(new CADSelectGPointsCircle(VWGAFeature, polygon.Orientation.Id));
            // Integer division: a hexagon yields 3 circle points. When n/2 is below 3, as for a
            // square, one point per edge is taken instead.
            list2.Add(new CADSelectIf("NumberOfEdges / 2 < 3"));
            // Other cases: a pentagon gives 5/2=2, below 3, so it keeps 5 points, while an octagon
            // gives 8/2=4 and takes 4 points.
            list2.Add(new CADSelectFormula("AC1_ID.NumberOfPoints = NumberOfEdges"));
            list2.Add(new CADSelectElse());
            list2.Add(new CADSelectFormula("AC1_ID.NumberOfPoints = NumberOfEdges/2"));
            list2.Add(new CADSelectEndif());
            list2.Add(new CADSelectGPointsCircle(ACFeature, polygon.Orientation.Id));
            // Applied to AP1, RP, AP2 to AP5 and APL1. The symmetry points and the circles are not
            // in this call.
            list2.Add(new CADSelectCopyTheoToMeas(AP1_Point, RP_Point, AP2_Point, AP3_Point,
                                                 AP4_Point, AP5_Point, APL1));
            // With ThicknessChanged false, ActlThickness 1.5 and FromBelow 0.1, the result is 1.4.
            // With the default thickness of 0 it is -0.1.
            list2.Add(new CADSelectIf("ThicknessChanged"));
            list2.Add(new CADSelectFormula("FromBelowWithThickness=TheoThickness-FromBelow"));
            list2.Add(new CADSelectElse());
            list2.Add(new CADSelectFormula("FromBelowWithThickness=ActlThickness-FromBelow"));
            list2.Add(new CADSelectEndif());
            // Debug dump of the generated points, circles and APL1.
            list2.Add(new CADSelectDebug("VWGA", 
                new BaseDatatype[] { RP_Point, AP1_Point, AP2_Point, AP3_Point, AP4_Point, 
                    AP5_Point, SP1_Point, SP2_Point, gaFeature, ACFeature, VWGAFeature,
                    ShortSymFeature, LongSymFeature, VWGAFeature, VWGAFeature2, APL1 }));
            cmd.CADSelectionCommands.AddRange(list2);

            CADSelectionCommands list3 = new CADSelectionCommands(cmd, "UpdateCommentsList");
            // Passes gaFeature's T3 Id string, which is T3, to the comment update.
            list3.Add(new CADSelectUpdateCommentMP(gaFeature, gaFeature.T3, true));
            cmd.CADSelectionCommands.AddRange(list3);


            // Automation has no polygon pick or polygon copy. It applies CADSelectTheoToMeas to
            // the polygon and computes its edges into the GA feature, then appends the generator
            // and comment lists again.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationCommands.Add(new CADSelectTheoToMeas(polygon));
            cmd.CADSelectionAutomationCommands.Add(new CADSelectPolygonCalculateEdges(polygon,gaFeature));
            cmd.CADSelectionAutomationCommands.AddRange(list2.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(list3.CloneList());

            // Both update lists are cleared and left empty.
            cmd.CADSelectionAutomationUpdateCommands.Clear();
            cmd.DefineVersionUpdateCommands.Clear();

            cmd.DefineDrawCommandsInDialog.Clear();

            // Outer block for non-contact modes. The next If nests the optical drawings under
            // ShowOpticalParameter, and the measured-points block later sits inside the same outer
            // block.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
            // Since sqrt(1 + tan²(π/n)) is 1/cos(π/n), taking TheoDiameter as the inscribed
            // diameter makes the first product the circumscribed diameter, and DiffRadius half
            // their difference. Hexagon with D=10: tan(30°)²≈0.3333, sqrt(1.3333)≈1.1547,
            // (11.547−10)×0.5≈0.7735.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("DiffRadius = ((TheoDiameter * System.Math.Sqrt(1.0 + System.Math.Tan(System.Math.PI / NumberOfEdges)*System.Math.Tan(System.Math.PI / NumberOfEdges)))-TheoDiameter)*0.5"));
            // With the defaults and that hexagon, NewCylinder1 ≈ 3.7735 and NewCylinder2 ≈ 5.7735.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("NewCylinder1=Cylinder1+DiffRadius"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("NewCylinder2=Cylinder2+DiffRadius"));

            // Four yellow circles, one for each widened cylinder at each of Height1 and Height2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, VWGAFeature, "NewCylinder1", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, VWGAFeature, "NewCylinder1", "Height2", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, VWGAFeature, "NewCylinder2", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, VWGAFeature, "NewCylinder2", "Height2", Color.Yellow));

            // Mode 2 draws the FromAbove and FromBelowWithThickness offsets and the segregated
            // points between them. Mode 3 draws the segregated points between Height1 and Height2.
            // Both use NewCylinder2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, VWGAFeature, "FromAbove", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, VWGAFeature, "FromBelowWithThickness", Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, VWGAFeature, "NewCylinder2", "FromAbove", "FromBelowWithThickness", Color.Orange));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectElif("MeasurementTypeOptTact == 3"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, VWGAFeature, "NewCylinder2", "Height1", "Height2", Color.Orange));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // Closes the ShowOpticalParameter block, so the measured-points drawing after it
            // depends only on the mode and its own flag.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // The comment update list is appended outside every If, so it runs in all modes.
            cmd.DefineDrawCommandsInDialog.AddRange(list3.CloneList());
        }
    }
}
