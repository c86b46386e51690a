using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Optional;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// The measurement command: a feature type (VWMP) with its datatypes, CAD selection scripts and
    /// execution script, kept in the command's data dictionary.
    /// </summary>
    public partial class QuataBex : BaseDataDictionary, IQuataBex, IScriptingHost, IInternalCommandContainer, IExecution
    {
        /// <summary>
        /// Key of the "find artifact" flag of the standard parts.
        /// </summary>
        public const string FIND_ARTIFACT = "FindArtifact";

        /// <summary>
        /// The application settings are read once per process (see LoadAppSettings).
        /// </summary>
        public static bool IsConfigAlreadyLoaded { get; set; }

        /// <summary>
        /// Chooses ExecutionDualArm over ExecutionStandard.
        /// </summary>
        public static bool DualArmExecution { get; set; }

        private static AppSettings s_AppDefaults;

        private readonly Guid m_CreationGUID;
        private readonly Guid m_InstanceGUID;
        private readonly ICommandManager m_CommandManager;
        private readonly DataConversion m_DataConversion = new DataConversion();
        // Keeps the GUIDs of the generated internal commands stable between generations.
        private readonly Dictionary<string, Guid> m_SavedUIDs = new Dictionary<string, Guid>();
        private bool m_IsExecuting;
        private InternalCommandsState m_InternalCommandsState = InternalCommandsState.Empty;

        public QuataBex(Guid creationGuid, Guid instanceGuid, ICommandManager cmdMgr, string id)
        {
            m_CreationGUID = creationGuid;
            m_InstanceGUID = instanceGuid;
            m_CommandManager = cmdMgr;
            Set("ID", id);

            // CADSelectionCommands.Add hands the manager to every step, so it comes first.
            CADSelectionManager = new CADSelectionManager(this, cmdMgr);
            PropertyList = new DescriptionProperties();
            RenameProperties = new RenameProperties(this);
            DataType = new InternalDatatype(this, m_DataConversion);
            NamingRule = new NamingRule();
            TheoAlign = new VWMPAlignment();
            TargetAlign = new VWMPAlignment();
            InternalAligns = new InternalAlignments();
            InternalCmdCreator = new InternalCommandListCreator(this, cmdMgr, m_SavedUIDs);
            IExecutionManager executionManager = null;
            IGraphicsManager graphicsManager = null;
            if (cmdMgr != null && cmdMgr.PartProgramManager != null)
            {
                executionManager = cmdMgr.PartProgramManager.ExecutionManager;
                graphicsManager = cmdMgr.PartProgramManager.GraphicsManager;
            }
            ExecutionCommands = new ExecutionCommands(this, executionManager, InternalCmdCreator, graphicsManager);
            this.InitializeScriptCommands();
            ARTIFACT_INFO = StandardPartExtensions.DefaultArtifactInfo;

            this.LoadAppSettings();
        }

        #region IToolkitCommand, IUpdateAlignments, IInternalCommandContainer

        public string ID { get { return Get<string>("ID"); } }
        public ICommandManager CommandManager { get { return m_CommandManager; } }
        public Guid InstanceGUID { get { return m_InstanceGUID; } }
        public Guid CreationGUID { get { return m_CreationGUID; } }
        public IToolkitCommand ParentCommand { get; set; }

        public Transform CADToPartTransform { get; set; } = new Transform();
        public Transform MachineToPartTransform { get; set; } = new Transform();

        /// <summary>
        /// The internal commands the host shows under the command: those the dictionary holds as
        /// visible.
        /// </summary>
        public List<IToolkitCommand> CurrentInternalCommands
        {
            get { return GetInternalCommands(false).ToList(); }
        }

        /// <summary>
        /// The internal commands the dictionary holds, the hidden ones too with includeHidden.
        /// </summary>
        public IEnumerable<IToolkitCommand> GetInternalCommands(bool includeHidden)
        {
            return Keys.Where(k =>
            {
                if (includeHidden)
                    return true;
                ToolkitMetaData metaData = GetMetaData(k) as ToolkitMetaData;
                return metaData != null && metaData.Visible;
            }).Select(k => Get(k) as IToolkitCommand).Where(c => c != null);
        }

        #endregion

        #region Feature type

        /// <summary>
        /// Feature type code. Setting it initialises the command as that feature (IInitExtension):
        /// its datatypes, defaults, renames of old keys and the script lists.
        /// </summary>
        public string VWMP
        {
            get { return Get<string>("VWMP"); }
            set
            {
                // VWXML reads the code from the dictionary.
                Set("VWMP", value);
                RenameProperties.Clear();
                PropertyList.Clear();
                this.InitializeScriptCommands();

                IInit init = IInitExtension.InitVWMP(value);
                init.Init(this);
                IInit2 init2 = init as IInit2;
                if (init2 != null)
                    init2.Init2(this);
                // The artifact a feature can be measured against, with the type the feature set,
                // and the strategy of the artifact chosen.
                if (FeatureGroups.SupportsStandardParts(value))
                    ARTIFACT_INFO.Add(this);
                if (FeatureGroups.SupportsStandardParts(value))
                    this.InitWithStrategy();
            }
        }

        public string VWMPStrategy { get; set; } = "";

        #endregion

        #region Lists and managers

        public ExecutionCommands ExecutionCommands { get; set; }
        public CADSelectionCommands CADSelectionCommands { get; set; }
        public CADSelectionCommands CADSelectionResetCommands { get; set; }
        public CADSelectionCommands CADSelectionAutomationCommands { get; set; }
        public CADSelectionCommands CADSelectionAutomationInitCommands { get; set; }
        public CADSelectionCommands CADSelectionAutomationUpdateCommands { get; set; }
        public CADSelectionCommands DefineVersionUpdateCommands { get; set; }
        public CADSelectionCommands DefineDrawCommandsInDialog { get; set; }

        public IDescriptionProperties PropertyList { get; set; }
        public IRenameProperties RenameProperties { get; set; }
        public List<BaseDatatype> InternalDatatypes { get; } = new List<BaseDatatype>();
        public InternalDatatype DataType { get; }

        public ICADSelectionManager CADSelectionManager { get; }

        /// <summary>
        /// The CAD selection manager under the name the formulas use.
        /// </summary>
        public ICADSelectionManager CADManager
        {
            get { return CADSelectionManager; }
        }

        public IInternalCommandListCreator InternalCmdCreator { get; }
        public IVWMPAlignment TheoAlign { get; set; }
        public IVWMPAlignment TargetAlign { get; set; }
        public IInternalAlignments InternalAligns { get; set; }
        public NamingRule NamingRule { get; set; }

        /// <summary>
        /// Input values of the dialogs: the command's own dictionary.
        /// </summary>
        public IDataDictionary InputVars
        {
            get { return this; }
        }

        #endregion

        #region Script host

        private Script m_Script;
        private Assembly m_ScriptAssembly;
        private int m_ScriptPropertyCount;

        /// <summary>
        /// The dictionary values the formulas use by name.
        /// </summary>
        public Dictionary<string, Type> ScriptingProperties
        {
            get { return PropertyList.Properties; }
        }

        public List<ICSharpScriptCode> ScriptCommandList { get; private set; } = new List<ICSharpScriptCode>();

        /// <summary>
        /// Runs one formula of the script lists. The lists are compiled into one evaluator, again
        /// only when a list or the properties changed since the last compile.
        /// </summary>
        public bool RunScript(ICSharpScriptCode iCSharpCode)
        {
            List<ICSharpScriptCode> scriptCommands = this.SetScriptCommands();
            if (m_ScriptAssembly == null || m_ScriptPropertyCount != ScriptingProperties.Count ||
                !scriptCommands.SequenceEqual(ScriptCommandList))
            {
                ScriptCommandList = scriptCommands;
                m_ScriptAssembly = null;
                m_Script = new Script(this, "CytaVik.QuataBex", "QuataBex")
                {
                    UsingModules = new List<string> { "System", "CytaVik.Toolkit.MathTools" },
                    ReferencedAssemblies = new[]
                    {
                        typeof(QuataBex), typeof(Point3), typeof(System.Drawing.Color),
                        typeof(Microsoft.CSharp.RuntimeBinder.Binder)
                    }.Select(t => t.Assembly.Location).Distinct().ToList(),
                };
                m_Script.Preprocess();
                m_ScriptAssembly = m_Script.Compile();
                m_ScriptPropertyCount = ScriptingProperties.Count;
            }
            return m_Script.Execute(m_ScriptAssembly, this, iCSharpCode);
        }

        #endregion

        #region Application settings

        public AppSettings AppDefaults
        {
            get { return s_AppDefaults; }
            set { s_AppDefaults = value; }
        }

        public ICADSettings CADSettings
        {
            get { return AppDefaults; }
        }

        /// <summary>
        /// The settings file beside the plug-in.
        /// </summary>
        public string AppSettingsFilename
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(QuataBex).Assembly.Location), "AppSettings.xml"); }
        }

        /// <summary>
        /// Settings of the version SaveAppSettings writes.
        /// </summary>
        public bool IsCurrentSettingsValid
        {
            get { return AppDefaults != null && AppDefaults.Version == 7; }
        }

        /// <summary>
        /// The feature type new commands of this kind start with.
        /// </summary>
        public string DefaultMP
        {
            get
            {
                return CreationGUID == ValviviaCommand.MyCreationGUID ? AppDefaults.DefaultVWMP : AppDefaults.DefaultValviviaMP;
            }
            set
            {
                if (FeatureGroups.GetFeatureGroup(value) == FeatureGroups.FeatureGroup.ValviviaPoint)
                    AppDefaults.DefaultValviviaMP = value;
                else
                    AppDefaults.DefaultVWMP = value;
            }
        }

        #endregion

        #region Dialog settings

        /// <summary>
        /// The dialog settings file beside the plug-in.
        /// </summary>
        public string DialogSettingsFilename
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(QuataBex).Assembly.Location), "DialogSettings.xml"); }
        }

        #endregion
    }
}
