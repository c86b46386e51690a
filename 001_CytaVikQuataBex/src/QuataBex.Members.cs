using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using CytaVik.Toolkit.Sensors;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// What the steps, formulas and dialogs read from the command: probe values, states, naming,
    /// relative measurement and standard parts.
    /// </summary>
    public partial class QuataBex
    {
        #region Probe

        private HostSettings Settings => CommandManager?.PartProgramManager?.CurrentSettings;

        public Toolkit.MathTools.Mathematics.PartProgramType PartProgramType => CommandManager.PartProgramManager.PartProgramType;

        private ISensorTip ActiveTip =>
            Settings?.SettingsTip ?? CommandManager?.PartProgramManager?.ExecutionManager?.ActiveSensor?.ActiveTip;

        /// <summary>
        /// The probe's approach distances are named settings of the part program.
        /// </summary>
        private double GetSetting(string name) => Convert.ToDouble(Settings?.Get(name) ?? 0.0);

        private void SetSetting(string name, double value)
        {
            if (Settings != null)
                Settings.Values[name] = value;
        }

        public double ProbeRadius => (ActiveTip?.Diameter ?? 0.0) / 2.0;

        public double Prehit
        {
            get => GetSetting("Prehit");
            set => SetSetting("Prehit", value);
        }

        public double Retract
        {
            get => GetSetting("Retract");
            set => SetSetting("Retract", value);
        }

        public double CheckDistance => GetSetting("CheckDistance");

        public double ProbeRadiusMaxPrehitRetract => ProbeRadius + Math.Max(Prehit, Retract);

        /// <summary>
        /// ProbeRadiusMaxPrehitRetract, kept inside a hole of this diameter.
        /// </summary>
        public double ProbeRadiusMaxPrehitRetractHole(double holeDiameter) =>
            Math.Min(ProbeRadiusMaxPrehitRetract, holeDiameter / 2.0);

        /// <summary>
        /// The larger of the safe distance and the probe's clearance.
        /// </summary>
        public double MaxSafeDistance => Math.Max(Get<double>("SafeDistance"), ProbeRadiusMaxPrehitRetract);

        /// <summary>
        /// MaxSafeDistance above the actual thickness of the material.
        /// </summary>
        public double MaxSafeDistanceAT => MaxSafeDistance + ActualThickness;

        public double ActualThickness => this.GetActualThickness();

        /// <summary>
        /// Shank diameter of the active probe at the immersion depth, from the probe description
        /// the host gives as setting "ActiveProbeComponent".
        /// </summary>
        public bool GetShankDiameter(double immersionDepth, ref double shankDiameter)
        {
            string probeComponent = Settings?.Get("ActiveProbeComponent") as string;
            if (probeComponent == null)
                return false;
            return ProbeUtilities.GetShankDiameter(probeComponent, immersionDepth, ref shankDiameter);
        }

        #endregion

        #region States

        public bool IsEdit { get; set; }
        public bool IsPasting { get; set; }
        public string PastePreviousID { get; set; }
        public bool ExecutingFeatureTest { get; set; }
        public bool IsRuntimeOnly { get; set; }

        /// <summary>
        /// The command is not yet in the part program.
        /// </summary>
        public bool IsInsertMode => CommandManager == null || CommandManager.GetCommand(ID) != this;

        public VWDialog VWDialog { get; set; }
        public bool IsVWDialog => VWDialog != null;

        public bool ShowPathLines { get; set; }

        /// <summary>
        /// Draws the path lines anew when the host runs in path-line mode.
        /// </summary>
        public void RefreshPathLines()
        {
            var pathLines = CommandManager?.PartProgramManager?.ExecutionManager as ICreatePathLines;
            if (pathLines == null)
                return;
            pathLines.ClearPathLines();
            if (ShowPathLines && pathLines.IsCreatePathLines())
                Execute((IExecutionManager)pathLines);
        }

        public bool CADExists => CommandManager?.PartProgramManager?.CADManager != null;
        public bool IsCADSurfaceSelectMode => CADExists && CommandManager.PartProgramManager.CADManager.IsSurfaceSelectMode;
        public bool IsCADCurveSelectMode => CADExists && !CommandManager.PartProgramManager.CADManager.IsSurfaceSelectMode;
        public Toolkit.Cad.ICADManager CADViewManager => CommandManager?.PartProgramManager?.CADManager;

        public bool IsValidSliceCAD => CADSelectionManager.ValidSliceCAD();
        public BasicPoint SliceCADInfo() => GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;

        /// <summary>
        /// Builds the slice of the CAD from the slice position the command stored.
        /// </summary>
        public bool SetupFeatureValidateCAD()
        {
            BasicPoint slice = SliceCADInfo();
            if (slice == null || !Get<bool>(slice.Valid, false))
                return false;
            return CADSelectionManager.SetSliceCAD(Get<Point3>(slice.Coord), Get<Point3>(slice.Vector));
        }

        public int NumberOfDecimalPlaces => Convert.ToInt32(Settings?.Get("NumberOfDecimalPlaces") ?? 3);
        public int NumberOfDecimalPlaces2 => Convert.ToInt32(Settings?.Get("NumberOfDecimalPlaces2") ?? 4);

        public double VwmpTessellationFactor { get; set; } = 1.0;
        public int DimensionInfoGraphicId { get; set; }
        public List<int> DimensionInfoGraphicIds { get; } = new List<int>();
        public List<int> SectionPtsGraphicIds { get; set; } = new List<int>();
        public IDesignLineData DesignLine { get; set; }

        #endregion

        #region Feature

        public List<Guid> CreationGuids => new List<Guid>
        {
            ValviviaCommand.MyCreationGUID, ValviviaPPCommand.MyCreationGUID, ValviviaEEPCommand.MyCreationGUID
        };

        public bool IsValvivia => CreationGuids.Contains(CreationGUID);
        public bool IsSlot => InternalDatatypes.Any(d => d is RoundSlotInfo || d is SquareSlotInfo);
        public bool IsDesignLineFeature() => VWMP == "VWDL";

        /// <summary>
        /// Design lines show the DLM once their sections are computed.
        /// </summary>
        public bool ShowDML() => IsDesignLineFeature() && DesignLine?.SectionResultsTheo?.Count > 0;

        /// <summary>
        /// A flush-and-gap feature measured without contact.
        /// </summary>
        public bool IsFlushAndGapOpticalFeature() =>
            FeatureGroups.GetFeatureGroup(VWMP) == FeatureGroups.FeatureGroup.FlushAndGap && Get<int>("MeasurementTypeOptTact", 1) != 1;

        public BaseDatatype GetBaseDatatypeFromID(string Id) => InternalDatatypes.FirstOrDefault(d => d.Id == Id);

        /// <summary>
        /// The value the feature type starts with under this key.
        /// </summary>
        public T GetDefault<T>(string key)
        {
            BaseDatatype datatype = GetBaseDatatypeFromID(key);
            object value = datatype?.GetType().GetProperty("Value")?.GetValue(datatype, null);
            return value is T ? (T)value : default(T);
        }

        public IToolkitCommand GetToolkitCommandFromID(string ID) => CommandManager?.GetCommand(ID);

        /// <summary>
        /// The command of this plug-in with the ID in the part program, or null.
        /// </summary>
        public QuataBex GetQuataBexFromID(string id)
        {
            var find = new FindPP_DALSARIX(CreationGuids, CounterName, CommandManager);
            return find.IsUsed(id) ? find.Cmd : null;
        }

        public List<string> AlignmentListBeforeCommand => new AlignmentListFromPP(CommandManager, CreationGuids).Get(false);
        public List<string> FeatureListBeforeCommand => new FeatureListFromPP(CommandManager, CreationGuids).Get(false);

        #endregion

        #region Naming

        public string CounterName => Get<string>("CounterName");
        public int NumberOfIDs => Get<int>("NumberOfIDs", 1);

        public int Counter
        {
            get => Get<int>("Counter", 0);
            set => Set("Counter", value);
        }

        /// <summary>
        /// The last counter the feature's IDs use.
        /// </summary>
        public int UsedCounter => Counter + NumberOfIDs - 1;

        /// <summary>
        /// The rule letter of the point's ID, "_" when it has none.
        /// </summary>
        public string ERuleString(MeasurePointInfo info)
        {
            string eRule = info.ERule != null ? Get<string>(info.ERule) : null;
            return string.IsNullOrEmpty(eRule) ? "_" : eRule;
        }

        /// <summary>
        /// Names the point by the naming rule; with updateCommandID the command takes the name too.
        /// </summary>
        public void UpdateFeatureID(MeasurePointInfo info, bool updateCommandID = true)
        {
            NamingRule.MP = Get<string>("FEATURE_IDPREFIX");
            int counter = Counter + (info.CounterOffset != null ? Get<int>(info.CounterOffset.Id) : 0);
            bool isComputed = info.IsComputed != null && Get<bool>(info.IsComputed.Id);
            Point3 vector = Get<Point3>(info.TheoVector);
            Point3 reportVector = info.ReportVector != null ? Get<Point3>(info.ReportVector) ?? vector : vector;
            string id = NamingRule.Compute(new Point3(Get<Point3>(info.TheoCoord)), new Point3(vector), new Point3(reportVector),
                                           ERuleString(info), counter, isComputed);
            Set(info.Id, id);
            if (updateCommandID)
                Set("ID", id);
        }

        /// <summary>
        /// Names every point of the feature by the naming rule, the first one naming the command.
        /// A feature without a counter takes the next one free in the part program.
        /// </summary>
        public void ApplyNamingRules()
        {
            if (Counter <= 0)
                Counter = (CommandManager != null ? new FindPP_DALSARIX(CreationGuids, CounterName, CommandManager).FindMaxUsedCounter() : 0) + 1;
            List<MeasurePointInfo> points = InternalDatatypes.GetMeasurePointInfoList(p => true);
            points.ForEach(p => UpdateFeatureID(p, p == points[0]));
        }

        public IEnumerable<string> AssemblyIds => ParsedIds(r => r.Type == NamingRule.NamingRuleType_VW, r => r.AssemblyID, NamingRule.AssemblyID);
        public IEnumerable<string> PrefixIds => ParsedIds(r => r.Type == NamingRule.NamingRuleType_Custom, r => r.Prefix, NamingRule.Prefix);
        public IEnumerable<string> PostfixIds => ParsedIds(r => r.Type == NamingRule.NamingRuleType_Custom, r => r.Postfix, NamingRule.Postfix);

        /// <summary>
        /// A part of the IDs of the plug-in's commands in the part program, read by the naming
        /// rule, with the current value first.
        /// </summary>
        private IEnumerable<string> ParsedIds(Func<NamingRule, bool> ofType, Func<NamingRule, string> part, string current)
        {
            var parts = new List<string> { current };
            foreach (QuataBex cmd in PartProgramCommands())
            {
                var rule = new NamingRule();
                rule.Parse(cmd.ID);
                if (ofType(rule))
                    parts.Add(part(rule));
            }
            return parts.Where(p => !string.IsNullOrEmpty(p)).Distinct().ToList();
        }

        private ICollection<string> m_Sets;

        /// <summary>
        /// The sets the plug-in's commands in the part program belong to.
        /// </summary>
        public ICollection<string> Sets => m_Sets ?? (m_Sets = PartProgramCommands().Append(this)
            .Select(c => c.Get<string>("Set")).Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList());

        private List<QuataBex> PartProgramCommands()
        {
            var commands = new List<QuataBex>();
            IPartProgramManager ppm = CommandManager?.PartProgramManager;
            ppm?.FindCommandForward(c =>
            {
                if (c is QuataBex q && q != this && CreationGuids.Contains(q.CreationGUID))
                    commands.Add(q);
                return true;
            }, ppm.FirstCommand, true);
            return commands;
        }

        #endregion

        #region Relative measurement

        public string[] RelativeMeasurementKeys { get; } =
            { "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ" };

        public string[] RelativeMeasuremenKeysXYZ => RelativeMeasurementKeys.Skip(1).ToArray();

        /// <summary>
        /// Shows the relative measurement of the RMEASTYPE chosen (0 none, 1 one feature, 2 one per
        /// axis) and updates the comments that name it.
        /// </summary>
        public void ApplyRMeasType()
        {
            int type = Get<int>("RMEASTYPE", 0);
            Set("ShowRMeas", type != 0);
            Set("ShowRMeasSingle", type == 1);
            Set("ShowRMeasMulti", type == 2);
            CADSelectionManager.UpdateCommentsRMeas(CADSelectionCommands);
        }

        public void ReplaceRMeasID(string key, string oldValue, string newValue) => this.ReplaceID(key, oldValue, newValue);

        #endregion

        #region Standard parts

        private static List<StandardPartBase> s_StandardParts;

        public ArtifactInfo ARTIFACT_INFO { get; }
        public StandardPartFixture CurrentFixture { get; set; }

        /// <summary>
        /// The standard parts of the catalogue beside the plug-in, read again when it changes.
        /// </summary>
        public List<StandardPartBase> StandardParts => s_StandardParts = s_StandardParts == null
            ? CSVConverterUtilities.LoadStandardParts(Path.Combine(Path.GetDirectoryName(typeof(QuataBex).Assembly.Location), "StandardParts.xml"))
            : CSVConverterUtilities.RefreshStandardParts(s_StandardParts);

        #endregion
    }
}
