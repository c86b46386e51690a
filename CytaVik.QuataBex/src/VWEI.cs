/*
 * Configures one feature command that measures a square slot. Init empties and refills the
 * command's variables, then builds its execution sequence, its CAD selection and automation
 * sequences and its dialog drawing commands, all as lists of command objects that refer to
 * variables by name. The declared objects are registered through AddInternalDatatypes and then
 * fetched back as typed objects, so the later lists can read their name properties such as
 * TheoCoord and TheoVector. The CAD selection picks the slot with one click or with five clicks,
 * then generates the theoretical positions, depth shifts, approach points and plane offsets that
 * the execution sequence consumes. At run time the execution aligns on the slot and either probes
 * pierce and edge points in pairs (MeasurementTypeOptTact 1) or scans (2 and 3), then puts the
 * result into FeatureID and outputs and dimensions it.
 */
using System.Collections.Generic;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Implements IInit with a single Init method and keeps no fields of its own, so every setting
    /// it produces lives in the QuataBex object passed in and is rebuilt on each call.
    /// </summary>
    internal class VWEI :IInit
    {
        #region IInit Members
        /// <summary>
        /// Rebuilds every list owned by cmd in a fixed order: variables first, then
        /// AddInternalDatatypes, then the typed lookups, then the command lists that capture those
        /// typed objects and their variable names. Nothing is executed here. Formulas and
        /// conditions are strings that are evaluated later against the variables declared above, so
        /// a variable renamed in its declaration must also be renamed in every string that mentions
        /// it, or the string will refer to a name that no longer exists.
        /// </summary>
        public void Init(QuataBex cmd)
        {
            #region ClearInternalDatatypes
            // Emptying the list first means a second call to Init replaces the declarations
            // instead of adding a second copy of each Id.
            cmd.InternalDatatypes.Clear();

            #endregion

            #region DeclareStringConstants

            // Feature-level strings; nothing else in Init reads them, so they are only reachable
            // through their Id.
            cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_TEMPLATE", Value = "EI.xml" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "FEATURE_IDPREFIX", Value = "EI" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "CounterName", Value = "VWMP" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ACTIVEALIGNMENTNAME", Value = "" });
           
            
            #endregion

            #region DeclareSingleClickSelectionVariables
            // SINGLECLICK holds the selection mode as an int cast from SingleClickSelectionType.
            // The CAD selection list sets it to SquareSlot in the single-click branch and to Point
            // in the five-click branch, so it reflects whichever branch ran last. SINGLECLICK1 to
            // SINGLECLICK5 start at None and Init writes nothing further to them.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK", Value = (int)SingleClickSelectionType.SquareSlot });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK1", Value = (int)SingleClickSelectionType.None });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK2", Value = (int)SingleClickSelectionType.None });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK3", Value = (int)SingleClickSelectionType.None });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK4", Value = (int)SingleClickSelectionType.None });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "SINGLECLICK5", Value = (int)SingleClickSelectionType.None });
            // True by default, so the CAD selection takes the single-click square-slot branch;
            // when false, the five-click point branch driven by MultiClickCounter runs instead.
            cmd.InternalDatatypes.Add(new DataBool() { Id = "SingleClickSelection", Value = true });
            // MultiClickCounter is the step of the five-click selection and runs 1 to 5, then back
            // to 1. Each pass that is not drawing uses the current value to choose which point to
            // ask for and then advances it, so the drawing pass that follows sees the next value.
            // For example, the second pick runs with 2, leaves 3 behind, and the next draw pass,
            // seeing 3, draws the second point.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "MultiClickCounter", Value = 1 });
            // The five-click sequence compares MultiClickCounter with the literals 1 to 5, so
            // within Init this value does not change how many points are requested.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "MaximumMulticlickCounter", Value = 5 });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ISMULTICLICKCOUNTER", Value = true });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE", Value = true });
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "NumberOfIDs", Value = 1 });
            #endregion

            #region DeclareRelativeMeasurementVariables
            // RMEASTYPE selects the relative measurement mode. ExecRMeas2 reads it together with
            // cmd.RelativeMeasurementKeys to set up ALIGNRMEAS, and every dialog outline command
            // receives the same pair, so the drawings follow the same choice as the measurement.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "RMEASTYPE", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATURE", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREX", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREY", Value = "" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "RELATIVEMEASUREFEATUREZ", Value = "" });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeas", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeasSingle", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowRMeasMulti", Value = false });
            #endregion
            
            #region DeclareAvoidanceVariables
            // AvoidanceMove picks which clearance moves the tactile sequence makes around
            // TheoCenter. The opening checks test 1 and 2 and the closing checks test 1 and 3, so
            // value 1 moves both before and after the probing, 2 only before, 3 only after, and
            // any other value moves at neither point.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "AvoidanceMove", Value = 1 });
            #endregion

            #region DeclareThicknessVariables
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "ThicknessToggle", Value = 1 });
            // ThicknessChanged decides in the CAD generator whether FromBelowWithThickness is
            // derived from TheoThickness (true) or from ActlThickness (false).
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ThicknessChanged", Value = false });
            #endregion

            #region DeclareOpticalParametersVariables
            // Point slots for the five-click selection. The typed lookups use "CAD1_ID" to
            // "CAD5_ID", so CAD1 to CAD5 are the five picked points; the local variable named
            // CADSELCTIONVECTORFIRSTPOINT refers to CAD1, not to the object declared here with
            // that second argument.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint400", "CADSELCTIONVECTORFIRSTPOINT"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint401", "CAD1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint402", "CAD2"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint403", "CAD3"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint404", "CAD4"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint405", "CAD5"));



            #endregion

            #region DeclareMeasurementTypes
            cmd.InternalDatatypes.Add(new DataBool() { Id = "Symmetrical", Value = false });
            // Value 1 enables the variable definitions, the whole probing block and the
            // construction of FeatureID from projected edge points; 2 runs ExecScanEI and 3 runs
            // ExecScanEINm, and in both of those FeatureID is cast from EI_ID instead. The dialog
            // drawing block and the automation theo-to-meas copy branch on this value as well.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "MeasurementTypeOptTact", Value = 1}); //1:Tactil - 2: optico con Scan - 3:Optico  con ScanNM
            cmd.InternalDatatypes.Add(new DataString() { Id = "MeasurementTypeDescr", Value = "CONTACT"});
            
            #endregion

            #region DeclareRMeasVariables
            // ShowOpticalParameter gates the offset outlines and the segregated-point drawing,
            // ShowMeasuredPoints gates the measured-point drawing; both sit inside the dialog
            // block that runs only when MeasurementTypeOptTact is not 1.
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ShowMeasuredPoints", Value = false });

            #endregion

            #region ConsoleVariables
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HasUserClickedOnCAD", Value = false });
            #endregion

            #region Optical Sensor Variables
            // The scan parameters are passed to the scans by name, so the scan reads whatever
            // values they hold when it runs, not necessarily the numbers written here.
            // ExecScanEINm receives the first seven names (PointCloudName through SlotDistance2);
            // ExecScanEI additionally receives FromAbove and FromBelowWithThickness. FromBelow
            // itself reaches the scan only through FromBelowWithThickness.
            cmd.InternalDatatypes.Add(new DataString() { Id = "PointCloudName", Value = ""});
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SmoothingFactor", Value = 7.0E-3});
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MaxDistBetweenPoints", Value = 1.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MaxAvgDistance", Value = 0.3 });
            cmd.InternalDatatypes.Add(new DataBool() { Id = "ForceComputation", Value = false });
            // SlotDistance1 (3.0) and SlotDistance2 (5.0) are the two offsets drawn as outlines in
            // the dialog and passed to both scans; SlotDistance2 is also passed to the
            // segregated-point drawing.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SlotDistance1", Value = 3.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SlotDistance2", Value = 5.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromAbove", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromBelow", Value = 0.1 });
            // Overwritten by the CAD generator as TheoThickness or ActlThickness minus FromBelow;
            // with ActlThickness 1.5 and FromBelow 0.1 it becomes 1.4, so the 0.1 here only holds
            // until the generator first runs.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "FromBelowWithThickness", Value = 0.1 });

            #endregion

            #region DeclareDrawingVariables
            // Height1 and Height2 are combined with both slot distances to draw four yellow
            // outlines: 3.0 at +2.0, 3.0 at -2.0, 5.0 at +2.0 and 5.0 at -2.0.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height1", Value = 2.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Height2", Value = (-2.0) });
            // Point size and plus/minus tolerances handed by name to
            // CADSelectDrawMeasuredPointsCop when ShowMeasuredPoints is set.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "PointSizeMP", Value = 1.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "PlusTolMP", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "MinusTolMP", Value = 0.1 });
            #endregion

            #region DeclareSquareSlot
            // FeatureID is the slot that carries the final result: the CAD selection fills its
            // theoretical values, the execution fits or casts into it, and output and dimension
            // are written from it. Apart from the flags and the DataDouble/DataInteger members,
            // every property is the name of a variable, not a value, so slots that repeat a name
            // refer to the same variable. Its Depth also declares ShortDepth (0.3), which the
            // generator formulas subtract from ActlThickness.
            cmd.InternalDatatypes.Add(new SquareSlotInfo()
            {
                Name = "EI",
                Id = "FeatureID", //Use this mandatory id, that is common to all VWMP and VWMP based applications for the main feature step
                Skip = "EI_SKIP", //Use this mandatory id, that is common to all VWMP and VWMP based applications for the main feature step
                
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoWidth = "TheoDiameter",
                TheoLength = "TheoLength",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasWidth = "MeasDiameter",
                MeasLength = "MeasLength",
                Depth = new DataDouble { Id = "ShortDepth",Value = 0.3 },
                TheoAxisVector = "TheoAxisVector",
                MeasAxisVector = "MeasAxisVector",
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
                LowerToleranceW = "MinusTol_W",
                UpperToleranceW = "PlusTol_W",
                LowerToleranceL = "MinusTol_L",
                UpperToleranceL = "PlusTol_L",
                IsDimensionX = "IsDimensionX",
                IsDimensionY = "IsDimensionY",
                IsDimensionZ = "IsDimensionZ",
                IsDimensionRT = "IsDimensionRT",
                IsDimensionW = "IsDimensionW",
                IsDimensionL = "IsDimensionL",
                Color = "EIColor",
                AxisColor = "EIAxisColor",
                IsVisibleInDialog = true,
                IsDrawable = true,
                CounterOffset =new DataInteger() { Id="CounterOffset",Value=0}
                
            });

            #endregion

            #region DeclareConstsInSquareSlot
            // DistanceFromCorner (1.0) is passed to the line and eight-point generators and enters
            // the line test TheoLength - 2 * DistanceFromCorner - 2 * ProbeRadius >= 7.
            // SymmetryPointDistanceFromCenter (2.0) plays the same part for the symmetry-pair
            // test, which compares against 2.0 instead.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "DistanceFromCorner", Value = 1.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SymmetryPointDistanceFromCenter", Value = 2.0 });
            // TheoCenterWithThickness is the theoretical center moved by ActlThickness along
            // TheoVector. EI_ID names it as its center, and the generator adds ActlThickness *
            // TheoVector to it after copying FeatureID in, so a center of (0,0,0) with TheoVector
            // (0,0,1) and ActlThickness 1.5 gives (0,0,1.5). ShankEI_ID, CP and RP name the same
            // variable.
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "TheoCenterWithThickness", Value = new CytaVik.Toolkit.MathTools.Point3() });
            // LongDepth (3.5) sets the probing depth of the six symmetry points AP2 to AP7: each
            // is moved by ActlThickness - LongDepth along TheoVector, so with ActlThickness 1.5
            // they go 2.0 against TheoVector.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "LongDepth", Value = 3.5 });

            #endregion
            
            #region DeclareConstPointsInSquareSlot
            #region ConstPointsMeas8pFeatures
            // Approach points for the paired probing. The generator sets each one to an edge point
            // plus that point's vector times Cmd.ProbeRadiusMaxPrehitRetractHole of the slot
            // width, taken before the edge point's ShortDepth shift. The execution moves to them
            // after the first point of a pair and again after the coordinate system is recalled.
            // AuxPoint24 is built from AP11, the same source as AuxPoint10, and is used only in
            // the long-slot line branch.
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint8", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint10", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint12", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint14", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint16", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint18", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint20", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint22", Value = new CytaVik.Toolkit.MathTools.Point3() });
            cmd.InternalDatatypes.Add(new DataPoint() { Id = "AuxPoint24", Value = new CytaVik.Toolkit.MathTools.Point3() });
            #endregion
            #region PointOffsetsMeas8pFeatures
            // Offset1 to Offset8 become the signed distances of AP9, AP11, AP13, AP15, AP17, AP19,
            // AP21 and AP23 from PLANE1, computed in the generator in that order;
            // ExecConstOffsetPlane2 receives their common prefix "Offset".
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset1", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset2", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset3", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset4", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset5", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset6", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset7", Value = 0.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "Offset8", Value = 0.0 });

            #endregion
            #region ConstsMeasurePoint
            // Written in the generator as ActlThickness - ShortDepth (1.5 - 0.3 = 1.2) and read by
            // ExecConstOffsetPoint with the factor -1.0 when MP1 is built from IP1, which matches
            // the generator's own MP1 step.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ActlThicknessMinusShortDepth", Value = 0.0 });
            // POINT1 holds an object name as a string; ExecConstCastLine receives the name POINT1
            // together with the POINT_1 object.
            cmd.InternalDatatypes.Add(new DataString() { Id = "POINT1", Value = "TempPoint250" });

            #endregion
            #endregion
            
            #region DeclareConstSquareSlot
            // ActlThickness feeds almost every depth formula and clearance move, while
            // TheoThickness is read only when ThicknessChanged is true. An ActlThickness of 0.0
            // skips the ALIGN41 and ALIGN10 moves and the vector flipping in the generator.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ActlThickness", Value = 0.0 }); 
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "TheoThickness", Value = 0.0 });
            // ShankEI_ID, held as S, carries the symmetry-pair hits: the generator copies EI_ID
            // into it, generates its points, and hits 0 to 5 become AP2 to AP7. It shares the
            // theoretical names with EI_ID but has its own measured names, and it is hidden from
            // the dialog and from drawing.
            cmd.InternalDatatypes.Add(new SquareSlotInfo()
            {
                Name = "TempSlot0",
                Id = "ShankEI_ID",
                Skip = "ShankEI_SKIP",
                
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoWidth = "TheoDiameter",
                TheoLength = "TheoLength",
                MeasCoord = "ShankEI_MeasCoord",
                MeasVector = "ShankEI_MeasVector",
                MeasWidth = "ShankEI_MeasDiameter",
                MeasLength = "ShankEI_MeasLength",
                Depth = new DataDouble { Id = "ZeroDepth",Value =0.0 },
                NumberOfPoints = new DataInteger() { Id = "ShankEI_NumberOfPoints", Value = 4 },
                TheoAxisVector = "ShankEI_TheoAxisVector",
                MeasAxisVector = "ShankEI_MeasAxisVector",
                IsVisibleInDialog = false,
                IsDrawable = false
                
            });
            // EI_ID, held as ID, is the working slot: it holds FeatureID's theoretical data
            // shifted by the thickness, supplies the TheoVector, MeasVector and TheoAxisVector
            // names to the alignments, and is the slot the optical scans work on. Its Skip name is
            // the same EI_SKIP that FeatureID uses.
            cmd.InternalDatatypes.Add(new SquareSlotInfo()
            {
                Name = "TempSlot1",
                Id = "EI_ID",
                Skip = "EI_SKIP",
                
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoWidth = "TheoDiameter",
                TheoLength = "TheoLength",
                MeasCoord = "EI_MeasCoord",
                MeasVector = "EI_MeasVector",
                MeasWidth = "EI_MeasDiameter",
                MeasLength = "EI_MeasLength",
                Depth = new DataDouble { Id = "ZeroDepth",Value =0.0 },
                NumberOfPoints = new DataInteger() { Id = "EI_NumberOfPoints", Value = 6 },
                TheoAxisVector = "EI_TheoAxisVector",
                MeasAxisVector = "EI_MeasAxisVector",
                IsVisibleInDialog = false,
                IsDrawable = false
                
            });
            // GENC, held as GEN, carries the eight edge hits around the slot and, in tactile runs,
            // the first fit from the PP1 to PP8 projections, from which POINT_1 and then LIN1 are
            // cast.
            cmd.InternalDatatypes.Add(new SquareSlotInfo("TempSlot2", "GENC") { Depth = new DataDouble { Id = "ZeroDepth", Value = 0.0 } });
            #endregion

            #region DeclareConstPoints
            // CP and RP both point at the thickness-shifted center. RP receives EI_ID's position
            // in the generator and is the jog-box and ALIGN6 target when HOLE_SEARCH is 0; CP is
            // the target of the stamped check when HOLE_SEARCH is 2.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint3", "CP")
            {
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector"
            });
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint4", "RP")
            {
                ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector"
            });
            // AP1 is the pierce point beside the slot, AP2 to AP7 form three symmetry pairs, and
            // AP8 to AP23 form eight pierce/edge pairs in which each even number is the pierce
            // point built from the odd edge point that follows it.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint5", "AP1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint501", "AP1_PLANE"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint6", "AP2"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint7", "AP3"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint8", "AP4"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint9", "AP5"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint10", "AP6"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint11", "AP7"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint12", "AP8"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint13", "AP9"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint14", "AP10"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint15", "AP11"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint16", "AP12"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint17", "AP13"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint18", "AP14"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint19", "AP15"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint20", "AP16"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint21", "AP17"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint22", "AP18"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint23", "AP19"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint24", "AP20"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint25", "AP21"));

            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint26", "AP22"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint27", "AP23"));

            // P1_LINE2 and P2_LINE2 are copies of AP9 and AP11 that define LINE2 in the generator
            // and are probed only in the long-slot branch.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint28", "P1_LINE2"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint29", "P2_LINE2"));

            // AP8_PLANE to AP22_PLANE keep each pierce point as it was before the CAD pierce moved
            // it, just as AP1_PLANE keeps AP1's generated position.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint120", "AP8_PLANE"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint121", "AP10_PLANE"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint122", "AP12_PLANE"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint123", "AP14_PLANE"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint124", "AP16_PLANE"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint125", "AP18_PLANE"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint126", "AP20_PLANE"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint127", "AP22_PLANE"));

            // AP1_CAD to AP23_CAD store the CAD-processed positions so a data-only pass without
            // CAD can restore them; AP1_CAD is fetched as MeasurePointInfo and the others as
            // BasicPointInfo.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint305", "AP1_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint306", "AP2_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint307", "AP3_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint308", "AP4_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint309", "AP5_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint310", "AP6_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint311", "AP7_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint312", "AP8_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint313", "AP9_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint314", "AP10_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint315", "AP11_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint316", "AP12_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint317", "AP13_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint318", "AP14_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint319", "AP15_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint320", "AP16_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint321", "AP17_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint322", "AP18_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint323", "AP19_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint324", "AP20_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint325", "AP21_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint326", "AP22_CAD"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint327", "AP23_CAD"));
            // AP91 to AP231 are cast from the measured edge points in execution and copied from
            // the shifted edge points in the generator; they are the eight inputs of the PLANE1
            // offset fit.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint350", "AP91"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint351", "AP111"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint352", "AP131"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint353", "AP151"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint354", "AP171"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint355", "AP191"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint356", "AP211"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint357", "AP231"));


            #endregion

            #region DeclareConstPlanes
            // APLANE1 is the plane that PP1 to PP8 are projected onto, PLANE1 the depth plane used
            // for the offsets and IP1, and APLANE2 the plane the final fit points are projected
            // onto; APL1 is declared with four points.
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane1", "APL1") { ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 }, NumberOfPoints= new DataInteger() { Id = "APL1NumberOfPoints", Value = 4 } });
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane2", "APLANE1") { ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 } });
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane3", "PLANE1") { ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 } });
            cmd.InternalDatatypes.Add(new PlaneInfo("TempPlane4", "APLANE2") { ActualThickness = new DataDouble() { Id = "ZeroThickness", Value = 0 } });
            #endregion
            
            #region DeclareConstAuxPoint
            // SP1, SP2 and SP3 receive the symmetry points of AP2/AP3, AP4/AP5 and AP6/AP7, in
            // both the generator and the execution.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint30", "SP1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint31", "SP2"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint32", "SP3"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint500", "SP4"));
            #endregion

            #region DeclareConstAuxLine
            // LIN1 is copied from EI_ID in the generator and cast from POINT_1 in execution; LINE1
            // is fitted through SP1 and SP2, and LINE2 through P1_LINE2 and P2_LINE2.
            cmd.InternalDatatypes.Add(new LineInfo("TempLine0", "LIN1"));
            cmd.InternalDatatypes.Add(new LineInfo("TempLine1", "LINE1"));
            cmd.InternalDatatypes.Add(new LineInfo("TempLine2", "LINE2"));
            
            #endregion

            #region DeclarePierceBoundaryPoints
            // Three projection sets of the eight edge points: PP1 to PP8 on APLANE1, PP11 to PP81
            // on APLANE2, and PP12 to PP82 on PLANE1. The last set is read only to compute Offset1
            // to Offset8.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint421", "PP1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint422", "PP2"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint423", "PP3"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint424", "PP4"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint425", "PP5"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint426", "PP6"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint427", "PP7"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint428", "PP8"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint431", "PP11"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint432", "PP21"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint433", "PP31"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint434", "PP41"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint435", "PP51"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint436", "PP61"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint437", "PP71"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint438", "PP81"));

            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint441", "PP12"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint442", "PP22"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint443", "PP32"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint444", "PP42"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint445", "PP52"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint446", "PP62"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint447", "PP72"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint448", "PP82"));

            // IP1 is where LIN1 meets PLANE1, MP1 is IP1 moved back by ActlThickness - ShortDepth
            // and anchors APLANE2, and POINT_1 is cast from GENC.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint451", "IP1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint452", "MP1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint453", "POINT_1"));
            #endregion

            #region DeclareConstAlignments
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "HOLE_SEARCH", Value = 1 }); //0: no check 1: basic 2: more checks
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", Value = true});
            cmd.InternalDatatypes.Add(new DataBool() { Id = "HOLE_CHECKSTAMPED", Value = true});
            // HOLE_CHECKDISTANCESTAMPED (2.0) is handed by name to ExecMoveCheck towards CP in
            // search mode 2.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "HOLE_CHECKDISTANCESTAMPED", Value = 2.0 });
            // SafeDistance (9.0) is the distance argument of every ExecMovePointInDistance in the
            // sequence, so changing it moves every clearance and approach position at once.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "SafeDistance", Value = 9.0 });
            // LongSpacer (5.0) sets how far AP1 is generated from the slot; ShortSpacer (1.0) is
            // how far each pierce point is stepped back from its edge copy before the CAD pierce.
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "LongSpacer", Value = 5.0 });
            cmd.InternalDatatypes.Add(new DataDouble() { Id = "ShortSpacer", Value = 1.0 });
            // Each ALIGN entry maps a role to a coordinate system name. Commands receive the role
            // name, such as ORIGINALCS, so changing a Value renames the saved system without
            // touching the sequence. ORIGINALCS holds the system copied at the start and recalled
            // before the constructions.
            cmd.InternalDatatypes.Add(new DataString() { Id = "ORIGINALCS", Value = "TempAlign0" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGNRMEAS", Value = "TempAlign100" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN1", Value = "TempAlign1" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN2", Value = "TempAlign2" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN3", Value = "TempAlign3" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN4", Value = "TempAlign4" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN41", Value = "TempAlign41" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN5", Value = "TempAlign5" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN51", Value = "TempAlign51" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN6", Value = "TempAlign6" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN7", Value = "TempAlign7" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN888", Value = "TempAlign888" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN9", Value = "TempAlign9" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN8", Value = "TempAlign8" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN10", Value = "TempAlign10" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN11", Value = "TempAlign11" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN12", Value = "TempAlign12" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN13", Value = "TempAlign13" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN14", Value = "TempAlign14" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN15", Value = "TempAlign15" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN16", Value = "TempAlign16" });

            // Each pierce/edge pair uses three names: ALIGN8x0 saves the system before the pierce,
            // ALIGN8x and ALIGN8x1 are the systems moved to the measured pierce point, and
            // ALIGN8x0 is recalled after the edge hit. ALIGN888 is the rotation onto LINE1.
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN81", Value = "TempAlign81" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN82", Value = "TempAlign82" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN83", Value = "TempAlign83" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN84", Value = "TempAlign84" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN85", Value = "TempAlign85" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN86", Value = "TempAlign86" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN87", Value = "TempAlign87" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN88", Value = "TempAlign88" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN810", Value = "TempAlign810" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN820", Value = "TempAlign820" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN830", Value = "TempAlign830" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN840", Value = "TempAlign840" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN850", Value = "TempAlign850" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN860", Value = "TempAlign860" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN870", Value = "TempAlign870" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN880", Value = "TempAlign880" });

            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN811", Value = "TempAlign811" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN821", Value = "TempAlign821" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN831", Value = "TempAlign831" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN841", Value = "TempAlign841" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN851", Value = "TempAlign851" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN861", Value = "TempAlign861" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN871", Value = "TempAlign871" });
            cmd.InternalDatatypes.Add(new DataString() { Id = "ALIGN881", Value = "TempAlign881" });

            // VARFINDHOLE is reset to 0 before the stamped check and tested for 1 afterwards;
            // HOLE_T_SKIP_COMMENT receives the not-found text when no operator message is shown.
            cmd.InternalDatatypes.Add(new DataInteger() { Id = "VARFINDHOLE", Value = 0 });
            cmd.InternalDatatypes.Add(new DataString() { Id = "HOLE_T_SKIP_COMMENT", Value = "" });

            
            // Prehit and Retract are the variable names that each ExecSetPrehitAndRetractDiameter
            // shares with the ExecRestorePrehitAndRetract that follows it, so every set must reach
            // its restore with the same two names.
            cmd.InternalDatatypes.Add(new DataDouble(){Id = "Prehit",Value=-1.0});
            cmd.InternalDatatypes.Add(new DataDouble(){Id = "Retract",Value=-1.0});
            cmd.InternalDatatypes.Add(new DataDouble(){Id = "ActlThickness",Value=0.0});

            #endregion

            #region Initialize All CommandSequences
            #region InitializeInternalDatatypes




            // Every declaration is in the list before this call and every GetBaseDatatypeFromID
            // lookup comes after it; new declarations belong above it.
            cmd.AddInternalDatatypes();
            #region GetDatatypes
            // Lookups use the second constructor argument with an _ID suffix ("GENC" is fetched as
            // "GENC_ID"), while FeatureID, EI_ID and ShankEI_ID are fetched by their Id. An as
            // cast yields null when the object is not of the requested type, and a null variable
            // throws at its first member access while the lists are built, for example at
            // Point23.TheoCoord.
            var ID = cmd.GetBaseDatatypeFromID("EI_ID") as SquareSlotInfo;
            var MAIN = cmd.GetBaseDatatypeFromID("FeatureID") as SquareSlotInfo;
            var S = cmd.GetBaseDatatypeFromID("ShankEI_ID") as SquareSlotInfo;
            var GEN = cmd.GetBaseDatatypeFromID("GENC_ID") as SquareSlotInfo;
            // Variable names follow neither the Id nor the point number: Point3 is RP, Point5 is
            // AP1, Point6 to Point11 are AP2 to AP7, Point12 to Point17 are AP8 to AP13, Point19
            // to Point28 are AP14 to AP23, and Point3_Meas is CP.
            var Point3 = cmd.GetBaseDatatypeFromID("RP_ID") as MeasurePointInfo;
            var Point5 = cmd.GetBaseDatatypeFromID("AP1_ID") as MeasurePointInfo;
            var Point18 = cmd.GetBaseDatatypeFromID("AP1_PLANE_ID") as MeasurePointInfo;
            var Point6 = cmd.GetBaseDatatypeFromID("AP2_ID") as BasicPointInfo;
            var Point7 = cmd.GetBaseDatatypeFromID("AP3_ID") as BasicPointInfo;
            var Point8 = cmd.GetBaseDatatypeFromID("AP4_ID") as BasicPointInfo;
            var Point9 = cmd.GetBaseDatatypeFromID("AP5_ID") as BasicPointInfo;
            var Point30 = cmd.GetBaseDatatypeFromID("SP1_ID") as BasicPointInfo;
            var Point31 = cmd.GetBaseDatatypeFromID("SP2_ID") as BasicPointInfo;
            var Line2 = cmd.GetBaseDatatypeFromID("LINE1_ID") as LineInfo;
            var Point32 =cmd.GetBaseDatatypeFromID("SP4_ID") as BasicPointInfo;
            var Point10 = cmd.GetBaseDatatypeFromID("AP6_ID") as BasicPointInfo;
            var Point11 = cmd.GetBaseDatatypeFromID("AP7_ID") as BasicPointInfo;
            var Point500 = cmd.GetBaseDatatypeFromID("SP3_ID") as BasicPointInfo;
            var Line3 = cmd.GetBaseDatatypeFromID("LINE2_ID") as LineInfo;
            var Point12 = cmd.GetBaseDatatypeFromID("AP8_ID") as BasicPointInfo;
            var Point13 = cmd.GetBaseDatatypeFromID("AP9_ID") as BasicPointInfo;
            var Point14 = cmd.GetBaseDatatypeFromID("AP10_ID") as BasicPointInfo;
            var Point15 = cmd.GetBaseDatatypeFromID("AP11_ID") as BasicPointInfo;
            var Point16 = cmd.GetBaseDatatypeFromID("AP12_ID") as BasicPointInfo;
            var Point17 = cmd.GetBaseDatatypeFromID("AP13_ID") as BasicPointInfo;
            var Point19 = cmd.GetBaseDatatypeFromID("AP14_ID") as BasicPointInfo;
            var Point20 = cmd.GetBaseDatatypeFromID("AP15_ID") as BasicPointInfo;
            var Point21 = cmd.GetBaseDatatypeFromID("AP16_ID") as BasicPointInfo;
            var Point22 = cmd.GetBaseDatatypeFromID("AP17_ID") as BasicPointInfo;
            var Point23 = cmd.GetBaseDatatypeFromID("AP18_ID") as BasicPointInfo;
            var Point24 = cmd.GetBaseDatatypeFromID("AP19_ID") as BasicPointInfo;
            var Point25 = cmd.GetBaseDatatypeFromID("AP20_ID") as BasicPointInfo;
            var Point26 = cmd.GetBaseDatatypeFromID("AP21_ID") as BasicPointInfo;
            var Point27 = cmd.GetBaseDatatypeFromID("AP22_ID") as BasicPointInfo;
            var Point28 = cmd.GetBaseDatatypeFromID("AP23_ID") as BasicPointInfo;
            var Point29 = cmd.GetBaseDatatypeFromID("P1_LINE2_ID") as BasicPointInfo;
            var Point490 = cmd.GetBaseDatatypeFromID("P2_LINE2_ID") as BasicPointInfo;
            // Point30490 to Point37490 are AP8_PLANE to AP22_PLANE; from Point38500 on, the
            // numbers follow the declaration order of the _CAD points, AP91 to AP231, the three PP
            // sets, IP1, MP1 and POINT_1.
            var Point30490 = cmd.GetBaseDatatypeFromID("AP8_PLANE_ID") as BasicPointInfo;
            var Point31490 = cmd.GetBaseDatatypeFromID("AP10_PLANE_ID") as BasicPointInfo;
            var Point32490 = cmd.GetBaseDatatypeFromID("AP12_PLANE_ID") as BasicPointInfo;
            var Point33490 = cmd.GetBaseDatatypeFromID("AP14_PLANE_ID") as BasicPointInfo;
            var Point34490 = cmd.GetBaseDatatypeFromID("AP16_PLANE_ID") as BasicPointInfo;
            var Point35490 = cmd.GetBaseDatatypeFromID("AP18_PLANE_ID") as BasicPointInfo;
            var Point36490 = cmd.GetBaseDatatypeFromID("AP20_PLANE_ID") as BasicPointInfo;
            var Point37490 = cmd.GetBaseDatatypeFromID("AP22_PLANE_ID") as BasicPointInfo;
            var Point38500 = cmd.GetBaseDatatypeFromID("AP1_CAD_ID") as MeasurePointInfo;
            var Point39500 = cmd.GetBaseDatatypeFromID("AP2_CAD_ID") as BasicPointInfo;
            var Point40500 = cmd.GetBaseDatatypeFromID("AP3_CAD_ID") as BasicPointInfo;
            var Point41500 = cmd.GetBaseDatatypeFromID("AP4_CAD_ID") as BasicPointInfo;
            var Point42500 = cmd.GetBaseDatatypeFromID("AP5_CAD_ID") as BasicPointInfo;
            var Point43500 = cmd.GetBaseDatatypeFromID("AP6_CAD_ID") as BasicPointInfo;
            var Point44500 = cmd.GetBaseDatatypeFromID("AP7_CAD_ID") as BasicPointInfo;
            var Point45500 = cmd.GetBaseDatatypeFromID("AP8_CAD_ID") as BasicPointInfo;
            var Point46500 = cmd.GetBaseDatatypeFromID("AP9_CAD_ID") as BasicPointInfo;
            var Point47500 = cmd.GetBaseDatatypeFromID("AP10_CAD_ID") as BasicPointInfo;
            var Point48500 = cmd.GetBaseDatatypeFromID("AP11_CAD_ID") as BasicPointInfo;
            var Point49500 = cmd.GetBaseDatatypeFromID("AP12_CAD_ID") as BasicPointInfo;
            var Point50500 = cmd.GetBaseDatatypeFromID("AP13_CAD_ID") as BasicPointInfo;
            var Point51500 = cmd.GetBaseDatatypeFromID("AP14_CAD_ID") as BasicPointInfo;
            var Point52500 = cmd.GetBaseDatatypeFromID("AP15_CAD_ID") as BasicPointInfo;
            var Point53500 = cmd.GetBaseDatatypeFromID("AP16_CAD_ID") as BasicPointInfo;
            var Point54500 = cmd.GetBaseDatatypeFromID("AP17_CAD_ID") as BasicPointInfo;
            var Point55500 = cmd.GetBaseDatatypeFromID("AP18_CAD_ID") as BasicPointInfo;
            var Point56500 = cmd.GetBaseDatatypeFromID("AP19_CAD_ID") as BasicPointInfo;
            var Point57500 = cmd.GetBaseDatatypeFromID("AP20_CAD_ID") as BasicPointInfo;
            var Point58500 = cmd.GetBaseDatatypeFromID("AP21_CAD_ID") as BasicPointInfo;
            var Point59500 = cmd.GetBaseDatatypeFromID("AP22_CAD_ID") as BasicPointInfo;
            var Point60500 = cmd.GetBaseDatatypeFromID("AP23_CAD_ID") as BasicPointInfo;

            var Point61500 = cmd.GetBaseDatatypeFromID("AP91_ID") as MeasurePointInfo;
            var Point62500 = cmd.GetBaseDatatypeFromID("AP111_ID") as MeasurePointInfo;
            var Point63500 = cmd.GetBaseDatatypeFromID("AP131_ID") as MeasurePointInfo;
            var Point64500 = cmd.GetBaseDatatypeFromID("AP151_ID") as MeasurePointInfo;
            var Point65500 = cmd.GetBaseDatatypeFromID("AP171_ID") as MeasurePointInfo;
            var Point66500 = cmd.GetBaseDatatypeFromID("AP191_ID") as MeasurePointInfo;
            var Point67500 = cmd.GetBaseDatatypeFromID("AP211_ID") as MeasurePointInfo;
            var Point68500 = cmd.GetBaseDatatypeFromID("AP231_ID") as MeasurePointInfo;
            var Point69500 = cmd.GetBaseDatatypeFromID("PP1_ID") as BasicPointInfo;
            var Point70500 = cmd.GetBaseDatatypeFromID("PP2_ID") as BasicPointInfo;
            var Point71500 = cmd.GetBaseDatatypeFromID("PP3_ID") as BasicPointInfo;
            var Point72500 = cmd.GetBaseDatatypeFromID("PP4_ID") as BasicPointInfo;
            var Point73500 = cmd.GetBaseDatatypeFromID("PP5_ID") as BasicPointInfo;
            var Point74500 = cmd.GetBaseDatatypeFromID("PP6_ID") as BasicPointInfo;
            var Point75500 = cmd.GetBaseDatatypeFromID("PP7_ID") as BasicPointInfo;
            var Point76500 = cmd.GetBaseDatatypeFromID("PP8_ID") as BasicPointInfo;
            var Point77500 = cmd.GetBaseDatatypeFromID("PP11_ID") as BasicPointInfo;
            var Point78500 = cmd.GetBaseDatatypeFromID("PP21_ID") as BasicPointInfo;
            var Point79500 = cmd.GetBaseDatatypeFromID("PP31_ID") as BasicPointInfo;
            var Point80500 = cmd.GetBaseDatatypeFromID("PP41_ID") as BasicPointInfo;
            var Point81500 = cmd.GetBaseDatatypeFromID("PP51_ID") as BasicPointInfo;
            var Point82500 = cmd.GetBaseDatatypeFromID("PP61_ID") as BasicPointInfo;
            var Point83500 = cmd.GetBaseDatatypeFromID("PP71_ID") as BasicPointInfo;
            var Point84500 = cmd.GetBaseDatatypeFromID("PP81_ID") as BasicPointInfo;
            var Point85500 = cmd.GetBaseDatatypeFromID("PP12_ID") as BasicPointInfo;
            var Point86500 = cmd.GetBaseDatatypeFromID("PP22_ID") as BasicPointInfo;
            var Point87500 = cmd.GetBaseDatatypeFromID("PP32_ID") as BasicPointInfo;
            var Point88500 = cmd.GetBaseDatatypeFromID("PP42_ID") as BasicPointInfo;
            var Point89500 = cmd.GetBaseDatatypeFromID("PP52_ID") as BasicPointInfo;
            var Point90500 = cmd.GetBaseDatatypeFromID("PP62_ID") as BasicPointInfo;
            var Point91500 = cmd.GetBaseDatatypeFromID("PP72_ID") as BasicPointInfo;
            var Point92500 = cmd.GetBaseDatatypeFromID("PP82_ID") as BasicPointInfo;
            var Point93500 = cmd.GetBaseDatatypeFromID("IP1_ID") as BasicPointInfo;
            var Point94500 = cmd.GetBaseDatatypeFromID("MP1_ID") as BasicPointInfo;
            var Point95500 = cmd.GetBaseDatatypeFromID("POINT_1_ID") as MeasurePointInfo;

            // PLANE is APLANE1, PLANE2 is APLANE2, PLANE3 is PLANE1 and LINE is LIN1.
            var PLANE = cmd.GetBaseDatatypeFromID("APLANE1_ID") as PlaneInfo;
            var PLANE2 = cmd.GetBaseDatatypeFromID("APLANE2_ID") as PlaneInfo;
            var PLANE3 = cmd.GetBaseDatatypeFromID("PLANE1_ID") as PlaneInfo;
            var LINE = cmd.GetBaseDatatypeFromID("LIN1_ID") as LineInfo;
            var Point3_Meas = cmd.GetBaseDatatypeFromID("CP_ID") as MeasurePointInfo;

            // The five typed variables for the five-click picks, CAD1 to CAD5.
            var CADSELCTIONVECTORFIRSTPOINT = cmd.GetBaseDatatypeFromID("CAD1_ID") as MeasurePointInfo;
            var CADSELCTIONSQUARESLOTSECONDPOINT = cmd.GetBaseDatatypeFromID("CAD2_ID") as MeasurePointInfo;
            var CADSELCTIONSQUARESLOTTHIRDPOINT = cmd.GetBaseDatatypeFromID("CAD3_ID") as MeasurePointInfo;
            var CADSELCTIONSQUARESLOTFOURTHPOINT = cmd.GetBaseDatatypeFromID("CAD4_ID") as MeasurePointInfo;
            var CADSELCTIONSQUARESLOTFIFTHPOINT = cmd.GetBaseDatatypeFromID("CAD5_ID") as MeasurePointInfo;
            #endregion


            #endregion

            #region InitializeExecutionCommands
            // Emptied before rebuilding for the same reason as the variable list. ExecIf, ExecElse
            // and ExecEndif entries must stay balanced, because branches exist only through their
            // order in the list.
            cmd.ExecutionCommands.Clear();
            #region TheoToMeas
            // The whole measurement lies between ExecLabelStart and ExecLabelEnd for FeatureID,
            // which is also the target of ExecGotoEnd when a hole is not found.
            cmd.ExecutionCommands.Add(new ExecLabelStart(MAIN));
            // Defines the avoidance and hole-search settings only for tactile runs, where the
            // following block reads them.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SEARCH"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_CHECKSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"));

            cmd.ExecutionCommands.Add(new ExecEndif());
            // Saves the current coordinate system under ORIGINALCS before any alignment, so the
            // constructions after the probing all start again from it, whatever the probing
            // changed.
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));
            // Applies the relative measurement chosen by RMEASTYPE, storing it as ALIGNRMEAS, for
            // every measurement type.
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS","RMEASTYPE", cmd.RelativeMeasurementKeys));
            // Tactile block: alignment on the slot, the chosen hole search, the paired probing and
            // the projections onto APLANE1. It ends at the ExecEndif right after the PP
            // projections, before the scan branches.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // ALIGN1 moves the origin to TheoCenter, ALIGN2/ALIGN3 align to the nearest axis from
            // EI_ID's theoretical and measured vectors, and ALIGN4 rotates about TheoVector onto
            // EI_ID's axis vector, giving a system tied to the slot before any point is probed.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1","TheoCenter",true));
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", ID.TheoVector, ID.MeasVector));
            cmd.ExecutionCommands.Add(new ExecAlignRotateAroundVectorToVector("ALIGN4", ID.TheoVector, ID.TheoAxisVector));
            // With a nonzero ActlThickness the origin moves again, as ALIGN41, to
            // TheoCenterWithThickness; with 0.0 the step is skipped.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN41","TheoCenterWithThickness" ,true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Opening clearance move for AvoidanceMove 1 or 2; the closing pair near the end tests
            // 1 and 3.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1",true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter","TheoVector","ActlThickness","SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2",true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter","TheoVector","ActlThickness","SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // HOLE_SEARCH 0: synchronize, ask the operator to jog to RP, put the origin there as
            // ALIGN6 and move clear.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==0", true));
            #region Check Mode == 0
            cmd.ExecutionCommands.Add(new ExecDualArmSync());
            cmd.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(Point3,"Move to the center of the measured EI square slot with jogbox"));
            
            cmd.ExecutionCommands.Add(new ExecMoveCSToPoint("ALIGN6",Point3));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter","TheoVector","ActlThickness","SafeDistance"));
            #endregion
            cmd.ExecutionCommands.Add(new ExecEndif());
            // HOLE_SEARCH 1, the default: probe AP1, put the origin on it as ALIGN5/ALIGN51, then
            // find the slot center from symmetry pairs before the edge probing.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==1", true));
            #region Check Mode == 1
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point5));
            

            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset("ALIGN5", "ALIGN51", Point5));
            
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));

            // Sets prehit and retract from TheoDiameter for probing inside the slot; the restore
            // at the end of this mode brings them back before the general probing sets them again.
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
            // Same test as the generator's choice of symmetry points, so both must change
            // together. With SymmetryPointDistanceFromCenter 2.0 and a probe radius of 1.0, a
            // TheoLength of 10 gives 10 - 4 - 2 = 4, which passes and probes two pairs plus the
            // line; 7 gives 1 and probes only AP2/AP3.
            cmd.ExecutionCommands.Add(new ExecIf("(TheoLength - 2 * SymmetryPointDistanceFromCenter - Cmd.ProbeRadius * 2.0) >= 2.0", false));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point6));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point7));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(Point6, Point7, Point30, false));//SP1

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point8));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point9));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(Point8, Point9, Point31, false));//SP2



            // Fitting LINE1 through SP1 and SP2 gives the measured slot direction; ALIGN888
            // rotates about EI_ID's measured vector onto it, and ALIGN8 then moves the origin to
            // SP1.
            cmd.ExecutionCommands.Add(new ExecConstBfLine(Point30,Point31,Line2));

            cmd.ExecutionCommands.Add(new ExecAlignActualRotateAroundVectorToVector("ALIGN888",ID.MeasVector,Line2));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8",Point30));//SP1

            // Short slot: only SP1 is measured and the origin is moved to it, without a rotation.
            cmd.ExecutionCommands.Add(new ExecElse());
            
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point6));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point7));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(Point6, Point7, Point30, false));//SP1

            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN8",Point30));//   SP1

            cmd.ExecutionCommands.Add(new ExecEndif());


            // AP6/AP7 are probed in both cases, and ALIGN9 moves the origin to their midpoint SP3,
            // so the edge probing starts from that center.
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point10));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point11));
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(Point10, Point11,Point500, false));//SP3

            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN9",Point500));//   SP3

            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit","Retract"));
            #endregion
            cmd.ExecutionCommands.Add(new ExecEndif());
            // HOLE_SEARCH 2: the stamped check is the only step here, so with HOLE_CHECKSTAMPED
            // false this mode makes no search step.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==2", true));
            #region Check Mode == 2
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_CHECKSTAMPED", true));
            #region Basic Stamped Check
            cmd.ExecutionCommands.Add(new ExecVariable("VARFINDHOLE", 0));
            // The handler is turned on just before ExecMoveCheck and off right after, so it covers
            // only the move towards CP; the following test expects VARFINDHOLE to be 1 when the
            // hole was not found.
            cmd.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"));
            cmd.ExecutionCommands.Add(new ExecMoveCheck(Point3_Meas,"HOLE_CHECKDISTANCESTAMPED"));
            cmd.ExecutionCommands.Add(new ExecOnErrorOff());
            // Hole not found: mark the feature skipped, show the message to the operator when
            // HOLE_SHOWERRORMESSAGEIFNOTSTAMPED is true or write it as the HOLE_T_SKIP_COMMENT
            // comment when false, then jump to the end label so nothing below runs.
            cmd.ExecutionCommands.Add(new ExecIf("VARFINDHOLE==1", true));
            cmd.ExecutionCommands.Add(new ExecSkipExecution());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED" , true));
            cmd.ExecutionCommands.Add(new ExecOperatorComment("Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false));
            cmd.ExecutionCommands.Add(new ExecComment("HOLE_T_SKIP_COMMENT", "Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecGotoEnd(MAIN));
            cmd.ExecutionCommands.Add(new ExecEndif());
            #endregion
            cmd.ExecutionCommands.Add(new ExecEndif());
            #endregion
            cmd.ExecutionCommands.Add(new ExecEndif());


            #region New Square Slot Sequence BF GENC
            // General probing for every tactile run: prehit and retract are set again and are
            // restored after the closing clearance moves.
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"));
            // Long-slot alignment. With DistanceFromCorner 1.0 and a probe radius of 1.0,
            // TheoLength 12 gives 12 - 2 - 2 = 8 >= 7, so P1_LINE2 and P2_LINE2 are probed, LINE2
            // is fitted, ALIGN13 rotates onto it and the probe clears at AuxPoint24; TheoLength 10
            // gives 6 and skips all of it.
            cmd.ExecutionCommands.Add(new ExecIf("(TheoLength - 2 * DistanceFromCorner - Cmd.ProbeRadius * 2.0) >= 7", false));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point29));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point490));
            cmd.ExecutionCommands.Add(new ExecConstBfLine(Point29, Point490, Line3));

            cmd.ExecutionCommands.Add(new ExecAlignActualRotateAroundVectorToVector("ALIGN13", ID.MeasVector, Line3));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint24","TheoVector","ActlThickness","SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Each pair follows one pattern: move clear of the pierce point, save the system
            // (ALIGN860 here), probe the pierce point (AP18), move the system onto that measured
            // point (ALIGN86/ALIGN861), clear at the approach point and probe the edge point
            // (AP19) in that moved system, then recall the saved system and clear at the approach
            // point again.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(Point23.TheoCoord, Point23.TheoVector, "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN860"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point23));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset("ALIGN86", "ALIGN861", Point23));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint18", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point24));
            // The recall must come after the edge probe and before the next pair's clearance move,
            // so each pair starts from the same saved system and one pair's shift does not carry
            // into the next.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN860"));
            
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint18", "TheoVector", "ActlThickness", "SafeDistance"));


            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(Point21.TheoCoord, Point21.TheoVector, "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN850"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point21));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset("ALIGN85", "ALIGN851", Point21));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint16", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point22));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN850"));
            
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint16", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(Point19.TheoCoord, Point19.TheoVector, "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN840"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point19));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset("ALIGN84", "ALIGN841", Point19));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint14", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point20));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN840"));
            
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint14", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(Point16.TheoCoord, Point16.TheoVector, "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN830"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point16));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset("ALIGN83", "ALIGN831", Point16));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint12", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point17));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN830"));
            
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint12", "TheoVector", "ActlThickness", "SafeDistance"));
            #endregion


            #region New Point 15 Point 16
            // The AP10 and AP8 pairs pass ZeroThickness to their first clearance move, so that
            // move leaves out ActlThickness; their approach moves still use it.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(Point14.TheoCoord, Point14.TheoVector, "ZeroThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN820"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point14));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset("ALIGN82", "ALIGN821", Point14));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint10", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point15));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN820"));
            
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint10", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(Point12.TheoCoord,Point12.TheoVector,"ZeroThickness","SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN810"));

            

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point12));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset("ALIGN81", "ALIGN811", Point12));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint8", "TheoVector", "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point13));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN810"));
            
            
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint8", "TheoVector", "ActlThickness", "SafeDistance"));

            #endregion
            #region New Line 


            // AP22/AP23 return to AP22's own clearance point after the recall, while AP20/AP21
            // return to AuxPoint20 like the earlier pairs.
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(Point27.TheoCoord, Point27.TheoVector, "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN880"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point27));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset("ALIGN88", "ALIGN881", Point27));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint22", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point28));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN880"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(Point27.TheoCoord, Point27.TheoVector, "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecMovePointInDistance(Point25.TheoCoord, Point25.TheoVector, "ActlThickness", "SafeDistance"));

            cmd.ExecutionCommands.Add(new ExecCopyCS("ALIGN870"));

            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point25));
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset("ALIGN87", "ALIGN871", Point25));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint20", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(Point26));
            cmd.ExecutionCommands.Add(new ExecRecallCS("ALIGN870"));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("AuxPoint20", "TheoVector", "ActlThickness", "SafeDistance"));
           
            #endregion
            
            #region Restore Avoidance
            // Closing clearance move for AvoidanceMove 1 or 3; value 2 only moved at the start.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1",true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter","TheoVector","ActlThickness","SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());


            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3",true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter","TheoVector","ActlThickness","SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            #endregion

            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract"));

            // For a nonzero thickness, ALIGN10 takes the origin from TheoCenterWithThickness back
            // to TheoCenter, reversing the ALIGN41 shift.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0",false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN10","TheoCenter",true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            #region ExecProjectPoint on top part
            // Defines APLANE1 and projects the eight measured edge points onto it as PP1 to PP8,
            // still inside the tactile block; they are the inputs of the GENC fit after the
            // recall.
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(PLANE));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point74500, PLANE, Point24));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point73500, PLANE, Point22));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point72500, PLANE, Point20));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point71500, PLANE, Point17));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point70500, PLANE, Point15));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point69500, PLANE, Point13));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point76500, PLANE, Point28));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point75500, PLANE, Point26));
            #endregion
            // Ends the tactile block opened after ExecRMeas2.
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Optical modes: 2 scans with the FromAbove and FromBelowWithThickness heights, 3
            // without them; both work on EI_ID, from which FeatureID is cast further down.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 2", false));
            cmd.ExecutionCommands.Add(new ExecScanEI(ID, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "SlotDistance1", "SlotDistance2", "FromAbove", "FromBelowWithThickness"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 3", false));
            cmd.ExecutionCommands.Add(new ExecScanEINm(ID, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "SlotDistance1", "SlotDistance2"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Back to the system saved before the relative measurement and alignments, so every
            // construction and the output use that one system.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));



            
            // Tactile result: fit GENC from PP1 to PP8, cast POINT_1 and LIN1 from it, fit PLANE1
            // from the measured edge points with the Offset values, intersect it with LIN1 as IP1,
            // step back to MP1, build APLANE2 through MP1 parallel to APLANE1, project the edge
            // points onto it, and fit FeatureID from those projections.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // The projections are passed in the order PP6, PP5, PP4, PP3, PP2, PP1, PP8, PP7,
            // whereas the final fit passes PP11 to PP81 in ascending order.
            cmd.ExecutionCommands.Add(new ExecConstBfSquareslot(Point74500, Point73500, Point72500, Point71500, Point70500, Point69500, Point76500, Point75500, GEN));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(Point95500, GEN));
            cmd.ExecutionCommands.Add(new ExecConstCastLine(LINE, Point95500,"POINT1"));
            #region ConstBF Plane
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(Point61500,Point13));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(Point62500,Point15));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(Point63500,Point17));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(Point64500,Point20));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(Point65500,Point22));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(Point66500,Point24));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(Point67500,Point26));
            cmd.ExecutionCommands.Add(new ExecConstCastPoint(Point68500,Point28));
            // "Offset" is the common prefix of Offset1 to Offset8, which the generator computes
            // for the same eight points in the same order as AP91 to AP231.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPlane2(PLANE3, "Offset", Point61500, Point62500, Point63500, Point64500, Point65500, Point66500, Point67500, Point68500));
            cmd.ExecutionCommands.Add(new ExecConstIntersectionPlaneLine(Point93500,PLANE3,LINE));
            // MP1 is IP1 moved by ActlThicknessMinusShortDepth with factor -1.0; with
            // ActlThickness 1.5 and ShortDepth 0.3 that is 1.2 in the negative direction, the same
            // step the generator applies to its MP1.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(Point94500,Point93500,"ActlThicknessMinusShortDepth",-1.0));

            #region ConstParallelPlane
            // APLANE2 takes APLANE1's orientation and passes through MP1, so the final fit uses
            // the edge points brought onto one plane at that depth.
            cmd.ExecutionCommands.Add(new ExecConstParallelPlane(PLANE2,Point94500, PLANE));

            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point77500, PLANE2, Point13));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point78500, PLANE2, Point15));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point79500, PLANE2, Point17));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point80500, PLANE2, Point20));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point81500, PLANE2, Point22));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point82500, PLANE2, Point24));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point83500, PLANE2, Point26));
            cmd.ExecutionCommands.Add(new ExecProjectPointOnPlane(Point84500, PLANE2, Point28));
            cmd.ExecutionCommands.Add(new ExecConstBfSquareslot(Point77500, Point78500, Point79500, Point80500, Point81500, Point82500, Point83500, Point84500, MAIN));
            #endregion

            #endregion
            cmd.ExecutionCommands.Add(new ExecElse());
            // Optical result: FeatureID is cast from EI_ID as the scan left it.
            cmd.ExecutionCommands.Add(new ExecConstCastSquareslot(MAIN,ID));
            
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Output and dimension come after the ExecEndif, so both tactile and optical results
            // reach them, while a hole not found jumps past them to the end label.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(MAIN));
            // This direct cast throws InvalidCastException while the list is built if FeatureID is
            // not a MeasurePointInfo, unlike the as lookups above, which yield null.
            cmd.ExecutionCommands.Add(new ExecDimension((MeasurePointInfo)MAIN));
            

            cmd.ExecutionCommands.Add(new ExecLabelEnd(MAIN));
            #endregion

            #endregion



            #region FeatureProbingsAutomation
            // FeatureProbings starts as an empty string list; nothing in Init fills it.
            cmd.InternalDatatypes.Add(new StringList() { Id = "FeatureProbings", Items = new Toolkit.Command.CommandData.SerializableList<string>() });
            #endregion


            #region CADSelectionCommands
            #region Requirements
            // The CAD selection list: a single-click or five-click pick fills FeatureID, then the
            // generator derives every other point, plane and offset from it. As in the execution
            // list, branches come only from the order of its If, Else and Endif entries.
            cmd.CADSelectionCommands.Clear();
            cmd.CADSelectionCommands.Add(new CADSelectIf("SingleClickSelection"));
            // SINGLECLICK is set to SquareSlot here and to Point in the five-click branch, so it
            // records which branch ran last.
            cmd.CADSelectionCommands.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.SquareSlot"));
            //Square Slot RelatedCommands
            cmd.CADSelectionCommands.Add(new CADSelectSquareSlot(MAIN, "Please select square slot", System.Drawing.Color.Blue, System.Drawing.Color.Green));

            cmd.CADSelectionCommands.Add(new CADSelectElse());

            cmd.CADSelectionCommands.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Point"));
            // First pick, outside a draw pass: ask for CAD1, save its vector name into
            // CADSELCTIONVECTORFIRSTPOINTTheoVector and drop it onto the CAD boundary.
            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 1 && !Cmd.CADManager.IsDraw"));
            //Point Selection
            cmd.CADSelectionCommands.Add(new CADSelectGetSelectionPoint(CADSELCTIONVECTORFIRSTPOINT, "Please select the first point of the square slot"));
            // TheoVector is a name, so the formula text reads
            // CADSELCTIONVECTORFIRSTPOINTTheoVector= followed by CAD1's vector variable name;
            // CADSelectPoints2SquareSlot later receives that same name.
            cmd.CADSelectionCommands.Add(new CADSelectFormula("CADSELCTIONVECTORFIRSTPOINTTheoVector=" + CADSELCTIONVECTORFIRSTPOINT.TheoVector));
            //Drop Boundary
            cmd.CADSelectionCommands.Add(new CADSelectCADDropBoundary("Drop boundary failed",CADSELCTIONVECTORFIRSTPOINT, null, false,0.5,6,false));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());


            // Each draw pass draws the point picked in the previous pass, because the counter has
            // already advanced: 2 draws CAD1, 3 draws CAD2, 4 draws CAD3 and 5 draws CAD4.
            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 2 && Cmd.CADManager.IsDraw"));
            cmd.CADSelectionCommands.Add(new CADSelectDrawBasicPoint(CADSELCTIONVECTORFIRSTPOINT,System.Drawing.Color.Red,false));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 2 && !Cmd.CADManager.IsDraw"));
            //Point Selection
            cmd.CADSelectionCommands.Add(new CADSelectGetSelectionPoint(CADSELCTIONSQUARESLOTSECONDPOINT, "Please select the second point of the square slot"));
            //Drop Boundary
            cmd.CADSelectionCommands.Add(new CADSelectCADDropBoundary("Drop boundary failed",CADSELCTIONSQUARESLOTSECONDPOINT, null, false,0.5,6,false));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 3 && Cmd.CADManager.IsDraw"));
            cmd.CADSelectionCommands.Add(new CADSelectDrawBasicPoint(CADSELCTIONSQUARESLOTSECONDPOINT,System.Drawing.Color.Red,false));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 3 && !Cmd.CADManager.IsDraw"));
            //Point Selection
            cmd.CADSelectionCommands.Add(new CADSelectGetSelectionPoint(CADSELCTIONSQUARESLOTTHIRDPOINT, "Please select the third point of the square slot"));
            //Drop Boundary
            cmd.CADSelectionCommands.Add(new CADSelectCADDropBoundary("Drop boundary failed",CADSELCTIONSQUARESLOTTHIRDPOINT, null, false,0.5,6,false));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());

            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 4 && Cmd.CADManager.IsDraw"));
            cmd.CADSelectionCommands.Add(new CADSelectDrawBasicPoint(CADSELCTIONSQUARESLOTTHIRDPOINT,System.Drawing.Color.Red,false));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());


            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 4 && !Cmd.CADManager.IsDraw"));
            //Point Selection
            cmd.CADSelectionCommands.Add(new CADSelectGetSelectionPoint(CADSELCTIONSQUARESLOTFOURTHPOINT, "Please select the fourth point of the square slot"));
            //Drop Boundary
            cmd.CADSelectionCommands.Add(new CADSelectCADDropBoundary("Drop boundary failed",CADSELCTIONSQUARESLOTFOURTHPOINT, null, false,0.5,6,false));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());

            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 5 && Cmd.CADManager.IsDraw"));
            cmd.CADSelectionCommands.Add(new CADSelectDrawBasicPoint(CADSELCTIONSQUARESLOTFOURTHPOINT,System.Drawing.Color.Red,false));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());

            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 5 && !Cmd.CADManager.IsDraw"));
            //Point Selection
            cmd.CADSelectionCommands.Add(new CADSelectGetSelectionPoint(CADSELCTIONSQUARESLOTFIFTHPOINT, "Please select the fifth point of the square slot"));
            //Drop Boundary
            cmd.CADSelectionCommands.Add(new CADSelectCADDropBoundary("Drop boundary failed",CADSELCTIONSQUARESLOTFIFTHPOINT, null, false,0.5,6,false));

            // Only the fifth pick builds FeatureID, from CAD1 to CAD5 and the saved first vector;
            // the prompt it carries asks for the first two points on the large side.
            cmd.CADSelectionCommands.Add(new CADSelectPoints2SquareSlot(MAIN, "CADSELCTIONVECTORFIRSTPOINTTheoVector", CADSELCTIONVECTORFIRSTPOINT, CADSELCTIONSQUARESLOTSECONDPOINT, CADSELCTIONSQUARESLOTTHIRDPOINT, CADSELCTIONSQUARESLOTFOURTHPOINT, CADSELCTIONSQUARESLOTFIFTHPOINT, "Please select the first two points on the large side of the slot"));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            // Advances the counter after each pass that is not drawing, wrapping from 5 back to 1:
            // after the fifth pick it becomes 1, which lets the generator run and the next draw
            // pass show FeatureID's vectors.
            cmd.CADSelectionCommands.Add(new CADSelectIf("!Cmd.CADManager.IsDraw"));
            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter<5"));
            cmd.CADSelectionCommands.Add(new CADSelectFormula("MultiClickCounter+=1"));

            cmd.CADSelectionCommands.Add(new CADSelectElse());
            cmd.CADSelectionCommands.Add(new CADSelectFormula("MultiClickCounter=1"));
            cmd.CADSelectionCommands.Add(new CADSelectEndif());

            cmd.CADSelectionCommands.Add(new CADSelectEndif());


            // With the counter back at 1, the draw pass shows FeatureID's TheoVector in blue and
            // its axis vector in green.
            cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 1 && Cmd.CADManager.IsDraw"));
            cmd.CADSelectionCommands.Add(new CADSelectDrawVector(MAIN.TheoCoord, MAIN.TheoVector, System.Drawing.Color.Blue));
            cmd.CADSelectionCommands.Add(new CADSelectDrawVector(MAIN.TheoCoord, MAIN.TheoAxisVector, System.Drawing.Color.Green));
            
            cmd.CADSelectionCommands.Add(new CADSelectEndif());


            // Closes the SingleClickSelection If/Else.
            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            #endregion


            #region PointsSelection

            // The generator runs after a single-click pick, after the fifth pick (counter back at
            // 1) or in any draw pass; picks two to five outside drawing skip it, so a partial
            // selection does not regenerate points.
            cmd.CADSelectionCommands.Add(new CADSelectIf("SingleClickSelection || MultiClickCounter == 1 || Cmd.CADManager.IsDraw"));

            // getpoints is built as its own list so the same commands can be appended here and
            // cloned for automation.
            CADSelectionCommands getpoints = new CADSelectionCommands(cmd, "CADSelectionGenerator");

            // EI_ID and GENC start as copies of FeatureID; EI_ID's center is then moved by
            // ActlThickness along TheoVector and its measured values are set from the theoretical
            // ones.
            getpoints.Add(new CADSelectCopySquareSlot(MAIN, ID));
            getpoints.Add(new CADSelectCopySquareSlot(MAIN, GEN));

            // ID.TheoCoord is the name TheoCenterWithThickness, so this formula moves the center
            // that ShankEI_ID, CP and RP also name.
            getpoints.Add(new CADSelectFormula(ID.TheoCoord + " += ActlThickness * TheoVector"));
            getpoints.Add(new CADSelectCopyTheoToMeas(ID));


            // APLANE1 takes FeatureID's position and vector; its measured values are set together
            // with the shifted edge points.
            getpoints.Add(new CADSelectCopyPoint(MAIN, PLANE, false));

            // RP is placed at EI_ID's shifted center.
            getpoints.Add(new CADSelectCopyPoint(ID, Point3, false));

            

            // AP1 is generated beside EI_ID at LongSpacer (5.0), and AP1_PLANE keeps that position
            // before the CAD pierce moves AP1.
            getpoints.Add(new CADSelectGPointAroundSquareSlot(ID,  Point5, "LongSpacer"));

            getpoints.Add(new CADSelectCopyPoint(Point5, Point18,false));

            // ShankEI_ID copies EI_ID, including the shifted center, and its generated hits feed
            // the symmetry pairs.
            getpoints.Add(new CADSelectCopySquareSlot(ID, S));

            
            // Must stay identical to the test in execution mode 1: with the test true the hits are
            // generated with the SymmetryPointDistanceFromCenter name, otherwise with null in its
            // place.
            getpoints.Add(new CADSelectIf("(TheoLength - 2 * SymmetryPointDistanceFromCenter - Cmd.ProbeRadius * 2.0) >= 2.0"));


            getpoints.Add(new CADSelectGPointsSquareSlot(S, "SymmetryPointDistanceFromCenter"));

            getpoints.Add(new CADSelectElse());

            getpoints.Add(new CADSelectGPointsSquareSlot(S, null));

            getpoints.Add(new CADSelectEndif());

            

            // Hits 0 to 5 of ShankEI_ID become AP2 to AP7 as the pairs 0/1, 2/3 and 4/5.
            getpoints.Add(new CADSelectGCopyHitToPoint(S, 0, Point6));
            getpoints.Add(new CADSelectGCopyHitToPoint(S, 1, Point7));

            getpoints.Add(new CADSelectGCopyHitToPoint(S, 2, Point8));
            getpoints.Add(new CADSelectGCopyHitToPoint(S, 3, Point9));

            getpoints.Add(new CADSelectGCopyHitToPoint(S, 4, Point10));
            getpoints.Add(new CADSelectGCopyHitToPoint(S, 5, Point11));


            // LINE2 is generated from ShankEI_ID at DistanceFromCorner; further down it is rebuilt
            // through P1_LINE2 and P2_LINE2.
            getpoints.Add(new CADSelectGLinePointsSquareSlot2(S, Line3, "DistanceFromCorner"));

            // The eight hits around GENC become AP9, AP11, AP13, AP15, AP17, AP19, AP21 and AP23
            // in that order.
            getpoints.Add(new CADSelectGPointsAroundSquareSlotMeasure8pt(GEN, "DistanceFromCorner"));


            getpoints.Add(new CADSelectGCopyHitToPoint(GEN, 0, Point13));
            getpoints.Add(new CADSelectGCopyHitToPoint(GEN, 1, Point15));

            getpoints.Add(new CADSelectGCopyHitToPoint(GEN, 2, Point17));
            getpoints.Add(new CADSelectGCopyHitToPoint(GEN, 3, Point20));

            getpoints.Add(new CADSelectGCopyHitToPoint(GEN, 4, Point22));
            getpoints.Add(new CADSelectGCopyHitToPoint(GEN, 5, Point24));

            getpoints.Add(new CADSelectGCopyHitToPoint(GEN, 6, Point26));
            getpoints.Add(new CADSelectGCopyHitToPoint(GEN, 7, Point28));


            // Each even point starts as a copy of the edge point after it (AP8 from AP9 and so on)
            // and is turned into a pierce point below.
            getpoints.Add(new CADSelectCopyPoint(Point13, Point12,false));
            getpoints.Add(new CADSelectCopyPoint(Point15, Point14,false));

            getpoints.Add(new CADSelectCopyPoint(Point17, Point16, false));
            getpoints.Add(new CADSelectCopyPoint(Point20, Point19, false));

            getpoints.Add(new CADSelectCopyPoint(Point22, Point21, false));
            getpoints.Add(new CADSelectCopyPoint(Point24, Point23, false));

            getpoints.Add(new CADSelectCopyPoint(Point26, Point25, false));
            getpoints.Add(new CADSelectCopyPoint(Point28, Point27, false));
            
            // Real CAD work runs unless this is a data-only pass, and a data-only pass still uses
            // CAD when CAD exists and the VW dialog is open. Otherwise the Else branch restores
            // the positions saved in the _CAD points, so every later formula starts from
            // CAD-derived values either way.
            getpoints.Add(new CADSelectIf("Cmd.CADManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly || (Cmd.CADExists && Cmd.IsVWDialog && Cmd.CADManager.ExecuteFlag == CADSelectionManagerExecuteFlag.DataOnly)"));

            // AP1 is pierced onto the CAD along TheoReportVector.
            getpoints.Add(new CADSelectCADPierce("CAD pierce failed", Point5, "TheoReportVector"));

            // The six symmetry points are dropped onto the edge with false as the last flag,
            // unlike the edge drops that follow a pierce.
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point6, "TheoReportVector", true, 0.5, 6, false));
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point7, "TheoReportVector", true, 0.5, 6, false));

            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point8, "TheoReportVector", true, 0.5, 6, false));
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point9, "TheoReportVector", true, 0.5, 6, false));

            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point10, "TheoReportVector", true, 0.5, 6, false));
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point11, "TheoReportVector", true, 0.5, 6, false));

            // Order matters: the step back uses AP8's vector while it is still the edge hit's
            // vector, and only the next formula replaces it with TheoReportVector. For an edge hit
            // at (10,0,0) with vector (1,0,0) and ShortSpacer 1.0, AP8 lands at (9,0,0) before the
            // pierce.
            getpoints.Add(new CADSelectFormula(Point12.TheoCoord + " -= " + Point12.TheoVector + " * " + "ShortSpacer"));

            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", Point12.TheoVector, "TheoReportVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point12));
            // AP8_PLANE is copied before the pierce, so it keeps the stepped-back position.
            getpoints.Add(new CADSelectCopyPoint(Point12, Point30490, false));//AP8_PLANE_ID
            getpoints.Add(new CADSelectCADPierce("CAD pierce failed", Point12, "TheoReportVector"));
            // The edge drop after a pierce passes true as the last flag.
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point13, "TheoReportVector", true, 0.5, 6, true));



            // The same step back, vector change, save, pierce and edge drop repeat for each
            // remaining pair.
            getpoints.Add(new CADSelectFormula(Point14.TheoCoord + " -= " + Point14.TheoVector + " * " + "ShortSpacer"));

            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", Point14.TheoVector, "TheoReportVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point14));
            getpoints.Add(new CADSelectCopyPoint(Point14, Point31490, false));//AP10_PLANE_ID
            getpoints.Add(new CADSelectCADPierce("CAD pierce failed", Point14, "TheoReportVector"));
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point15, "TheoReportVector", true, 0.5, 6, true));

            getpoints.Add(new CADSelectFormula(Point16.TheoCoord + " -= " + Point16.TheoVector + " * " + "ShortSpacer"));

            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", Point16.TheoVector, "TheoReportVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point16));
            getpoints.Add(new CADSelectCopyPoint(Point16, Point32490, false));//AP12_PLANE_ID
            getpoints.Add(new CADSelectCADPierce("CAD pierce failed", Point16, "TheoReportVector"));
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point17, "TheoReportVector", true, 0.5, 6, true));

            getpoints.Add(new CADSelectFormula(Point19.TheoCoord + " -= " + Point19.TheoVector + " * " + "ShortSpacer"));

            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", Point19.TheoVector, "TheoReportVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point19));
            getpoints.Add(new CADSelectCopyPoint(Point19, Point33490, false));//AP14_PLANE_ID
            getpoints.Add(new CADSelectCADPierce("CAD pierce failed", Point19, "TheoReportVector"));
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point20, "TheoReportVector", true, 0.5, 6, true));

            getpoints.Add(new CADSelectFormula(Point21.TheoCoord + " -= " + Point21.TheoVector + " * " + "ShortSpacer"));

            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", Point21.TheoVector, "TheoReportVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point21));
            getpoints.Add(new CADSelectCopyPoint(Point21, Point34490, false));//AP16_PLANE_ID
            getpoints.Add(new CADSelectCADPierce("CAD pierce failed", Point21, "TheoReportVector"));
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point22, "TheoReportVector", true, 0.5, 6, true));

            getpoints.Add(new CADSelectFormula(Point23.TheoCoord + " -= " + Point23.TheoVector + " * " + "ShortSpacer"));

            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", Point23.TheoVector, "TheoReportVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point23));
            getpoints.Add(new CADSelectCopyPoint(Point23, Point35490, false));//AP18_PLANE_ID
            getpoints.Add(new CADSelectCADPierce("CAD pierce failed", Point23, "TheoReportVector"));
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point24, "TheoReportVector", true, 0.5, 6, true));

            getpoints.Add(new CADSelectFormula(Point25.TheoCoord + " -= " + Point25.TheoVector + " * " + "ShortSpacer"));

            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", Point25.TheoVector, "TheoReportVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point25));
            getpoints.Add(new CADSelectCopyPoint(Point25, Point36490, false));//AP20_PLANE_ID
            getpoints.Add(new CADSelectCADPierce("CAD pierce failed", Point25, "TheoReportVector"));
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point26, "TheoReportVector", true, 0.5, 6, true));

            getpoints.Add(new CADSelectFormula(Point27.TheoCoord + " -= " + Point27.TheoVector + " * " + "ShortSpacer"));

            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", Point27.TheoVector, "TheoReportVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point27));
            getpoints.Add(new CADSelectCopyPoint(Point27, Point37490, false));//AP22_PLANE_ID
            getpoints.Add(new CADSelectCADPierce("CAD pierce failed", Point27, "TheoReportVector"));
            getpoints.Add(new CADSelectCADDropBoundary("CAD drop on the edge failed", Point28, "TheoReportVector", true, 0.5, 6, true));

            // Saves every pierced and dropped point into its _CAD partner before any depth
            // formula, so the cache holds unshifted positions and running the generator again does
            // not stack the shifts.
            getpoints.Add(new CADSelectCopyPoint(Point5, Point38500, false));//AP1_CAD
            getpoints.Add(new CADSelectCopyPoint(Point6, Point39500, false));//AP2_CAD
            getpoints.Add(new CADSelectCopyPoint(Point7, Point40500, false));//AP3_CAD
            getpoints.Add(new CADSelectCopyPoint(Point8, Point41500, false));//AP4_CAD
            getpoints.Add(new CADSelectCopyPoint(Point9, Point42500, false));//AP5_CAD
            getpoints.Add(new CADSelectCopyPoint(Point10, Point43500, false));//AP6_CAD
            getpoints.Add(new CADSelectCopyPoint(Point11, Point44500, false));//AP7_CAD
            getpoints.Add(new CADSelectCopyPoint(Point13, Point46500, false));//AP9_CAD
            getpoints.Add(new CADSelectCopyPoint(Point15, Point48500, false));//AP11_CAD
            getpoints.Add(new CADSelectCopyPoint(Point17, Point50500, false));//AP13_CAD
            getpoints.Add(new CADSelectCopyPoint(Point20, Point52500, false));//AP15_CAD
            getpoints.Add(new CADSelectCopyPoint(Point22, Point54500, false));//AP17_CAD
            getpoints.Add(new CADSelectCopyPoint(Point24, Point56500, false));//AP19_CAD
            getpoints.Add(new CADSelectCopyPoint(Point26, Point58500, false));//AP21_CAD
            getpoints.Add(new CADSelectCopyPoint(Point28, Point60500, false));//AP23_CAD
            getpoints.Add(new CADSelectCopyPoint(Point12, Point45500, false));//AP8_CAD
            getpoints.Add(new CADSelectCopyPoint(Point14, Point47500, false));//AP10_CAD
            getpoints.Add(new CADSelectCopyPoint(Point16, Point49500, false));//AP12_CAD
            getpoints.Add(new CADSelectCopyPoint(Point19, Point51500, false));//AP14_CAD
            getpoints.Add(new CADSelectCopyPoint(Point21, Point53500, false));//AP16_CAD
            getpoints.Add(new CADSelectCopyPoint(Point23, Point55500, false));//AP18_CAD
            getpoints.Add(new CADSelectCopyPoint(Point25, Point57500, false));//AP20_CAD
            getpoints.Add(new CADSelectCopyPoint(Point27, Point59500, false));//AP22_CAD

            // Data-only pass without CAD: copy the cached positions back in the same pairing.
            getpoints.Add(new CADSelectElse());

            getpoints.Add(new CADSelectCopyPoint(Point38500, Point5, false));
            getpoints.Add(new CADSelectCopyPoint(Point39500, Point6, false));
            getpoints.Add(new CADSelectCopyPoint(Point40500, Point7, false));
            getpoints.Add(new CADSelectCopyPoint(Point41500, Point8, false));
            getpoints.Add(new CADSelectCopyPoint(Point42500, Point9, false));
            getpoints.Add(new CADSelectCopyPoint(Point43500, Point10, false));
            getpoints.Add(new CADSelectCopyPoint(Point44500, Point11, false));
            getpoints.Add(new CADSelectCopyPoint(Point46500, Point13, false));
            getpoints.Add(new CADSelectCopyPoint(Point48500, Point15, false));
            getpoints.Add(new CADSelectCopyPoint(Point50500, Point17, false));
            getpoints.Add(new CADSelectCopyPoint(Point52500, Point20, false));
            getpoints.Add(new CADSelectCopyPoint(Point54500, Point22, false));
            getpoints.Add(new CADSelectCopyPoint(Point56500, Point24, false));
            getpoints.Add(new CADSelectCopyPoint(Point58500, Point26, false));
            getpoints.Add(new CADSelectCopyPoint(Point60500, Point28, false));
            getpoints.Add(new CADSelectCopyPoint(Point45500, Point12, false));
            getpoints.Add(new CADSelectCopyPoint(Point47500, Point14, false));
            getpoints.Add(new CADSelectCopyPoint(Point49500, Point16, false));
            getpoints.Add(new CADSelectCopyPoint(Point51500, Point19, false));
            getpoints.Add(new CADSelectCopyPoint(Point53500, Point21, false));
            getpoints.Add(new CADSelectCopyPoint(Point55500, Point23, false));
            getpoints.Add(new CADSelectCopyPoint(Point57500, Point25, false));
            getpoints.Add(new CADSelectCopyPoint(Point59500, Point27, false));

            getpoints.Add(new CADSelectEndif());

            #region PointSomething

            // Moves AP2 to AP7 to probing depth: each goes (ActlThickness - LongDepth) along
            // TheoVector, for example 1.5 - 3.5 = -2.0, and their measured values follow.
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-LongDepth) * {1}", Point6.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-LongDepth) * {1}", Point7.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-LongDepth) * {1}", Point8.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-LongDepth) * {1}", Point9.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-LongDepth) * {1}", Point10.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-LongDepth) * {1}", Point11.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point6, Point7, Point8, Point9, Point10, Point11));

            // SP1, SP2 and SP3 are the midpoints of the shifted pairs, drawn in black.
            getpoints.Add(new CADSelectSymmetryPoint(Point30, Point6, Point7, System.Drawing.Color.Black));//SP1
            getpoints.Add(new CADSelectSymmetryPoint(Point31, Point8, Point9, System.Drawing.Color.Black));//SP2
            getpoints.Add(new CADSelectSymmetryPoint(Point500, Point10, Point11, System.Drawing.Color.Black));//SP3

            // With a nonzero thickness each pierce vector is turned to agree with TheoVector:
            // (0,0,-1) against (0,0,1) gives a dot product of -1, so it flips to (0,0,1). The
            // thickness shift that follows then moves every pierce point to the same side.
            getpoints.Add(new CADSelectIf("ActlThickness != 0.0"));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {0}.Dot({1}) < 0.0 ? -{0} : {0}", Point5.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {0}.Dot({1}) < 0.0 ? -{0} : {0}", Point12.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {0}.Dot({1}) < 0.0 ? -{0} : {0}", Point14.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {0}.Dot({1}) < 0.0 ? -{0} : {0}", Point16.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {0}.Dot({1}) < 0.0 ? -{0} : {0}", Point19.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {0}.Dot({1}) < 0.0 ? -{0} : {0}", Point21.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {0}.Dot({1}) < 0.0 ? -{0} : {0}", Point23.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {0}.Dot({1}) < 0.0 ? -{0} : {0}", Point25.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {0}.Dot({1}) < 0.0 ? -{0} : {0}", Point27.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectEndif());

            // Pierce points move by ActlThickness along their own vectors; with a thickness of 0.0
            // they stay in place and no flip happened.
            getpoints.Add(new CADSelectFormula(string.Format("{0} += ActlThickness * {1}", Point5.TheoCoord, Point5.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += ActlThickness * {1}", Point12.TheoCoord, Point12.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += ActlThickness * {1}", Point14.TheoCoord, Point14.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += ActlThickness * {1}", Point16.TheoCoord, Point16.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += ActlThickness * {1}", Point19.TheoCoord, Point19.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += ActlThickness * {1}", Point21.TheoCoord, Point21.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += ActlThickness * {1}", Point23.TheoCoord, Point23.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += ActlThickness * {1}", Point25.TheoCoord, Point25.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += ActlThickness * {1}", Point27.TheoCoord, Point27.TheoVector)));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point5, Point12, Point14, Point16, Point19, Point21, Point23, Point25, Point27));

            // Approach points are taken from the edge points before their ShortDepth shift below,
            // offset along each edge vector by Cmd.ProbeRadiusMaxPrehitRetractHole of EI_ID's
            // width.
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1} + {2} * Cmd.ProbeRadiusMaxPrehitRetractHole({3})", "AuxPoint8", Point13.TheoCoord, Point13.TheoVector, ID.TheoWidth)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1} + {2} * Cmd.ProbeRadiusMaxPrehitRetractHole({3})", "AuxPoint10", Point15.TheoCoord, Point15.TheoVector, ID.TheoWidth)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1} + {2} * Cmd.ProbeRadiusMaxPrehitRetractHole({3})", "AuxPoint12", Point17.TheoCoord, Point17.TheoVector, ID.TheoWidth)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1} + {2} * Cmd.ProbeRadiusMaxPrehitRetractHole({3})", "AuxPoint14", Point20.TheoCoord, Point20.TheoVector, ID.TheoWidth)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1} + {2} * Cmd.ProbeRadiusMaxPrehitRetractHole({3})", "AuxPoint16", Point22.TheoCoord, Point22.TheoVector, ID.TheoWidth)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1} + {2} * Cmd.ProbeRadiusMaxPrehitRetractHole({3})", "AuxPoint18", Point24.TheoCoord, Point24.TheoVector, ID.TheoWidth)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1} + {2} * Cmd.ProbeRadiusMaxPrehitRetractHole({3})", "AuxPoint20", Point26.TheoCoord, Point26.TheoVector, ID.TheoWidth)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1} + {2} * Cmd.ProbeRadiusMaxPrehitRetractHole({3})", "AuxPoint22", Point28.TheoCoord, Point28.TheoVector, ID.TheoWidth)));
            // AuxPoint24, used after the LINE2 probes, is built from AP11 like AuxPoint10.
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1} + {2} * Cmd.ProbeRadiusMaxPrehitRetractHole({3})", "AuxPoint24", Point15.TheoCoord, Point15.TheoVector, ID.TheoWidth)));

            // Edge points go (ActlThickness - ShortDepth) along TheoVector, for example 1.5 - 0.3
            // = 1.2, and APLANE1 gets its measured values in the same call.
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-ShortDepth) * {1}", Point13.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-ShortDepth) * {1}", Point15.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-ShortDepth) * {1}", Point17.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-ShortDepth) * {1}", Point20.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-ShortDepth) * {1}", Point22.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-ShortDepth) * {1}", Point24.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-ShortDepth) * {1}", Point26.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-ShortDepth) * {1}", Point28.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point13, Point15, Point17, Point20, Point22, Point24, Point26, Point28, PLANE));

            // P1_LINE2 and P2_LINE2 copy AP9 and AP11 after their shift, and LINE2 is rebuilt
            // through them.
            getpoints.Add(new CADSelectCopyPoint(Point13, Point29, false));
            getpoints.Add(new CADSelectCopyPoint(Point15, Point490, false));
            getpoints.Add(new CADSelectLine(Line3, Point29, Point490));

            // Theoretical PP1 to PP8 on APLANE1, mirroring the projections in execution.
            getpoints.Add(new CADSelectProjectPointOnPlane(Point13, PLANE, Point69500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point15, PLANE, Point70500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point17, PLANE, Point71500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point20, PLANE, Point72500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point22, PLANE, Point73500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point24, PLANE, Point74500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point26, PLANE, Point75500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point28, PLANE, Point76500));

            // PLANE1 takes GENC's position, TheoVector as normal and the same ShortDepth shift as
            // the edge points.
            getpoints.Add(new CADSelectCopyPoint(GEN, PLANE3, false));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", PLANE3.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} += (ActlThickness-ShortDepth) * {1}", PLANE3.TheoCoord, "TheoVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(PLANE3));

            // LIN1 copies EI_ID and meets PLANE1 at IP1; MP1 then steps back by ActlThickness -
            // ShortDepth along IP1's vector, and that value is stored for the MP1 step in
            // execution.
            getpoints.Add(new CADSelectCopyPoint(ID, LINE, false));
            getpoints.Add(new CADSelectIntersectLinePlane(LINE, PLANE3, Point93500));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", Point93500.TheoVector, "TheoVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point93500));

            getpoints.Add(new CADSelectCopyPoint(Point93500, Point94500, false));
            getpoints.Add(new CADSelectFormula(string.Format("{0} -= {1} * {2}", Point94500.TheoCoord, Point94500.TheoVector, "(ActlThickness-ShortDepth)")));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1} - {2}", "ActlThicknessMinusShortDepth", "ActlThickness", "ShortDepth")));
            getpoints.Add(new CADSelectCopyTheoToMeas(Point94500));

            // APLANE2 takes FeatureID's position with TheoReportVector as normal.
            getpoints.Add(new CADSelectCopyPoint(MAIN, PLANE2, false));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = {1}", PLANE2.TheoVector, "TheoReportVector")));
            getpoints.Add(new CADSelectCopyTheoToMeas(PLANE2));

            getpoints.Add(new CADSelectProjectPointOnPlane(Point13, PLANE2, Point77500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point15, PLANE2, Point78500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point17, PLANE2, Point79500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point20, PLANE2, Point80500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point22, PLANE2, Point81500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point24, PLANE2, Point82500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point26, PLANE2, Point83500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point28, PLANE2, Point84500));

            // PP12 to PP82 are read only by the offset distances below.
            getpoints.Add(new CADSelectProjectPointOnPlane(Point13, PLANE3, Point85500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point15, PLANE3, Point86500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point17, PLANE3, Point87500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point20, PLANE3, Point88500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point22, PLANE3, Point89500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point24, PLANE3, Point90500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point26, PLANE3, Point91500));
            getpoints.Add(new CADSelectProjectPointOnPlane(Point28, PLANE3, Point92500));

            // Each Offset is the length from an edge point to its projection on PLANE1, so a point
            // 0.2 from the plane gives 0.2 whichever side it lies on.
            getpoints.Add(new CADSelectFormula(string.Format("{0} = ({1} - {2}).Norm()", "Offset1", Point13.TheoCoord, Point85500.TheoCoord)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = ({1} - {2}).Norm()", "Offset2", Point15.TheoCoord, Point86500.TheoCoord)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = ({1} - {2}).Norm()", "Offset3", Point17.TheoCoord, Point87500.TheoCoord)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = ({1} - {2}).Norm()", "Offset4", Point20.TheoCoord, Point88500.TheoCoord)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = ({1} - {2}).Norm()", "Offset5", Point22.TheoCoord, Point89500.TheoCoord)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = ({1} - {2}).Norm()", "Offset6", Point24.TheoCoord, Point90500.TheoCoord)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = ({1} - {2}).Norm()", "Offset7", Point26.TheoCoord, Point91500.TheoCoord)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = ({1} - {2}).Norm()", "Offset8", Point28.TheoCoord, Point92500.TheoCoord)));

            // The sign is flipped for points on the plus side of PLANE1: 0.2 on the plus side
            // becomes -0.2, while 0.2 on the other side stays 0.2.
            getpoints.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.PlusSideOfPlane({1}, {2}, {3}) ? -{0} : {0}", "Offset1", Point13.TheoCoord, PLANE3.TheoCoord, PLANE3.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.PlusSideOfPlane({1}, {2}, {3}) ? -{0} : {0}", "Offset2", Point15.TheoCoord, PLANE3.TheoCoord, PLANE3.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.PlusSideOfPlane({1}, {2}, {3}) ? -{0} : {0}", "Offset3", Point17.TheoCoord, PLANE3.TheoCoord, PLANE3.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.PlusSideOfPlane({1}, {2}, {3}) ? -{0} : {0}", "Offset4", Point20.TheoCoord, PLANE3.TheoCoord, PLANE3.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.PlusSideOfPlane({1}, {2}, {3}) ? -{0} : {0}", "Offset5", Point22.TheoCoord, PLANE3.TheoCoord, PLANE3.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.PlusSideOfPlane({1}, {2}, {3}) ? -{0} : {0}", "Offset6", Point24.TheoCoord, PLANE3.TheoCoord, PLANE3.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.PlusSideOfPlane({1}, {2}, {3}) ? -{0} : {0}", "Offset7", Point26.TheoCoord, PLANE3.TheoCoord, PLANE3.TheoVector)));
            getpoints.Add(new CADSelectFormula(string.Format("{0} = Cmd.CADManager.PlusSideOfPlane({1}, {2}, {3}) ? -{0} : {0}", "Offset8", Point28.TheoCoord, PLANE3.TheoCoord, PLANE3.TheoVector)));

            // Sets measured values from the theoretical ones for the listed points after all
            // shifts are done.
            getpoints.Add(new CADSelectCopyTheoToMeas(Point5, Point3, Point6, Point7, Point8, Point9, Point10, Point11, Point12, Point13, Point14, Point15, Point16, Point17, Point20, Point21, Point22, Point23, Point24, Point25, Point26, Point27, Point28));

            // AP91 to AP231 copy the shifted edge points as the theoretical inputs of the PLANE1
            // offset fit.
            getpoints.Add(new CADSelectCopyPoint(Point13, Point61500, false));
            getpoints.Add(new CADSelectCopyPoint(Point15, Point62500, false));
            getpoints.Add(new CADSelectCopyPoint(Point17, Point63500, false));
            getpoints.Add(new CADSelectCopyPoint(Point20, Point64500, false));
            getpoints.Add(new CADSelectCopyPoint(Point22, Point65500, false));
            getpoints.Add(new CADSelectCopyPoint(Point24, Point66500, false));
            getpoints.Add(new CADSelectCopyPoint(Point26, Point67500, false));
            getpoints.Add(new CADSelectCopyPoint(Point28, Point68500, false));
            
            // ThicknessChanged selects TheoThickness, otherwise ActlThickness: with 1.5 and
            // FromBelow 0.1 the result is 1.4.
            getpoints.Add(new CADSelectIf("ThicknessChanged"));

            getpoints.Add(new CADSelectFormula("FromBelowWithThickness=TheoThickness-FromBelow"));

            getpoints.Add(new CADSelectElse());

            getpoints.Add(new CADSelectFormula("FromBelowWithThickness=ActlThickness-FromBelow"));

            getpoints.Add(new CADSelectEndif());

            // The approach points are plain DataPoint declarations rather than typed variables, so
            // they are fetched by Id for this debug call tagged VWEI.
            getpoints.Add(new CADSelectDebug("VWEI", Point3,cmd.GetBaseDatatypeFromID("AuxPoint8"),cmd.GetBaseDatatypeFromID("AuxPoint10"),cmd.GetBaseDatatypeFromID("AuxPoint12"),cmd.GetBaseDatatypeFromID("AuxPoint14"),cmd.GetBaseDatatypeFromID("AuxPoint16"),cmd.GetBaseDatatypeFromID("AuxPoint18"),cmd.GetBaseDatatypeFromID("AuxPoint20"),cmd.GetBaseDatatypeFromID("AuxPoint22"), Point5,Point6,Point7, Point8, Point9, Point10, Point11, Point12, Point13, Point14, Point15, Point16, Point17,Point19, Point20, Point21, Point22, Point23, Point24,Point25,Point26,Point27,Point28, PLANE, PLANE2, PLANE3, Point95500, LINE, Point94500, Point93500, MAIN,ID,S,GEN));
            
            #endregion
            // Appends the generator inside the If opened just before it; the CADSelectEndif after
            // it closes that If.
            cmd.CADSelectionCommands.AddRange(getpoints);
            cmd.CADSelectionCommands.Add(new CADSelectEndif());
            #endregion

            #region RefreshMainMeasuredDimension
            // UpdateCommentsList updates FeatureID's comment through its T3 name after the
            // generator.
            CADSelectionCommands updates = new CADSelectionCommands(cmd, "UpdateCommentsList");
            updates.Add(new CADSelectUpdateCommentMP(MAIN, MAIN.T3, true));
            cmd.CADSelectionCommands.AddRange(updates);
            #endregion

            #region CADSelectionAutomationCommands
            // Automation reuses the generator and update steps as clones, so the two lists hold
            // separate command objects, and it leaves out the pick branches.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationCommands.AddRange(getpoints.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(updates.CloneList());
            #endregion

            #region CADSelectionAutomationUpdateCommands
            // The update list is only cleared; the tactile theo-to-meas copy for FeatureID is
            // appended to the automation list after the cloned steps.
            cmd.CADSelectionAutomationUpdateCommands.Clear();
            cmd.CADSelectionAutomationCommands.Add(new CADSelectIf("MeasurementTypeOptTact == 1"));
            cmd.CADSelectionAutomationCommands.Add(new CADSelectTheoToMeas(MAIN));
            cmd.CADSelectionAutomationCommands.Add(new CADSelectEndif());
            #endregion


            #region DefineVersionUpdate
            // The version update and reset lists stay empty after Init.
            cmd.DefineVersionUpdateCommands.Clear();

            #endregion

            #endregion



            #region CADSelectionResetCommands
            cmd.CADSelectionResetCommands.Clear();
            #endregion



            #region DefineDrawCommandsInDialog

            // Dialog drawing happens only for optical runs, where MeasurementTypeOptTact is not 1.
            cmd.DefineDrawCommandsInDialog.Clear();
            
            #region RealDraw

            cmd.DefineDrawCommandsInDialog.Clear();

            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            // With ShowOpticalParameter set, draws the four yellow offset outlines from the slot
            // distances and heights, the mode 2 height outlines at FromAbove and
            // FromBelowWithThickness, and orange segregated points for SlotDistance2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
            //draw square slot with the proper offset
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ID, "SlotDistance1", "Height1", System.Drawing.Color.Yellow));

            //draw square slot with the proper offset
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ID, "SlotDistance1", "Height2", System.Drawing.Color.Yellow));

            //draw square slot with the proper offset
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ID, "SlotDistance2", "Height1", System.Drawing.Color.Yellow));

            //draw square slot with the proper offset
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ID, "SlotDistance2", "Height2", System.Drawing.Color.Yellow));

            // Height outlines only for mode 2, matching the scan that takes FromAbove and
            // FromBelowWithThickness.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));

            //Height perimeter
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ID, "FromAbove", System.Drawing.Color.Yellow));
            //Height perimeter
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSquareslotHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, ID, "FromBelowWithThickness", System.Drawing.Color.Green));
            
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            
            //draw points
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInBox("RMEASTYPE", cmd.RelativeMeasurementKeys, ID, "SlotDistance2", System.Drawing.Color.Orange));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            //draw keyholes
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            // Measured points are drawn in green with the MP size and tolerances when
            // ShowMeasuredPoints is set, still inside the optical-only If.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", System.Drawing.Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // Closes the optical-only If.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            #endregion

            #endregion
            #endregion
        }
        #endregion
    }
}
