/*
 * Sets up an LE measurement command in two stages that share one list of named datatypes on the
 * command. Init rebuilds that list with default parameters and three features (the reported LE
 * circle, a hidden helper circle AC2 and an inner cylinder), and builds an interactive CAD
 * selection script only when the "VWMP" value equals "VWLE". StrategyInit adds the strategy
 * parameters, creates the three shared features only when their Ids are not yet found, and builds
 * the execution script: a tactile branch (hole search, plane alignment, circle measurement,
 * projection) or an optical scan branch, both ending in a cast into LE. It then adds a generator
 * that derives all helper geometry from LE, plus automation, reset and dialog drawing scripts. All
 * scripts are flat lists of If, Else and Endif markers whose nesting must balance, and expression
 * strings refer to datatypes by their Id text.
 */
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    using System.Drawing;
    using CytaVik.Toolkit.Command.CommandData;
    using CytaVik.Toolkit.MathTools;
    using static CytaVik.QuataBex.VectorMath;

    /// <summary>
    /// Contains attributes and methods describing the execution behavior of the LE command.
    /// </summary>
    internal class VWLE : IInit
    {
        /// <summary>
        /// Initializes all command configuration information for the LE command.
        /// </summary>
        /// <param name="cmd">
        /// The current command being initialized
        /// </param>
        public void Init(QuataBex cmd)
        {
            // Clearing first means every default below is added fresh, so any datatype added to
            // this list earlier is dropped rather than updated.
            cmd.InternalDatatypes.Clear();

            // Each entry pairs an Id with a value; the Id text is also the name used inside
            // expression strings such as "MeasurementTypeOptTact == 1", so renaming an Id means
            // editing every expression that mentions it.
            cmd.InternalDatatypes.Add(new DataString {Id = "FEATURE_TEMPLATE", Value = "LE.xml"});
            cmd.InternalDatatypes.Add(new DataString {Id = "FEATURE_IDPREFIX", Value = "LE"});
            
            cmd.InternalDatatypes.Add(new DataString { Id = "CounterName", Value = "VWMP" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ACTIVEALIGNMENTNAME", Value = "" });
            // NumberOfIDs and the following toggles are plain integer switches;
            // MeasurementTypeOptTact is the one tested throughout both scripts.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "NumberOfIDs", Value = 1 });
            // AvoidanceMove is compared against 1, 2 and 3 in StrategyInit: 1 runs the move along
            // TheoVector both before and after the tactile measurement, 2 only before it and 3
            // only after it; any other value runs neither.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "AvoidanceMove", Value = 1 });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "ThicknessToggle", Value = 1 });
            // Radius starts at 5 but the selection generator overwrites it with TheoDiameter/2.0,
            // so with a theoretical diameter of 8 the offset points OP1 and OP2 are pushed 4 along
            // their vectors.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Radius", Value = 5d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "TheoPitch", Value = 0d });
            // Value 1 selects the tactile path in selection, execution and drawing; any other
            // value selects the optical scan, and the value 2 additionally draws the AC2 height
            // offset circles.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 });
            cmd.InternalDatatypes.Add(new DataString { Id = "MeasurementTypeDescr", Value = "CONTACT" });
            //optic
            cmd.InternalDatatypes.Add(new DataString { Id = "PointCloudName", Value = "" });
            // These optical settings are passed by Id, not by value, to ExecScanLE, so the scan
            // reads whatever value they hold when it runs.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SmoothingFactor", Value = 0.007d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MaxDistBetweenPoints", Value = 1d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MaxAvgDistance", Value = 0.3d });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ForceComputation", Value = false });
            // Cylinder1 and Cylinder2 feed the generator formulas for the PlusBaseDiameter values;
            // for example Cylinder1 3, a base radius of 6 and a feature diameter of 10 give 3 + (6
            // - 10 * 0.5) = 4.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1", Value = 3d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2", Value = 5d });
            // FromAbove and FromBelow reach the scan directly and also the drawing, where
            // ShowFromAbove and ShowFromBelow become their negatives, so the default 2 is drawn as
            // -2.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromAbove", Value = 2d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelow", Value = 2d });
            // Height1 and Height2 are the signed offsets used when drawing circles and the point
            // band in optical mode; the defaults place them 2 above and 2 below.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height1", Value = 2d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Height2", Value = -2d });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowMeasuredPoints", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "HasUserClickedOnCAD", Value = false });

            // These -2 values hold only until the generator runs, which recomputes all six from
            // Cylinder1, Cylinder2, FromAbove, FromBelow and the artifact's radius, length and
            // base height.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1PlusBaseDiameter", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2PlusBaseDiameter", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromAbove", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromBelow", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromAbove", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromBelow", Value = -2 });

            // SINGLECLICK is written by both the selection and reset scripts as
            // (int)SingleClickSelectionType.Circle, so the initial 5 only lasts until one of them
            // runs.
            cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK", Value = 5 });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK1", Value = 5 });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "SINGLECLICK2", Value = 1 }); // counter

            // SingleClickSelection and ISMULTICLICKCOUNTER are set as a pair by the reset script
            // from Cmd.IsCADSurfaceSelectMode, while MultiClickCounter steps through the two-click
            // optical selection.
            cmd.InternalDatatypes.Add(new DataBool { Id = "SingleClickSelection", Value = false });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MultiClickCounter", Value = 1 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ISMULTICLICKCOUNTER", Value = true });
            cmd.InternalDatatypes.Add(new DataBool { Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE", Value = false });

            // ShowFromAbove and ShowFromBelow are recomputed by the dialog drawing commands before
            // use, so 0.1 is only an initial value.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShowFromAbove", Value = 0.1d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShowFromBelow", Value = 0.1d });

            // These three values are read by Id when measured points are drawn in optical mode
            // with ShowMeasuredPoints set.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PointSizeMP", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "PlusTolMP", Value = 0.1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusTolMP", Value = 0.1 });

            // LE is the reported feature under Id "FeatureID"; most of its properties are Id
            // strings of other datatypes, while the angle, direction, depth, point count and
            // counter offset are created inline with their defaults. StrategyInit casts the
            // measured result into it, prints and dimensions it, and uses it as the jump label.
            var LE = new CircleInfo
            {
                Name = "LE",
                Id = "FeatureID",
                Skip = "LE_SKIP",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasDiameter = "MeasDiameter",
                StartAngle = new DataDouble { Id = "StartAngle", Value = 0d },
                CounterClockwise = new DataBool { Id = "CCW", Value = false },
                Depth = new DataDouble { Id = "ShortDepth", Value = 0.3 },
                NumberOfPoints = new DataInteger { Id = "NumberOfPoints", Value = 4 },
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
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 },
                Color = "LEColor"
            };

            // AC2 names the same theoretical and measured Ids as LE but has its own Id, skip flag
            // and color, is hidden in the dialog and is the source that the optical branch casts
            // into LE.
            var AC2 = new CircleInfo
            {
                Name = "tempCircle2",
                Id = "AC2_ID",
                Skip = "AC2_SKIP",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasDiameter = "MeasDiameter",
                StartAngle = new DataDouble { Id = "StartAngle", Value = 0d },
                CounterClockwise = new DataBool { Id = "CCW", Value = false },
                Depth = new DataDouble { Id = "ShortDepth", Value = 0.3 },
                NumberOfPoints = new DataInteger { Id = "NumberOfPoints", Value = 4 },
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

                IsVisibleInDialog = false,
                IsDrawable = true,
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 },
                Color = "AC2Color"
            };


            // Unlike the circles, the cylinder's diameters are inline DataDouble objects rather
            // than Id strings; it is the shape picked on the second optical click and the cylinder
            // handed to ExecScanLE.
            var innerCylinder = new CylinderInfo
            {
                Name = "innerCylinder",
                Id = "InnerCylinderIDCAD",
                Skip = "LESkip",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = new DataDouble { Id = "TheoDiameter", Value = 0d },
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
                MeasDiameter = new DataDouble { Id = "MeasDiameter", Value = 0d },
                StartAngle = new DataDouble { Id = "StartAngle", Value = 0d },
                CounterClockwise = new DataBool { Id = "CCW", Value = false },
                NumberOfPointsPerLevel = new DataInteger { Id = "NumberOfPoints", Value = 4 },
                TheoLength = new DataDouble { Id = "TheoLength", Value = 0.0 },
                MeasLength = new DataDouble { Id = "MeasLength", Value = 0.0 },
                IsVisibleInDialog = false,
                IsDrawable = true,
                Color = "LEColor",
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 },
            };

            // These three instances are the ones the selection commands below capture, so they
            // must be in the list for StrategyInit's Id lookups to hand back the same objects.
            cmd.InternalDatatypes.Add(LE);
            cmd.InternalDatatypes.Add(AC2);
            cmd.InternalDatatypes.Add(innerCylinder);


            // The shared relative measurement and symmetry groups are appended before
            // AddInternalDatatypes, matching StrategyInit, which also calls AddInternalDatatypes
            // before it looks anything up by Id.
            cmd.InternalDatatypes.AddDatatypesRMeas();
            cmd.InternalDatatypes.AddDatatypesSymmetrical();
            cmd.AddInternalDatatypes();
            // When the check below fails the selection list stays empty, and only StrategyInit's
            // generator and comment commands are appended later.
            cmd.CADSelectionCommands.Clear();

            // The selection script is built only when the datatype with Id "VWMP" holds the text
            // "VWLE"; the outer If at the tactile test pairs with the Else further down and with
            // the last of the closing Endifs.
            if (cmd.Get<string>("VWMP") == "VWLE")
            {
                // Tactile mode needs one pick: the LE circle, skipped when the CAD manager runs in
                // data-only mode.
                cmd.CADSelectionCommands.Add(new CADSelectIf("MeasurementTypeOptTact == 1"));
                cmd.CADSelectionCommands.Add(new CADSelectIf("Cmd.CADManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly"));
                cmd.CADSelectionCommands.Add(new CADSelectCircle(LE, "Please select circle", Color.Blue));
                cmd.CADSelectionCommands.Add(new CADSelectEndif());

                // Optical mode uses a two-step pick driven by MultiClickCounter; each branch also
                // runs while drawing (Cmd.CADManager.IsDraw) so both shapes are shown together.
                cmd.CADSelectionCommands.Add(new CADSelectElse());
                cmd.CADSelectionCommands.Add(new CADSelectIf("Cmd.CADManager.ExecuteFlag != CADSelectionManagerExecuteFlag.DataOnly"));

                // The first click runs the LE circle selection, shown with the plane prompt.
                cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 1 || Cmd.CADManager.IsDraw"));
                cmd.CADSelectionCommands.Add(new CADSelectCircle(LE, "Please select plane", Color.Blue));
                cmd.CADSelectionCommands.Add(new CADSelectEndif());

                // The second click selects innerCylinder and sets SINGLECLICK back to the circle
                // selection type.
                cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"));
                cmd.CADSelectionCommands.Add(new CADSelectCylinder2(innerCylinder, "Please select cylinder", Color.Blue));
                cmd.CADSelectionCommands.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Circle"));
                cmd.CADSelectionCommands.Add(new CADSelectEndif());

                // The counter changes only on real picks, not while drawing: 1 becomes 2, and 2 or
                // any other value becomes 1, so after the second click the next selection starts
                // over at the plane prompt.
                cmd.CADSelectionCommands.Add(new CADSelectIf("!Cmd.CADManager.IsDraw"));

                cmd.CADSelectionCommands.Add(new CADSelectIf("MultiClickCounter == 1"));
                cmd.CADSelectionCommands.Add(new CADSelectFormula("MultiClickCounter = 2"));

                cmd.CADSelectionCommands.Add(new CADSelectElse());
                cmd.CADSelectionCommands.Add(new CADSelectFormula("MultiClickCounter = 1"));
                cmd.CADSelectionCommands.Add(new CADSelectEndif());

                // These three Endifs close, in order, the IsDraw test, the data-only test inside
                // the Else and the outer tactile test.
                cmd.CADSelectionCommands.Add(new CADSelectEndif());
                cmd.CADSelectionCommands.Add(new CADSelectEndif());
                cmd.CADSelectionCommands.Add(new CADSelectEndif());
            }

            // Both automation lists are emptied here; StrategyInit refills
            // CADSelectionAutomationCommands with clones of its generator and comment commands.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationUpdateCommands.Clear();

            //disable version update commands since there is currently no artifact available
            cmd.DefineVersionUpdateCommands.Clear();

            //set correct artifact type
            cmd.ARTIFACT_INFO.Type.Value = "GEWINDE";

            // ARTIFACT_INFO goes into the list after its type is set; StrategyInit reads its
            // cylinder info and BaseRadius Id to build formula text.
            cmd.InternalDatatypes.Add(cmd.ARTIFACT_INFO);
        }
        #region Strategy Code
        /// <summary>
        /// Initializes the measurement strategy of the LE command.
        /// </summary>
        /// <param name="cmd">
        /// The current command being initialized
        /// </param>
        /// <remarks>
        /// The method adds the strategy datatypes to the internalDatatypes list
        /// and defines the execution, CAD selection, reset and drawing commands.
        ///
        /// ITypedDatatypes:
        /// DataString
        /// DataInteger
        /// DataDouble
        /// DataBool
        /// DataPoint
        ///
        /// Feature datatypes:
        /// CircleInfo
        /// CylinderInfo
        /// PlaneInfo
        /// BasicPointInfo
        ///
        /// IMeasurePoints:
        /// MeasurePointInfo
        ///
        /// </remarks>
        public static void StrategyInit(IQuataBex cmd)
        {
            // Several of these Ids repeat ones from Init with the same default values, so
            // StrategyInit still has these parameters when its list did not come from Init.
            cmd.InternalDatatypes.Add(new DataInteger {Id = "SINGLECLICK", Value = 5});
            cmd.InternalDatatypes.Add(new DataDouble {Id = "ShankOffset", Value = 10d});
            // TheoCenterWithThickness is the point every helper circle, helper point and APL1 uses
            // as theoretical center; the generator fills it from LE and shifts it by
            // ActlThickness, keeping TheoCenter itself unchanged.
            cmd.InternalDatatypes.Add(new DataPoint {Id = "TheoCenterWithThickness", Value = new Point3()});
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Radius", Value = 5d });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MeasurementTypeOptTact", Value = 1 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1", Value = 3d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2", Value = 5d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromAbove", Value = 2d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "FromBelow", Value = 2d });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowOpticalParameter", Value = false });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ShowMeasuredPoints", Value = false });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder1PlusBaseDiameter", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "Cylinder2PlusBaseDiameter", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromAbove", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MeasureFromBelow", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromAbove", Value = -2 });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "MinusFromBelow", Value = -2 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "SingleClickSelection", Value = false });
            cmd.InternalDatatypes.Add(new DataInteger { Id = "MultiClickCounter", Value = 1 });
            cmd.InternalDatatypes.Add(new DataBool { Id = "ISMULTICLICKCOUNTER", Value = true });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShowFromAbove", Value = 0.1d });
            cmd.InternalDatatypes.Add(new DataDouble { Id = "ShowFromBelow", Value = 0.1d });

            // The LE, cylinder and AC2 features are created only when their Id is not found, so a
            // command that already holds them keeps the instances its selection commands
            // reference, and the lookups below return those objects.
            if (cmd.GetBaseDatatypeFromID("FeatureID") == null)
            {
                cmd.InternalDatatypes.Add(new CircleInfo
                {
                    Name = "LE",
                    Id = "FeatureID",
                    Skip = "LE_SKIP",
                    ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                    TheoCoord = "TheoCenter",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    TheoDiameter = "TheoDiameter",
                    MeasCoord = "MeasCenter",
                    MeasVector = "MeasVector",
                    MeasDiameter = "MeasDiameter",
                    StartAngle = new DataDouble {Id = "StartAngle", Value = 0d},
                    CounterClockwise = new DataBool { Id = "CCW", Value = false },
                    Depth = new DataDouble {Id = "ShortDepth", Value = 0.3},
                    NumberOfPoints = new DataInteger {Id = "NumberOfPoints", Value = 4},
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
                    CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 },
                    Color = "LEColor"
                });
            }

            // Same guard for the inner cylinder, which ExecScanLE needs in the optical branch.
            if (cmd.GetBaseDatatypeFromID("InnerCylinderIDCAD") == null)
            {
                cmd.InternalDatatypes.Add(new CylinderInfo
                {
                    Name = "innerCylinder",
                    Id = "InnerCylinderIDCAD",
                    Skip = "LESkip",
                    ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                    TheoCoord = "TheoCenter",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    TheoDiameter = new DataDouble { Id = "TheoDiameter", Value = 0d },
                    MeasCoord = "MeasCenter",
                    MeasVector = "MeasVector",
                    MeasDiameter = new DataDouble { Id = "MeasDiameter", Value = 0d },
                    StartAngle = new DataDouble { Id = "StartAngle", Value = 0d },
                    CounterClockwise = new DataBool { Id = "CCW", Value = false },
                    NumberOfPointsPerLevel = new DataInteger { Id = "NumberOfPoints", Value = 4 },
                    TheoLength = new DataDouble { Id = "TheoLength", Value = 0.0 },
                    MeasLength = new DataDouble { Id = "MeasLength", Value = 0.0 },
                    IsVisibleInDialog = false,
                    IsDrawable = true,
                    Color = "LEColor",
                    CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 },
                }); ;
            }

            // Same guard for AC2, which the optical cast and the AC2 height offset drawing need.
            if (cmd.GetBaseDatatypeFromID("AC2_ID") == null)
            {
                cmd.InternalDatatypes.Add(new CircleInfo
                {
                    Name = "tempCircle2",
                    Id = "AC2_ID",
                    Skip = "AC2_SKIP",
                    ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                    TheoCoord = "TheoCenter",
                    TheoVector = "TheoVector",
                    ReportVector = "TheoReportVector",
                    TheoDiameter = "TheoDiameter",
                    MeasCoord = "MeasCenter",
                    MeasVector = "MeasVector",
                    MeasDiameter = "MeasDiameter",
                    StartAngle = new DataDouble {Id = "StartAngle", Value = 0d},
                    CounterClockwise = new DataBool { Id = "CCW", Value = false },
                    Depth = new DataDouble {Id = "ShortDepth", Value = 0.3},
                    NumberOfPoints = new DataInteger {Id = "NumberOfPoints", Value = 4},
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
                    IsVisibleInDialog = false,
                    IsDrawable = true,
                    CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 },
                    Color = "AC2Color"
                }); ;
            }

            // VWLE is the hidden circle the tactile branch measures; it takes the
            // thickness-shifted center, keeps its own measured result Ids and probes 4 points
            // (LE_NumberOfPoints) at depth 0.3.
            cmd.InternalDatatypes.Add(new CircleInfo
            {
                Name = "TempCircle0",
                Id = "VWLE_ID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasTempCircle0Coord",
                MeasVector = "MeasTempCircle0Vector",
                MeasDiameter = "MeasTempCircle0Diameter",
                StartAngle = new DataDouble { Id = "StartAngle", Value = 0d },
                CounterClockwise = new DataBool { Id = "CCW", Value = false },
                Depth = new DataDouble { Id = "ShortDepth", Value = 0.3 },
                NumberOfPoints = new DataInteger { Id = "LE_NumberOfPoints", Value = 4 },
                IsVisibleInDialog = false,
                IsDrawable = false
            }); ;

            // VWLEPLANE has depth 0 and receives the projection of the measured VWLE onto APL1 or
            // APL2; the tactile cast into LE and the optical scan both read it.
            cmd.InternalDatatypes.Add(new CircleInfo
            {
                Name = "TempCircle1",
                Id = "VWLEPLANE_ID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasTempCircle1Coord",
                MeasVector = "MeasTempCircle1Vector",
                MeasDiameter = "MeasTempCircle1Diameter",
                StartAngle = new DataDouble { Id = "StartAngle", Value = 0d },
                CounterClockwise = new DataBool { Id = "CCW", Value = false },
                Depth = new DataDouble { Id = "ShortProjectedDepth", Value = 0d },
                NumberOfPoints = new DataInteger { Id = "LE_NumberOfPoints", Value = 4 },
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            // ShankLE probes deeper (LongDepth 3.5); its generated hits at indices 0 to 3 become
            // the hole search points AP2 to AP5, and it is drawable so those hits can be shown.
            cmd.InternalDatatypes.Add(new CircleInfo
            {
                Name = "TempCircle2",
                Id = "ShankLE_ID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasTempCircle2Coord",
                MeasVector = "MeasTempCircle2Vector",
                MeasDiameter = "MeasTempCircle2Diameter",
                StartAngle = new DataDouble { Id = "StartAngle", Value = 0d },
                CounterClockwise = new DataBool { Id = "CCW", Value = false },
                Depth = new DataDouble { Id = "LongDepth", Value = 3.5 },
                NumberOfPoints = new DataInteger { Id = "LE_NumberOfPoints", Value = 4 },
                IsVisibleInDialog = false,
                IsDrawable = true
            });

            // AC1 is the anchor circle that receives LE's theoretical data and the thickness
            // shift, then serves as the copy source for ShankLE, VWLE, VWLEPLANE, APL1, RP and
            // AP1; it names the same measured result Ids as ShankLE and uses 3 points.
            cmd.InternalDatatypes.Add(new CircleInfo
            {
                Name = "TempCircle3",
                Id = "AC1_ID",  // anchorcircle #1
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                TheoDiameter = "TheoDiameter",
                MeasCoord = "MeasTempCircle2Coord",
                MeasVector = "MeasTempCircle2Vector",
                MeasDiameter = "MeasTempCircle2Diameter",
                Depth = new DataDouble { Id = "LongDepth", Value = 3.5 },
                NumberOfPoints = new DataInteger { Id = "AC1_CirclePoints", Value = 3 },
                StartAngle = new DataDouble { Id = "StartAngle", Value = 0d },
                CounterClockwise = new DataBool { Id = "CCW", Value = false },
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            // For CounterPoint-Hack
            cmd.InternalDatatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint3",
                Id = "CP_ID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                MeasCoord = "CP_MeasCoord",
                MeasVector = "CP_MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            // RP receives AC1's theoretical position and is the target of the jog box move and of
            // ALIGN4 when HOLE_SEARCH is 0.
            cmd.InternalDatatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint4",
                Id = "RP_ID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                MeasCoord = "RP_MeasCoord",
                MeasVector = "RP_MeasVector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            // AP1 is probed first as the hit at the hole, and the four points after it hold the
            // side hits copied from ShankLE.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint5", "AP1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint6", "AP2"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint7", "AP3"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint8", "AP4"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint9", "AP5"));

            // SP1 and SP2 receive the symmetry points computed from the AP2/AP3 and AP4/AP5 pairs
            // during execution.
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint10", "SP1"));
            cmd.InternalDatatypes.Add(new BasicPointInfo("TempPoint11", "SP2"));

            // OP1 and OP2 are the offset points built from AP2 and AP4, which anchor the
            // intermediate systems ALIGN20 and ALIGN21.
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint12", "OP1"));
            cmd.InternalDatatypes.Add(new MeasurePointInfo("TempPoint13", "OP2"));

            // APL1 is the surface plane probed with 3 points that the generator places around AC1
            // at ShortSpacer; it anchors ALIGN9 to ALIGN11 and is the projection plane when
            // ActlThickness is 0.
            cmd.InternalDatatypes.Add(new PlaneInfo
            {
                Name = "TempPlane0",
                Id = "APL1_ID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenterWithThickness",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                NumberOfPoints = new DataInteger{Id="APL1_NumberOfPoints", Value = 3},
                StartAngle = "StartAngle",
                CounterClockwise = "CounterClockwise",
                MeasCoord = "MeasAPL1_Coord",
                MeasVector = "MeasAPL1_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            // APL2 keeps the unshifted TheoCenter and gets its theoretical data from LE; it is
            // used only when ActlThickness is non-zero, as the generic plane VWLE is projected
            // onto.
            cmd.InternalDatatypes.Add(new PlaneInfo
            {
                Name = "TempPlane1",
                Id = "APL2_ID",
                ActualThickness = new DataDouble { Id = "ZeroThickness", Value = 0d },
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                ReportVector = "TheoReportVector",
                NumberOfPoints = new DataInteger { Id = "APL2_NumberOfPoints", Value = 3 },
                StartAngle = "StartAngle",
                CounterClockwise = "CounterClockwise",
                MeasCoord = "MeasAPL2_Coord",
                MeasVector = "MeasAPL2_Vector",
                IsVisibleInDialog = false,
                IsDrawable = false
            });

            // The execution script tests 0 (manual jog box path), 1 (automatic probing with
            // symmetry alignment) and 2 (stamped check that can skip the feature); other values
            // run none of these branches.
            cmd.InternalDatatypes.Add(new DataInteger {Id = "HOLE_SEARCH", Value = 1}); //1 search hole - 0 no search
            cmd.InternalDatatypes.Add(new DataBool {Id = "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", Value=true});
            cmd.InternalDatatypes.Add(new DataBool {Id = "HOLE_CHECKSTAMPED", Value=true}); //if the search for a hole has been executed beforehand - we can check if the hole is stamped - if “HOLE_SEARCH”==1 we also use this check and left the program flow over that decision
												//deactivate it with parameter thru NVDC
            cmd.InternalDatatypes.Add(new DataDouble{Id="HOLE_CHECKDISTANCESTAMPED", Value=2.0});
            // SafeDistance is the distance passed to the avoidance moves along TheoVector before
            // and after the tactile measurement.
            cmd.InternalDatatypes.Add(new DataDouble { Id = "SafeDistance", Value = 9d });

            // LongSpacer places AP1 around AC1 and ShortSpacer places the APL1 hits, both passed
            // by Id to the generator commands.
            cmd.InternalDatatypes.Add(new DataDouble {Id = "LongSpacer", Value = 5.0}); //radius distance longer for collision avoidance
            cmd.InternalDatatypes.Add(new DataDouble {Id = "ShortSpacer", Value = 3.0}); //radius distance shorter for rotation

            // ORIGINALCS holds a copy of the coordinate system taken before any alignment and is
            // recalled before the final cast, so LE is reported in the starting system whatever
            // temporary alignments ran.
            cmd.InternalDatatypes.Add(new DataString {Id = "ORIGINALCS", Value = "TempAlign0"});
            // ALIGNRMEAS is the name under which ExecRMeas2 stores the relative measurement
            // alignment.
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGNRMEAS", Value = "TempAlign100"});

            // Each alignment step writes to its own ALIGN name, so later steps build on earlier
            // systems without overwriting them.
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN1", Value = "TempAlign1"});
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN2", Value = "TempAlign2"});
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN3", Value = "TempAlign3"});
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN31", Value = "TempAlign31"});
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN4", Value = "TempAlign4"});

            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN5", Value = "TempAlign5"});
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN6", Value = "TempAlign6"});
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN7", Value = "TempAlign7" });
            cmd.InternalDatatypes.Add(new DataString { Id = "ALIGN8", Value = "TempAlign8" });

            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN9", Value = "TempAlign9"});
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN10", Value = "TempAlign10"});
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN11", Value = "TempAlign11"});
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN12", Value = "TempAlign12"});
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN20", Value = "TempAlign20"});
            cmd.InternalDatatypes.Add(new DataString {Id = "ALIGN21", Value = "TempAlign21"});
            // VARFINDHOLE is set to 0 right before the stamped check and set by the probe-missed
            // error handler when the check fails; the script then compares it against 1.
            cmd.InternalDatatypes.Add(new DataInteger {Id = "VARFINDHOLE", Value = 0});
            // Its Id is handed to ExecComment in the stamped-check branch when no operator message
            // is shown.
            cmd.InternalDatatypes.Add(new DataString {Id = "HOLE_T_SKIP_COMMENT", Value = ""});
            

            // Prehit and Retract are overwritten from TheoDiameter by each
            // ExecSetPrehitAndRetractDiameter and handed back by the matching
            // ExecRestorePrehitAndRetract; both pairs in the script sit inside the same branch, so
            // a set is never left without its restore.
            cmd.InternalDatatypes.Add(new DataDouble {Id = "Prehit", Value = -1.0}); // default value for testing (old DataDouble 2.0)
            cmd.InternalDatatypes.Add(new DataDouble {Id = "Retract", Value = -1.0}); // (old DataDouble 1.0)
            // ActlThickness chooses the plane path: at 0 VWLE is projected onto the measured APL1
            // and the ALIGN31 move is skipped; at e.g. 1.5 ALIGN31 and ALIGN12 run and VWLE is
            // projected onto APL2 instead.
            cmd.InternalDatatypes.Add(new DataDouble {Id = "ActlThickness", Value = 0.0});

            // Registration must come before the lookups below, which fetch every helper by Id and
            // hand the references to the commands.
            cmd.AddInternalDatatypes();
            // Each lookup uses as, so an unknown Id or a different type yields null rather than
            // throwing, and that null would be passed into the command that uses it.
            var APL1 = cmd.GetBaseDatatypeFromID("APL1_ID") as PlaneInfo;
            var APL2 = cmd.GetBaseDatatypeFromID("APL2_ID") as PlaneInfo;
            var LE = cmd.GetBaseDatatypeFromID("FeatureID") as CircleInfo;
            var VWLE = cmd.GetBaseDatatypeFromID("VWLE_ID") as CircleInfo;
            var VWLEPLANE = cmd.GetBaseDatatypeFromID("VWLEPLANE_ID") as CircleInfo;
            var ShankLE = cmd.GetBaseDatatypeFromID("ShankLE_ID") as CircleInfo;
            var AC1 = cmd.GetBaseDatatypeFromID("AC1_ID") as CircleInfo;
            var RP = cmd.GetBaseDatatypeFromID("RP_ID") as MeasurePointInfo;
            var AP1 = cmd.GetBaseDatatypeFromID("AP1_ID") as MeasurePointInfo;
            var AP2 = cmd.GetBaseDatatypeFromID("AP2_ID") as BasicPointInfo;
            var AP3 = cmd.GetBaseDatatypeFromID("AP3_ID") as BasicPointInfo;
            var AP4 = cmd.GetBaseDatatypeFromID("AP4_ID") as BasicPointInfo;
            var AP5 = cmd.GetBaseDatatypeFromID("AP5_ID") as BasicPointInfo;
            var OP1 = cmd.GetBaseDatatypeFromID("OP1_ID") as MeasurePointInfo;
            var OP2 = cmd.GetBaseDatatypeFromID("OP2_ID") as MeasurePointInfo;
            var SP1 = cmd.GetBaseDatatypeFromID("SP1_ID") as BasicPointInfo;
            var SP2 = cmd.GetBaseDatatypeFromID("SP2_ID") as BasicPointInfo;
            var CP = cmd.GetBaseDatatypeFromID("CP_ID") as MeasurePointInfo;

            // The artifact's cylinder info supplies the TheoDiameter and TheoLength Ids that are
            // spliced into the generator formula text.
            var FEATURE_CYLINDER_INFO = cmd.ARTIFACT_INFO.GetCylinderInfo();
            var AC2 = cmd.GetBaseDatatypeFromID("AC2_ID") as CircleInfo;
            var innerCylinder = cmd.GetBaseDatatypeFromID("InnerCylinderIDCAD") as CylinderInfo;

            // CounterPoint Hack

            cmd.ExecutionCommands.Clear();
            // The start label pairs with ExecLabelEnd(LE) at the end; ExecGotoEnd(LE) jumps there,
            // skipping the measurement, cast, output and dimension in between.
            cmd.ExecutionCommands.Add(new ExecLabelStart(LE)); //defines anchor point of jump

            // In tactile mode the avoidance and hole search switches are declared as program
            // variables before any of the branches below test them.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("AvoidanceMove"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SEARCH"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_CHECKSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecDefineVariable("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // The coordinate system is copied before the relative measurement or any temporary
            // alignment changes it, so it can be recalled before the cast.
            cmd.ExecutionCommands.Add(new ExecCopyCS("ORIGINALCS"));
            // The relative measurement alignment is chosen by the RMEASTYPE key and the command's
            // relative measurement keys.
            cmd.ExecutionCommands.Add(new ExecRMeas2("ALIGNRMEAS", "RMEASTYPE", cmd.RelativeMeasurementKeys));

            // The tactile block that opens here closes at the Endif after the trailing avoidance
            // moves and covers everything from ALIGN1 to the circle projection.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN1", "TheoCenter", true)); //move original CS to TheoCenter
            cmd.ExecutionCommands.Add(new ExecAlignToTheNearestAxis("ALIGN2", "ALIGN3", "TheoVector", "MeasVector")); //align original CS IJK vector to the theo IJK vector - make transformation linear

            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));
            // Only a non-zero thickness moves the system on to the shifted center, so with
            // thickness 0 ALIGN2/ALIGN3 stay in effect.
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN31", "TheoCenterWithThickness", true));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Approach moves: value 1 and value 2 both run the same move here, but only 1 and 3
            // run the move after measuring.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            //Avoidance, facetrack point for phase 1 & 2
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 2", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance")); //TEST_POINT_UPDATE
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The manual branch syncs the arms and lets the operator jog to RP, then bases ALIGN4
            // at RP.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==0", true)); //manual code for dual arm
            cmd.ExecutionCommands.Add(new ExecDualArmSync());
            cmd.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(RP, "Move to the center of the measured LE threaded hole with jogbox"));
            cmd.ExecutionCommands.Add(new ExecMoveCSToPoint("ALIGN4", RP));
            cmd.ExecutionCommands.Add(new ExecEndif());  //if manual,stop here

            // Automatic hole search: one hit at AP1 fixes the probing origin, then two pairs of
            // opposite wall hits centre the system first along X and then along Y.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==1", true)); // hole search +/-3° = 6° and 3 measure points: executed in every phase, because nothing can be changed for LEs
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP1)); //hit to the middle of hole using IJK-vector of theocrosscircle
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN5", AP1)); //build up a CS at the axesoutpoint AP1
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", null)); //needed for moving along its axis, while hit to hole
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract")); //method to define Prehit&Retract variables
            
            //1st point at theoCenter
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP2)); //hit one side of inner surface by L-vector anchored in AP1
            // OP1 is offset from AP2 by Radius with factor 1.0; Radius is TheoDiameter/2.0 from
            // the generator.
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(OP1, AP2, "Radius", 1.0));//build up an offset point for alignment in "positive" direction along vector
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN20", OP1)); //build up a CS at the offset point OP1
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP3)); //hit opposite inner surface by L-vector anchored in AP1
            // With AP2 at x = -4.0 and AP3 at x = 4.2, the middle is at x = 0.1, so ALIGN6 moves
            // the origin 0.1 toward AP3.
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP2, AP3, SP1, true)); //generate symmetry point in the middle of the hole
            // The first pair aligns along X and the second along Y, so both directions of the hole
            // centre are corrected before the circle is probed.
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN6", SP1, "TheoVector", Axis2D.X)); //align to symmetry point (move) and match with TheoVector (rotate)

            //2nd point at theoCenter
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP4)); //hit one side of inner surface by L-vector anchored in AP1
            cmd.ExecutionCommands.Add(new ExecConstOffsetPoint(OP2, AP4, "Radius", 1.0));//build up an offset point for alignment in "positive" direction along vector
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN21", OP2)); //build up a CS at the offset point OP2
            cmd.ExecutionCommands.Add(new ExecMeasurePoint(AP5)); //hit opposite inner surface by L-vector anchored in AP1
            cmd.ExecutionCommands.Add(new ExecSymmetryPoint(AP4, AP5, SP2, true)); //generate symmetry point in the middle of the hole
            cmd.ExecutionCommands.Add(new ExecAlignmentByAxis("ALIGN7", SP2, "TheoVector", Axis2D.Y)); //align to symmetry point (move) and match with TheoVector (rotate)

            // Restoring here ends the Prehit/Retract values set before the AP2 to AP5 hits.
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract")); //method to put back and test Prehit&Retract variables
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", null)); //needed for moving along its axis, while hit to hole
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Measure transmitted TheoPlane on CAD
            cmd.ExecutionCommands.Add(new ExecMeasurePlane(APL1)); //hit plane of Case
            // The measured APL1 orients Z through ALIGN9 and ALIGN10, and ALIGN11 moves the origin
            // onto the measured plane.
            cmd.ExecutionCommands.Add(new ExecAlignPlaneVector("ALIGN9", "ALIGN10", APL1)); //align in Z to surface normal, Align to IJK of plane as transmitted in program
            cmd.ExecutionCommands.Add(new ExecMoveCSToMeasurePointRelatedToVector("ALIGN11", APL1)); //move to Origin of plane measured
            
            // The stamped check runs only when HOLE_SEARCH is 2 and HOLE_CHECKSTAMPED is true; the
            // three Endifs closing it follow the jump to the end.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SEARCH==2", true)); //if it´s stamped
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_CHECKSTAMPED", true));
            cmd.ExecutionCommands.Add(new ExecVariable("VARFINDHOLE", 0)); //save an auxiliary setting variable
            // Between this command and ExecOnErrorOff a missed probe writes VARFINDHOLE instead of
            // stopping, so the move check must stay inside that window.
            cmd.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable("VARFINDHOLE")); //sets onErrorNext and writes in the Variable&forwards
            // The check moves toward CP over HOLE_CHECKDISTANCESTAMPED (default 2.0).
            cmd.ExecutionCommands.Add(new ExecMoveCheck(CP, "HOLE_CHECKDISTANCESTAMPED")); //check for sure if the hole is stamped
            cmd.ExecutionCommands.Add(new ExecOnErrorOff());

            // A failed check marks the feature skipped, reports it and jumps to the end label, so
            // no circle is measured or cast into LE.
            cmd.ExecutionCommands.Add(new ExecIf("VARFINDHOLE==1", true)); //if the Variable is set to error - skip the LE
            cmd.ExecutionCommands.Add(new ExecSkipExecution());
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", true)); //checks if an information message should be displayed
            cmd.ExecutionCommands.Add(new ExecOperatorComment("Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Together with the If above this covers both states of
            // HOLE_SHOWERRORMESSAGEIFNOTSTAMPED: the operator sees the message or it is written as
            // a comment under HOLE_T_SKIP_COMMENT.
            cmd.ExecutionCommands.Add(new ExecIf("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", false))/*else*/;
            cmd.ExecutionCommands.Add(new ExecComment("HOLE_T_SKIP_COMMENT","Hole not found (probably not stamped)"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // The jump lands on ExecLabelEnd(LE), skipping output and dimension as well.
            cmd.ExecutionCommands.Add(new ExecGotoEnd(LE));
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());
            cmd.ExecutionCommands.Add(new ExecEndif());

            // hole search end

            //Project measured feature onto TheoPlane on CAD
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", null)); //needed for moving along its axis, while hit to hole
            cmd.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter("TheoDiameter", "Prehit", "Retract")); //method to define Prehit&Retract variables
            // VWLE is probed while the diameter-based Prehit and Retract are active; the restore
            // right after puts them back.
            cmd.ExecutionCommands.Add(new ExecMeasureCircle(VWLE));
            cmd.ExecutionCommands.Add(new ExecRestorePrehitAndRetract("Prehit", "Retract")); //method to put back and test Prehit&Retract variables
         
            // A non-zero thickness projects onto APL2, built from the theoretical data at ALIGN12;
            // otherwise the projection uses the measured APL1. Either way the result lands in
            // VWLEPLANE.
            cmd.ExecutionCommands.Add(new ExecIf("ActlThickness != 0.0", false));

            //Measurement of artifact Thickness
            cmd.ExecutionCommands.Add(new ExecMoveCSToTheoPoint("ALIGN12", "TheoCenter", true));
            cmd.ExecutionCommands.Add(new ExecDefineGenericPlane(APL2));
            cmd.ExecutionCommands.Add(new ExecProjectCircleOnPlane(VWLEPLANE, APL2, VWLE));
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecProjectCircleOnPlane(VWLEPLANE, APL1, VWLE));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Counterpoint Hack
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 1", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // Departure moves: value 3 runs only here, value 1 runs both here and before
            // measuring.
            cmd.ExecutionCommands.Add(new ExecIf("AvoidanceMove == 3", true));
            cmd.ExecutionCommands.Add(new ExecMovePointInDistance("TheoCenter", "TheoVector", "ActlThickness", "SafeDistance"));
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Closes the tactile block opened after ExecRMeas2.
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The optical branch scans with innerCylinder and VWLEPLANE, passing every parameter
            // by Id.
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact != 1", false));
            cmd.ExecutionCommands.Add(new ExecScanLE(innerCylinder, VWLEPLANE, "PointCloudName", "SmoothingFactor",
                "MaxDistBetweenPoints", "MaxAvgDistance", "ForceComputation", "Cylinder1PlusBaseDiameter",
                "Cylinder2PlusBaseDiameter", "FromAbove", "FromBelow"));
            cmd.ExecutionCommands.Add(new ExecEndif());

            // The original system is recalled before casting, so LE's values are expressed in it
            // and not in any ALIGN system.
            cmd.ExecutionCommands.Add(new ExecRecallCS("ORIGINALCS"));
            cmd.ExecutionCommands.Add(new ExecIf("MeasurementTypeOptTact == 1", false));
            // Tactile mode casts from the projected VWLEPLANE, optical mode from AC2.
            cmd.ExecutionCommands.Add(new ExecConstCastCircle(LE, VWLEPLANE)); // theoCenter +measured coordinates
            cmd.ExecutionCommands.Add(new ExecElse());
            cmd.ExecutionCommands.Add(new ExecConstCastCircle(LE, AC2)); // only measured coordinates
            cmd.ExecutionCommands.Add(new ExecEndif());
            // Output and dimension come after the cast and before the end label, so a jump from
            // the stamped check skips them.
            cmd.ExecutionCommands.Add(new ExecTextToOutput(LE));
            cmd.ExecutionCommands.Add(new ExecDimension(LE));
            cmd.ExecutionCommands.Add(new ExecLabelEnd(LE));


            // FeatureProbings starts as an empty string list.
            cmd.InternalDatatypes.Add(new StringList
            {
                Id = "FeatureProbings", Items = new SerializableList<string>()
            });

            #region CADSelectionGenerator
            // The generator is a named group whose order matters: LE is copied into AC1 and AC1 is
            // shifted before anything is copied from it, so every derived shape inherits the
            // shifted center.
            var generator = new CADSelectionCommands(cmd, "CADSelectionGenerator");

            // AC1 takes LE's theoretical circle data and APL2 takes LE's point data, so APL2 keeps
            // LE's unshifted position.
            generator.Add(new CADSelectCopyCircle(LE, AC1));    // LE (trans) - AC1 (TheoOriginal)
            generator.Add(new CADSelectCopyPoint(LE, APL2, false)); //LE as Plane, was is transmitted?

            // The formula text is built from AC1's TheoCoord Id; with center (0,0,0), vector
            // (0,0,1) and ActlThickness 1.5 the center becomes (0,0,1.5).
            generator.Add(new CADSelectFormula(AC1.TheoCoord + " += ActlThickness * TheoVector"));

            // ShankLE, VWLE, VWLEPLANE, APL1 and RP all receive the shifted AC1 data.
            generator.Add(new CADSelectCopyCircle(AC1, ShankLE)); // AC1 create new circle under the surface
            generator.Add(new CADSelectCopyCircle(AC1, VWLE)); // AC1 cast new Circle VWLE
            generator.Add(new CADSelectCopyCircle(AC1, VWLEPLANE)); // AC1 create new circle on the surface
            generator.Add(new CADSelectCopyPoint(AC1, APL1, false)); // AC1 cast new Plane
            generator.Add(new CADSelectCopyPoint(AC1, RP, false));

            // AP1 is placed around AC1 at the LongSpacer distance.
            generator.Add(new CADSelectGPointAroundCircle(AC1, AP1, "LongSpacer", false)); // Point around Circle
            
            // Hit indices 0 to 3 require at least four generated hits; with the default count of
            // 4, indices 0 and 2 and indices 1 and 3 are the pairs the script probes as opposite
            // walls.
            generator.Add(new CADSelectGPointsCircle(ShankLE, false)); //Point around Circle with hits
            generator.Add(new CADSelectGCopyHitToPoint(ShankLE, 0, AP2)); //AP2= actual/1. hit of AC1 anchored in AP1
            generator.Add(new CADSelectGCopyHitToPoint(ShankLE, 2, AP3)); //AP3= hit opposite ot actual/1. hit of AC1 anchored in AP1
            generator.Add(new CADSelectGCopyHitToPoint(ShankLE, 1, AP4)); //AP4= actual/1. hit of AC1 anchored in AP1
            generator.Add(new CADSelectGCopyHitToPoint(ShankLE, 3, AP5)); //AP5= hit opposite ot actual/1. hit of AC1 anchored in AP1

            // OP1 and OP2 start as copies of AP2 and AP4 and are moved outward by the formulas
            // below.
            generator.Add(new CADSelectCopyPoint(AP2, OP1, false)); // AP2 offset for counterpoint to generate symmetrical CS
            generator.Add(new CADSelectCopyPoint(AP4, OP2, false)); // AP4 offset for counterpoint to generate symmetrical CS
            // Radius is derived here before it is used; with TheoDiameter 8 it becomes 4 and
            // OP1TheoCenter moves 4 along OP1TheoVector.
            generator.Add(new CADSelectFormula("Radius=TheoDiameter/2.0"));  //radius of circle used for counterpoints, distance from circulair middle hole = TheoDiameter
            generator.Add(new CADSelectFormula("OP1TheoCenter += OP1TheoVector * Radius"));// dependency for counterpoint to generate symmetrical CS
            generator.Add(new CADSelectFormula("OP2TheoCenter += OP2TheoVector * Radius"));// dependency for counterpoint to generate symmetrical CS
            // Copying theoretical to measured gives OP1 and OP2 measured values equal to the
            // theoretical ones just computed.
            generator.Add(new CADSelectCopyTheoToMeas(OP1));      // symmetrical CS
            generator.Add(new CADSelectCopyTheoToMeas(OP2));      // symmetrical CS
            
            
            //Hit around Plane
            generator.Add(new CADSelectGPlanePointsAroundCircle(AC1, APL1, "ShortSpacer", false));
            generator.Add(new CADSelectRevertHitOrder(APL1));

            // Generating VWLE and AC1 hits provides points for the diameter and for simulation
            // during measurement.
            generator.Add(new CADSelectGPointsCircle(VWLE, false)); //for diameter/opt.simulation during measurement
            generator.Add(new CADSelectGPointsCircle(AC1, false)); //for diameter/opt.simulation during measurement

            // The artifact's BaseRadius Id and the feature cylinder's TheoDiameter Id are spliced
            // into the text; with Cylinder2 5, base radius 6 and diameter 10 the result is 5 + (6
            // - 5) = 6.
            generator.Add(new CADSelectFormula($"Cylinder1PlusBaseDiameter=Cylinder1 + ({cmd.ARTIFACT_INFO.BaseRadius.Id}-{FEATURE_CYLINDER_INFO.TheoDiameter.Id}*0.5)"));
            generator.Add(new CADSelectFormula($"Cylinder2PlusBaseDiameter=Cylinder2 + ({cmd.ARTIFACT_INFO.BaseRadius.Id}-{FEATURE_CYLINDER_INFO.TheoDiameter.Id}*0.5)"));
            // With TheoLength 10 and FromAbove 2, MinusFromAbove is -(10 - 2) = -8 and
            // MeasureFromAbove becomes 8; MinusFromBelow likewise adds ArtifactBaseHeight to
            // FromBelow before negating.
            generator.Add(new CADSelectFormula($"MinusFromAbove=-({FEATURE_CYLINDER_INFO.TheoLength.Id}-FromAbove)"));
            generator.Add(new CADSelectFormula($"MinusFromBelow=-(FromBelow+ArtifactBaseHeight)"));
            generator.Add(new CADSelectFormula($"MeasureFromAbove=-MinusFromAbove"));
            generator.Add(new CADSelectFormula($"MeasureFromBelow=-MinusFromBelow"));
            // StrategyInit appends to CADSelectionCommands without clearing them, so any selection
            // script from Init runs before the generator.
            cmd.CADSelectionCommands.AddRange(generator);

            #endregion

            #region UpdateCommentsList

            // The comment update uses LE's T3 Id and is reused in the automation and drawing
            // lists.
            var updateCommentsList = new CADSelectionCommands(cmd, "UpdateCommentsList");
            updateCommentsList.Add(new CADSelectUpdateCommentMP(LE, LE.T3, true));
            cmd.CADSelectionCommands.AddRange(updateCommentsList);

            #endregion

            #region AutomationCommands
            // Automation receives clones, so it holds its own copies of the generator and comment
            // commands.
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationCommands.AddRange(generator.CloneList());
            cmd.CADSelectionAutomationCommands.AddRange(updateCommentsList.CloneList());
            #endregion
            cmd.CADSelectionAutomationUpdateCommands.Clear();

            // In surface-select mode single-click selection is off and the multi-click counter is
            // on; otherwise the reverse. Both branches set SINGLECLICK to the circle type, and
            // MultiClickCounter is reset to 1 in every case.
            cmd.CADSelectionResetCommands.Clear();
            cmd.CADSelectionResetCommands.Add(new CADSelectIf("Cmd.IsCADSurfaceSelectMode"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SingleClickSelection = false"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Circle"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("ISMULTICLICKCOUNTER = true"));
            cmd.CADSelectionResetCommands.Add(new CADSelectElse());
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SingleClickSelection = true"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("SINGLECLICK=(int)SingleClickSelectionType.Circle"));
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("ISMULTICLICKCOUNTER = false"));
            cmd.CADSelectionResetCommands.Add(new CADSelectEndif());
            cmd.CADSelectionResetCommands.Add(new CADSelectFormula("MultiClickCounter=1"));



            #region drawing
            // Drawing recomputes ShowFromBelow and ShowFromAbove each time, then draws only in
            // optical mode: the four diameter offset circles and the point band under
            // ShowOpticalParameter, and the measured points under ShowMeasuredPoints.
            cmd.DefineDrawCommandsInDialog.Clear();
            // TempCircle3 is the AC2 circle, used for the height offset circles drawn when the
            // measurement type is 2.
            var TempCircle3 = cmd.GetBaseDatatypeFromID("AC2_ID") as CircleInfo;
            // With FromBelow 2, ShowFromBelow becomes -2 before the height offset circles read it.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("ShowFromBelow= -FromBelow"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectFormula("ShowFromAbove= -FromAbove"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact != 1"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowOpticalParameter"));
            // The four calls draw each of Cylinder1 and Cylinder2 at both Height1 and Height2, so
            // the defaults show four circles at +2 and -2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, VWLE, "Cylinder1", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, VWLE, "Cylinder1", "Height2", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, VWLE, "Cylinder2", "Height1", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleDiameterOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, VWLE, "Cylinder2", "Height2", Color.Yellow));
            
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("MeasurementTypeOptTact == 2"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, TempCircle3, "ShowFromAbove", Color.Yellow));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawCircleHeightOffset("RMEASTYPE", cmd.RelativeMeasurementKeys, TempCircle3, "ShowFromBelow", Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());

            // The point band uses Cylinder2 between Height1 and Height2.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawSegregatedPointsInCylinder("RMEASTYPE", cmd.RelativeMeasurementKeys, VWLE, "Cylinder2", "Height1", "Height2", Color.Orange));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectIf("ShowMeasuredPoints"));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectDrawMeasuredPointsCop("PointSizeMP", "PlusTolMP", "MinusTolMP", Color.Green));
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // Closes the optical If, so measured points are drawn only in optical mode.
            cmd.DefineDrawCommandsInDialog.Add(new CADSelectEndif());
            // The comment update commands are appended as clones after the drawing commands.
            cmd.DefineDrawCommandsInDialog.AddRange(updateCommentsList.CloneList());
            #endregion
        }
        #endregion
    }
}
