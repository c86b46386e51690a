/*
 * Configures a QuataBex command to measure one circle feature, working entirely through the
 * command's named variables. It fills InternalDatatypes with settings and with circle, plane, line
 * and point descriptors whose string properties name further variables, registers them, and looks
 * the descriptors up by id. It then builds ExecutionCommands, a flat list whose If, Else and Endif
 * entries nest like a script: a contact branch that aligns, finds the hole, probes a plane and
 * points and constructs the circle, plus two scan branches. Last, it fills the CAD selection lists
 * that compute the nominal geometry, and the dialog drawing commands.
 */
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using static CytaVik.QuataBex.VectorMath;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Has no fields; all configuration is written into the command handed to Init.
    /// </summary>
    class VWCB : IInit
    {
        #region IInit Members

        /// <summary>
        /// Each list it fills is cleared before filling, so a second call on the same command
        /// rebuilds the setup instead of appending to it. The id lookups follow registration, and
        /// the execution and CAD lists are built from the looked-up descriptors. Those lists refer
        /// to variables by the names stored in the descriptors' string properties.
        /// </summary>
        public void Init(QuataBex cmd)
        {
            // After the clear, each Add below declares one variable by Id with its starting value.
            // Later commands and formula strings reach these variables only through those Id
            // strings, so renaming one means changing every string that mentions it.
            cmd.InternalDatatypes.Clear();

            // The template file name, id prefix and counter name are only set here; no command
            // built in this method reads them.
            cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_TEMPLATE", Value = "CB.xml" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_IDPREFIX", Value = "CB" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "CounterName", Value = "VWMP" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ACTIVEALIGNMENTNAME", Value = string.Empty });

            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK", Value = 5 });     // If > 0 double click sequence will be skipped 'SINGLECLICK' times.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "NumberOfIDs", Value = 1 });     // Default is one, if set to > 1, new loops are generated. the ID is incremented by 1.

            cmd.InternalDatatypes.Add(new DataInteger() { Id = "RMEASTYPE", Value = 0 });               //indicate the relative measured type (0 = no;  1 = pt; 2 = dt; 3 = line; 4 = cone; 5 = cylinder; 6 = sphere; 7 = circle; 8 = plane)
            // These four names and RMEASTYPE are passed by name to every ellipse and
            // segregated-point draw command in the dialog section. RMEASTYPE also goes to
            // ExecRMeas2 at the start of execution.
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATURE", Value = string.Empty });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREX", Value = string.Empty });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREY", Value = string.Empty });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREZ", Value = string.Empty });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeas", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeasSingle", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeasMulti", Value = false });

            // Traced through the execution list: value 1 adds a SafeDistance move both before the
            // hole search and after the final probe, 2 only the one before, and 3 only the one
            // after. Every one of these tests also requires MeasurementTypeOptTact == 1.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "AvoidanceMove", Value = 1 });       // "move to the safe distance? yes or no.", value starts from 1, with option: 1 - „YES“ 2 - „NO" 3 - „Partial“
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "ThicknessToggle", Value = 1 });     // Can be either at actl (1) or theo (2)
            cmd.InternalDatatypes.Add(new DataBool() { Id = "Symmetrical", Value = false });        // The cirlce is symmetrical or not
            // Both of these flags are tested only inside the dialog block that requires
            // MeasurementTypeOptTact != 1. With the contact default, neither the ellipses nor the
            // measured points are drawn, whatever the flags hold.
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowOpticalParameter", Value = false });       // If set to true, the optical parameter is shown
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowMeasuredPoints", Value = false });     // If set to true, the measured point are set ot be graphically represented within the tolerance fields

            // Read only by the CAD formula for FromBelowWithThickness, and only when
            // ThicknessChanged is true; otherwise ActlThickness takes its place.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "TheoThickness", Value = 0.0 });    // This is the heigth in mm of the temp plane where the MP is taken, based on the theo thickness
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ThicknessChanged", Value = false });        // FLAG - is set to true in the UserDialog class when the thickness entry is changed

            cmd.InternalDatatypes.Add(new DataBool() { Id = "HasUserClickedOnCAD", Value = false });

            //ABILYTY TO CHANGE TOLERANCES SCREEN
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "MeasurementTypeOptTact", Value = 1 });  // Tactil (1) or Scanning (2) or Scanning with no Mast (3)
            // MeasurementTypeOptTact picks the branch throughout: 1 gates the contact execution
            // block and the constructed circle, 2 and 3 each gate one scan command, and any value
            // other than 1 enables the dialog drawing. The CONTACT text matches its default of 1.
            cmd.InternalDatatypes.Add(new DataString() { Id = "MeasurementTypeDescr", Value = "CONTACT" });         // Used just to show it to the user
            // This name and the next three values, together with ForceComputation and both
            // cylinders, are passed by name to both scan commands. FromAbove and
            // FromBelowWithThickness go only to the command run for value 2.
            cmd.InternalDatatypes.Add(new DataString() { Id = "PointCloudName", Value = "" });                      // Used to enter the point cloud name
            // Written with 1000.0 so the division is done in double and yields 0.007; 7 / 1000 in
            // integers would give 0.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SmoothingFactor", Value = 7 / 1000.0 });                      // Used to enter the Smooth
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MaxDistBetweenPoints", Value = 1.0 });                     // Used to enter the Point Density
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MaxAvgDistance", Value = 0.3 });                       // Used to enter Noise Removal
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ForceComputation", Value = false });
            // In the dialog, each cylinder is drawn at Height1 and at Height2, giving four
            // ellipses in all. Cylinder2 also bounds the segregated points drawn in both scan
            // modes.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder1", Value = 3.0 });                         // smaller cylinder to find the Actl CB
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Cylinder2", Value = 5.0 });                         // Bigger cylinder to find the Actl CB
            // FromAbove and FromBelowWithThickness bound the value-2 scan and its drawing; value 3
            // draws between Height1 and Height2 instead.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromAbove", Value = 0.1 });                         // Cylinder 2 from Above
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromBelow", Value = 0.1 });                         // Cylinder 2 from Below
            // 0.1 is only a start value. The CAD generator overwrites it with TheoThickness -
            // FromBelow when ThicknessChanged is set, and with ActlThickness - FromBelow
            // otherwise. With ActlThickness at its default 0 and FromBelow 0.1, that gives -0.1;
            // with TheoThickness 1.5 and the flag set, it gives 1.4.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromBelowWithThickness", Value = 0.1 });                         // Cylinder 2 from Below
            // Height1 and Height2 sit 2.0 on either side of zero. Each dialog ellipse pairs one of
            // them with a cylinder, and value 3 uses both as the band for the drawn points.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height1", Value = 2.0 });                           // Heith 1
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height2", Value = -2.0 });                          // Heith 2
            // These three are passed together to the measured-point drawing, which runs only when
            // ShowMeasuredPoints is true and the mode is not contact.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "PointSizeMP", Value = 1.0 });                       // PointSizeMP
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "PlusTolMP", Value = 0.1 });                         // PlusTolMP
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusTolMP", Value = 0.1 });                        // MinusTolMP

            // Main circle, looked up as FeatureID. Its string properties name variables rather
            // than hold values, so TheoVector here means the variable TheoVector that the CAD
            // formulas read. It bounds the execution list with its start and end labels, is the
            // circle picked in CAD, receives the result in every mode, and goes to output and
            // dimensioning. Its depth id ShortDepth is the name the CAD formulas use to offset AP6
            // to AP9.
            cmd.InternalDatatypes.Add(new CircleInfo()
            {
                Name = "CB",
                Id = "FeatureID",
                Skip = "CB_SKIP",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasDiameter = "MeasDiameter",
                StartAngle = new DataDouble() { Id = "StartAngle", Value = 0.0 },  // default value
                CounterClockwise = new DataBool() { Id = "CCW", Value = true },  // default value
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
                Color = "CBColor",
                CounterOffset = new DataInteger() { Id = "CounterOffset", Value = 0 }
            });

            // Registered under PlaneVectorID and read back into a local named TempTheoPinVector.
            // That local holds this point descriptor, while the string TempTheoPinVector in the
            // commands names the vector variable its TheoVector refers to. Its coordinate name
            // TheoCenter is shared with the main circle.
            cmd.InternalDatatypes.Add(new MeasurePointInfo()
            {
                Name = "TempPoint100",
                Id = "PlaneVectorID",
                TheoCoord = "TheoCenter",
                TheoVector = "TempTheoPinVector",
                MeasCoord = "MeasCenterTempPoint100",
                MeasVector = "MeasVectorTempPoint100",
                Color = "ColorAPNT100",
            });
            // Set by the CAD generator as TheoCenter + ThicknessOffset. It is the theoretical
            // coordinate named by TempPlane0 and by the AC1_ID circle. The contact branch moves
            // its coordinate system here before the pin alignment.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "TheoCenterWithThickness", Value = new Point3() });
            // Filled by CADSelectParameterPlaneVector, which carries the message Plane vector not
            // found. TempTheoPinVector is then computed from it together with TheoVector.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "TheoPinVector", Value = new Point3() });

            // Scratch vectors for the thickness shift. The CAD formulas set ThicknessOffset to
            // TempThicknessVector times ActlThickness, and only afterwards flip
            // TempThicknessVector.
            cmd.InternalDatatypes.Add(new DataPoint { Id = "TempThicknessVector", Value = new Point3() });
            cmd.InternalDatatypes.Add(new DataPoint { Id = "ThicknessOffset", Value = new Point3() });

            //MVPs help points
            //Plane 1
            //Temp Plane Circle
            cmd.InternalDatatypes.Add(new CircleInfo("TempCircle0", "CIR0")
            {
                Name = "TempCircle0",
                Id = "VWCB_ID",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                TheoCoord = "TheoTempCircle0Coord",
                TheoVector = "TheoTempCircle0Vector",
                ReportVector = "TheoTempCircle0Vector",
                TheoDiameter = "TheoTempCircle0Diameter",
                MeasCoord = "MeasTempCircle0Coord",
                MeasVector = "MeasTempCircle0Vector",
                MeasDiameter = "MeasTempCircle0Diameter",
                StartAngle = new DataDouble() { Id = "StartAngle", Value = 0.0 },
                CounterClockwise = new DataBool() { Id = "CCW", Value = true },
                Depth = new DataDouble() { Id = "ShortDepth", Value = 0.3 },
                NumberOfPoints = new DataInteger() { Id = "CB_NumberOfPoints", Value = 4 },
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // Temporary circle VWCBPLANE_ID. In contact mode it is the best-fit circle of four
            // points projected onto TempPlane1, and FeatureID is projected from it. Its depth id
            // ShortProjectedDepth starts at 0.0. In CAD it is copied from ShankCB_ID, its vector
            // variable TheoTempCircle1Vector is set to TheoReportVector, and its nominal is copied
            // to measured.
            cmd.InternalDatatypes.Add(new CircleInfo("TempCircle1", "CIR1")
            {
                Name = "TempCircle1",
                Id = "VWCBPLANE_ID",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                TheoCoord = "TheoTempCircle1Coord",
                TheoVector = "TheoTempCircle1Vector",
                ReportVector = "TheoTempCircle1Vector",
                TheoDiameter = "TheoTempCircle1Diameter",
                MeasCoord = "MeasTempCircle1Coord",
                MeasVector = "MeasTempCircle1Vector",
                MeasDiameter = "MeasTempCircle1Diameter",
                StartAngle = new DataDouble() { Id = "StartAngle", Value = 0.0 },
                CounterClockwise = new DataBool() { Id = "CCW", Value = true },
                Depth = new DataDouble() { Id = "ShortProjectedDepth", Value = 0.0 },
                NumberOfPoints = new DataInteger() { Id = "CB_NumberOfPoints", Value = 4 },
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            // Intermediate circle: the CAD generator copies FeatureID into it, then copies it into
            // VWCB_ID and VWCBPLANE_ID. It is the only temporary circle with IsDrawable true.
            cmd.InternalDatatypes.Add(new CircleInfo("TempCircle2", "CIR2")
            {
                Name = "TempCircle2",
                Id = "ShankCB_ID",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                TheoCoord = "TheoTempCircle2Coord",
                TheoVector = "TheoTempCircle2Vector",
                ReportVector = "TheoTempCircle2Vector",
                TheoDiameter = "TheoTempCircle2Diameter",
                MeasCoord = "MeasTempCircle2Coord",
                MeasVector = "MeasTempCircle2Vector",
                MeasDiameter = "MeasTempCircle2Diameter",
                StartAngle = new DataDouble() { Id = "StartAngle", Value = 0.0 },  // default value
                CounterClockwise = new DataBool() { Id = "CCW", Value = true },  // default value
                Depth = new DataDouble() { Id = "ShortDepth", Value = 0.3 },
                NumberOfPoints = new DataInteger() { Id = "CB_NumberOfPoints", Value = 4 },
                IsVisibleInDialog = false,
                IsDrawable = true
            });

            //ABILYTY TO CHANGE TOLERANCES SCREEN
            cmd.InternalDatatypes.Add(new CircleInfo("TempCircle3", "CIR3")
            {
                Name = "TempCircle3",
                Id = "AC1_ID",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },
                TheoCoord = "TheoCenterWithThickness",    //TheoCenter | TheoCenterWithThickness
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasTempCircle3Coord",
                MeasVector = "MeasTempCircle3Vector",
                MeasDiameter = "MeasTempCircle3Diameter",
                Depth = new DataDouble() { Id = "TempLongDepth", Value = 0.0 },
                NumberOfPoints = new DataInteger() { Id = "AC1_CirclePoints", Value = 4 },
                StartAngle = new DataDouble() { Id = "StartAngle", Value = 0.0 },
                CounterClockwise = new DataBool() { Id = "CCW", Value = true },
                IsVisibleInDialog = false,
                IsDrawable = false
            }); //Center , utiliza a point , third circle to create points around but the measured points will be around the nominal coordinate

            // Point descriptors are created from a name and a short code, and the lookups below
            // use each code with an _ID suffix, so AP1 is found as AP1_ID. AP1 to AP9 are probed
            // in the contact branch and CP is used in the move check. The others hold generated,
            // copied or constructed positions.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint3", "RP"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint4", "CP"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint5", "AP1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint6", "AP2"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint7", "AP3"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint8", "AP4"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint9", "AP5"));
            // SP1 and SP2 receive the symmetry points of the pairs AP2/AP3 and AP4/AP5. They then
            // drive the X and Y axis alignments.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint10", "SP1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint11", "SP2"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint12", "AP6"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint13", "AP7"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint14", "AP8"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint15", "AP9"));
            // AP14 to AP20 serve the contact construction. AP17 to AP20 are AP6 to AP9 projected
            // onto TempPlane1, AP14 is cast from the fitted circle, and AP16 is the line-plane
            // intersection. AP15 is only given AP17's position in CAD.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint20", "AP14"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint21", "AP15"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint22", "AP16"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint23", "AP17"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint24", "AP18"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint25", "AP19"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint26", "AP20"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint27", "AP21"));
            // AP22 to AP74 are CAD helpers: copies of generated circle and plane hits, and their
            // intersections with TempPlane0.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint28", "AP22"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint29", "AP32"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint30", "AP42"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint31", "AP52"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint32", "AP61"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint33", "AP62"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint34", "AP63"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint35", "AP64"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint36", "AP72"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint37", "AP73"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint38", "AP74"));

            //not visible Planes
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane0", "PLN0")
            {
                Name = "TempPlane0",
                Id = "APL1_ID",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },

                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TempPlane0Vector",
                ReportVector = "TempPlane0Vector",
                NumberOfPoints = new DataInteger() { Id = "APL1_NumberOfPoints", Value = 3 },
                StartAngle = "StartAngle",
                CounterClockwise = "CounterClockwise",

                MeasCoord = "MeasAPL0_Coord",
                MeasVector = "MeasPinVector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // Nominal plane APL2 runs through TheoCenter with normal TheoReportVector, and is
            // copied to measured in CAD. In contact mode it is defined generically, AP6 to AP9 are
            // projected onto it, and APL3 is built parallel to it.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane1", "PLN1")
            {
                Name = "TempPlane1",
                Id = "APL2_ID",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },

                TheoCoord = "TempPlane1Coord",
                TheoVector = "TempPlane1Vector",
                ReportVector = "TempPlane1ReportVector",
                NumberOfPoints = new DataInteger() { Id = "APL2_NumberOfPoints", Value = 3 },
                StartAngle = "StartAngle",
                CounterClockwise = "CounterClockwise",

                MeasCoord = "MeasAPL2_Coord",
                MeasVector = "MeasAPL2_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // APL3 gets its nominal when the CAD generator copies FeatureID's position into it and
            // sets its vector to TheoReportVector. In contact mode it is rebuilt through AP16
            // parallel to APL2, and FeatureID is projected onto it.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane2", "PLN2")
            {
                Name = "TempPlane2",
                Id = "APL3_ID",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },

                TheoCoord = "TempPlane2Coord",
                TheoVector = "TempPlane2Vector",
                ReportVector = "TempPlane2ReportVector",

                MeasCoord = "MeasAPL3_Coord",
                MeasVector = "MeasAPL3_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // APL4 names TheoCenter and TheoReportVector directly. In contact mode it is defined
            // generically after the last probes, and line ALI1 is intersected with it to give
            // AP16.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane3", "PLN3")
            {
                Name = "TempPlane3",
                Id = "APL4_ID",
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0.0 },

                TheoCoord = "TheoCenter",
                TheoVector = "TheoReportVector",
                ReportVector = "TheoReportVector",

                MeasCoord = "MeasAPL4_Coord",
                MeasVector = "MeasAPL4_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            //Lines
            cmd.InternalDatatypes.Add(new LineInfo("TempLine1", "LIN1")
            {
                Name = "TempLine1",
                Id = "ALI1_ID",
                TheoCoord = "TempLine1Coord",
                TheoVector = "TempLine1Vector",
                ReportVector = "TempLine1ReportVector",
                TheoSurfaceVector = "TempALI1_SurfaceVector",
                MeasSurfaceVector = "MeasALI1_SurfaceVector",
                MeasCoord = "MeasALI1_Coord",
                MeasVector = "MeasALI1_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            // ALI2 to ALI9 are CAD helper lines. Each starts at a generated point, takes
            // TheoVector as both its theoretical and measured direction, and is intersected with
            // TempPlane0 to place a probe or plane point. ALI1 is the only line used in execution,
            // where it is cast from AP14.
            cmd.InternalDatatypes.Add(new LineInfo("TempLine2", "LIN2")
            {
                Name = "TempLine2",
                Id = "ALI2_ID",
                TheoCoord = "TempLine2Coord",
                TheoVector = "TempLine2Vector",
                ReportVector = "TempLine2ReportVector",
                TheoSurfaceVector = "TempALI2_SurfaceVector",
                MeasSurfaceVector = "MeasALI2_SurfaceVector",
                MeasCoord = "MeasALI2_Coord",
                MeasVector = "MeasALI2_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            cmd.InternalDatatypes.Add(new LineInfo("TempLine3", "LIN3")
            {
                Name = "TempLine3",
                Id = "ALI3_ID",
                TheoCoord = "TempLine3Coord",
                TheoVector = "TempLine3Vector",
                ReportVector = "TempLine3ReportVector",
                TheoSurfaceVector = "TempALI3_SurfaceVector",
                MeasSurfaceVector = "MeasALI3_SurfaceVector",
                MeasCoord = "MeasALI3_Coord",
                MeasVector = "MeasALI3_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            cmd.InternalDatatypes.Add(new LineInfo("TempLine4", "LIN4")
            {
                Name = "TempLine4",
                Id = "ALI4_ID",
                TheoCoord = "TempLine4Coord",
                TheoVector = "TempLine4Vector",
                ReportVector = "TempLine4ReportVector",
                TheoSurfaceVector = "TempALI4_SurfaceVector",
                MeasSurfaceVector = "MeasALI4_SurfaceVector",
                MeasCoord = "MeasALI4_Coord",
                MeasVector = "MeasALI4_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            cmd.InternalDatatypes.Add(new LineInfo("TempLine5", "LIN5")
            {
                Name = "TempLine5",
                Id = "ALI5_ID",
                TheoCoord = "TempLine5Coord",
                TheoVector = "TempLine5Vector",
                ReportVector = "TempLine5ReportVector",
                TheoSurfaceVector = "TempALI5_SurfaceVector",
                MeasSurfaceVector = "MeasALI5_SurfaceVector",
                MeasCoord = "MeasALI5_Coord",
                MeasVector = "MeasALI5_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            cmd.InternalDatatypes.Add(new LineInfo("TempLine6", "LIN6")
            {
                Name = "TempLine6",
                Id = "ALI6_ID",
                TheoCoord = "TempLine6Coord",
                TheoVector = "TempLine6Vector",
                ReportVector = "TempLine6ReportVector",
                TheoSurfaceVector = "TempALI6_SurfaceVector",
                MeasSurfaceVector = "MeasALI6_SurfaceVector",
                MeasCoord = "MeasALI6_Coord",
                MeasVector = "MeasALI6_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            cmd.InternalDatatypes.Add(new LineInfo("TempLine7", "LIN7")
            {
                Name = "TempLine7",
                Id = "ALI7_ID",
                TheoCoord = "TempLine7Coord",
                TheoVector = "TempLine7Vector",
                ReportVector = "TempLine7ReportVector",
                TheoSurfaceVector = "TempALI7_SurfaceVector",
                MeasSurfaceVector = "MeasALI7_SurfaceVector",
                MeasCoord = "MeasALI7_Coord",
                MeasVector = "MeasALI7_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            cmd.InternalDatatypes.Add(new LineInfo("TempLine8", "LIN8")
            {
                Name = "TempLine8",
                Id = "ALI8_ID",
                TheoCoord = "TempLine8Coord",
                TheoVector = "TempLine8Vector",
                ReportVector = "TempLine8ReportVector",
                TheoSurfaceVector = "TempALI8_SurfaceVector",
                MeasSurfaceVector = "MeasALI8_SurfaceVector",
                MeasCoord = "MeasALI8_Coord",
                MeasVector = "MeasALI8_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });
            cmd.InternalDatatypes.Add(new LineInfo("TempLine9", "LIN9")
            {
                Name = "TempLine9",
                Id = "ALI9_ID",
                TheoCoord = "TempLine9Coord",
                TheoVector = "TempLine9Vector",
                ReportVector = "TempLine9ReportVector",
                TheoSurfaceVector = "TempALI9_SurfaceVector",
                MeasSurfaceVector = "MeasALI9_SurfaceVector",
                MeasCoord = "MeasALI9_Coord",
                MeasVector = "MeasALI9_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            //add to find holes
            cmd.InternalDatatypes.Add(new DataInteger { Id = "HOLE_SEARCH", Value = 1 });    //default is no search (0), search hole with touch (1), search hole with check (2), Stmp (3)
            // HOLE_SEARCH, declared just above, is tested in three places. 0 moves to the hole
            // with the jogbox, 1 probes AP1 and the four symmetric points before the plane, and 2
            // runs the stamped check after the plane; with 3, none of these blocks runs. The two
            // flags here matter only for value 2.
            cmd.InternalDatatypes.Add(new DataBool { Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", Value = true });
            cmd.InternalDatatypes.Add(new DataBool { Id = "HOLE_CHECKSTAMPED", Value = true });
            // Passed by name to ExecMoveCheck for CP in the HOLE_SEARCH 2 block.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "HOLE_CHECKDISTANCESTAMPED", Value = 2.0 });
            // Distance used by the avoidance moves that AvoidanceMove selects.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SafeDistance", Value = 9.0 });
            // LongSpacer places AP61 around AC1_ID, and ShortSpacer places TempPlane0's three
            // points around the same circle.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "LongSpacer", Value = 5.0 });       //orthogonal points
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShortSpacer", Value = 3.0 });     //symetrial mid points

            //tolerance for align RMeas
            cmd.InternalDatatypes.Add(new DataString { Id = "ORIGINALCS", Value = "TempAlign0" });
            // Each ALIGN key maps to a coordinate system name; the execution commands take the
            // key, and each alignment step writes its own. ORIGINALCS is written by ExecCopyCS
            // before the first alignment and read back by ExecRecallCS after the scan blocks.
            // ALIGNRMEAS goes to ExecRMeas2.
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN1", Value = "TempAlign1" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN2", Value = "TempAlign2" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN3", Value = "TempAlign3" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN4", Value = "TempAlign4" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN42", Value = "TempAlign42" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN5", Value = "TempAlign5" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN6", Value = "TempAlign6" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN7", Value = "TempAlign7" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN8", Value = "TempAlign8" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN9", Value = "TempAlign9" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN10", Value = "TempAlign10" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN11", Value = "TempAlign11" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN12", Value = "TempAlign12" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN13", Value = "TempAlign13" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN14", Value = "TempAlign14" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN15", Value = "TempAlign15" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN16", Value = "TempAlign16" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN17", Value = "TempAlign17" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN18", Value = "TempAlign18" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN19", Value = "TempAlign19" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN20", Value = "TempAlign20" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN21", Value = "TempAlign21" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN22", Value = "TempAlign22" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN23", Value = "TempAlign23" });  //measured pinvector align
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN24", Value = "TempAlign24" });  //measured pinvector align
            // POINT1 is passed to ExecConstCastLine together with AP14 to build ALI1.
            cmd.InternalDatatypes.Add(new DataString { Id = "POINT1", Value = "TempPoint250" });
            // The execution list resets this to 0 right before the stamped check and tests it only
            // after the error handler is turned off. This ordering means only a value set during
            // that check reaches the test.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "VARFINDHOLE", Value = 0 });    // "Temporarily used varible", init to 0
            // Its name is passed to ExecComment as the variable for the skip text used when no
            // operator message is shown.
            cmd.InternalDatatypes.Add(new DataString() { Id = "HOLE_T_SKIP_COMMENT", Value = string.Empty });

            //add for safedistance
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Prehit", Value = -1.0 });
            // Prehit and Retract are storage named by both ExecSetPrehitAndRetractDiameter and
            // ExecRestorePrehitAndRetract. Each set in the contact branch is followed by a restore
            // using the same two names.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Retract", Value = -1.0 });
            // In CAD, this scales the thickness offset; unless ThicknessChanged is set, it also
            // feeds FromBelowWithThickness.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ActlThickness", Value = 0 });
            // CAD shifts AP2 to AP5 back along TheoVector by LongDepth, while AP6 to AP9 use
            // ShortDepth; both start at 0.3.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "LongDepth", Value = 0.3 });

            // Comes after every descriptor and variable above, and before the id lookups below.
            cmd.AddInternalDatatypes();

            //Planes  
            PlaneInfo APL1 = cmd.GetBaseDatatypeFromID("APL1_ID") as PlaneInfo;
            // An as cast yields null instead of throwing when the returned object is not of the
            // named type.
            PlaneInfo APL2 = cmd.GetBaseDatatypeFromID("APL2_ID") as PlaneInfo;
            PlaneInfo APL3 = cmd.GetBaseDatatypeFromID("APL3_ID") as PlaneInfo;
            PlaneInfo APL4 = cmd.GetBaseDatatypeFromID("APL4_ID") as PlaneInfo;

            //Circles
            CircleInfo FeatureID = cmd.GetBaseDatatypeFromID("FeatureID") as CircleInfo;
            // VWCB_ID is the circle both scan commands receive; in those modes, FeatureID is cast
            // from it.
            CircleInfo VWCB_ID = cmd.GetBaseDatatypeFromID("VWCB_ID") as CircleInfo;
            CircleInfo VWCBPLANE_ID = cmd.GetBaseDatatypeFromID("VWCBPLANE_ID") as CircleInfo;
            CircleInfo ShankCB_ID = cmd.GetBaseDatatypeFromID("ShankCB_ID") as CircleInfo;
            // AC1_ID is never probed. Its nominal around TheoCenterWithThickness is the CAD source
            // for RP's and CP's positions, and for AP61 and TempPlane0's points.
            CircleInfo AC1_ID = cmd.GetBaseDatatypeFromID("AC1_ID") as CircleInfo;

            //Points
            MeasurePointInfo RP = cmd.GetBaseDatatypeFromID("RP_ID") as MeasurePointInfo; //aligment point outside the hole
            MeasurePointInfo AP1 = cmd.GetBaseDatatypeFromID("AP1_ID") as MeasurePointInfo;
            BasicPointInfo AP2 = cmd.GetBaseDatatypeFromID("AP2_ID") as BasicPointInfo;
            BasicPointInfo AP3 = cmd.GetBaseDatatypeFromID("AP3_ID") as BasicPointInfo;
            BasicPointInfo AP4 = cmd.GetBaseDatatypeFromID("AP4_ID") as BasicPointInfo;
            BasicPointInfo AP5 = cmd.GetBaseDatatypeFromID("AP5_ID") as BasicPointInfo;
            BasicPointInfo SP1 = cmd.GetBaseDatatypeFromID("SP1_ID") as BasicPointInfo;
            BasicPointInfo SP2 = cmd.GetBaseDatatypeFromID("SP2_ID") as BasicPointInfo;
            BasicPointInfo AP6 = cmd.GetBaseDatatypeFromID("AP6_ID") as BasicPointInfo;
            BasicPointInfo AP7 = cmd.GetBaseDatatypeFromID("AP7_ID") as BasicPointInfo;
            BasicPointInfo AP8 = cmd.GetBaseDatatypeFromID("AP8_ID") as BasicPointInfo;
            BasicPointInfo AP9 = cmd.GetBaseDatatypeFromID("AP9_ID") as BasicPointInfo;
            MeasurePointInfo AP14 = cmd.GetBaseDatatypeFromID("AP14_ID") as MeasurePointInfo;
            BasicPointInfo AP15 = cmd.GetBaseDatatypeFromID("AP15_ID") as BasicPointInfo;
            BasicPointInfo AP16 = cmd.GetBaseDatatypeFromID("AP16_ID") as BasicPointInfo;
            BasicPointInfo AP17 = cmd.GetBaseDatatypeFromID("AP17_ID") as BasicPointInfo;
            BasicPointInfo AP18 = cmd.GetBaseDatatypeFromID("AP18_ID") as BasicPointInfo;
            BasicPointInfo AP19 = cmd.GetBaseDatatypeFromID("AP19_ID") as BasicPointInfo;
            BasicPointInfo AP20 = cmd.GetBaseDatatypeFromID("AP20_ID") as BasicPointInfo;
            BasicPointInfo AP21 = cmd.GetBaseDatatypeFromID("AP21_ID") as BasicPointInfo;
            MeasurePointInfo CP = cmd.GetBaseDatatypeFromID("CP_ID") as MeasurePointInfo;   //center point contact
            BasicPointInfo AP22 = cmd.GetBaseDatatypeFromID("AP22_ID") as BasicPointInfo;
            BasicPointInfo AP32 = cmd.GetBaseDatatypeFromID("AP32_ID") as BasicPointInfo;
            BasicPointInfo AP42 = cmd.GetBaseDatatypeFromID("AP42_ID") as BasicPointInfo;
            BasicPointInfo AP52 = cmd.GetBaseDatatypeFromID("AP52_ID") as BasicPointInfo;
            BasicPointInfo AP61 = cmd.GetBaseDatatypeFromID("AP61_ID") as BasicPointInfo;
            BasicPointInfo AP62 = cmd.GetBaseDatatypeFromID("AP62_ID") as BasicPointInfo;
            BasicPointInfo AP63 = cmd.GetBaseDatatypeFromID("AP63_ID") as BasicPointInfo;
            BasicPointInfo AP64 = cmd.GetBaseDatatypeFromID("AP64_ID") as BasicPointInfo;
            BasicPointInfo AP72 = cmd.GetBaseDatatypeFromID("AP72_ID") as BasicPointInfo;
            BasicPointInfo AP73 = cmd.GetBaseDatatypeFromID("AP73_ID") as BasicPointInfo;
            BasicPointInfo AP74 = cmd.GetBaseDatatypeFromID("AP74_ID") as BasicPointInfo;
            // This local holds the PlaneVectorID point descriptor, and only
            // CADSelectDrawBasicPoint uses it. Commands that pass the string TempTheoPinVector
            // refer to the vector variable instead.
            BasicPointInfo TempTheoPinVector = cmd.GetBaseDatatypeFromID("PlaneVectorID") as BasicPointInfo;

            //Lines
            LineInfo ALI1 = cmd.GetBaseDatatypeFromID("ALI1_ID") as LineInfo;
            LineInfo ALI2 = cmd.GetBaseDatatypeFromID("ALI2_ID") as LineInfo;
            LineInfo ALI3 = cmd.GetBaseDatatypeFromID("ALI3_ID") as LineInfo;
            LineInfo ALI4 = cmd.GetBaseDatatypeFromID("ALI4_ID") as LineInfo;
            LineInfo ALI5 = cmd.GetBaseDatatypeFromID("ALI5_ID") as LineInfo;
            LineInfo ALI6 = cmd.GetBaseDatatypeFromID("ALI6_ID") as LineInfo;
            LineInfo ALI7 = cmd.GetBaseDatatypeFromID("ALI7_ID") as LineInfo;
            LineInfo ALI8 = cmd.GetBaseDatatypeFromID("ALI8_ID") as LineInfo;
            LineInfo ALI9 = cmd.GetBaseDatatypeFromID("ALI9_ID") as LineInfo;

            //Execution part

            cmd.ExecutionCommands.Clear();
            // The label start here and the FeatureID label end at the bottom frame the whole
            // feature; ExecGotoEnd in the stamped check also takes FeatureID.
            cmd.ExecutionCommands.Add(new ExecLabelStart(FeatureID));
            // In contact mode, these four settings are declared as program variables before use;
            // the surrounding If/Endif makes the declarations contact-only.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            //IF CONTACT 
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SEARCH"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_CHECKSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));  //reminder that from here on, the CS moves , we need to , at the very end recall the original CS

            // Runs in every mode, after the original system is copied and before any contact
            // alignment. Its alignment name comes from ALIGNRMEAS and its type from RMEASTYPE.
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));
            // Opens the contact block, which closes only at the Endif after the exit avoidance
            // moves; everything between runs in contact mode only.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));

            // Alignment chain: move to TheoCenter, align TheoVector to the nearest axis, move to
            // TheoCenterWithThickness, then align the pin vector.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN23", "ALIGN24", "TheoVector", "MeasVector"));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN19", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", "TempTheoPinVector", "MeasPinVector"));
            // Approach avoidance: both tests pass SafeDistance, so AvoidanceMove 1 or 2 adds that
            // move, while 3 skips it here.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenterWithThickness", "TempTheoPinVector", "ZeroThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenterWithThickness", "TempTheoPinVector", "ZeroThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // This move has a null distance and has no condition of its own, so it runs after any
            // avoidance move.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenterWithThickness", "TempTheoPinVector", "ZeroThickness", null));

            // HOLE_SEARCH 0: sync the arms, let the operator jog to the hole, move the system to
            // RP, then repeat the null-distance move.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==0", true));
            cmd.ExecutionCommands.Add(new ExecDualArmSync());
            cmd.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(RP, "Move to the center of the measured CB round hole with jogbox"));
            cmd.ExecutionCommands.Add(new ExecMoveCSToPoint("ALIGN4", RP));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenterWithThickness", "TempTheoPinVector", "ZeroThickness", null));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // HOLE_SEARCH 1: probe AP1, move the system to it relative to its vector, then realign
            // to TheoVector before the four symmetric probes.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==1", true));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP1));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", AP1));

            //angled hole
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN6", "ALIGN7", "TheoVector", "MeasVector"));
            // This move runs along TheoVector, whereas the moves before the search run along
            // TempTheoPinVector.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenterWithThickness", "TheoVector", "ZeroThickness", null));
            // Each SetPrehitAndRetractDiameter is paired with an ExecRestorePrehitAndRetract on
            // the same two variables: once around the four symmetric probes and once around AP6 to
            // AP9.
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));

            // The pairs follow the CAD hit index: AP3 and AP2 are hits 2 and 0, and AP5 and AP4
            // are hits 3 and 1. Each pair yields a symmetry point that fixes one axis, X from SP1
            // and Y from SP2.
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP3));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP2));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP2, AP3, SP1, true));
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN8", SP1, "TheoVector", Axis2D.X));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP5));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP4));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP5, AP4, SP2, true));
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN9", SP2, "TheoVector", Axis2D.Y));

            // After the restore, the probe returns along TheoVector and realigns to the pin
            // vector, ahead of the plane probing that follows the Endif.
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenterWithThickness", "TheoVector", "ZeroThickness", null));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN10", "ALIGN11", "TempTheoPinVector", "MeasPinVector"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // All hole-search modes meet here. TempPlane0 (APL1_ID) is probed with its three
            // points, its vector drives the next alignment, and the system moves to it.
            cmd.ExecutionCommands.Add(new ExecMeasurePlane(APL1));
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN12", "ALIGN13", APL1));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN16", APL1));
            // Positions AP8 relative to the probed plane and the hole; null is passed as the third
            // argument.
            cmd.ExecutionCommands.Add(new ExecMovePointBetweenPlaneAndHole(APL1, AP8, null));
            // HOLE_SEARCH 2 nests three Ifs: on the mode, on HOLE_CHECKSTAMPED, and on VARFINDHOLE
            // == 1. The three Endif lines after ExecGotoEnd close them innermost first.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==2", true));
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_CHECKSTAMPED", true));
            // Order: reset the variable, arm the probe-missed handler, run the move check, move
            // back, then call ExecOnErrorOff. Only after all of that is VARFINDHOLE tested.
            cmd.ExecutionCommands.Add(new ExecVariable("VARFINDHOLE", 0));
            cmd.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"));
            cmd.ExecutionCommands.Add(new ExecMoveCheck(CP, "HOLE_CHECKDISTANCESTAMPED"));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenterWithThickness", "TempTheoPinVector", "ZeroThickness", null));
            cmd.ExecutionCommands.Add(new ExecOnErrorOff());
            // When the check set VARFINDHOLE to 1, the feature is marked skipped and a message is
            // produced before ExecGotoEnd.
            cmd.ExecutionCommands.Add(new ExecIf("VARFINDHOLE==1", true));
            cmd.ExecutionCommands.Add(new ExecSkipExecution());
            // The same flag is tested twice, first with true and then with false. The operator
            // comment sits in the first block; the plain comment, using HOLE_T_SKIP_COMMENT, sits
            // in the second.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", true));
            cmd.ExecutionCommands.Add(new ExecOperatorComment("Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false));
            cmd.ExecutionCommands.Add(new ExecComment("HOLE_T_SKIP_COMMENT", "Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // The FeatureID end label is the last execution entry, placed after output and
            // dimensioning.
            cmd.ExecutionCommands.Add(new ExecGotoEnd(FeatureID));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Past the search blocks: realign to TheoVector and raise prehit/retract for the AP6
            // to AP9 probes.
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN17", "ALIGN18", "TheoVector", "MeasVector"));
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
            // The probe order AP8, AP9, AP6, AP7 maps to CAD hits 2, 3, 0, 1, since AP6 to AP9 are
            // copies of hits 0 to 3.
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP8));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP9));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP6));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP7));

            // After the restore, the system moves back to TheoCenter, APL4 is defined and the pin
            // vector realigned. The exit moves then start from TheoCenter rather than
            // TheoCenterWithThickness.
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN20", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(APL4));    //generic surface
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN21", "ALIGN22", "TempTheoPinVector", "MeasPinVector"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TempTheoPinVector", "ZeroThickness", null));
            // Exit avoidance: the tests for 1 and 3 pass SafeDistance, so 2 skips it here.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TempTheoPinVector", "ZeroThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", "MeasurementTypeOptTact == 1"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TempTheoPinVector", "ZeroThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Closes the contact block opened after ExecRMeas2.
            cmd.ExecutionCommands.Add(new ExecEndif());


            //Scanning and scanning with no mast  (START)
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 2", false));
            // The value-2 scan fills VWCB_ID using APL1 and the cloud settings, including
            // FromAbove and FromBelowWithThickness.
            cmd.ExecutionCommands.Add(new ExecScanCB(VWCB_ID, APL1, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2", "FromAbove", "FromBelowWithThickness")); //Scannig
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 3", false));
            // The value-3 scan differs only by omitting FromAbove and FromBelowWithThickness.
            cmd.ExecutionCommands.Add(new ExecScanCBNM(VWCB_ID, APL1, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2")); //Scannig with no mast
            cmd.ExecutionCommands.Add(new ExecEndif());

            //Scanning and scanning with no mast  (END)
                       
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));

            //we can't move this into the constructed
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false)); //til the end but before the else
            // Contact construction, placed after the coordinate system recall: APL2 is defined,
            // AP6 to AP9 are projected onto it as AP17 to AP20, and a best-fit circle through
            // those four gives VWCBPLANE_ID.
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(APL2));
            // The target comes first here: AP17 receives AP6 projected onto APL2. The CAD
            // counterpart lists the source first.
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(AP17, APL2, AP6));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(AP18, APL2, AP7));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(AP19, APL2, AP8));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(AP20, APL2, AP9));
            cmd.ExecutionCommands.Add(new ExecConstBfCircle(AP17, AP18, AP19, AP20, VWCBPLANE_ID));
            // AP14 is cast from the fitted circle, and ALI1 is then cast from AP14 with the point
            // named by POINT1.
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(AP14, VWCBPLANE_ID));
            cmd.ExecutionCommands.Add(new ExecConstCastLine(ALI1, AP14, "POINT1"));
            // AP16 is where ALI1 meets APL4. APL3 is then built through AP16 parallel to APL2, and
            // FeatureID becomes the VWCBPLANE_ID circle projected onto APL3.
            cmd.ExecutionCommands.Add(new ExecConstIntersectionPlaneLine(AP16, APL4, ALI1));
            cmd.ExecutionCommands.Add(new ExecConstParallelPlane(APL3, AP16, APL2));
            cmd.ExecutionCommands.Add(new ExecProjectCircleOnPlane(FeatureID, APL3, VWCBPLANE_ID));
            // The Else covers values 2, 3 and any other value than 1: FeatureID is cast from the
            // scanned VWCB_ID.
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecConstCastCircle(FeatureID, VWCB_ID));
            cmd.ExecutionCommands.Add(new ExecEndif());


            // Output, dimensioning and then the FeatureID end label close the list.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(FeatureID));
            cmd.ExecutionCommands.Add(new ExecDimension(FeatureID));
            cmd.ExecutionCommands.Add(new ExecLabelEnd(FeatureID));

            // Added to InternalDatatypes after AddInternalDatatypes was called, holding a new,
            // empty list.
            cmd.InternalDatatypes.Add(new StringList() { Id = "FeatureProbings", Items = new Toolkit.Command.CommandData.SerializableList<string>() });  // ID for template FeatureProbings

            // Selection order: pick the circle, draw the PlaneVectorID point, and read the plane
            // vector into TheoPinVector. After that, list_1 computes the derived nominals and
            // list_2 updates a comment.
            cmd.CADSelectionCommands.Clear();
            cmd.CADSelectionCommands.Add(new CADSelectCircle(FeatureID, "Please select circle", System.Drawing.Color.Blue));
            cmd.CADSelectionCommands.Add(new CADSelectDrawBasicPoint(TempTheoPinVector, System.Drawing.Color.Red, false));
            cmd.CADSelectionCommands.Add(new CADSelectParameterPlaneVector("Plane vector not found", "TheoPinVector"));

            // list_1 is built as its own named list, so the same commands can be added here and
            // cloned for automation.
            var list_1 = new CADSelectionCommands(cmd, "CADSelectionGenerator");
            // TempTheoPinVector is derived from TheoVector and TheoPinVector; TempThicknessVector
            // is then derived from TempTheoPinVector and TheoVector, and the formulas below
            // consume it.
            list_1.Add(new CADSelectProjectVectorOnVector("TheoVector", "TheoPinVector", "TempTheoPinVector", true));
            list_1.Add(new CADSelectProjectVectorOnVector("TempTheoPinVector", "TheoVector", "TempThicknessVector", false));
            // ThicknessOffset is taken before the negation on the next line. Swapping the two
            // would flip the offset: with TempThicknessVector (0,0,1) and ActlThickness 2, the
            // offset is (0,0,2), but it would become (0,0,-2).
            list_1.Add(new CADSelectFormula("ThicknessOffset = TempThicknessVector * ActlThickness"));
            list_1.Add(new CADSelectFormula("TempThicknessVector = TempThicknessVector * -1.0"));
            // With TheoCenter (10,20,0) and ThicknessOffset (0,0,2), this gives (10,20,2).
            list_1.Add(new CADSelectFormula("TheoCenterWithThickness = TheoCenter + ThicknessOffset"));

            // FeatureID flows into ShankCB_ID and from there into the scan circle and the plane
            // circle, so each temporary circle starts from the selected nominal.
            list_1.Add(new CADSelectCopyCircle(FeatureID, ShankCB_ID));
            list_1.Add(new CADSelectCopyCircle(ShankCB_ID, VWCB_ID));
            list_1.Add(new CADSelectCopyCircle(ShankCB_ID, VWCBPLANE_ID));

            //Plane vector
            list_1.Add(new CADSelectFormula($"{VWCBPLANE_ID.TheoVector}= TheoReportVector"));
            // The vector assignment above comes after the copies, so the copies do not replace it.
            // Copying theo to meas gives the circle a measured value equal to its nominal.
            list_1.Add(new CADSelectCopyTheoToMeas(VWCBPLANE_ID));

            // Interpolation inserts the stored variable names, so these formulas read
            // TempPlane1Coord= TheoCenter and TempPlane1Vector= TheoReportVector.
            list_1.Add(new CADSelectCopyPoint(FeatureID, APL2, false));
            list_1.Add(new CADSelectFormula($"{APL2.TheoCoord}= TheoCenter"));
            list_1.Add(new CADSelectFormula($"{APL2.TheoVector}= TheoReportVector"));
            list_1.Add(new CADSelectCopyTheoToMeas(APL2));

            // RP gets AC1_ID's position as its nominal.
            list_1.Add(new CADSelectCopyPoint(AC1_ID, RP, false)); //Create Reference Point
            //Point to calulate align2 to create plane intersection with a,c and point to calculate an alignment to c normal 
            list_1.Add(new CADSelectGPointAroundCircle(AC1_ID, AP61, "LongSpacer", false));

            //Point to calulate align5 and align3 to analize symmtrical circle in order to capture all the points equal
            list_1.Add(new CADSelectGPlanePointsAroundCircle(AC1_ID, APL1, "ShortSpacer", false));
            // AP61 seeds ALI6 with direction TheoVector. APL1 takes TempTheoPinVector as its
            // normal and is copied to measured before ALI6 meets it.
            list_1.Add(new CADSelectCopyPoint(AP61, ALI6, false));
            list_1.Add(new CADSelectFormula($"{ALI6.TheoVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{ALI6.MeasVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{APL1.TheoVector}= TempTheoPinVector"));
            list_1.Add(new CADSelectCopyTheoToMeas(APL1));

            // AP1 lies where the line through AP61 along TheoVector meets APL1, and its vector is
            // then set to the pin vector.
            list_1.Add(new CADSelectIntersectLinePlane(ALI6, APL1, AP1));
            list_1.Add(new CADSelectFormula($"{AP1.TheoVector}= TempTheoPinVector"));
            list_1.Add(new CADSelectCopyTheoToMeas(AP1));

            //Point unit vector  to calulate align9, Plane second and third point
            list_1.Add(new CADSelectGPointsCircle(FeatureID, true));
            // FeatureID's generated hits are copied out in the order 0, 2, 1, 3 to AP22, AP32,
            // AP42 and AP52. As a result, AP2 and AP3 end up on hits 0 and 2, and AP4 and AP5 on
            // hits 1 and 3.
            list_1.Add(new CADSelectGCopyHitToPoint(FeatureID, 0, AP22));
            list_1.Add(new CADSelectGCopyHitToPoint(FeatureID, 2, AP32));
            list_1.Add(new CADSelectGCopyHitToPoint(FeatureID, 1, AP42));
            list_1.Add(new CADSelectGCopyHitToPoint(FeatureID, 3, AP52));

            // Each line starts at one hit and runs along TheoVector in both its theoretical and
            // measured direction.
            list_1.Add(new CADSelectCopyPoint(AP22, ALI2, false));
            list_1.Add(new CADSelectCopyPoint(AP32, ALI3, false));
            list_1.Add(new CADSelectCopyPoint(AP42, ALI4, false));
            list_1.Add(new CADSelectCopyPoint(AP52, ALI5, false));

            list_1.Add(new CADSelectFormula($"{ALI2.TheoVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{ALI3.TheoVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{ALI4.TheoVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{ALI5.TheoVector}= TheoVector"));

            list_1.Add(new CADSelectFormula($"{ALI2.MeasVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{ALI3.MeasVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{ALI4.MeasVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{ALI5.MeasVector}= TheoVector"));

            // TempPlane0's three generated hits get the same treatment through ALI7 to ALI9.
            list_1.Add(new CADSelectGCopyHitToPoint(APL1, 0, AP62));
            list_1.Add(new CADSelectGCopyHitToPoint(APL1, 1, AP63));
            list_1.Add(new CADSelectGCopyHitToPoint(APL1, 2, AP64));

            list_1.Add(new CADSelectCopyPoint(AP62, ALI7, false));
            list_1.Add(new CADSelectFormula($"{ALI7.TheoVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{ALI7.MeasVector}= TheoVector"));

            list_1.Add(new CADSelectCopyPoint(AP63, ALI8, false));
            list_1.Add(new CADSelectFormula($"{ALI8.TheoVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{ALI8.MeasVector}= TheoVector"));

            list_1.Add(new CADSelectCopyPoint(AP64, ALI9, false));
            list_1.Add(new CADSelectFormula($"{ALI9.TheoVector}= TheoVector"));
            list_1.Add(new CADSelectFormula($"{ALI9.MeasVector}= TheoVector"));

            // The intersections AP72 to AP74 are written back into hits 0 to 2 of APL1, so those
            // hits become points on the plane reached along TheoVector.
            list_1.Add(new CADSelectIntersectLinePlane(ALI7, APL1, AP72));
            list_1.Add(new CADSelectIntersectLinePlane(ALI8, APL1, AP73));
            list_1.Add(new CADSelectIntersectLinePlane(ALI9, APL1, AP74));
            list_1.Add(new CADSelectFormula($"{AP72.TheoVector}= TempTheoPinVector"));
            list_1.Add(new CADSelectFormula($"{AP73.TheoVector}= TempTheoPinVector"));
            list_1.Add(new CADSelectFormula($"{AP74.TheoVector}= TempTheoPinVector"));
            list_1.Add(new CADSelectCopyTheoToMeas(AP72, AP73, AP74));
            list_1.Add(new CADSelectGCopyPointToHit(APL1, 0, AP72));
            list_1.Add(new CADSelectGCopyPointToHit(APL1, 1, AP73));
            list_1.Add(new CADSelectGCopyPointToHit(APL1, 2, AP74));

            // AP2 to AP5 are where the four hit lines meet APL1; their vectors are then copied
            // from the matching hit points.
            list_1.Add(new CADSelectIntersectLinePlane(ALI2, APL1, AP2));
            list_1.Add(new CADSelectIntersectLinePlane(ALI3, APL1, AP3));
            list_1.Add(new CADSelectIntersectLinePlane(ALI4, APL1, AP4));
            list_1.Add(new CADSelectIntersectLinePlane(ALI5, APL1, AP5));

            list_1.Add(new CADSelectFormula($"{AP2.TheoVector}= {AP22.TheoVector}"));
            list_1.Add(new CADSelectFormula($"{AP3.TheoVector}= {AP32.TheoVector}"));
            list_1.Add(new CADSelectFormula($"{AP4.TheoVector}= {AP42.TheoVector}"));
            list_1.Add(new CADSelectFormula($"{AP5.TheoVector}= {AP52.TheoVector}"));

            list_1.Add(new CADSelectFormula($"{AP2.MeasVector}= {AP22.MeasVector}"));
            list_1.Add(new CADSelectFormula($"{AP3.MeasVector}= {AP32.MeasVector}"));
            list_1.Add(new CADSelectFormula($"{AP4.MeasVector}= {AP42.MeasVector}"));
            list_1.Add(new CADSelectFormula($"{AP5.MeasVector}= {AP52.MeasVector}"));

            // These copies are taken before the depth shifts, so AP6 to AP9 start at the unshifted
            // intersections: AP6 from AP2 (hit 0), AP7 from AP4 (hit 1), AP8 from AP3 (hit 2) and
            // AP9 from AP5 (hit 3).
            list_1.Add(new CADSelectCopyPoint(AP2, AP6, false));
            list_1.Add(new CADSelectCopyPoint(AP4, AP7, false));
            list_1.Add(new CADSelectCopyPoint(AP3, AP8, false));
            list_1.Add(new CADSelectCopyPoint(AP5, AP9, false));

            // Example: with TheoVector (0,0,1), an intersection at (5,0,0) and LongDepth 0.3, AP2
            // moves to (5,0,-0.3). AP6, starting from the same spot with ShortDepth 0.3, lands
            // there too until either depth changes.
            list_1.Add(new CADSelectFormula($"{AP2.TheoCoord}-= LongDepth * TheoVector"));
            list_1.Add(new CADSelectFormula($"{AP3.TheoCoord}-= LongDepth * TheoVector"));
            list_1.Add(new CADSelectFormula($"{AP4.TheoCoord}-= LongDepth * TheoVector"));
            list_1.Add(new CADSelectFormula($"{AP5.TheoCoord}-= LongDepth * TheoVector"));

            list_1.Add(new CADSelectFormula($"{AP6.TheoCoord}-= ShortDepth * TheoVector"));
            list_1.Add(new CADSelectFormula($"{AP7.TheoCoord}-= ShortDepth * TheoVector"));
            list_1.Add(new CADSelectFormula($"{AP8.TheoCoord}-= ShortDepth * TheoVector"));
            list_1.Add(new CADSelectFormula($"{AP9.TheoCoord}-= ShortDepth * TheoVector"));

            // Measured values are set equal to the nominals after all the shifts, so they include
            // the depth offsets.
            list_1.Add(new CADSelectCopyTheoToMeas(AP2, AP3, AP4, AP5, AP6, AP7, AP8, AP9));

            // Preview of the contact projection, with the source first and the target last, the
            // reverse of the execution command.
            list_1.Add(new CADSelectProjectPointOnPlane(AP6, APL2, AP17));
            list_1.Add(new CADSelectProjectPointOnPlane(AP7, APL2, AP18));
            list_1.Add(new CADSelectProjectPointOnPlane(AP8, APL2, AP19));
            list_1.Add(new CADSelectProjectPointOnPlane(AP9, APL2, AP20));

            // AP14 takes APL2's position and CP takes AC1_ID's.
            list_1.Add(new CADSelectCopyPoint(APL2, AP14, false));
            list_1.Add(new CADSelectCopyPoint(AC1_ID, CP, false));

            list_1.Add(new CADSelectCopyPoint(AP17, AP15, false));
            // APL3, AP16 and ALI1 all start at FeatureID's position, which gives the constructed
            // chain a nominal.
            list_1.Add(new CADSelectCopyPoint(FeatureID, APL3, false));
            list_1.Add(new CADSelectCopyPoint(APL3, AP16, false));
            list_1.Add(new CADSelectCopyPoint(APL3, ALI1, false));

            list_1.Add(new CADSelectFormula($"{APL3.TheoVector}= TheoReportVector"));
            // ALI1's surface vector is taken from AP9's theoretical vector; APL3, ALI1 and RP are
            // then copied to measured.
            list_1.Add(new CADSelectFormula($"{ALI1.TheoSurfaceVector}= {AP9.TheoVector}"));
            list_1.Add(new CADSelectCopyTheoToMeas(APL3, ALI1, RP));

            // Placed last in list_1, so FromBelowWithThickness is recomputed whenever list_1 runs.
            list_1.Add(new CADSelectIf("ThicknessChanged"));
            list_1.Add(new CADSelectFormula("FromBelowWithThickness=TheoThickness-FromBelow"));
            list_1.Add(new CADSelectElse());
            list_1.Add(new CADSelectFormula("FromBelowWithThickness=ActlThickness-FromBelow"));
            list_1.Add(new CADSelectEndif());

            // AddRange adds the command objects of list_1 themselves.
            cmd.CADSelectionCommands.AddRange(list_1);

            // list_2 holds the comment update for FeatureID, and the same list is added to two
            // lists below.
            var list_2 = new CADSelectionCommands(cmd, "UpdateCommentsList");
            list_2.Add(new CADSelectUpdateCommentMP(FeatureID, FeatureID.T3, true));
            cmd.CADSelectionCommands.AddRange(list_2);


            // The automation list gets clones of list_1 and list_2, while CADSelectionCommands and
            // the dialog draw list hold the original objects.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationCommands.AddRange(list_1.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(list_2.CloneList());

            // This list and the next one are cleared and left empty.
            cmd.CADSelectionAutomationUpdateCommands.Clear();

            cmd.DefineVersionUpdateCommands.Clear();

            cmd.DefineDrawCommandsInDialog.Clear();

            // Draw nesting: the outer If excludes contact mode. Inside it, ShowOpticalParameter
            // guards the ellipses and a mode If/Elif, and a second If guards the measured points.
            // The first pair of Endifs closes the mode If and the ShowOpticalParameter If; the
            // last closes the outer one.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            //Draw Optical Parameters
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
            // The four ellipses cover Cylinder1 and Cylinder2 at Height1 and Height2, each built
            // from FeatureID's coordinate and vector and APL1's vector.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawEllipseDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", FeatureID.TheoCoord, FeatureID.TheoVector, APL1.TheoVector, FeatureID.ActualThickness.Id, FeatureID.TheoDiameter, "Cylinder1", "Height1", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawEllipseDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", FeatureID.TheoCoord, FeatureID.TheoVector, APL1.TheoVector, FeatureID.ActualThickness.Id, FeatureID.TheoDiameter, "Cylinder1", "Height2", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawEllipseDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", FeatureID.TheoCoord, FeatureID.TheoVector, APL1.TheoVector, FeatureID.ActualThickness.Id, FeatureID.TheoDiameter, "Cylinder2", "Height1", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawEllipseDiameterOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", FeatureID.TheoCoord, FeatureID.TheoVector, APL1.TheoVector, FeatureID.ActualThickness.Id, FeatureID.TheoDiameter, "Cylinder2", "Height2", System.Drawing.Color.Yellow));

            // Value 2 adds a yellow ellipse at FromAbove and a green one at
            // FromBelowWithThickness, plus orange segregated points in Cylinder2 between those two
            // limits.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawEllipseHeightOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", FeatureID.TheoCoord, FeatureID.TheoVector, APL1.TheoVector, FeatureID.ActualThickness.Id, FeatureID.TheoDiameter, "FromAbove", System.Drawing.Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawEllipseHeightOffset("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", FeatureID.TheoCoord, FeatureID.TheoVector, APL1.TheoVector, FeatureID.ActualThickness.Id, FeatureID.TheoDiameter, "FromBelowWithThickness", System.Drawing.Color.Green));
            //Draw Measured Points
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", FeatureID.TheoCoord, FeatureID.TheoVector, FeatureID.TheoDiameter, "Cylinder2", FeatureID.ActualThickness.Id, "FromAbove", "FromBelowWithThickness", System.Drawing.Color.Orange));

            // Value 3 draws the points between Height1 and Height2, matching the scan command that
            // receives neither FromAbove nor FromBelowWithThickness.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectElif("MeasurementTypeOptTact == 3"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ", FeatureID.TheoCoord, FeatureID.TheoVector, FeatureID.TheoDiameter, "Cylinder2", FeatureID.ActualThickness.Id, "Height1", "Height2", System.Drawing.Color.Orange));

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", System.Drawing.Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            // The same list_2 objects that were already added to CADSelectionCommands are added
            // again here.
            cmd.DefineDrawCommandsInDialog.AddRange(list_2);
        }

        #endregion
    }
}
