/*
 * Configures one feature through the InitFeature hooks. It declares the feature's datatypes with
 * their defaults and an execution sequence that scans a design line between a start point and an
 * end point. It also defines a CAD selection script that collects those two points from
 * alternating clicks. Reset returns the click state to its start, and the dialog draw script draws
 * a measured section only while a feature test is executing. Script steps refer to datatypes by Id
 * string, so the list in DefineInternalDatatypes and the formulas below must stay in step. The
 * automation hooks add no commands.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex;

/// <summary>
/// Derives directly from InitFeature, unlike VWCK, VWEK and VWGK, which reuse another feature's
/// setup.
/// </summary>
class VWDL : InitFeature
{
    protected override List<BaseDatatype> DefineInternalDatatypes()
    {
        // These initial values drive the first selection. MultiClickCounter 1 makes the first
        // click fill ClickPoint1, and SurfacesSelection true sends selection into the surface
        // branch until the reset script clears it while editing. ClickPoint1 and ClickPoint2 are
        // copied into the SP and EP measure points during selection. SP and EP carry CounterOffset
        // 0 and 1 and are the only point infos here with IsVisibleInDialog and IsDrawable set
        // true. SP and EP reuse ClickPoint1's PPP1 tolerance and dimension-flag names, so all
        // three read the same tolerance entries.
        return [
            new DataString { Id = "FEATURE_TEMPLATE",                Value = "DL.xml" },
            new DataString { Id = "FEATURE_IDPREFIX",                Value = "DL" },

            new DataString { Id = "CounterName",                     Value = "VWMP" },
            new DataString { Id = "ACTIVEALIGNMENTNAME",             Value = "" },

            new DataInteger { Id = "ThicknessToggle",                Value = 1 },
            new DataBool { Id = "SnapToGrid",                        Value = false },
            new DataInteger { Id = "SINGLECLICK",                    Value = 0 },
            new DataBool { Id = "SingleClickSelection",              Value = false },
            new DataInteger { Id = "MultiClickCounter",              Value = 1 },
            new DataBool { Id = "ISMULTICLICKCOUNTER",               Value = true },
            new DataBool { Id = "SINGLECLICKSELECTIONCONTROLISVISIBLE", Value = false },
            new DataDouble { Id = "DmlPointsDistance",               Value = 3.0 },
            new DataDouble { Id = "SectionDistance",                 Value = 1.0 },

            new DataDouble { Id = "PatchWidthMultiplier",            Value = 10.0 },
            new DataInteger { Id = "ComputationMode",                Value = 0 },
            new DataString { Id = "ComputationModeDescr",            Value = "STANDARD" },

            new DataPoint { Id = "TheoCenter" },
            new DataInteger { Id = "NumberOfIDs",                    Value = 2 },
            new DataBool { Id = "ShowOpticalParameter",              Value = false },
            new DataBool { Id = "HasUserClickedOnCAD",               Value = false },
            new DataBool { Id = "ShowMeasuredPoints",                Value = false },
            new DataInteger { Id = "MeasurementTypeOptTact",         Value = 2 },
            new DataString { Id = "MeasurementTypeDescr",            Value = "LASER" },
            new DataString { Id = "MeshName",                        Value = "" },
            new DataDouble { Id = "SmoothingFactor",                 Value = 0.005 },
            new DataDouble { Id = "MaxDistBetweenPoints",            Value = 1.0 },

            new DataDouble { Id = "MaxAvgDistance",                  Value = 0.3 },
            new DataDouble { Id = "PointSizeMP",                     Value = 1.0 },
            new DataDouble { Id = "PlusTolMP",                       Value = 0.1 },
            new DataDouble { Id = "MinusTolMP",                      Value = 0.1 },
            new DataDouble { Id = "WidthClipping",                   Value = 5.0 },
            new BasicPoint("SliceCAD"),
            new DataBool { Id = "UpdateFeatureFromApply",            Value = false },  
            new DataInteger { Id = "ClickOnCadCounter",              Value = 0 },
            new DataBool { Id = "SurfacesSelection",                 Value = true },     
            new DataInteger { Id = "DMLAxis",                        Value = 0 },                                           
            new DataInteger { Id = "NumberOfSections",               Value = 0 },                                           
            new DataInteger { Id = "StepInSection",                  Value = 50 },
            new DataDouble { Id = "MeshMinTriangleSize",             Value = 0.5 },
            new DataBool { Id = "AccurateComputation",               Value = true },
            new DataBool { Id = "ComputedTheo",                      Value = false },
            
            new PerimeterPointInfo
                {
                    Name = "ClickPoint1",
                    Id = "ClickPoint1ID",
                    Distance = new DataDouble { Id = "ClickPoint1DISTANCE", Value = 0.0 },
                    ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                    TheoCoord = "ClickPoint1TheoCenter",
                    TheoVector = "ClickPoint1TheoVector",
                    MeasCoord = "ClickPoint1MeasCenter",
                    MeasVector = "ClickPoint1MeasVectoir",
                    ReportVector = "ClickPoint1ReportVector",
                    ERule = "ERuleString",
                    DimensionName = "PPP1DimensionID",
                    LowerToleranceX = "PPP1minusTol_X",
                    UpperToleranceX = "PPP1plusTol_X",
                    LowerToleranceY = "PPP1minusTol_Y",
                    UpperToleranceY = "PPP1plusTol_Y",
                    LowerToleranceZ = "PPP1minusTol_Z",
                    UpperToleranceZ = "PPP1plusTol_Z",
                    LowerToleranceRT = "PPP1minusTol_RT",
                    UpperToleranceRT = "PPP1plusTol_RT",
                    IsDimensionX = "PPP1IsDimensionX",
                    IsDimensionY = "PPP1IsDimensionY",
                    IsDimensionZ = "PPP1IsDimensionZ",
                    IsDimensionRT = "PPP1IsDimensionRT",
                    Color = "ClickPoint1Color",
                    IsVisibleInDialog = false,
                    IsDrawable = false,
                },
            new PerimeterPointInfo
                {
                    Name = "ClickPoint2",
                    Id = "ClickPoint2ID",
                    Skip = "ClickPoint2SKIP",
                    TheoCoord = "ClickPoint2TheoCenter",
                    TheoVector = "ClickPoint2TheoVector",
                    MeasCoord = "ClickPoint2MeasCenter",
                    MeasVector = "ClickPoint2MeasVector",
                    ReportVector = "ClickPoint1ReportVector",
                    ERule = "ERuleString",
                    DimensionName = "PPP2DimensionID",
                    LowerToleranceX = "PPP2minusTol_X",
                    UpperToleranceX = "PPP2plusTol_X",
                    LowerToleranceY = "PPP2minusTol_Y",
                    UpperToleranceY = "PPP2plusTol_Y",
                    LowerToleranceZ = "PPP2minusTol_Z",
                    UpperToleranceZ = "PPP2plusTol_Z",
                    LowerToleranceRT = "PPP2minusTol_RT",
                    UpperToleranceRT = "PPP2plusTol_RT",
                    IsDimensionX = "PPP2IsDimensionX",
                    IsDimensionY = "PPP2IsDimensionY",
                    IsDimensionZ = "PPP2IsDimensionZ",
                    IsDimensionRT = "PPP2IsDimensionRT",
                    ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                    Distance = new DataDouble { Id = "ClickPoint2DISTANCE", Value = 0.0 },
                    Color = "ClickPoint2Color",
                    IsVisibleInDialog = false,
                    IsDrawable = false,
                },
            new MeasurePointInfo
            {
                Id = "StartPointFeatureID",
                Name = "SP",
                TheoCoord = "STARTPNTTHEOCENTER",
                TheoVector = "STARTPNTTHEOVECTOR",
                ReportVector = "STARTPNTTHEOVECTOR",
                MeasCoord = "StartPointMeasCenter",
                MeasVector = "StartPointMeasVector",
                DimensionName = "StartPointDimensionID",
                LowerToleranceX = "PPP1minusTol_X",
                UpperToleranceX = "PPP1plusTol_X",
                LowerToleranceY = "PPP1minusTol_Y",
                UpperToleranceY = "PPP1plusTol_Y",
                LowerToleranceZ = "PPP1minusTol_Z",
                UpperToleranceZ = "PPP1plusTol_Z",
                LowerToleranceRT = "PPP1minusTol_RT",
                UpperToleranceRT = "PPP1plusTol_RT",
                IsDimensionX = "PPP1IsDimensionX",
                IsDimensionY = "PPP1IsDimensionY",
                IsDimensionZ = "PPP1IsDimensionZ",
                IsDimensionRT = "PPP1IsDimensionRT",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                T1 = "StartPointT1",
                T2 = "StartPointT2",
                T3 = "StartPointT3",
                ERule = "ERuleString",
                Color = "EPColor",
                IsVisibleInDialog = true,
                IsDrawable = true,
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 0 },
            },
            new MeasurePointInfo
            {
                Id = "EndPointFeatureID",
                Name = "EP",
                TheoCoord = "ENDPNTTHEOCENTER",
                TheoVector = "ENDPNTTHEOVECTOR",
                ReportVector = "ENDPNTTHEOVECTOR",
                MeasCoord = "EndPointMeasCenter",
                MeasVector = "EndPointMeasVector",
                DimensionName = "EndPointDimensionID",
                LowerToleranceX = "PPP1minusTol_X",
                UpperToleranceX = "PPP1plusTol_X",
                LowerToleranceY = "PPP1minusTol_Y",
                UpperToleranceY = "PPP1plusTol_Y",
                LowerToleranceZ = "PPP1minusTol_Z",
                UpperToleranceZ = "PPP1plusTol_Z",
                LowerToleranceRT = "PPP1minusTol_RT",
                UpperToleranceRT = "PPP1plusTol_RT",
                IsDimensionX = "PPP1IsDimensionX",
                IsDimensionY = "PPP1IsDimensionY",
                IsDimensionZ = "PPP1IsDimensionZ",
                IsDimensionRT = "PPP1IsDimensionRT",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                T1 = "EndPointT1",
                T2 = "EndPointT2",
                T3 = "EndPointT3",
                ERule = "ERuleString",
                Color = "EPColor",
                IsVisibleInDialog = true,
                IsDrawable = true,
                CounterOffset = new DataInteger { Id = "CounterOffset", Value = 1 },
            },
            new DataString { Id = "ORIGINALCS",                      Value = "TempAlign0" },
        ];
    }

    protected override StringList DefineFeatureProbings(QuataBex cmd)
    {
        // An empty probing list; Init appends it to the internal datatypes after
        // AddInternalDatatypes, under the Id FeatureProbings.
        return new StringList { Id = "FeatureProbings", Items = new SerializableList<string>() };
    }

    /// <summary>
    /// Nothing to set here, because every default is already given in DefineInternalDatatypes.
    /// </summary>
    protected override void DefineDefaultValues(QuataBex cmd)
    {
    }

    protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
    {
        // These lookups use Ids declared in DefineInternalDatatypes. They resolve because Init
        // installs the datatypes before calling this hook, and renaming an Id there without
        // changing it here breaks the lookup.
        var clickPoint1 = cmd.GetMeasurePointInfoFromId("ClickPoint1ID");
        var clickPoint2 = cmd.GetMeasurePointInfoFromId("ClickPoint2ID");
        var startPoint = cmd.GetMeasurePointInfoFromId("StartPointFeatureID");
        var endPoint = cmd.GetMeasurePointInfoFromId("EndPointFeatureID");

        // Commands run in list order, bracketed by start and end labels on ClickPoint1. The line
        // is scanned between SP and EP using the datatypes named MeshName and SmoothingFactor.
        // Both end points are then constructed, and the dimension and section-point steps take SP.
        return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
        {
            new ExecLabelStart(clickPoint1),
            new ExecScanDesignLine(startPoint, endPoint, "MeshName", "SmoothingFactor"),
            new ExecConstOriginPoint(startPoint),
            new ExecConstOriginPoint(endPoint),
            new ExecDesignLineDimension(startPoint),
            new ExecDesignLineSectionPts(startPoint),
            new ExecLabelEnd(clickPoint1),
        };
    }

    /// <summary>
    /// A labelled list whose commands are appended at the end of the dialog draw script.
    /// </summary>
    private CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd) => new(cmd, "UpdateCommentsList");

    private CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd) => new(cmd, "SafePointCalculation");

    /// <summary>
    /// Runs on each CAD selection. The If, Else and Endif steps form a flat list matched by
    /// position, so any inserted step must keep them balanced. The last two Endif steps close the
    /// SurfacesSelection and UpdateFeatureFromApply conditions.
    /// </summary>
    protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
    {
        // ClickPoint1 and ClickPoint2 hold the raw clicks; SP and EP receive copies of them during
        // selection.
        var clickPoint1 = cmd.GetMeasurePointInfoFromId("ClickPoint1ID");
        var clickPoint2 = cmd.GetMeasurePointInfoFromId("ClickPoint2ID");
        // Inside each click block, ClickOnCadCounter is set to 1 or 2 to record which of the two
        // clicks the current selection is filling.
        var startPoint = cmd.GetMeasurePointInfoFromId("StartPointFeatureID");
        var endPoint = cmd.GetMeasurePointInfoFromId("EndPointFeatureID");

        // Three paths. If UpdateFeatureFromApply is set, it is cleared first so it acts once, and
        // nominals are computed from the two click points. Otherwise, with SurfacesSelection set,
        // only surface selection runs. Otherwise the click logic runs: with MultiClickCounter 1
        // the click fills ClickPoint1 and is copied to SP, then the counter flips to 2. The next
        // selection fills ClickPoint2, copies it to EP, selects the design line between the
        // clicks, computes nominals from SP and EP and flips the counter back to 1. While
        // Cmd.CADManager.IsDraw holds, both click blocks run and the counter stays unchanged.
        return new CADSelectionCommands(cmd)
        {
            new CADSelectIf("UpdateFeatureFromApply"),
            new CADSelectFormula("UpdateFeatureFromApply = false"),
            new CADSelectComputeDesignLineNominals(clickPoint1, clickPoint2, System.Drawing.Color.DarkGreen, "Can't calculate nominals"),
            new CADSelectElse(),

            new CADSelectIf("SurfacesSelection"),
            new CADSelectSurfaces("aaa"),
            new CADSelectElse(),
            new CADSelectIf("MultiClickCounter == 1 || Cmd.CADManager.IsDraw"),

            new CADSelectFormula("ClickOnCadCounter = 1"),

            new CADSelectGetSelectionPoint(clickPoint1, "Please select first point on CAD."),

            new CADSelectDrawBasicPoint(clickPoint1, System.Drawing.Color.Blue, false),
            new CADSelectCopyPoint(clickPoint1, startPoint),
            new CADSelectEndif(),
            new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"),

            new CADSelectFormula("ClickOnCadCounter = 2"),

            new CADSelectGetSelectionPoint(clickPoint2, "Please select second point on CAD."),

            new CADSelectDrawBasicPoint(clickPoint2, System.Drawing.Color.Blue, false),
            new CADSelectCopyPoint(clickPoint2, endPoint),

            new CADSelectDesignLine(clickPoint1, clickPoint2, System.Drawing.Color.DarkGreen, "Can't select Design Line on CAD"),
            new CADSelectComputeDesignLineNominals(startPoint, endPoint, System.Drawing.Color.DarkGreen, "SDK Reshaper can't calculate nominals"),

            new CADSelectEndif(),

            new CADSelectIf("!Cmd.CADManager.IsDraw"),
                new CADSelectIf("MultiClickCounter == 1"),
                new CADSelectFormula("MultiClickCounter = 2"),
                new CADSelectElse(),
                new CADSelectFormula("MultiClickCounter = 1"),
                new CADSelectEndif(),
            new CADSelectEndif(),

            new CADSelectEndif(),
            new CADSelectEndif()
        };
    }

    /// <summary>
    /// Returns selection to its starting state. Both click points are invalidated,
    /// MultiClickCounter goes back to 1 so the next click fills ClickPoint1, and ClickOnCadCounter
    /// goes back to 0. SurfacesSelection is cleared while editing, so an edited feature goes
    /// straight to the click logic. Otherwise it is set, so a new feature starts with surface
    /// selection.
    /// </summary>
    protected override CADSelectionCommands DefineCadSelectionReset(QuataBex cmd)
    {
        // Only the click points are invalidated; SP and EP keep the values copied into them.
        var clickPoint1 = cmd.GetMeasurePointInfoFromId("ClickPoint1ID");
        var clickPoint2 = cmd.GetMeasurePointInfoFromId("ClickPoint2ID");

        return new CADSelectionCommands(cmd)
        {
            new CADSelectInvalidatePoint(clickPoint1),
            new CADSelectInvalidatePoint(clickPoint2),
            new CADSelectFormula("MultiClickCounter = 1"),
            new CADSelectFormula("ClickOnCadCounter = 0"),
            new CADSelectIf("Cmd.IsEdit"),
            new CADSelectFormula("SurfacesSelection = false"),
            new CADSelectElse(),
            new CADSelectFormula("SurfacesSelection = true"),
            new CADSelectEndif()
        };
    }

    /// <summary>
    /// Neither this hook nor DefineCadSelectionAutomation adds any automation commands to the list
    /// it returns.
    /// </summary>
    protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd) => new(cmd);

    protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd) => new(cmd);

    /// <summary>
    /// Draws the measured design line section only while Cmd.ExecutingFeatureTest holds.
    /// </summary>
    protected override CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd)
    {
        // Passed unchanged to the draw step as its scale argument.
        int nScale = -1;

        CADSelectionCommands script = new CADSelectionCommands(cmd);

        // The If here and the Endif below must stay paired around the draw step.
        script.AddRange(
        [
            new CADSelectIf("Cmd.ExecutingFeatureTest"),
        ]);

        script.Add(
            new CADSelectDrawDesignLineSection("MEAS", nScale, default));

        script.AddRange(
        [
            new CADSelectEndif(),
        ]);

        // Appended after the Endif, so these commands sit outside the ExecutingFeatureTest
        // condition.
        script.AddRange(DefineUpdateCommentsList(cmd));

        return script;

    }
}
