using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using UtilTopMostMessageBox;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// The entry points the host calls: CAD clicks, automation, internal commands, execution,
    /// loading and messages.
    /// </summary>
    public partial class QuataBex
    {
        #region CAD selection

        /// <summary>
        /// A click on the CAD model: the selection scripts compute the nominal points from it, and
        /// the result is drawn. The host hands the picked CAD object and the objects selected with
        /// it (for example the surface a picked curve lies on).
        /// </summary>
        public bool CADClick(Point3 point, Point3 vector, ICADObject cadObject, List<ICADObject> selectionObjects = null)
        {
            if (!CADSelectionManager.SetSelection(point, vector, cadObject))
                return false;
            if (selectionObjects != null)
                CADSelectionManager.SelectionObjects = selectionObjects;
            return RunCADSelection(CADSelectionCommands, CADSelectionManagerExecuteFlag.InteractiveCAD);
        }

        /// <summary>
        /// Starts the CAD selection over; with getNominal the nominal points are computed again
        /// from the stored values.
        /// </summary>
        public void ResetCADSelection(bool getNominal)
        {
            CADSelectionManager.InvalidateExecute(CADSelectionCommands);
            CADSelectionManager.Execute(CADSelectionResetCommands, CADSelectionManagerExecuteFlag.All);
            if (getNominal)
                RunCADSelection(CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly);
        }

        /// <summary>
        /// Evaluates the CAD selection again, for example after a parameter changed.
        /// </summary>
        public void DoEvaluate(bool draw, CADSelectionManagerExecuteFlag flag)
        {
            // A standard part newly chosen brings its values, and its type the strategy: the
            // feature is set up again (keeping its values), as a strategy builds on a fresh setup.
            if (FeatureGroups.SupportsStandardParts(VWMP))
            {
                StandardPartFixture fixture = CurrentFixture;
                this.InitializeStandardPart();
                if (CurrentFixture != fixture)
                    VWMP = VWMP;
            }
            CADSelectionManager.Execute(CADSelectionCommands, flag);
            if (draw)
                CADSelectionManager.Draw();
        }

        /// <summary>
        /// Automation: prepares a feature to be created without clicks.
        /// </summary>
        public bool AutomationInit()
        {
            return RunCADSelection(CADSelectionAutomationInitCommands, CADSelectionManagerExecuteFlag.All);
        }

        /// <summary>
        /// Automation: creates the feature from its stored points.
        /// </summary>
        public bool AutomationCreate()
        {
            return RunCADSelection(CADSelectionAutomationCommands, CADSelectionManagerExecuteFlag.All);
        }

        /// <summary>
        /// Automation: updates the feature from its stored points and the CAD.
        /// </summary>
        public bool AutomationUpdate()
        {
            return RunCADSelection(CADSelectionAutomationUpdateCommands, CADSelectionManagerExecuteFlag.All);
        }

        private bool RunCADSelection(CADSelectionCommands commands, CADSelectionManagerExecuteFlag flag)
        {
            bool rc = CADSelectionManager.Execute(commands, flag);
            CADSelectionManager.Draw();
            return rc;
        }

        #endregion

        #region Internal commands and execution

        public bool IsShortInternalCommands
        {
            get { return m_InternalCommandsState == InternalCommandsState.ShortList; }
        }

        /// <summary>
        /// Generates the internal commands the host shows under the feature: the full list, or
        /// with shortList only the commands that move.
        /// </summary>
        public List<IToolkitCommand> CreateInternalCommands(bool shortList = false)
        {
            m_InternalCommandsState = shortList ? InternalCommandsState.ShortList : InternalCommandsState.LongList;
            IExecutionManager executionManager = null;
            if (CommandManager != null && CommandManager.PartProgramManager != null)
                executionManager = CommandManager.PartProgramManager.ExecutionManager;
            WireExecutionCommands(executionManager);
            ResetAlignments();

            // The commands of an earlier generation are no longer the feature's: they go first, so
            // none is taken for a twin of a new one.
            foreach (string key in Keys.Where(k => Get(k) is IToolkitCommand).ToList())
                Remove(key);
            InternalCmdCreator.ResetCommandList();
            new ExecutionInternalCommands(this).Execute(executionManager);
            InternalCmdCreator.FinalizeList();

            List<IToolkitCommand> created = InternalCmdCreator.RetList;
            if (created.Count == 0)
                m_InternalCommandsState = InternalCommandsState.Empty;
            return created;
        }

        public bool IsExecuting { get { return m_IsExecuting; } }
        public bool LocalStepExecute { get; set; }
        public bool executedWithError { get; set; }
        public string errorMessage { get; set; }
        public IExecutionManager executionMgr { get; set; }

        /// <summary>
        /// Executes the feature on the machine.
        /// </summary>
        public void Execute(IExecutionManager iExecutionManager)
        {
            WireExecutionCommands(iExecutionManager);
            ResetAlignments();
            m_IsExecuting = true;
            try
            {
                if (DualArmExecution)
                {
                    new ExecutionDualArm(this).Execute(iExecutionManager);
                }
                else
                {
                    new ExecutionStandard(this).Execute(iExecutionManager);
                    InternalCommandsAfterExecution();
                }
            }
            catch
            {
                LocalStepExecute = false;
                throw;
            }
            finally
            {
                // A dual-arm run that waits for the machine ends in InternalCommandsAfterExecution.
                if (!LocalStepExecute)
                    m_IsExecuting = false;
            }
        }

        /// <summary>
        /// Ends a run: reports an error the run recorded on its way.
        /// </summary>
        public void InternalCommandsAfterExecution()
        {
            m_IsExecuting = false;
            if (executedWithError)
            {
                executedWithError = false;
                ShowError(executionMgr, errorMessage, ID);
            }
        }

        /// <summary>
        /// Hands the execution steps the managers of this run.
        /// </summary>
        private void WireExecutionCommands(IExecutionManager executionManager)
        {
            IGraphicsManager graphicsManager = null;
            if (CommandManager != null && CommandManager.PartProgramManager != null)
                graphicsManager = CommandManager.PartProgramManager.GraphicsManager;
            var commands = new ExecutionCommands(this, executionManager, InternalCmdCreator, graphicsManager);
            ExecutionCommands.ForEach(c => commands.Add(c));
            ExecutionCommands = commands;
        }

        /// <summary>
        /// The steps start from the alignment of the part program at this command.
        /// </summary>
        private void ResetAlignments()
        {
            this.InitAlignment();
            this.SaveAlignment();
            TheoAlign.Clear();
            TargetAlign.Clear();
            InternalAligns.Reset(this);
        }

        #endregion

        #region Edit dialog

        /// <summary>
        /// Opens the edit dialog over the command. On OK the references to renamed IDs follow and
        /// the internal commands are generated again.
        /// </summary>
        public bool ShowDialog()
        {
            if (DefaultParametersViewModels.Properties == null)
                DefaultParametersViewModels.Properties = XmlPersistence<XmlDialogSettings>.Read(DialogSettingsFilename, s => s.SetDefaults());
            var reEvaluate = new ReEvaluate(this);
            reEvaluate.SavePreviousIDs();
            VWDialog = new VWDialog(this, DefaultParametersViewModels.Properties);
            // Editing a command already in the part program, not a new one.
            IsEdit = !IsInsertMode;
            try
            {
                if (VWDialog.ShowDialog() != true)
                    return false;
            }
            finally
            {
                IsEdit = false;
                VWDialog = null;
                // What the dialog added to the option lists, and on OK the parameters last used.
                XmlPersistence<XmlDialogSettings>.Write(DialogSettingsFilename, DefaultParametersViewModels.Properties);
            }
            reEvaluate.ReEvaluateAll();
            CreateInternalCommands();
            return true;
        }

        #endregion

        #region Loading

        /// <summary>
        /// A value Load reads, held until the feature type is set up.
        /// </summary>
        private class LoadedValue
        {
            public LoadedValue(string key, object value, ToolkitMetaData metaData)
            {
                Key = key;
                Value = value;
                MetaData = metaData;
            }
            public string Key { get; private set; }
            public object Value { get; private set; }
            public ToolkitMetaData MetaData { get; private set; }
        }

        private List<LoadedValue> m_Loading;

        /// <summary>
        /// Loads saved values: the feature type first, then the values under their current names,
        /// then the conversions of older versions; last the CAD slices an optical flush and gap
        /// measures against.
        /// </summary>
        public override void Load(string fileName)
        {
            var loaded = m_Loading = new List<LoadedValue>();
            try
            {
                base.Load(fileName);
            }
            finally
            {
                m_Loading = null;
            }

            LoadedValue loadedVWMP = loaded.FirstOrDefault(e => e.Key == "VWMP");
            string vwmp = loadedVWMP != null ? loadedVWMP.Value as string : null;
            if (vwmp != null)
                VWMP = vwmp;
            if (FeatureGroups.SupportsStandardParts(vwmp))
            {
                // The strategy follows the saved artifact: the feature is set up again with it.
                var artifactKeys = new[] { ARTIFACT_INFO.ArtifactName.Id, ARTIFACT_INFO.Type.Id, ARTIFACT_INFO.MeasureBasePlane.Id };
                foreach (LoadedValue entry in loaded)
                {
                    if (artifactKeys.Contains(entry.Key))
                        Set(entry.Key, entry.Value);
                }
                VWMP = vwmp;
            }
            this.DeserializingVectorInWorkplane();
            RenameProperties.Apply();
            loaded.ForEach(e => LoadValue(e.Key, e.Value, e.MetaData));
            RenameProperties.Cleanup();
            m_DataConversion.Convert(this);
            CADSelectionManager.Execute(DefineVersionUpdateCommands, CADSelectionManagerExecuteFlag.DataOnly);
            // Optical flush and gap measures against the CAD slices, which are no values: they are
            // cut again from the stored points, as the automation update does; in edit, so the
            // measured run-out points and gap are kept.
            if (IsFlushAndGapOpticalFeature())
            {
                IsEdit = true;
                try
                {
                    AutomationUpdate();
                }
                finally
                {
                    IsEdit = false;
                }
            }
        }

        protected override void LoadValue(string key, object value, ToolkitMetaData metaData)
        {
            if (m_Loading != null)
            {
                m_Loading.Add(new LoadedValue(key, value, metaData));
                return;
            }
            base.LoadValue(key, value, metaData);
            RenameProperties.CheckRename(key, value);
        }

        #endregion

        #region Messages

        /// <summary>
        /// Reports an error through the host's message box, else through a message box of its own.
        /// </summary>
        public void ShowError(IExecutionManager i_Mgr, string message, string title = "")
        {
            if (!ShowHostMessage(i_Mgr, message, title, 0))
                TopMostMessageBox.Show(message, title);
        }

        /// <summary>
        /// Asks a yes/no question through the host's message box, which gives the operator's
        /// answer, else through a message box of its own.
        /// </summary>
        public bool ShowQuestion(string message, string title = "")
        {
            IMessageBox messageBox = null;
            if (CommandManager != null && CommandManager.PartProgramManager != null)
                messageBox = CommandManager.PartProgramManager.ExecutionManager as IMessageBox;
            if (messageBox != null)
                return messageBox.PCDMessageBox(message, title, 4);
            return TopMostMessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.YesNo,
                                          System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// A note about the CAD selection; it never waits for the user.
        /// </summary>
        public void ShowCADMessage(string message)
        {
            if (!ShowHostMessage(null, message, "CAD", 0))
                System.Diagnostics.Trace.WriteLine(message);
        }

        /// <summary>
        /// Shows the message through the host's message box (of the given execution manager or the
        /// part program's) and tells whether the host has one.
        /// </summary>
        private bool ShowHostMessage(IExecutionManager mgr, string message, string title, int type)
        {
            IExecutionManager executionManager = mgr;
            if (executionManager == null && CommandManager != null && CommandManager.PartProgramManager != null)
                executionManager = CommandManager.PartProgramManager.ExecutionManager;
            IMessageBox messageBox = executionManager as IMessageBox;
            if (messageBox != null)
                messageBox.PCDMessageBox(message, title, type);
            return messageBox != null;
        }

        #endregion
    }
}
