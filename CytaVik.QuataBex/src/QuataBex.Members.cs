using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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

        private HostSettings Settings
        {
            get
            {
                if (CommandManager == null || CommandManager.PartProgramManager == null)
                    return null;
                return CommandManager.PartProgramManager.CurrentSettings;
            }
        }

        public Toolkit.MathTools.Mathematics.PartProgramType PartProgramType
        {
            get { return CommandManager.PartProgramManager.PartProgramType; }
        }

        private ISensorTip ActiveTip
        {
            get
            {
                HostSettings settings = Settings;
                if (settings != null && settings.SettingsTip != null)
                    return settings.SettingsTip;
                if (CommandManager == null || CommandManager.PartProgramManager == null)
                    return null;
                IExecutionManager executionManager = CommandManager.PartProgramManager.ExecutionManager;
                if (executionManager == null || executionManager.ActiveSensor == null)
                    return null;
                return executionManager.ActiveSensor.ActiveTip;
            }
        }

        /// <summary>
        /// The probe's approach distances are named settings of the part program.
        /// </summary>
        private double GetSetting(string name)
        {
            HostSettings settings = Settings;
            object value = settings != null ? settings.Get(name) : null;
            if (value == null)
                value = 0.0;
            return Convert.ToDouble(value);
        }

        private void SetSetting(string name, double value)
        {
            if (Settings != null)
                Settings.Values[name] = value;
        }

        public double ProbeRadius
        {
            get
            {
                ISensorTip tip = ActiveTip;
                return (tip != null ? tip.Diameter : 0.0) / 2.0;
            }
        }

        public double Prehit
        {
            get { return GetSetting("Prehit"); }
            set { SetSetting("Prehit", value); }
        }

        public double Retract
        {
            get { return GetSetting("Retract"); }
            set { SetSetting("Retract", value); }
        }

        public double CheckDistance
        {
            get { return GetSetting("CheckDistance"); }
        }

        public double ProbeRadiusMaxPrehitRetract
        {
            get { return ProbeRadius + Math.Max(Prehit, Retract); }
        }

        /// <summary>
        /// ProbeRadiusMaxPrehitRetract, kept inside a hole of this diameter.
        /// </summary>
        public double ProbeRadiusMaxPrehitRetractHole(double holeDiameter)
        {
            return Math.Min(ProbeRadiusMaxPrehitRetract, holeDiameter / 2.0);
        }

        /// <summary>
        /// The larger of the safe distance and the probe's clearance.
        /// </summary>
        public double MaxSafeDistance
        {
            get { return Math.Max(Get<double>("SafeDistance"), ProbeRadiusMaxPrehitRetract); }
        }

        /// <summary>
        /// MaxSafeDistance above the actual thickness of the material.
        /// </summary>
        public double MaxSafeDistanceAT
        {
            get { return MaxSafeDistance + ActualThickness; }
        }

        public double ActualThickness
        {
            get { return this.GetActualThickness(); }
        }

        /// <summary>
        /// Shank diameter of the active probe at the immersion depth, from the probe description
        /// the host gives as setting "ActiveProbeComponent".
        /// </summary>
        public bool GetShankDiameter(double immersionDepth, ref double shankDiameter)
        {
            HostSettings settings = Settings;
            string probeComponent = settings != null ? settings.Get("ActiveProbeComponent") as string : null;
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
        public bool IsInsertMode
        {
            get { return CommandManager == null || CommandManager.GetCommand(ID) != this; }
        }

        public VWDialog VWDialog { get; set; }
        public bool IsVWDialog { get { return VWDialog != null; } }

        public bool ShowPathLines { get; set; }

        /// <summary>
        /// Draws the path lines anew when the host runs in path-line mode.
        /// </summary>
        public void RefreshPathLines()
        {
            ICreatePathLines pathLines = null;
            if (CommandManager != null && CommandManager.PartProgramManager != null)
                pathLines = CommandManager.PartProgramManager.ExecutionManager as ICreatePathLines;
            if (pathLines == null)
                return;
            pathLines.ClearPathLines();
            if (ShowPathLines && pathLines.IsCreatePathLines())
                Execute((IExecutionManager)pathLines);
        }

        public bool CADExists
        {
            get { return CommandManager != null && CommandManager.PartProgramManager != null && CommandManager.PartProgramManager.CADManager != null; }
        }
        public bool IsCADSurfaceSelectMode
        {
            get { return CADExists && CommandManager.PartProgramManager.CADManager.IsSurfaceSelectMode; }
        }
        public bool IsCADCurveSelectMode
        {
            get { return CADExists && !CommandManager.PartProgramManager.CADManager.IsSurfaceSelectMode; }
        }
        public Toolkit.Cad.ICADManager CADViewManager
        {
            get
            {
                if (CommandManager == null || CommandManager.PartProgramManager == null)
                    return null;
                return CommandManager.PartProgramManager.CADManager;
            }
        }

        public bool IsValidSliceCAD
        {
            get { return CADSelectionManager.ValidSliceCAD(); }
        }
        public BasicPoint SliceCADInfo()
        {
            return GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
        }

        /// <summary>
        /// Builds the slice of the CAD from the slice position the command stored.
        /// </summary>
        public bool SetupFeatureValidateCAD()
        {
            BasicPoint slice = SliceCADInfo();
            if (slice == null || !Get<bool>(slice.Valid, false))
                return false;
            // The slice position is a point of the CAD: selected, the slice is cut through it.
            Point3 coord = CADSelectionManager.GetDictionaryValue<Point3>(slice.Coord);
            Point3 vector = CADSelectionManager.GetDictionaryValue<Point3>(slice.Vector);
            return CADSelectionManager.CheckCADPoint(coord, vector) && CADSelectionManager.GetSliceCAD()
                && CADSelectionManager.SetSliceCAD(coord, vector) && IsValidSliceCAD;
        }

        public int NumberOfDecimalPlaces
        {
            get
            {
                HostSettings settings = Settings;
                object value = settings != null ? settings.Get("NumberOfDecimalPlaces") : null;
                if (value == null)
                    value = 3;
                return Convert.ToInt32(value);
            }
        }
        public int NumberOfDecimalPlaces2
        {
            get
            {
                HostSettings settings = Settings;
                object value = settings != null ? settings.Get("NumberOfDecimalPlaces2") : null;
                if (value == null)
                    value = 4;
                return Convert.ToInt32(value);
            }
        }

        public double VwmpTessellationFactor { get; set; } = 1.0;
        public int DimensionInfoGraphicId { get; set; }
        public List<int> DimensionInfoGraphicIds { get; } = new List<int>();
        public List<int> SectionPtsGraphicIds { get; set; } = new List<int>();
        /// <summary>
        /// The design line is one of the command's values, so it is saved and loaded with them.
        /// </summary>
        public IDesignLineData DesignLine
        {
            get { return Get<IDesignLineData>("DesignLine"); }
            set { Set("DesignLine", value); }
        }

        #endregion

        #region Feature

        public List<Guid> CreationGuids
        {
            get
            {
                return new List<Guid>
                {
                    ValviviaCommand.MyCreationGUID, ValviviaPPCommand.MyCreationGUID, ValviviaEEPCommand.MyCreationGUID
                };
            }
        }

        public bool IsValvivia
        {
            get { return CreationGuids.Contains(CreationGUID); }
        }
        public bool IsSlot
        {
            get { return InternalDatatypes.Any(d => d is RoundSlotInfo || d is SquareSlotInfo); }
        }
        public bool IsDesignLineFeature()
        {
            return VWMP == "VWDL";
        }

        /// <summary>
        /// Design lines show the DLM once their sections are computed.
        /// </summary>
        public bool ShowDML()
        {
            if (!IsDesignLineFeature())
                return false;
            IDesignLineData designLine = DesignLine;
            return designLine != null && designLine.SectionResultsTheo != null && designLine.SectionResultsTheo.Count > 0;
        }

        /// <summary>
        /// A flush-and-gap feature measured without contact.
        /// </summary>
        public bool IsFlushAndGapOpticalFeature()
        {
            return FeatureGroups.GetFeatureGroup(VWMP) == FeatureGroups.FeatureGroup.FlushAndGap && Get<int>("MeasurementTypeOptTact", 1) != 1;
        }

        public BaseDatatype GetBaseDatatypeFromID(string Id)
        {
            return InternalDatatypes.FirstOrDefault(d => d.Id == Id);
        }

        /// <summary>
        /// The value the feature type starts with under this key.
        /// </summary>
        public T GetDefault<T>(string key)
        {
            BaseDatatype datatype = GetBaseDatatypeFromID(key);
            object value = null;
            if (datatype != null)
            {
                PropertyInfo property = datatype.GetType().GetProperty("Value");
                if (property != null)
                    value = property.GetValue(datatype, null);
            }
            return value is T ? (T)value : default(T);
        }

        /// <summary>
        /// The part-program command with the ID; "ID.ITEM[item]" is the internal command item of
        /// that command (the form FeatureListFromPP lists), "ID.ITEM[ID]" the command itself when
        /// it has no such item (a feature named by its naming rule shares the command's ID).
        /// </summary>
        public IToolkitCommand GetToolkitCommandFromID(string ID)
        {
            IToolkitCommand cmd = null;
            if (CommandManager != null)
                cmd = CommandManager.GetCommand(ID.NameWithoutItem());
            string item = ID.NameWithoutLeadingItem();
            if (cmd == null || item == ID)
                return cmd;
            IEnumerable<IToolkitCommand> items = null;
            if (cmd is QuataBex)
            {
                items = ((QuataBex)cmd).GetInternalCommands(true);
            }
            else
            {
                var container = cmd as Toolkit.Command.Optional.IInternalCommandContainer;
                if (container != null)
                    items = container.CurrentInternalCommands;
            }
            IToolkitCommand found = items != null ? items.FirstOrDefault(c => c.ID == item) : null;
            return found == null && item == cmd.ID ? cmd : found;
        }

        /// <summary>
        /// The command of this plug-in with the ID in the part program, or null.
        /// </summary>
        public QuataBex GetQuataBexFromID(string id)
        {
            var find = new FindPP_DALSARIX(CreationGuids, CounterName, CommandManager);
            return find.IsUsed(id) ? find.Cmd : null;
        }

        // A command being inserted is not yet in the part program: the current command is before it.
        public List<string> AlignmentListBeforeCommand
        {
            get { return new AlignmentListFromPP(CommandManager, CreationGuids).Get(IsInsertMode); }
        }
        public List<string> FeatureListBeforeCommand
        {
            get { return new FeatureListFromPP(CommandManager, CreationGuids).Get(IsInsertMode); }
        }

        #endregion

        #region Naming

        public string CounterName
        {
            get { return Get<string>("CounterName"); }
        }
        public int NumberOfIDs
        {
            get { return Get<int>("NumberOfIDs", 1); }
        }

        public int Counter
        {
            get { return Get<int>("Counter", 0); }
            set { Set("Counter", value); }
        }

        /// <summary>
        /// The last counter the feature's IDs use; none before it has a counter.
        /// </summary>
        public int UsedCounter
        {
            get { return Counter > 0 ? Counter + NumberOfIDs - 1 : 0; }
        }

        /// <summary>
        /// The rule letter of the point's ID, "_" when it has none.
        /// </summary>
        public string ERuleString(MeasurePointInfo info)
        {
            string eRule = info.ERule != null ? Get<string>(info.ERule) : null;
            return string.IsNullOrEmpty(eRule) ? "_" : eRule;
        }

        /// <summary>
        /// Names the point by the naming rule, its dimension after it; with updateCommandID the
        /// command takes the name too. A feature without a counter takes the next one free in the
        /// part program.
        /// </summary>
        public void UpdateFeatureID(MeasurePointInfo info, bool updateCommandID = true)
        {
            if (Counter <= 0)
                Counter = (CommandManager != null ? new FindPP_DALSARIX(CreationGuids, CounterName, CommandManager).FindMaxUsedCounter() : 0) + 1;
            NamingRule.MP = Get<string>("FEATURE_IDPREFIX");
            bool isComputed = info.IsComputed != null && Get<bool>(info.IsComputed.Id);
            Point3 vector = Get<Point3>(info.TheoVector);
            Point3 reportVector = vector;
            if (info.ReportVector != null)
            {
                reportVector = Get<Point3>(info.ReportVector);
                if (reportVector == null)
                    reportVector = vector;
            }
            string id = NamingRule.Compute(new Point3(Get<Point3>(info.TheoCoord)), new Point3(vector), new Point3(reportVector),
                                           ERuleString(info), CounterOf(info), isComputed);
            SetFeatureID(info, id);
            if (updateCommandID)
                Set("ID", id);
        }

        /// <summary>
        /// The counter of an ID: the feature's counter plus the ID's offset.
        /// </summary>
        private int CounterOf(IIdChangeable info)
        {
            return Counter + (info.CounterOffset != null ? Get<int>(info.CounterOffset.Id) : 0);
        }

        /// <summary>
        /// The dimension is named after the ID as ReEvaluate expects (IdExtensions.DimensionFromId).
        /// </summary>
        private void SetFeatureID(IIdChangeable info, string id)
        {
            Set(info.Id, id);
            if (info.DimensionName != null)
                Set(info.DimensionName, id.DimensionFromId(NamingRule.Type));
        }

        /// <summary>
        /// Names every ID of the feature that has a counter offset by the naming rule (points by
        /// their position and direction, distances by counter alone); the visible one with the
        /// lowest counter names the command. A feature without a counter takes the next one free
        /// in the part program.
        /// </summary>
        public void ApplyNamingRules()
        {
            if (Counter <= 0)
                Counter = (CommandManager != null ? new FindPP_DALSARIX(CreationGuids, CounterName, CommandManager).FindMaxUsedCounter() : 0) + 1;
            NamingRule.MP = Get<string>("FEATURE_IDPREFIX");
            List<IIdChangeable> ids = InternalDatatypes.GetIIdChangeableList(p => p.CounterOffset != null);
            IIdChangeable commandId = ids.Where(p => p.IsVisibleInDialog).OrderBy(CounterOf).FirstOrDefault();
            foreach (IIdChangeable info in ids)
            {
                MeasurePointInfo point = info as MeasurePointInfo;
                if (point != null)
                    UpdateFeatureID(point, info == commandId);
                else
                    SetFeatureID(info, NamingRule.ComputeDistance(CounterOf(info)));
            }
        }

        public IEnumerable<string> AssemblyIds
        {
            get { return ParsedIds(r => r.Type == NamingRule.NamingRuleType_VW, r => r.AssemblyID, NamingRule.AssemblyID); }
        }
        public IEnumerable<string> PrefixIds
        {
            get { return ParsedIds(r => r.Type == NamingRule.NamingRuleType_Custom, r => r.Prefix, NamingRule.Prefix); }
        }
        public IEnumerable<string> PostfixIds
        {
            get { return ParsedIds(r => r.Type == NamingRule.NamingRuleType_Custom, r => r.Postfix, NamingRule.Postfix); }
        }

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
        public ICollection<string> Sets
        {
            get
            {
                if (m_Sets == null)
                {
                    List<QuataBex> commands = PartProgramCommands();
                    commands.Add(this);
                    m_Sets = commands.Select(c => c.Get<string>("Set")).Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();
                }
                return m_Sets;
            }
        }

        private List<QuataBex> PartProgramCommands()
        {
            var commands = new List<QuataBex>();
            IPartProgramManager ppm = CommandManager != null ? CommandManager.PartProgramManager : null;
            if (ppm != null)
            {
                ppm.FindCommandForward(c =>
                {
                    QuataBex q = c as QuataBex;
                    if (q != null && q != this && CreationGuids.Contains(q.CreationGUID))
                        commands.Add(q);
                    return true;
                }, ppm.FirstCommand, true);
            }
            return commands;
        }

        #endregion

        #region Relative measurement

        public string[] RelativeMeasurementKeys { get; } =
            { "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ" };

        public string[] RelativeMeasurementKeysXYZ
        {
            get { return RelativeMeasurementKeys.Skip(1).ToArray(); }
        }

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

        public void ReplaceRMeasID(string key, string oldValue, string newValue)
        {
            this.ReplaceID(key, oldValue, newValue);
        }

        #endregion

        #region Standard parts

        private static List<StandardPartBase> s_StandardParts;

        public ArtifactInfo ARTIFACT_INFO { get; }
        public StandardPartFixture CurrentFixture { get; set; }

        /// <summary>
        /// The standard parts of the catalogue beside the plug-in, read again when it changes.
        /// </summary>
        public List<StandardPartBase> StandardParts
        {
            get
            {
                if (s_StandardParts == null)
                    s_StandardParts = CSVConverterUtilities.LoadStandardParts(Path.Combine(Path.GetDirectoryName(typeof(QuataBex).Assembly.Location), "StandardParts.xml"));
                else
                    s_StandardParts = CSVConverterUtilities.RefreshStandardParts(s_StandardParts);
                return s_StandardParts;
            }
        }

        #endregion
    }
}
