/*
 * Defines a hole-measurement feature on top of InitFeature as several command lists that share one
 * set of named datatypes. DefineInternalDatatypes declares every variable, point, plane, circle
 * and alignment name. The other methods fetch these from cmd by ID or name them inside condition
 * and formula strings, so renaming an entry means changing those strings too.
 * DefineExecutionCommands builds the run-time sequence: either contact probing of paired points
 * with a circle fitted from their projections, or one of two scan routines, followed by output and
 * dimensioning. The CAD selection methods turn a clicked circle, or a cylinder followed by a
 * point, into theoretical positions and vectors for those points. DefineVersionUpdateCommands
 * upgrades features stored as Version 1.
 */
namespace CytaVik.QuataBex
{
    #region Using

    using System;
    using System.Collections.Generic;

    using CytaVik.Toolkit.Command;
    using CytaVik.Toolkit.Command.CommandData;
    using CytaVik.Toolkit.SharedDatatypes;
    using CytaVik.Toolkit.MathTools;
    using CytaVik.Toolkit.XmlDataProcessor;


    #endregion

    /// <summary>
    /// Holds no fields of its own. Every method reads and writes state only through datatypes owned
    /// by the QuataBex command passed in. Those datatypes must therefore already exist in that
    /// command under the IDs used here.
    /// </summary>
    internal class VWHD : InitFeature
    {
        #region Method overrides

        /// <summary>
        /// Returns the full set of named defaults. The IDs here are the only link to the other
        /// methods, which refer to them as strings in conditions such as "MeasurementTypeOptTact ==
        /// 1" and in formulas. Several info objects declare the same IDs with the same initial
        /// values (ZeroThickness, StartAngle, CCW, CounterOffset), so keep those values in step
        /// when editing one of them.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // MeasurementTypeOptTact starts at Contact, matching MeasurementTypeDescr CONTACT. The
            // execution code treats 1 as contact and 2 and 3 as its two scan routines.
            // SINGLECLICK, SingleClickSelection, MultiClickCounter and ClickOnCadCounter seed the
            // click state machine in DefineCadSelection: with SingleClickSelection false and
            // MultiClickCounter 1, the first CAD click selects a cylinder. Version starts at 1,
            // which DefineVersionUpdateCommands treats as a feature needing upgrade.
            var datatypes = new List<BaseDatatype>
                {
                    new DataString { Id = "FEATURE_TEMPLATE", Value = "HD.xml" },
                    new DataString { Id = "FEATURE_IDPREFIX", Value = "HD" },
                    new DataString { Id = "CounterName", Value = "VWMP" },
                    new DataString { Id = "ACTIVEALIGNMENTNAME", Value = "" },
                    new DataInteger { Id = "SINGLECLICK", Value = (int)SingleClickSelectionType.Circle },
                    new DataInteger { Id = "SINGLECLICK1", Value = (int)SingleClickSelectionType.Circle },
                    new DataInteger { Id = "SINGLECLICK2", Value = (int)SingleClickSelectionType.Point },
                    new DataBool { Id = "SingleClickSelection", Value = false },
                    new DataInteger { Id = "MultiClickCounter", Value = 1 },
                    new DataBool { Id = "ISMULTICLICKCOUNTER", Value = true },
                    new DataBool { Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE", Value = false },
                    new DataInteger { Id = "NumberOfIDs", Value = 1 },
                    new DataInteger { Id = "AvoidanceMove", Value = (int)AvoidanceMovement.InnerSafePoint },
                    new DataInteger { Id = "ThicknessToggle", Value = (int)ThicknessToggleType.ThicknessOff },
                    new DataInteger { Id = "Version", Value = 1 },
                    new DataInteger { Id = "MeasurementTypeOptTact", Value = (int)MeasurementTypeType.Contact },
                    new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT" },
                    new DataBool { Id = "ShowOpticalParameter", Value = false },
                    new DataBool { Id = "ShowMeasuredPoints", Value = false },
                    new DataBool { Id = "HasUserClickedOnCAD", Value = false },
                    new DataInteger { Id = "ClickOnCadCounter", Value = 0 },

                    new DataString { Id = "PointCloudName", Value = "" },
                    new DataDouble { Id = "SmoothingFactor", Value = 0.007 },
                    new DataDouble { Id = "MaxDistBetweenPoints", Value = 1.0 },
                    new DataDouble { Id = "MaxAvgDistance", Value = 0.3 },
                    new DataBool { Id = "ForceComputation", Value = false },

                    new DataDouble { Id = "Cylinder1", Value = 3.0 },
                    new DataDouble { Id = "Cylinder2", Value = 5.0 },
                    new DataDouble { Id = "FromAbove", Value = 0.1 },
                    new DataDouble { Id = "FromBelow", Value = 0.1 },
                    new DataDouble { Id = "TheoThickness", Value = 0.0 },
                    new DataDouble { Id = "ShowFromAbove", Value = 0.1 },
                    new DataDouble { Id = "ShowFromBelow", Value = 0.1 },
                    new DataDouble { Id = "Height1", Value = 2.0 },
                    new DataDouble { Id = "Height2", Value = -2.0 },
                    new DataDouble { Id = "PointSizeMP", Value = 1.0 },
                    new DataDouble { Id = "PlusTolMP", Value = 0.1 },
                    new DataDouble { Id = "MinusTolMP", Value = 0.1 },

                    new CircleInfo
                        {
                            Name = "HD",
                            Id = "FeatureID",
                            Skip = "HDSkip",
                            ActualThickness = new DataDouble("ZeroThickness", 0.0),
                            TheoCoord = "TheoCenter",
                            TheoVector = "TheoVector",
                            ReportVector = "TheoReportVector",
                            TheoDiameter = "TheoDiameter",
                            MeasCoord = "MeasCenter",
                            MeasVector = "MeasVector",
                            MeasDiameter = "MeasDiameter",
                            StartAngle = new DataDouble("StartAngle", 0.0),
                            CounterClockwise = new DataBool("CCW", false),
                            Depth = new DataDouble("ShortDepth", 0.3),
                            NumberOfPoints = new DataInteger("NumberOfPoints", 4),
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
                            Color = "HDColor",
                            CounterOffset = new DataInteger("CounterOffset", 0)
                        },

                    new DataPoint { Id = "TheoCenterWithThickness", Value = new Point3() },
                    new DataPoint { Id = "AuxPoint6", Value = new Point3() },
                    new DataPoint { Id = "AuxPoint8", Value = new Point3() },
                    new DataPoint { Id = "AuxPoint10", Value = new Point3() },
                    new DataPoint { Id = "AuxPoint12", Value = new Point3() },
                    new DataPoint { Id = "CADSelectPointCircle", Value = new Point3() },

                    new DataDouble { Id = "LongDepth", Value = 3.5 },
                    new CylinderInfo
                        {
                            Name = "HDCAD",
                            Id = "FeatureIDCAD",
                            Skip = "HDSkip",
                            ActualThickness = new DataDouble("ZeroThickness", 0.0),
                            TheoCoord = "TheoCenter",
                            TheoVector = "TheoVector",
                            ReportVector = "TheoReportVector",
                            TheoDiameter = new DataDouble("TheoDiameter", 0.0),
                            MeasCoord = "MeasCenter",
                            MeasVector = "MeasVector",
                            MeasDiameter = new DataDouble("MeasDiameter", 0.0),
                            StartAngle = new DataDouble("StartAngle", 0.0),
                            CounterClockwise = new DataBool("CCW", false),
                            NumberOfPointsPerLevel = new DataInteger("NumberOfPoints", 4),
                            TheoLength = new DataDouble("TheoLength", 0.0),
                            MeasLength = new DataDouble("MeasLength", 0.0),
                            IsVisibleInDialog = false,
                            IsDrawable = true,
                            Color = "HDColor",
                            CounterOffset = new DataInteger("CounterOffset", 0)
                        },

                    new CircleInfo("TempCircle3", "AC1")
                        {
                            TheoCoord = "TheoCenterWithThickness",
                            TheoVector = "TheoVector",
                            ReportVector = "TheoReportVector",
                            TheoDiameter = "TheoDiameter",
                            NumberOfPoints = new DataInteger("AC1NumberOfPoints", 3)
                        },
                    new CircleInfo("TempCircle4", "GENC")
                        {
                            Depth = new DataDouble("ZeroDepth", 0.0),
                            NumberOfPoints = new DataInteger("GENCNumberOfPoints", 4)
                        },

                    new MeasurePointInfo
                        {
                            Name = "TempPoint3",
                            Id = "CP_ID",
                            ActualThickness = new DataDouble("ZeroThickness", 0.0),
                            TheoCoord = "TheoCenterWithThickness",
                            TheoVector = "TheoVector",
                            ReportVector = "TheoReportVector",
                            MeasCoord = "CPMeasCenter",
                            MeasVector = "CPMeasVector",
                            IsVisibleInDialog = false,
                            IsDrawable = false
                        },
                    new MeasurePointInfo
                        {
                            Name = "TempPoint4",
                            Id = "RP_ID",
                            ActualThickness = new DataDouble("ZeroThickness", 0.0),
                            TheoCoord = "TheoCenterWithThickness",
                            TheoVector = "TheoVector",
                            ReportVector = "TheoReportVector",
                            MeasCoord = "RPMeasCenter",
                            MeasVector = "RPMeasVector",
                            IsVisibleInDialog = false,
                            IsDrawable = false
                        },
                    new MeasurePointInfo("TempPoint5", "AP1"),
                    new MeasurePointInfo("TempPoint501", "AP1_PLANE"),
                    new MeasurePointInfo("TempPoint6", "AP2"),
                    new MeasurePointInfo("TempPoint7", "AP3"),
                    new MeasurePointInfo("TempPoint8", "AP4"),
                    new MeasurePointInfo("TempPoint9", "AP5"),
                    new BasicPointInfo("TempPoint10", "SP1"),
                    new BasicPointInfo("TempPoint11", "SP2"),
                    new MeasurePointInfo("TempPoint12", "AP6"),
                    new MeasurePointInfo("TempPoint13", "AP7"),
                    new MeasurePointInfo("TempPoint14", "AP8"),
                    new MeasurePointInfo("TempPoint15", "AP9"),
                    new MeasurePointInfo("TempPoint16", "AP10"),
                    new MeasurePointInfo("TempPoint17", "AP11"),
                    new MeasurePointInfo("TempPoint18", "AP12"),
                    new MeasurePointInfo("TempPoint19", "AP13"),
                    new MeasurePointInfo("TempPoint20", "AP14"),
                    new MeasurePointInfo("TempPoint22", "AP16"),
                    new MeasurePointInfo("TempPoint121", "AP6_PLANE"),
                    new MeasurePointInfo("TempPoint122", "AP8_PLANE"),
                    new MeasurePointInfo("TempPoint123", "AP10_PLANE"),
                    new MeasurePointInfo("TempPoint124", "AP12_PLANE"),
                    new MeasurePointInfo("TempPoint75", "AP1_CAD"),
                    new BasicPointInfo("TempPoint712", "AP6_CAD"),
                    new BasicPointInfo("TempPoint713", "AP7_CAD"),
                    new BasicPointInfo("TempPoint714", "AP8_CAD"),
                    new BasicPointInfo("TempPoint715", "AP9_CAD"),
                    new BasicPointInfo("TempPoint716", "AP10_CAD"),
                    new BasicPointInfo("TempPoint717", "AP11_CAD"),
                    new BasicPointInfo("TempPoint718", "AP12_CAD"),
                    new BasicPointInfo("TempPoint719", "AP13_CAD"),
                    new MeasurePointInfo("TempPoint23", "PP1"),
                    new MeasurePointInfo("TempPoint24", "PP2"),
                    new MeasurePointInfo("TempPoint25", "PP3"),
                    new MeasurePointInfo("TempPoint26", "PP4"),
                    new MeasurePointInfo("TempPoint27", "IP1"),
                    new MeasurePointInfo("TempPoint28", "MP1"),
                    new MeasurePointInfo("TempPoint29", "PP5"),
                    new MeasurePointInfo("TempPoint30", "PP6"),
                    new MeasurePointInfo("TempPoint31", "PP7"),
                    new MeasurePointInfo("TempPoint32", "PP8"),
                    new MeasurePointInfo("TempPoint33", "CAD_POINT1"),
                    new MeasurePointInfo("TempPoint34", "CAD_POINT2"),
                    new MeasurePointInfo("TempPoint35", "CAD_POINT3"),
                    new MeasurePointInfo("TempPoint36", "CAD_POINT4"),
                    new MeasurePointInfo("TempPoint37", "CAD_PROJ_POINT1"),
                    new MeasurePointInfo("TempPoint38", "CAD_PROJ_POINT2"),
                    new MeasurePointInfo("TempPoint39", "CAD_PROJ_POINT3"),
                    new MeasurePointInfo("TempPoint40", "CAD_PROJ_POINT4"),
                    new MeasurePointInfo("TempPoint41", "CAD_PROJ_PLANE"),

                    new DataString { Id = "POINT1", Value = "TempPoint250" },
                    
                    new DataDouble { Id = "Offset1", Value = 0.0 },
                    new DataDouble { Id = "Offset2", Value = 0.0 },
                    new DataDouble { Id = "Offset3", Value = 0.0 },
                    new DataDouble { Id = "Offset4", Value = 0.0 },
                    new DataDouble { Id = "ActlThicknessMinusShortDepth", Value = 0.0 },

                    new PlaneInfo("TempPlane1", "APL1")
                        {
                            ActualThickness = new DataDouble("ZeroThickness", 0.0),
                            NumberOfPoints = new DataInteger("APL1NumberOfPoints", 4)
                        },
                    new PlaneInfo("TempPlane2", "APLANE1")
                        {
                            ActualThickness = new DataDouble("ZeroThickness", 0.0)
                        },
                    new PlaneInfo("TempPlane3", "PLANE1")
                        {
                            ActualThickness = new DataDouble("ZeroThickness", 0.0)
                        },
                    new PlaneInfo("TempPlane4", "APLANE2")
                        {
                            ActualThickness = new DataDouble("ZeroThickness", 0.0)
                        },
                    new PlaneInfo("TempPlane5", "CADSELECTPLANE")
                        {
                            ActualThickness = new DataDouble("ZeroThickness", 0.0),
                            NumberOfPoints = new DataInteger("NumberOfPointCadPlane", 4)
                        },

                    new LineInfo("TempLine1", "LIN1"),

                    new DataInteger { Id = "HOLE_SEARCH", Value = 1 },
                    new DataBool { Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", Value = true },
                    new DataBool { Id = "HOLE_CHECKSTAMPED", Value = true },
                    new DataDouble { Id = "HOLE_CHECKDISTANCESTAMPED", Value = 2.0 },
                    new DataDouble { Id = "SafeDistance", Value = 9.0 },
                    new DataDouble { Id = "LongSpacer", Value = 5.0 },
                    new DataDouble { Id = "ShortSpacer", Value = 3.0 },

                    new DataString { Id = "ORIGINALCS", Value = "TempAlign0" },
                    new DataString { Id = "ALIGNRMEAS", Value = "TempAlign100" },
                    new DataString { Id = "ALIGN1",  Value = "TempAlign1" },
                    new DataString { Id = "ALIGN2",  Value = "TempAlign2" },
                    new DataString { Id = "ALIGN3",  Value = "TempAlign3" },
                    new DataString { Id = "ALIGN31",  Value = "TempAlign31" },
                    new DataString { Id = "ALIGN4",  Value = "TempAlign4" },
                    new DataString { Id = "ALIGN42",  Value = "TempAlign42" },
                    new DataString { Id = "ALIGN5",  Value = "TempAlign5" },
                    new DataString { Id = "ALIGN51",  Value = "TempAlign51" },
                    new DataString { Id = "ALIGN6",  Value = "TempAlign6" },
                    new DataString { Id = "ALIGN7",  Value = "TempAlign7" },
                    new DataString { Id = "ALIGN8",  Value = "TempAlign8" },
                    new DataString { Id = "ALIGN81",  Value = "TempAlign81" },
                    new DataString { Id = "ALIGN82",  Value = "TempAlign82" },
                    new DataString { Id = "ALIGN83",  Value = "TempAlign83" },
                    new DataString { Id = "ALIGN84",  Value = "TempAlign84" },
                    new DataString { Id = "ALIGN810",  Value = "TempAlign810" },
                    new DataString { Id = "ALIGN820",  Value = "TempAlign820" },
                    new DataString { Id = "ALIGN830",  Value = "TempAlign830" },
                    new DataString { Id = "ALIGN840",  Value = "TempAlign840" },
                    new DataString { Id = "ALIGN10",  Value = "TempAlign10" },
                    new DataString { Id = "ALIGN811",  Value = "TempAlign811" },
                    new DataString { Id = "ALIGN821",  Value = "TempAlign821" },
                    new DataString { Id = "ALIGN831",  Value = "TempAlign831" },
                    new DataString { Id = "ALIGN841",  Value = "TempAlign841" },
                    new DataInteger { Id = "VARFINDHOLE", Value = 0 },
                    new DataString { Id = "HOLE_T_SKIP_COMMENT", Value = "" },
                    new DataDouble { Id = "Prehit", Value = -1.0 },
                    new DataDouble { Id = "Retract", Value = -1.0 },
                    new DataDouble { Id = "ActlThickness", Value = 0.0 },
                    new DataDouble { Id = "CADSPACER", Value = -1.0 },
                    new DataPoint { Id = "CADSECONDARYVECTOR", Value = new Point3() },
                };

            // Extends the same list in place with the shared RMeas and symmetrical sets. The list
            // is returned only after both extensions have run, so the caller receives all three
            // groups together.
            datatypes.AddDatatypesRMeas();
            datatypes.AddDatatypesSymmetrical();

            // Among the returned numbers, ShortDepth 0.3 and LongDepth 3.5 are the offsets against
            // TheoReportVector that place the probing points in DefineDataSelectionCommands.
            // SafeDistance 9.0 is the retreat passed to most ExecMovePointInDistance steps.
            // LongSpacer 5.0 and ShortSpacer 3.0 size the rings of generated points around the
            // circle.
            return datatypes;
        }

        /// <summary>
        /// The feature defines no probings. It returns a FeatureProbings list with zero items
        /// rather than null.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            return new StringList { Id = "FeatureProbings", Items = new SerializableList<string> { } };
        }

        /// <summary>
        /// Adds no defaults beyond the initial values already given in DefineInternalDatatypes.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd)
        {
        }

        /// <summary>
        /// Builds the run-time sequence between ExecLabelStart and ExecLabelEnd for circleHD. The
        /// current coordinate system is saved as ORIGINALCS before the contact block and restored
        /// after it, so every temporary alignment made while probing (ALIGN1 through ALIGN841)
        /// stays local to that block. Contact mode probes four point pairs and fits circles from
        /// projections of their second points. The scan modes fill GENC directly. Both paths end by
        /// casting GENC into circleHD, writing output and dimensioning.
        /// </summary>
        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // Every lookup uses an as-cast, so an ID absent from the command yields null here.
            // Fields such as ap1Point.TheoCoord are read while the list below is being built, so a
            // null at those lookups throws before any command runs.
            var aplane1           = cmd.GetBaseDatatypeFromID("APLANE1_ID")    as PlaneInfo;
            var plane1            = cmd.GetBaseDatatypeFromID("PLANE1_ID")     as PlaneInfo;
            var aplane2           = cmd.GetBaseDatatypeFromID("APLANE2_ID")    as PlaneInfo;
            // circleHD is the reported feature. It brackets the label block, is the jump target of
            // ExecGotoEnd when the stamped check fails, and receives GENC through
            // ExecConstCastCircle on both the contact and the non-contact branch.
            var circleHD          = cmd.GetBaseDatatypeFromID("FeatureID")     as CircleInfo;
            // GENC is filled by ExecScanHD or ExecScanHDNM in modes 2 and 3. In contact mode it is
            // the bestfit of the four PP5 to PP8 projections. Either way it is then copied into
            // circleHD.
            var circleGEN         = cmd.GetBaseDatatypeFromID("GENC_ID")       as CircleInfo;
            // AC1 is an intermediate circle bestfitted from the four APLANE1 projections.
            // ExecConstCastPoint then copies its centre into AP14, which anchors LIN1.
            var circleAC1         = cmd.GetBaseDatatypeFromID("AC1_ID")        as CircleInfo;
            // RP is used only when HOLE_SEARCH is 0. The jogbox move targets it with the prompt
            // built from FEATURE_IDPREFIX, and ALIGN4 is moved onto it.
            var rawPoint          = cmd.GetBaseDatatypeFromID("RP_ID")         as MeasurePointInfo;
            // With HOLE_SEARCH 1, AP1 is probed first and the coordinate system is shifted to it
            // twice: ALIGN5 from AP1 alone, then ALIGN51 from AP1 together with AP1_PLANE. Both
            // shifts happen before the four centring hits.
            var ap1Point          = cmd.GetBaseDatatypeFromID("AP1_ID")        as MeasurePointInfo;
            var ap1Point_plane    = cmd.GetBaseDatatypeFromID("AP1_PLANE_ID")  as MeasurePointInfo;
            // AP2 and AP3 are one opposite pair whose symmetry point SP1 sets ALIGN6 along X. AP4
            // and AP5 likewise give SP2 and ALIGN7 along Y. Prehit and retract are changed from
            // TheoDiameter only around these four hits and restored right after them.
            var ap2Point          = cmd.GetBaseDatatypeFromID("AP2_ID")        as BasicPointInfo;
            var ap3Point          = cmd.GetBaseDatatypeFromID("AP3_ID")        as BasicPointInfo;
            var ap4Point          = cmd.GetBaseDatatypeFromID("AP4_ID")        as BasicPointInfo;
            var ap5Point          = cmd.GetBaseDatatypeFromID("AP5_ID")        as BasicPointInfo;
            var sp1Point          = cmd.GetBaseDatatypeFromID("SP1_ID")        as BasicPointInfo;
            var sp2Point          = cmd.GetBaseDatatypeFromID("SP2_ID")        as BasicPointInfo;
            // AP6, AP8, AP10 and AP12 each start a block of the same shape. The block saves the
            // current system (ALIGN810, ALIGN820, ALIGN830, ALIGN840), probes the point and shifts
            // the system to it twice. It then approaches via the matching AuxPoint, probes the
            // partner point AP7, AP9, AP11 or AP13, and recalls the saved system so the next block
            // starts from the same alignment.
            var ap6Point          = cmd.GetBaseDatatypeFromID("AP6_ID")        as BasicPointInfo;
            // AP7, AP9, AP11 and AP13 are the points that end up in the circles. Each is probed in
            // the system shifted to its partner, then projected onto APLANE1 inside the contact
            // block and onto APLANE2 afterwards.
            var ap7Point          = cmd.GetBaseDatatypeFromID("AP7_ID")        as MeasurePointInfo;
            var ap8Point          = cmd.GetBaseDatatypeFromID("AP8_ID")        as BasicPointInfo;
            var ap9Point          = cmd.GetBaseDatatypeFromID("AP9_ID")        as MeasurePointInfo;
            var ap10Point         = cmd.GetBaseDatatypeFromID("AP10_ID")       as BasicPointInfo;
            var ap11Point         = cmd.GetBaseDatatypeFromID("AP11_ID")       as MeasurePointInfo;
            var ap12Point         = cmd.GetBaseDatatypeFromID("AP12_ID")       as BasicPointInfo;
            var ap13Point         = cmd.GetBaseDatatypeFromID("AP13_ID")       as MeasurePointInfo;
            var ap14Point         = cmd.GetBaseDatatypeFromID("AP14_ID")       as MeasurePointInfo;
            // Each _PLANE point is the second argument of ExecMoveCSToMeasurePointRelatedToVector2
            // alongside its base point and produces the ALIGN811-style system. In data selection
            // it is its base point shifted by ActlThickness along TheoVector.
            var ap6Point_plane    = cmd.GetBaseDatatypeFromID("AP6_PLANE_ID")  as BasicPointInfo;
            var ap8Point_plane    = cmd.GetBaseDatatypeFromID("AP8_PLANE_ID")  as BasicPointInfo;
            var ap10Point_plane   = cmd.GetBaseDatatypeFromID("AP10_PLANE_ID") as BasicPointInfo;
            var ap12Point_plane   = cmd.GetBaseDatatypeFromID("AP12_PLANE_ID") as BasicPointInfo;
            // PP1 to PP4 are the projections of AP7, AP9, AP11 and AP13 onto APLANE1.
            // ExecConstBfCircle takes them as PP1, PP3, PP2, PP4. That is ring hits 0, 1, 2, 3,
            // because data selection maps hits 0, 2, 1, 3 to AP7, AP9, AP11, AP13.
            var point1            = cmd.GetBaseDatatypeFromID("PP1_ID")        as MeasurePointInfo;
            var point2            = cmd.GetBaseDatatypeFromID("PP2_ID")        as MeasurePointInfo;
            var point3            = cmd.GetBaseDatatypeFromID("PP3_ID")        as MeasurePointInfo;
            var point4            = cmd.GetBaseDatatypeFromID("PP4_ID")        as MeasurePointInfo;
            // IP1 is where LIN1 crosses PLANE1, the plane bestfitted from the four measured points
            // AP7, AP11, AP9 and AP13.
            var ip1               = cmd.GetBaseDatatypeFromID("IP1_ID")        as MeasurePointInfo;
            // MP1 is IP1 offset by ActlThicknessMinusShortDepth, which data selection computes.
            // APLANE2 is then built parallel to APLANE1 through MP1.
            var mp1               = cmd.GetBaseDatatypeFromID("MP1_ID")        as MeasurePointInfo;
            // PP5 to PP8 are the same four measured points projected onto APLANE2. Their bestfit,
            // in the same PP5, PP7, PP6, PP8 order, becomes GENC.
            var ppoint1           = cmd.GetBaseDatatypeFromID("PP5_ID")        as MeasurePointInfo;
            var ppoint2           = cmd.GetBaseDatatypeFromID("PP6_ID")        as MeasurePointInfo;
            var ppoint3           = cmd.GetBaseDatatypeFromID("PP7_ID")        as MeasurePointInfo;
            var ppoint4           = cmd.GetBaseDatatypeFromID("PP8_ID")        as MeasurePointInfo;
            // LIN1 is cast from AP14, the AC1 centre, using the POINT1 name stored among the
            // datatypes. In data selection its surface vector is taken from AP7's vector.
            var lin1              = cmd.GetBaseDatatypeFromID("LIN1_ID")       as LineInfo;
            // CP is used only when HOLE_SEARCH is 2 and HOLE_CHECKSTAMPED is set. A probe miss
            // during ExecMoveCheck toward it, within HOLE_CHECKDISTANCESTAMPED, sets VARFINDHOLE
            // to 1. Execution is then skipped, an operator or report comment is written depending
            // on HOLE_SHOWERRORMESSAGEIFNOTSTAMPED, and control jumps to circleHD's end label.
            var cpoint1           = cmd.GetBaseDatatypeFromID("CP_ID")         as MeasurePointInfo;

            // Commands run in list order, and every ExecIf needs its ExecEndif. AvoidanceMove 1
            // adds a SafeDistance retreat both before the hole search and after the last probe.
            // Value 2 adds it only before, and value 3 only after. HOLE_SEARCH 0, 1 and 2 select
            // the jogbox, automatic relative or automatic absolute locating branch. The
            // ActlThickness != 0.0 checks add ALIGN31 at the thickness-adjusted centre and ALIGN10
            // at the nominal centre.
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
                {
                    new ExecLabelStart(circleHD),
                    // If Contact

                    new ExecIf("MeasurementTypeOptTact == 1", false),
                        new ExecDefineVariable("AvoidanceMove"),
                        new ExecDefineVariable("HOLE_SEARCH"),
                        new ExecDefineVariable("HOLE_CHECKSTAMPED"),
                        new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"),
                    new ExecEndif(),

                    new ExecCopyCS("ORIGINALCS"),
                    new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys),
                    new ExecIf("MeasurementTypeOptTact == 1", false),
                        new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true),
                        new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", "TheoVector", "MeasVector"),
                        new ExecIf("ActlThickness != 0.0", false),
                            new ExecMoveCSToTheoPoint("ALIGN31", "TheoCenterWithThickness", false),
                        new ExecEndif(),

                        new ExecIf("AvoidanceMove == 1", true),
                            new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"),
                        new ExecEndif(),

                        new ExecIf("AvoidanceMove == 2", true),
                            new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"),
                        new ExecEndif(),

                        // If the auto search hole is "Probe Jogbox Relative".
                        new ExecIf("HOLE_SEARCH==0", true),
                            new ExecDualArmSync(),
                            new ExecMoveJogBoxToPoint(rawPoint, "Move to the center of the measured hole " + cmd.Get<string>("FEATURE_IDPREFIX") + " with jogbox"),
                            new ExecMoveCSToPoint("ALIGN4", rawPoint),
                            new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", null),
                        new ExecEndif(),

                        // If the auto search hole is "Probe Auto Relative".
                        new ExecIf("HOLE_SEARCH==1", true),
                            new ExecMeasurePoint(ap1Point),
                            new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", ap1Point),
                            new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN51", ap1Point, ap1Point_plane),

                            new ExecMovePointInDistance(ap1Point.TheoCoord, ap1Point.TheoVector, "ActlThickness", "SafeDistance"),
                            new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"),

                            new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"),
                            new ExecMeasurePoint(ap2Point),
                            new ExecMeasurePoint(ap3Point),
                            new ExecSymmetryPoint(ap2Point, ap3Point, sp1Point, true),
                            new ExecAlignmentByAxis("ALIGN6", sp1Point, "TheoVector", VectorMath.Axis2D.X),

                            new ExecMeasurePoint(ap4Point),
                            new ExecMeasurePoint(ap5Point),
                            new ExecSymmetryPoint(ap4Point, ap5Point, sp2Point, true),
                            new ExecAlignmentByAxis("ALIGN7", sp2Point, "TheoVector", VectorMath.Axis2D.Y),
                            new ExecRestorePrehitAndRetract("Prehit", "Retract"),

                            new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"),
                        new ExecEndif(),

                        // If the auto search hole is "Probe Auto Absolute".
                        new ExecIf("HOLE_SEARCH==2", true),
                            new ExecIf("HOLE_CHECKSTAMPED", true), 
                                new ExecVariable("VARFINDHOLE", 0),
                                new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE"),
                                new ExecMoveCheck(cpoint1, "HOLE_CHECKDISTANCESTAMPED"),
                                new ExecOnErrorOff(),
                                new ExecIf("VARFINDHOLE==1", true),
                                    new ExecSkipExecution(),
                                    new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", true),
                                        new ExecOperatorComment("Hole not found (probably not stamped)"),
                                    new ExecEndif(),
                                    new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false),
                                        new ExecComment("HOLE_T_SKIP_COMMENT", "Hole not found (probably not stamped)"),
                                    new ExecEndif(),
                                    new ExecGotoEnd(circleHD),
                                new ExecEndif(),
                            new ExecEndif(),
                        new ExecEndif(),

                        new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"),
                        new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract"),

                        new ExecMovePointInDistance(ap6Point.TheoCoord, ap6Point.TheoVector, "ZeroThickness", "SafeDistance"),
                        new ExecCopyCS("ALIGN810"),
                        new ExecMeasurePoint(ap6Point),
                        new ExecMoveCSToMeasurePointRelatedToVector("ALIGN81", ap6Point),
                        new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN811", ap6Point, ap6Point_plane),
                        new ExecMovePointInDistance(ap6Point.TheoCoord, ap6Point.TheoVector, "ZeroThickness", "SafeDistance"),
                        new ExecMovePointInDistance("AuxPoint6", "TheoVector", "ActlThickness", "SafeDistance"),
                        new ExecMeasurePoint(ap7Point),
                        new ExecRecallCS("ALIGN810"),
                        new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"),

                        new ExecMovePointInDistance(ap8Point.TheoCoord, ap8Point.TheoVector, "ZeroThickness", "SafeDistance"),
                        new ExecCopyCS("ALIGN820"),
                        new ExecMeasurePoint(ap8Point),
                        new ExecMoveCSToMeasurePointRelatedToVector("ALIGN82", ap8Point),
                        new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN821", ap8Point, ap8Point_plane),
                        new ExecMovePointInDistance(ap8Point.TheoCoord, ap8Point.TheoVector, "ZeroThickness", "SafeDistance"),
                        new ExecMovePointInDistance("AuxPoint8", "TheoVector", "ActlThickness", "SafeDistance"),
                        new ExecMeasurePoint(ap9Point),
                        new ExecRecallCS("ALIGN820"),
                        new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"),

                        new ExecMovePointInDistance(ap10Point.TheoCoord, ap10Point.TheoVector, "ActlThickness", "SafeDistance"),
                        new ExecCopyCS("ALIGN830"),
                        new ExecMeasurePoint(ap10Point),
                        new ExecMoveCSToMeasurePointRelatedToVector("ALIGN83", ap10Point),
                        new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN831", ap10Point, ap10Point_plane),
                        new ExecMovePointInDistance(ap10Point.TheoCoord, ap10Point.TheoVector, "ZeroThickness", "SafeDistance"),
                        new ExecMovePointInDistance("AuxPoint10", "TheoVector", "ActlThickness", "SafeDistance"),
                        new ExecMeasurePoint(ap11Point),
                        new ExecRecallCS("ALIGN830"),
                        new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"),

                        new ExecMovePointInDistance(ap12Point.TheoCoord, ap12Point.TheoVector, "ActlThickness", "SafeDistance"),
                        new ExecCopyCS("ALIGN840"),
                        new ExecMeasurePoint(ap12Point),
                        new ExecMoveCSToMeasurePointRelatedToVector("ALIGN84", ap12Point),
                        new ExecMoveCSToMeasurePointRelatedToVector2("ALIGN841", ap12Point, ap12Point_plane),
                        new ExecMovePointInDistance(ap12Point.TheoCoord, ap12Point.TheoVector, "ZeroThickness", "SafeDistance"),
                        new ExecMovePointInDistance("AuxPoint12", "TheoVector", "ActlThickness", "SafeDistance"),
                        new ExecMeasurePoint(ap13Point),
                        new ExecRecallCS("ALIGN840"),

                        new ExecIf("AvoidanceMove == 1", true), 
                            new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"),
                        new ExecEndif(),

                        new ExecIf("AvoidanceMove == 3", true), 
                            new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"),
                        new ExecEndif(),
                        new ExecRestorePrehitAndRetract("Prehit", "Retract"),

                        // If the thickness value is not zero.
                        new ExecIf("ActlThickness != 0.0", false), 
                            new ExecMoveCSToTheoPoint("ALIGN10", "TheoCenter", false),
                        new ExecEndif(),

                        new ExecDefineGenericPlane(aplane1), 
                        new ExecProjectPointOnPlane(point1, aplane1, ap7Point), 
                        new ExecProjectPointOnPlane(point2, aplane1, ap9Point),
                        new ExecProjectPointOnPlane(point3, aplane1, ap11Point),
                        new ExecProjectPointOnPlane(point4, aplane1, ap13Point),

                    // End if measurement type is "Contact".
                    new ExecEndif(),

                    new ExecRecallCS("ORIGINALCS"),

                    new ExecIf("MeasurementTypeOptTact == 2", false),
                        new ExecScanHD(circleGEN, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2", "FromAbove", "FromBelow"),
                    new ExecEndif(),

                    new ExecIf("MeasurementTypeOptTact == 3", false),
                        new ExecScanHDNM(circleGEN, "PointCloudName", "SmoothingFactor", "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1", "Cylinder2"),
                    new ExecEndif(),

                    // If Contact
                    new ExecIf("MeasurementTypeOptTact == 1", false),

                        // From the 4 points of the plane, generate a circle.
                        new ExecConstBfCircle(point1, point3, point2, point4, circleAC1),

                        // For robustness
                        new ExecConstCastPoint(ap14Point, circleAC1),

                        // Make a line going through the center of the circle in the plane normal direction.
                        new ExecConstCastLine(lin1, ap14Point, "POINT1"),

                        // Bestfit a plane from the four points obtained from the Contact measurement.
                        new ExecConstBfPlane(plane1, ap7Point, ap11Point, ap9Point, ap13Point),

                        // Get the shortened depth intersection point.
                        new ExecConstIntersectionPlaneLine(ip1, plane1, lin1),

                        // Add the actual thickness to the shortened depth intersection point to get
                        // the intersection point where the thickness is compensated.
                        new ExecConstOffsetPoint(mp1, ip1, "ActlThicknessMinusShortDepth", 1.0),

                        // Get a new plane that is parallel to the plane measured using the real depth adjusted with actual thickness.
                        new ExecConstParallelPlane(aplane2, mp1, aplane1),

                        // Projection of the measured points onto the plane.
                        new ExecProjectPointOnPlane(ppoint1, aplane2, ap7Point), 
                        new ExecProjectPointOnPlane(ppoint2, aplane2, ap9Point),
                        new ExecProjectPointOnPlane(ppoint3, aplane2, ap11Point),
                        new ExecProjectPointOnPlane(ppoint4, aplane2, ap13Point),

                        // Create the final circle from the projected points.
                        new ExecConstBfCircle(ppoint1, ppoint3, ppoint2, ppoint4, circleGEN),

                        new ExecConstCastCircle(circleHD, circleGEN),

                    new ExecElse(),
                        new ExecConstCastCircle(circleHD, circleGEN),

                    new ExecEndif(),

                    new ExecTextToOutput(circleHD),

                    new ExecDimension(circleHD),

                    new ExecLabelEnd(circleHD)
                };
        }

        #endregion

        #region Locals

        /// <summary>
        /// Builds a single step that refreshes FeatureID's comment entry from its T3 field. It is
        /// appended at the end of the lists from DefineCadSelection, DefineCadSelectionAutomation
        /// and DefineDrawCommandsInDialog.
        /// </summary>
        private IEnumerable<ICADSelectionCommand> DefineUpdateCommentsList(QuataBex cmd)
        {
            // featureCircle must resolve, because featureCircle.T3 is read while the list is built
            // and a null lookup would throw there.
            var featureCircle = cmd.GetBaseDatatypeFromID("FeatureID") as CircleInfo;

            return new CADSelectionCommands(cmd, "UpdateCommentsList")
                {
                    new CADSelectUpdateCommentMP(featureCircle, featureCircle.T3, true),
                };
        }

        /// <summary>
        /// Derives every theoretical point from the selected circle as a chain of steps in which
        /// later formulas read values written by earlier ones, so reordering changes results. It
        /// copies the circle into AC1 (shifted by ActlThickness) and GENC and generates two rings
        /// of points. It pierces the CAD in normal runs or restores saved copies in data-only runs.
        /// It then offsets the probing points by LongDepth and ShortDepth and precomputes the
        /// plane, line and intersection values the execution uses.
        /// </summary>
        private IEnumerable<ICADSelectionCommand> DefineDataSelectionCommands(QuataBex cmd)
        {
            // These lookups mirror those in DefineExecutionCommands, plus the _CAD points. Each
            // _CAD point stores a pierced result so that a data-only run can restore it without
            // touching the CAD.
            var theoAp1Plane      = cmd.GetBaseDatatypeFromID("APL1_ID")       as PlaneInfo;
            var autoPlane1        = cmd.GetBaseDatatypeFromID("APLANE1_ID")    as PlaneInfo;
            var plane1            = cmd.GetBaseDatatypeFromID("PLANE1_ID")     as PlaneInfo;
            var aplane2           = cmd.GetBaseDatatypeFromID("APLANE2_ID")    as PlaneInfo;
            var featureCircle     = cmd.GetBaseDatatypeFromID("FeatureID")     as CircleInfo;
            var genCircle         = cmd.GetBaseDatatypeFromID("GENC_ID")       as CircleInfo;
            var autoCircle1       = cmd.GetBaseDatatypeFromID("AC1_ID")        as CircleInfo;
            var rawPoint          = cmd.GetBaseDatatypeFromID("RP_ID")         as MeasurePointInfo;
            var ap1Point          = cmd.GetBaseDatatypeFromID("AP1_ID")        as MeasurePointInfo;
            var ap1Point_plane    = cmd.GetBaseDatatypeFromID("AP1_PLANE_ID")  as MeasurePointInfo;
            var ap1ReportVec      = cmd.GetBaseDatatypeFromID("AP1_CAD_ID")    as BasicPointInfo;
            var ap2Point          = cmd.GetBaseDatatypeFromID("AP2_ID")        as BasicPointInfo;
            var ap3Point          = cmd.GetBaseDatatypeFromID("AP3_ID")        as BasicPointInfo;
            var ap4Point          = cmd.GetBaseDatatypeFromID("AP4_ID")        as BasicPointInfo;
            var ap5Point          = cmd.GetBaseDatatypeFromID("AP5_ID")        as BasicPointInfo;
            var ap6Point          = cmd.GetBaseDatatypeFromID("AP6_ID")        as BasicPointInfo;
            var ap7Point          = cmd.GetBaseDatatypeFromID("AP7_ID")        as MeasurePointInfo;
            var ap8Point          = cmd.GetBaseDatatypeFromID("AP8_ID")        as BasicPointInfo;
            var ap9Point          = cmd.GetBaseDatatypeFromID("AP9_ID")        as MeasurePointInfo;
            var ap10Point         = cmd.GetBaseDatatypeFromID("AP10_ID")       as BasicPointInfo;
            var ap11Point         = cmd.GetBaseDatatypeFromID("AP11_ID")       as MeasurePointInfo;
            var ap12Point         = cmd.GetBaseDatatypeFromID("AP12_ID")       as BasicPointInfo;
            var ap13Point         = cmd.GetBaseDatatypeFromID("AP13_ID")       as MeasurePointInfo;
            var ap14Point         = cmd.GetBaseDatatypeFromID("AP14_ID")       as MeasurePointInfo;
            var ap6Point_plane    = cmd.GetBaseDatatypeFromID("AP6_PLANE_ID")  as BasicPointInfo;
            var ap8Point_plane    = cmd.GetBaseDatatypeFromID("AP8_PLANE_ID")  as BasicPointInfo;
            var ap10Point_plane   = cmd.GetBaseDatatypeFromID("AP10_PLANE_ID") as BasicPointInfo;
            var ap12Point_plane   = cmd.GetBaseDatatypeFromID("AP12_PLANE_ID") as BasicPointInfo;
            var ap6ReportVec      = cmd.GetBaseDatatypeFromID("AP6_CAD_ID")    as BasicPointInfo;
            var ap7ReportVec      = cmd.GetBaseDatatypeFromID("AP7_CAD_ID")    as BasicPointInfo;
            var ap8ReportVec      = cmd.GetBaseDatatypeFromID("AP8_CAD_ID")    as BasicPointInfo;
            var ap9ReportVec      = cmd.GetBaseDatatypeFromID("AP9_CAD_ID")    as BasicPointInfo;
            var ap10ReportVec     = cmd.GetBaseDatatypeFromID("AP10_CAD_ID")   as BasicPointInfo;
            var ap11ReportVec     = cmd.GetBaseDatatypeFromID("AP11_CAD_ID")   as BasicPointInfo;
            var ap12ReportVec     = cmd.GetBaseDatatypeFromID("AP12_CAD_ID")   as BasicPointInfo;
            var ap13ReportVec     = cmd.GetBaseDatatypeFromID("AP13_CAD_ID")   as BasicPointInfo;
            var point1            = cmd.GetBaseDatatypeFromID("PP1_ID")        as MeasurePointInfo;
            var point2            = cmd.GetBaseDatatypeFromID("PP2_ID")        as MeasurePointInfo;
            var point3            = cmd.GetBaseDatatypeFromID("PP3_ID")        as MeasurePointInfo;
            var point4            = cmd.GetBaseDatatypeFromID("PP4_ID")        as MeasurePointInfo;
            var ip1               = cmd.GetBaseDatatypeFromID("IP1_ID")        as MeasurePointInfo;
            var mp1               = cmd.GetBaseDatatypeFromID("MP1_ID")        as MeasurePointInfo;
            var ppoint1           = cmd.GetBaseDatatypeFromID("PP5_ID")        as MeasurePointInfo;
            var ppoint2           = cmd.GetBaseDatatypeFromID("PP6_ID")        as MeasurePointInfo;
            var ppoint3           = cmd.GetBaseDatatypeFromID("PP7_ID")        as MeasurePointInfo;
            var ppoint4           = cmd.GetBaseDatatypeFromID("PP8_ID")        as MeasurePointInfo;
            var lin1              = cmd.GetBaseDatatypeFromID("LIN1_ID")       as LineInfo;

            // The list is named CADSelectionGenerator. DefineCadSelection wraps it in its own
            // SINGLECLICK condition, while DefineCadSelectionAutomation runs it unconditionally.
            var cadSelCmds = new CADSelectionCommands(cmd, "CADSelectionGenerator");

            // Both copies are taken before any shift, so GENC keeps the nominal centre while AC1
            // is moved by the formula that follows.
            cadSelCmds.Add(new CADSelectCopyCircle(featureCircle, autoCircle1));              // AC1 : TheoCenterWithThickness

            cadSelCmds.Add(new CADSelectCopyCircle(featureCircle, genCircle));                // GENC   : TheoCenter

            // PLANE1 starts at the nominal centre too. Later formulas apply the thickness and
            // ShortDepth shifts to it.
            cadSelCmds.Add(new CADSelectCopyPoint(featureCircle, plane1, false));             // PLANE1   : TheoCenter

            // Shifts AC1 by thickness along the axis. For example, a centre of (10,0,0) with
            // ActlThickness 2 and TheoVector (0,0,1) becomes (10,0,2). With thickness 0 the centre
            // stays put.
            cadSelCmds.Add(new CADSelectFormula(autoCircle1.TheoCoord + " += ActlThickness * TheoVector"));

            // Mirrors AC1's shifted theoretical values into its measured fields before APLANE1,
            // RP, AP14 and LIN1 copy from it.
            cadSelCmds.Add(new CADSelectCopyTheoToMeas(autoCircle1));

            // APL1 starts at the nominal centre. It later carries the ShortSpacer ring from which
            // AP6, AP8, AP10 and AP12 are taken.
            cadSelCmds.Add(new CADSelectCopyPoint(featureCircle, theoAp1Plane, false));       // APL1     : TheoCenter

            // APLANE1 and RP take AC1's shifted centre, so both sit at the thickness-adjusted
            // position. RP is the point the jogbox search moves to.
            cadSelCmds.Add(new CADSelectCopyPoint(autoCircle1, autoPlane1, false));           // APLANE1  : TheoCenterWithThickness

            cadSelCmds.Add(new CADSelectCopyPoint(autoCircle1, rawPoint, false));             // RP       : TheoCenterWithThickness

            // AP1_PLANE is generated at LongSpacer around the shifted AC1 centre, while AP1 is
            // generated around the nominal GENC centre. The two are then used together for the
            // ALIGN51 shift.
            cadSelCmds.Add(new CADSelectGPointAroundCircle(autoCircle1, ap1Point_plane, "LongSpacer", false));

            cadSelCmds.Add(new CADSelectGPointAroundCircle(genCircle, ap1Point, "LongSpacer", false));

            // Generates GENC's ring of hit points. The four copies that follow read hits 0, 2, 1
            // and 3 into AP7, AP9, AP11 and AP13, which is why execution passes their projections
            // to the bestfit in 1, 3, 2, 4 order.
            cadSelCmds.Add(new CADSelectGPointsCircle(genCircle, false));

            cadSelCmds.Add(new CADSelectGCopyHitToPoint(genCircle, 0, ap7Point));

            cadSelCmds.Add(new CADSelectGCopyHitToPoint(genCircle, 2, ap9Point));

            cadSelCmds.Add(new CADSelectGCopyHitToPoint(genCircle, 1, ap11Point));

            cadSelCmds.Add(new CADSelectGCopyHitToPoint(genCircle, 3, ap13Point));

            // AP14 takes AC1's shifted centre, the same point from which LIN1 is later copied.
            cadSelCmds.Add(new CADSelectCopyPoint(autoCircle1, ap14Point, false));            // AP14

            // AP1's vector is overwritten with TheoReportVector, replacing whatever direction the
            // ring generation gave it, before it is pierced or shifted.
            cadSelCmds.Add(new CADSelectFormula(ap1Point.TheoVector + " = " + "TheoReportVector"));

            // Generates a second ring, at ShortSpacer around the nominal circle in APL1. It
            // supplies AP6, AP8, AP10 and AP12 from hits 0, 2, 1 and 3, the same hit order used
            // for their partners AP7, AP9, AP11 and AP13.
            cadSelCmds.Add(new CADSelectGPlanePointsAroundCircle(featureCircle, theoAp1Plane, "ShortSpacer", false));  // AP6~AP12 : TheoCenter

            cadSelCmds.Add(new CADSelectGCopyHitToPoint(theoAp1Plane, 0, ap6Point));

            cadSelCmds.Add(new CADSelectGCopyHitToPoint(theoAp1Plane, 2, ap8Point));

            cadSelCmds.Add(new CADSelectGCopyHitToPoint(theoAp1Plane, 1, ap10Point));

            cadSelCmds.Add(new CADSelectGCopyHitToPoint(theoAp1Plane, 3, ap12Point));

            // 再度ベクトルを取得する。

            cadSelCmds.Add(new CADSelectFormula(ap6Point.TheoVector + " = " + "TheoReportVector"));

            // Like AP1, the other three ShortSpacer points take TheoReportVector as their vector,
            // overriding the ring direction.
            cadSelCmds.Add(new CADSelectFormula(ap8Point.TheoVector + " = " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectFormula(ap10Point.TheoVector + " = " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectFormula(ap12Point.TheoVector + " = " + "TheoReportVector"));

            // Each _PLANE point copies its base point before the base is pierced or shifted. This
            // keeps the _PLANE point on the ring position, so only the thickness shift that
            // follows separates the two.
            cadSelCmds.Add(new CADSelectCopyPoint(ap6Point, ap6Point_plane, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap8Point, ap8Point_plane, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap10Point, ap10Point_plane, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap12Point, ap12Point_plane, false));

            // Applies the thickness shift along the hole axis. With ActlThickness 1.5 and
            // TheoVector (0,0,1), a _PLANE point at z 0 moves to z 1.5. These points are the
            // second argument of the Related-ToVector2 alignments in execution.
            cadSelCmds.Add(new CADSelectFormula(ap6Point_plane.TheoCoord + " += ActlThickness * " + "TheoVector"));

            cadSelCmds.Add(new CADSelectFormula(ap8Point_plane.TheoCoord + " += ActlThickness * " + "TheoVector"));

            cadSelCmds.Add(new CADSelectFormula(ap10Point_plane.TheoCoord + " += ActlThickness * " + "TheoVector"));

            cadSelCmds.Add(new CADSelectFormula(ap12Point_plane.TheoCoord + " += ActlThickness * " + "TheoVector"));

            // Pierces the CAD unless the manager is in data-only mode. Even in data-only mode it
            // pierces when CAD exists, Cmd.IsVWDialog is true and path lines are being created. In
            // every other case the Else branch restores the nine points from their _CAD copies.
            cadSelCmds.Add(new CADSelectIf("Cmd.CADManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly || (Cmd.CADExists && Cmd.IsVWDialog && Cmd.CADManager.ExecuteFlag == CADSelectionManagerExecuteFlag.DataOnly && Cmd.CommandManager.PartProgramManager.ExecutionManager.IsExecutingCreatePathLines ())"));

            // Moves each of AP1 and the four ShortSpacer points onto the CAD along
            // TheoReportVector, with "CAD pierce failed" as the failure text. AP7 to AP13 are not
            // pierced here because they are already ring hits.
            cadSelCmds.Add(new CADSelectCADPierce("CAD pierce failed", ap1Point, "TheoReportVector"));

            cadSelCmds.Add(new CADSelectCADPierce("CAD pierce failed", ap6Point, "TheoReportVector"));

            cadSelCmds.Add(new CADSelectCADPierce("CAD pierce failed", ap8Point, "TheoReportVector"));

            cadSelCmds.Add(new CADSelectCADPierce("CAD pierce failed", ap10Point, "TheoReportVector"));

            cadSelCmds.Add(new CADSelectCADPierce("CAD pierce failed", ap12Point, "TheoReportVector"));

            // Saves all nine points into their _CAD entries after piercing. These saved copies are
            // what the Else branch reads back in a data-only run.
            cadSelCmds.Add(new CADSelectCopyPoint(ap1Point, ap1ReportVec, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap7Point, ap7ReportVec, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap9Point, ap9ReportVec, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap11Point, ap11ReportVec, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap13Point, ap13ReportVec, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap6Point, ap6ReportVec, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap8Point, ap8ReportVec, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap10Point, ap10ReportVec, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap12Point, ap12ReportVec, false));

            cadSelCmds.Add(new CADSelectElse());

            // Restores in the opposite direction, from _CAD into the working point, so a data-only
            // run starts from the last pierced positions without calling the CAD.
            cadSelCmds.Add(new CADSelectCopyPoint(ap1ReportVec, ap1Point, false));   // AP1

            cadSelCmds.Add(new CADSelectCopyPoint(ap7ReportVec, ap7Point, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap9ReportVec, ap9Point, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap11ReportVec, ap11Point, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap13ReportVec, ap13Point, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap6ReportVec, ap6Point, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap8ReportVec, ap8Point, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap10ReportVec, ap10Point, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap12ReportVec, ap12Point, false));

            cadSelCmds.Add(new CADSelectEndif());

            // AP2 to AP5 are copied from AP7, AP9, AP11 and AP13 before those receive their
            // thickness and ShortDepth shifts, so they start from the raw ring hits.
            cadSelCmds.Add(new CADSelectCopyPoint(ap7Point, ap2Point, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap9Point, ap3Point, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap11Point, ap4Point, false));

            cadSelCmds.Add(new CADSelectCopyPoint(ap13Point, ap5Point, false));

            // Moves each centring point LongDepth against TheoReportVector. With LongDepth 3.5 and
            // vector (0,0,1), a hit at z 0 lands at z -3.5.
            cadSelCmds.Add(new CADSelectFormula(ap2Point.TheoCoord + " -= LongDepth * " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectFormula(ap3Point.TheoCoord + " -= LongDepth * " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectFormula(ap4Point.TheoCoord + " -= LongDepth * " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectFormula(ap5Point.TheoCoord + " -= LongDepth * " + "TheoReportVector"));

            // Only when ActlThickness is nonzero, each vector is flipped to TheoVector's side. For
            // example, (0,0,-1) against TheoVector (0,0,1) has a dot of -1 and becomes (0,0,1). A
            // dot of exactly 0 leaves the vector unchanged.
            cadSelCmds.Add(new CADSelectIf("ActlThickness != 0.0"));

            cadSelCmds.Add(new CADSelectFormula(ap1Point.TheoVector + " = " + ap1Point.TheoVector + ".Dot(" + "TheoVector) < 0.0 ? -" + ap1Point.TheoVector + " : " + ap1Point.TheoVector));

            cadSelCmds.Add(new CADSelectFormula(ap6Point.TheoVector + " = " + ap6Point.TheoVector + ".Dot(" + "TheoVector) < 0.0 ? -" + ap6Point.TheoVector + " : " + ap6Point.TheoVector));

            cadSelCmds.Add(new CADSelectFormula(ap8Point.TheoVector + " = " + ap8Point.TheoVector + ".Dot(" + "TheoVector) < 0.0 ? -" + ap8Point.TheoVector + " : " + ap8Point.TheoVector));

            cadSelCmds.Add(new CADSelectFormula(ap10Point.TheoVector + " = " + ap10Point.TheoVector + ".Dot(" + "TheoVector) < 0.0 ? -" + ap10Point.TheoVector + " : " + ap10Point.TheoVector));

            cadSelCmds.Add(new CADSelectFormula(ap12Point.TheoVector + " = " + ap12Point.TheoVector + ".Dot(" + "TheoVector) < 0.0 ? -" + ap12Point.TheoVector + " : " + ap12Point.TheoVector));

            cadSelCmds.Add(new CADSelectEndif());

            // Shifts the five pierced points along their own, possibly flipped, vectors by
            // ActlThickness. This happens after the flip so the shift goes toward TheoVector's
            // side. With zero thickness the formulas leave the points where they are.
            cadSelCmds.Add(new CADSelectFormula(ap1Point.TheoCoord + " += ActlThickness * " + ap1Point.TheoVector));

            cadSelCmds.Add(new CADSelectFormula(ap6Point.TheoCoord + " += ActlThickness * " + ap6Point.TheoVector));

            cadSelCmds.Add(new CADSelectFormula(ap8Point.TheoCoord + " += ActlThickness * " + ap8Point.TheoVector));

            cadSelCmds.Add(new CADSelectFormula(ap10Point.TheoCoord + " += ActlThickness * " + ap10Point.TheoVector));

            cadSelCmds.Add(new CADSelectFormula(ap12Point.TheoCoord + " += ActlThickness * " + ap12Point.TheoVector));

            // AuxPoint6 to AuxPoint12 are the approach points for AP7 to AP13. Each is the point
            // plus its vector times the value Cmd.ProbeRadiusMaxPrehitRetractHole returns for
            // TheoDiameter. For a value of 1.5 with vector (1,0,0), a point at (5,0,0) gives
            // (6.5,0,0). They are computed before AP7 to AP13 move, so they stay tied to the hit
            // positions.
            cadSelCmds.Add(new CADSelectFormula("AuxPoint6"  + " = " + ap7Point.TheoCoord  + " + " + ap7Point.TheoVector  + " * Cmd.ProbeRadiusMaxPrehitRetractHole(" + featureCircle.TheoDiameter + ")"));

            cadSelCmds.Add(new CADSelectFormula("AuxPoint8"  + " = " + ap9Point.TheoCoord  + " + " + ap9Point.TheoVector  + " * Cmd.ProbeRadiusMaxPrehitRetractHole(" + featureCircle.TheoDiameter + ")"));

            cadSelCmds.Add(new CADSelectFormula("AuxPoint10" + " = " + ap11Point.TheoCoord + " + " + ap11Point.TheoVector + " * Cmd.ProbeRadiusMaxPrehitRetractHole(" + featureCircle.TheoDiameter + ")"));

            cadSelCmds.Add(new CADSelectFormula("AuxPoint12" + " = " + ap13Point.TheoCoord + " + " + ap13Point.TheoVector + " * Cmd.ProbeRadiusMaxPrehitRetractHole(" + featureCircle.TheoDiameter + ")"));

            // AP7 to AP13 move by ActlThickness along TheoVector, then ShortDepth against
            // TheoReportVector. With thickness 1.0, ShortDepth 0.3 and both vectors (0,0,1), a hit
            // at z 0 ends at z 0.7.
            cadSelCmds.Add(new CADSelectFormula(ap7Point.TheoCoord + " += ActlThickness * " + "TheoVector"));

            cadSelCmds.Add(new CADSelectFormula(ap9Point.TheoCoord + " += ActlThickness * " + "TheoVector"));

            cadSelCmds.Add(new CADSelectFormula(ap11Point.TheoCoord + " += ActlThickness * " + "TheoVector"));

            cadSelCmds.Add(new CADSelectFormula(ap13Point.TheoCoord + " += ActlThickness * " + "TheoVector"));

            cadSelCmds.Add(new CADSelectFormula(ap7Point.TheoCoord + " -= ShortDepth * " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectFormula(ap9Point.TheoCoord + " -= ShortDepth * " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectFormula(ap11Point.TheoCoord + " -= ShortDepth * " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectFormula(ap13Point.TheoCoord + " -= ShortDepth * " + "TheoReportVector"));

            // Copies theory to measured for the four shifted points and APLANE1 before they are
            // projected.
            cadSelCmds.Add(new CADSelectCopyTheoToMeas(ap7Point, ap9Point, ap11Point, ap13Point, autoPlane1));

            // PP1 to PP4 preview the execution-time projections onto APLANE1 using the same point
            // pairing.
            cadSelCmds.Add(new CADSelectProjectPointOnPlane(ap7Point, autoPlane1, point1));            // PP1

            cadSelCmds.Add(new CADSelectProjectPointOnPlane(ap9Point, autoPlane1, point2));            // PP2

            cadSelCmds.Add(new CADSelectProjectPointOnPlane(ap11Point, autoPlane1, point3));           // PP3

            cadSelCmds.Add(new CADSelectProjectPointOnPlane(ap13Point, autoPlane1, point4));           // PP4

            // PLANE1 gets the same two shifts as AP7 to AP13, so it lies at their depth when LIN1
            // is intersected with it.
            cadSelCmds.Add(new CADSelectFormula(plane1.TheoCoord + " += ActlThickness * " + "TheoVector"));

            cadSelCmds.Add(new CADSelectFormula(plane1.TheoCoord + " -= ShortDepth * " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectCopyTheoToMeas(plane1));

            // LIN1 starts at AC1's shifted centre and takes AP7's vector as its surface vector.
            // IP1 is its crossing with PLANE1.
            cadSelCmds.Add(new CADSelectCopyPoint(autoCircle1, lin1, false));                // LIN1

            cadSelCmds.Add(new CADSelectFormula(lin1.TheoSurfaceVector + " = " + ap7Point.TheoVector));

            cadSelCmds.Add(new CADSelectIntersectLinePlane(lin1, plane1, ip1));             // IP1    : TheoCenter

            // Resets IP1's vector to TheoReportVector after the intersection.
            cadSelCmds.Add(new CADSelectFormula(ip1.TheoVector + " = " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectCopyTheoToMeas(ip1));

            // MP1 starts at IP1 and takes the two shifts with opposite signs: minus thickness
            // along TheoVector and plus ShortDepth along TheoReportVector. This reverses the
            // shifts applied to PLANE1.
            cadSelCmds.Add(new CADSelectCopyPoint(ip1, mp1, false));                          // MP1    : TheoCenter

            cadSelCmds.Add(new CADSelectFormula(mp1.TheoCoord + " -= ActlThickness * " + "TheoVector"));

            cadSelCmds.Add(new CADSelectFormula(mp1.TheoCoord + " += ShortDepth * " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectCopyTheoToMeas(mp1));

            // ActlThicknessMinusShortDepth is the signed distance from IP1 to MP1 measured along
            // TheoVector. With thickness 1.0, ShortDepth 0.3 and both vectors equal, the two
            // points are 0.7 apart. Execution later offsets IP1 by this value to rebuild MP1.
            cadSelCmds.Add(new CADSelectFormula("ActlThicknessMinusShortDepth" + " = " + "VectorMath.SignedPointDistance(" + ip1.TheoCoord + ", " + mp1.TheoCoord + ", " + "TheoVector)"));

            // APLANE2 starts at the nominal centre with TheoReportVector as its normal. PP5 to PP8
            // preview the four points projected onto it.
            cadSelCmds.Add(new CADSelectCopyPoint(featureCircle, aplane2, false));            // APLANE2   : TheoCenter

            cadSelCmds.Add(new CADSelectFormula(aplane2.TheoVector + " = " + "TheoReportVector"));

            cadSelCmds.Add(new CADSelectCopyTheoToMeas(aplane2));

            cadSelCmds.Add(new CADSelectProjectPointOnPlane(ap7Point, aplane2, ppoint1));             // PPOINT1  : TheoCenter

            cadSelCmds.Add(new CADSelectProjectPointOnPlane(ap9Point, aplane2, ppoint2));             // PPOINT2  : TheoCenter

            cadSelCmds.Add(new CADSelectProjectPointOnPlane(ap11Point, aplane2, ppoint3));            // PPOINT3  : TheoCenter

            cadSelCmds.Add(new CADSelectProjectPointOnPlane(ap13Point, aplane2, ppoint4));            // PPOINT4  : TheoCenter

            // Mirrors theory into measured for every probing point in one step, after all shifts
            // are complete.
            cadSelCmds.Add(new CADSelectCopyTheoToMeas(ap1Point, rawPoint, ap2Point, ap3Point, ap4Point, ap5Point,
                                                       ap6Point, ap7Point, ap8Point, ap9Point, 
                                                       ap10Point, ap11Point, ap12Point, ap13Point));

            // Passes the derived points, planes, circles and the thickness-minus-depth value to a
            // debug step tagged VWHD.
            cadSelCmds.Add(new CADSelectDebug("VWHD", cmd.GetBaseDatatypeFromID("ActlThicknessMinusShortDepth"), cmd.GetBaseDatatypeFromID("AuxPoint6"), cmd.GetBaseDatatypeFromID("AuxPoint8"), cmd.GetBaseDatatypeFromID("AuxPoint10"), cmd.GetBaseDatatypeFromID("AuxPoint12"), rawPoint, ap1Point, ap1Point_plane, ap2Point, ap3Point, ap4Point, ap5Point, ap6Point, ap7Point, ap8Point, ap9Point, ap6Point_plane, ap8Point_plane, ap10Point_plane, ap12Point_plane, ap10Point, ap11Point, ap12Point, ap13Point, featureCircle, autoCircle1, plane1, lin1, ip1, aplane2, ip1, mp1, point1, point2, point3, point4, ppoint1, ppoint2, ppoint3, ppoint4));

            return cadSelCmds;
        }
        #endregion

        #region Cad References

        /// <summary>
        /// Handles one CAD click at a time through state held in SINGLECLICK, MultiClickCounter and
        /// ClickOnCadCounter. In draw mode it only draws the axis vector. With single-click
        /// selection it takes a circle directly. Otherwise the first click selects a cylinder and
        /// the second a point on the surrounding surface, from which a bestfit plane and the
        /// circle's Depth are derived. Data selection then runs unless SINGLECLICK was left at
        /// Point.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            var featureCircle    = cmd.GetBaseDatatypeFromID("FeatureID")            as CircleInfo;
            var featureCylinder  = cmd.GetBaseDatatypeFromID("FeatureIDCAD")         as CylinderInfo;
            var holePoint1       = cmd.GetBaseDatatypeFromID("CAD_POINT1_ID")        as MeasurePointInfo;
            var holePoint2       = cmd.GetBaseDatatypeFromID("CAD_POINT2_ID")        as MeasurePointInfo;
            var holePoint3       = cmd.GetBaseDatatypeFromID("CAD_POINT3_ID")        as MeasurePointInfo;
            var holePoint4       = cmd.GetBaseDatatypeFromID("CAD_POINT4_ID")        as MeasurePointInfo;
            var plane1           = cmd.GetBaseDatatypeFromID("CADSELECTPLANE_ID")    as PlaneInfo;
            var holeProjPoint1   = cmd.GetBaseDatatypeFromID("CAD_PROJ_POINT1_ID")   as MeasurePointInfo;
            var holeProjPoint2   = cmd.GetBaseDatatypeFromID("CAD_PROJ_POINT2_ID")   as MeasurePointInfo;
            var holeProjPoint3   = cmd.GetBaseDatatypeFromID("CAD_PROJ_POINT3_ID")   as MeasurePointInfo;
            var holeProjPoint4   = cmd.GetBaseDatatypeFromID("CAD_PROJ_POINT4_ID")   as MeasurePointInfo;
            var holeProjPlane    = cmd.GetBaseDatatypeFromID("CAD_PROJ_PLANE_ID")    as MeasurePointInfo;

            #region Draw Circle Surface or Point CAD
            var cadSelCmds = new CADSelectionCommands(cmd);

            // Any CAD selection marks the feature as Version 2, so DefineVersionUpdateCommands
            // skips it afterwards.
            cadSelCmds.Add(new CADSelectFormula("Version=2"));

            // In draw mode only the centre vector is drawn in blue, and the click counters are
            // left untouched.
            cadSelCmds.Add(new CADSelectIf("Cmd.CADSelectionManager.IsDraw"));
                cadSelCmds.Add(new CADSelectDrawVector("TheoCenter", "TheoVector", System.Drawing.Color.Blue));
            cadSelCmds.Add(new CADSelectElse());

                cadSelCmds.Add(new CADSelectIf("SingleClickSelection"));
                    cadSelCmds.Add(new CADSelectCircle(featureCircle, "Please select circle", System.Drawing.Color.Blue));
                cadSelCmds.Add(new CADSelectElse());
                    // First of two clicks. After the cylinder is picked, SINGLECLICK becomes Point
                    // and MultiClickCounter becomes 2, which keeps the data-selection step at the
                    // end of this method from running until the second click.
                    cadSelCmds.Add(new CADSelectIf("MultiClickCounter==1"));
                        cadSelCmds.Add(new CADSelectCylinder(featureCylinder, "Please select cylinder", System.Drawing.Color.Blue));
                        cadSelCmds.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Point"));
                        cadSelCmds.Add(new CADSelectFormula("MultiClickCounter=2"));
                        cadSelCmds.Add(new CADSelectFormula("ClickOnCadCounter= 1"));
                    cadSelCmds.Add(new CADSelectElse());
                        // Second click. The picked point is the first of four surface points used
                        // for the bestfit plane; the other three come from a ring built at the
                        // clicked distance.
                        cadSelCmds.Add(new CADSelectPointOnCAD(holePoint1, "please select point on curved surface", System.Drawing.Color.Red));

                        // Drop boundary
                        cadSelCmds.Add(new CADSelectCADDropBoundary("Drop boundary failed", holePoint1, null, false, 0.5, 6.0, false));

                        // Make a copy of the point in the circle generic plane
                        cadSelCmds.Add(new CADSelectCopyPoint(featureCircle, plane1, false));

                        // Make a projection of holePoint1 to holeProjPoint1
                        cadSelCmds.Add(new CADSelectProjectPointOnPlane(holePoint1, plane1, holeProjPoint1));

                        // Secondary vector is the vector from the circle center to the projected pt - spacer
                        // This vector has to be available in Execution Commands and Move Hole Direction block
                        cadSelCmds.Add(new CADSelectFormula("CADSECONDARYVECTOR=" + holeProjPoint1.TheoCoord + "-" + featureCircle.TheoCoord));
                        // The spacer is the distance from the centre to the projected click minus
                        // the radius. A projected point 8 away with TheoDiameter 10 gives a
                        // CADSPACER of 3.
                        cadSelCmds.Add(new CADSelectFormula("CADSPACER=CADSECONDARYVECTOR.Norm()-" + featureCircle.TheoDiameter + "*0.5"));
                        // Normalised only after CADSPACER has read the full length. Done in the
                        // other order, the spacer would be 1 minus the radius.
                        cadSelCmds.Add(new CADSelectFormula("CADSECONDARYVECTOR=CADSECONDARYVECTOR.Unity()"));

                        // Generate points in the projection plane going counterclockwise
                        cadSelCmds.Add(new CADSelectGPlanePointsAroundCircle(featureCircle, plane1, "CADSPACER",
                                                                             "CADSECONDARYVECTOR"));

                        // Hit each point with a ray into the part again. Skip 0.
                        cadSelCmds.Add(new CADSelectGCopyHitToPoint(plane1, 1, holeProjPoint2));
                        // Hits 2 and 3 fill the remaining projected points. Together with hit 1
                        // and the clicked holePoint1, they make the four points for the bestfit
                        // plane.
                        cadSelCmds.Add(new CADSelectGCopyHitToPoint(plane1, 2, holeProjPoint3));
                        cadSelCmds.Add(new CADSelectGCopyHitToPoint(plane1, 3, holeProjPoint4));

                        // Copy projected points to the original points
                        cadSelCmds.Add(new CADSelectCopyPoint(holeProjPoint2, holePoint2, false));
                        // The remaining copies move each projected point into its working point
                        // before piercing, since the pierce acts on holePoint2 to holePoint4.
                        cadSelCmds.Add(new CADSelectCopyPoint(holeProjPoint3, holePoint3, false));
                        cadSelCmds.Add(new CADSelectCopyPoint(holeProjPoint4, holePoint4, false));

                        // Intersect rays from the original points with the CAD
                        cadSelCmds.Add(new CADSelectCADPierce("CAD pierce failed", holePoint2, "TheoReportVector"));
                        // The remaining pierces put the other two working points onto the CAD
                        // along TheoReportVector.
                        cadSelCmds.Add(new CADSelectCADPierce("CAD pierce failed", holePoint3, "TheoReportVector"));
                        cadSelCmds.Add(new CADSelectCADPierce("CAD pierce failed", holePoint4, "TheoReportVector"));

                        // Copy the Actual thickness of the circle to the plane.
                        cadSelCmds.Add(new CADSelectCopyPoint(featureCircle, holeProjPlane, false));

                        // Bestfits the plane from the clicked point and the three pierced points.
                        cadSelCmds.Add(new CADSelectBestfitPlane(holeProjPlane, holePoint1, holePoint2, holePoint3, holePoint4));

                        // The distance from the plane to the circle center is the Short Depth
                        cadSelCmds.Add(new CADSelectFormula("CADSelectPointCircle=" + featureCircle.TheoCoord));

                        // Intersects the circle's line with the bestfit plane and writes the
                        // result back into featureCircle. CADSelectPointCircle still holds the old
                        // centre at this point.
                        cadSelCmds.Add(new CADSelectIntersectLinePlane(featureCircle, holeProjPlane, featureCircle));

                        // Turns the saved centre into the displacement from old to new centre.
                        cadSelCmds.Add(new CADSelectFormula("CADSelectPointCircle=" + featureCircle.TheoCoord + "-CADSelectPointCircle"));

                        // Depth is the displacement's length. An old centre (0,0,0) and a new one
                        // (0,0,-0.4) give 0.4.
                        cadSelCmds.Add(new CADSelectFormula(featureCircle.Depth.Id + "= CADSelectPointCircle.Norm()"));

                        // This code is for point on the inner cone. To make the height negative.
                        cadSelCmds.Add(new CADSelectIf("CADSelectPointCircle.X < 0.0 || CADSelectPointCircle.Y < 0.0 || CADSelectPointCircle.Z < 0.0"));
                            // Negated when any single component of the displacement is negative.
                            // So (0,0,-0.4) yields -0.4, and (0.1,-0.1,0.3) is also negated.
                            cadSelCmds.Add(new CADSelectFormula(featureCircle.Depth.Id + "= -" + featureCircle.Depth.Id));
                        cadSelCmds.Add(new CADSelectEndif());
                        #endregion

                        // Rest for next stage.
                        cadSelCmds.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Cylinder"));
                        // After the second click the state returns to cylinder mode with
                        // MultiClickCounter 1, and ClickOnCadCounter is set to 2.
                        cadSelCmds.Add(new CADSelectFormula("MultiClickCounter=1"));
                        cadSelCmds.Add(new CADSelectFormula("ClickOnCadCounter=2"));
                    cadSelCmds.Add(new CADSelectEndif());
                cadSelCmds.Add(new CADSelectEndif());
            cadSelCmds.Add(new CADSelectEndif());

            // SINGLECLICK is Point only between the two clicks. The derived points are therefore
            // recomputed after a circle pick or a completed second click, but not after the
            // cylinder pick alone.
            cadSelCmds.Add(new CADSelectIf("SINGLECLICK!=(int)SingleClickSelectionType.Point"));
                cadSelCmds.AddRange(DefineDataSelectionCommands(cmd));
            cadSelCmds.Add(new CADSelectEndif());

            // Refreshes the comment entry on every call, whether or not data selection ran.
            cadSelCmds.AddRange(DefineUpdateCommentsList(cmd));

            return cadSelCmds;
        }

        /// <summary>
        /// Reinitialises the click state. Surface select mode uses two clicks starting with the
        /// cylinder; any other mode uses a single circle click. Both cases restart
        /// MultiClickCounter at 1 and ClickOnCadCounter at 0.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionReset(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd)
                {
                    new CADSelectIf("Cmd.IsCADSurfaceSelectMode"),
                        new CADSelectFormula("SingleClickSelection = false"),
                        new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Cylinder"),
                        new CADSelectFormula("ISMULTICLICKCOUNTER = true"),
                    new CADSelectElse(),
                           new CADSelectFormula("SingleClickSelection = true"),
                           new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Circle"),
                           new CADSelectFormula("ISMULTICLICKCOUNTER = false"),
                    new CADSelectEndif(),
                    new CADSelectFormula("MultiClickCounter= 1"),
                    new CADSelectFormula("ClickOnCadCounter= 0")
                };
        }

        /// <summary>
        /// Returns an empty list, so no steps run for automation updates.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd);
        }

        /// <summary>
        /// Runs the point derivation and the comment update without any click handling or counter
        /// changes. It also stamps the feature as Version 2.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            var cadSelCmds = new CADSelectionCommands(cmd);

            cadSelCmds.Add(new CADSelectFormula("Version=2"));

            cadSelCmds.AddRange(DefineDataSelectionCommands(cmd));

            cadSelCmds.AddRange(DefineUpdateCommentsList(cmd));

            return cadSelCmds;
        }

        /// <summary>
        /// Upgrades features stored as Version 1. It regenerates GENC's ring and reassigns hits 0,
        /// 2, 1 and 3 to AP7, AP9, AP11 and AP13 as data selection does. It then fills every _CAD
        /// copy from the current points so a data-only run has them to restore. Setting Version=2
        /// inside the If means the block runs at most once per feature.
        /// </summary>
        protected override CADSelectionCommands DefineVersionUpdateCommands(QuataBex cmd)
        {
            var ap1        = cmd.GetBaseDatatypeFromID("AP1_ID")      as MeasurePointInfo;
            var ap1ReportVec = cmd.GetBaseDatatypeFromID("AP1_CAD_ID")  as BasicPointInfo;
            var ap6Point   = cmd.GetBaseDatatypeFromID("AP6_ID")      as BasicPointInfo;
            var ap7Point   = cmd.GetBaseDatatypeFromID("AP7_ID")      as MeasurePointInfo;
            var ap8Point   = cmd.GetBaseDatatypeFromID("AP8_ID")      as BasicPointInfo;
            var ap9Point   = cmd.GetBaseDatatypeFromID("AP9_ID")      as MeasurePointInfo;
            var ap10Point  = cmd.GetBaseDatatypeFromID("AP10_ID")     as BasicPointInfo;
            var ap11Point  = cmd.GetBaseDatatypeFromID("AP11_ID")     as MeasurePointInfo;
            var ap12Point  = cmd.GetBaseDatatypeFromID("AP12_ID")     as BasicPointInfo;
            var ap13Point  = cmd.GetBaseDatatypeFromID("AP13_ID")     as MeasurePointInfo;
            var ap6ReportVec = cmd.GetBaseDatatypeFromID("AP6_CAD_ID")  as BasicPointInfo;
            var ap7ReportVec = cmd.GetBaseDatatypeFromID("AP7_CAD_ID")  as BasicPointInfo;
            var ap8ReportVec = cmd.GetBaseDatatypeFromID("AP8_CAD_ID")  as BasicPointInfo;
            var ap9ReportVec = cmd.GetBaseDatatypeFromID("AP9_CAD_ID")  as BasicPointInfo;
            var ap10ReportVec = cmd.GetBaseDatatypeFromID("AP10_CAD_ID") as BasicPointInfo;
            var ap11ReportVec = cmd.GetBaseDatatypeFromID("AP11_CAD_ID") as BasicPointInfo;
            var ap12ReportVec = cmd.GetBaseDatatypeFromID("AP12_CAD_ID") as BasicPointInfo;
            var ap13ReportVec = cmd.GetBaseDatatypeFromID("AP13_CAD_ID") as BasicPointInfo;
            var genCircle  = cmd.GetBaseDatatypeFromID("GENC_ID")     as CircleInfo;

            return new CADSelectionCommands(cmd)
                {
                    new CADSelectIf("Version == 1"),

                    new CADSelectCopyPoint(ap1, ap1ReportVec, false),
                    new CADSelectGPointsCircle(genCircle, false), 
                    new CADSelectGCopyHitToPoint(genCircle,  0, ap7Point),      // GENC : TheoCenter
                    new CADSelectGCopyHitToPoint(genCircle,  2, ap9Point), 
                    new CADSelectGCopyHitToPoint(genCircle,  1, ap11Point),
                    new CADSelectGCopyHitToPoint(genCircle,  3, ap13Point),

                    new CADSelectCopyPoint(ap7Point, ap7ReportVec, false),
                    new CADSelectCopyPoint(ap9Point, ap9ReportVec, false),
                    new CADSelectCopyPoint(ap11Point, ap11ReportVec, false),
                    new CADSelectCopyPoint(ap13Point, ap13ReportVec, false),

                    new CADSelectCopyPoint(ap6Point,  ap6ReportVec, false),
                    new CADSelectCopyPoint(ap8Point,  ap8ReportVec, false),
                    new CADSelectCopyPoint(ap10Point, ap10ReportVec, false),
                    new CADSelectCopyPoint(ap12Point, ap12ReportVec, false),

                    new CADSelectFormula("Version=2"),

                    new CADSelectEndif(),
                };
        }
        #endregion

        /// <summary>
        /// Negates FromAbove and FromBelow into their Show values; FromAbove 0.1 gives
        /// ShowFromAbove -0.1. Nothing else is drawn in contact mode. Otherwise, with
        /// ShowOpticalParameter set, it draws the Cylinder1 and Cylinder2 rings at Height1 and
        /// Height2. Mode 2 adds the FromAbove and FromBelow limits and the points inside Cylinder2
        /// between them; mode 3 adds the points between Height1 and Height2. Measured points are
        /// drawn when ShowMeasuredPoints is set.
        /// </summary>
        protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
        {
            // Every draw command takes the CAD cylinder, so FeatureIDCAD must resolve even when
            // only measured points are shown.
            var featureCylinder  = cmd.GetBaseDatatypeFromID("FeatureIDCAD")     as CylinderInfo;

            var cadSelCmds = new CADSelectionCommands(cmd)
                {
                    new CADSelectFormula("ShowFromBelow= -FromBelow"),
                    new CADSelectFormula("ShowFromAbove= -FromAbove"),

                    new CADSelectIf("MeasurementTypeOptTact != 1"),

                    new CADSelectIf("ShowOpticalParameter"),
                    new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, featureCylinder, "Cylinder1", "Height1", System.Drawing.Color.Yellow),
                    new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, featureCylinder, "Cylinder1", "Height2", System.Drawing.Color.Yellow),
                    new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, featureCylinder, "Cylinder2", "Height1", System.Drawing.Color.Yellow),
                    new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, featureCylinder, "Cylinder2", "Height2", System.Drawing.Color.Yellow),

                    new CADSelectIf("MeasurementTypeOptTact == 2"),
                        new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, featureCylinder, "ShowFromAbove", System.Drawing.Color.Yellow),
                        new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, featureCylinder, "ShowFromBelow", System.Drawing.Color.Green),
                        new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, featureCylinder, "Cylinder2", "ShowFromAbove", "ShowFromBelow", System.Drawing.Color.Orange),
                    new CADSelectElif("MeasurementTypeOptTact == 3"),
                        new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, featureCylinder, "Cylinder2", "Height1", "Height2", System.Drawing.Color.Orange),
                    new CADSelectEndif(),
                    new CADSelectEndif(),
                    new CADSelectIf("ShowMeasuredPoints"),
                    new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", System.Drawing.Color.Green),
                    new CADSelectEndif(),
                    new CADSelectEndif()
                };

            // Appends the comment refresh after the drawing steps, as the selection methods also
            // do.
            cadSelCmds.AddRange(DefineUpdateCommentsList(cmd));
            return cadSelCmds;
        }
    }
}
