using System;
using System.Collections.Generic;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Command.CommandData;
using System.Windows;
using System.Xml;
using CytaVik.QuataBex.ViewModels;
using System.Xml.Serialization;


namespace CytaVik.QuataBex
{
    #region Enums
    /// <summary>
    /// Internal list of commands state, is empty, is short or is big
    /// </summary>
    public enum InternalCommandsState
    {
        Empty,
        ShortList,
        LongList
    }

    /// <summary>
    /// Selects the relative measurement behaviour; LEGACY is kept at zero so stored values still
    /// map to it.
    /// </summary>
    public enum RMeas_Type
    {
        RMEAS_LEGACY = 0,
        RMEAS_DEFAULT
    }

    /// <summary>
    /// The explicit values keep saved naming-rule settings stable if members are reordered.
    /// </summary>
    public enum NamingRuleType
    {
        None = 0,
        MELLETOR = 1,
        Custom = 2,
    }

    /// <summary>
    /// Sets which vector, if any, a relative measurement uses.
    /// </summary>
    public enum RMeas_UseVectorType
    {
        RMEAS_None = 0,
        RMEAS_Vector,
        RMEAS_SurfaceVector
    };


    #endregion

    #region Interfaces

    #region IQuataBex
    /// <summary>
    /// Command contract shared by dialogs, CAD selection and execution.
    /// </summary>
    public interface IQuataBex : IDataDictionaryBase, IToolkitCommand, IUpdateAlignments
    {
        /// <summary>
        /// For Xml serialization only
        /// </summary>
        string VWMP { get; }

        /// <summary>
        /// The kind of part program the command is in.
        /// </summary>
        CytaVik.Toolkit.MathTools.Mathematics.PartProgramType PartProgramType { get; }

        /// <summary>
        /// Theoretical and target alignments are kept apart, so nominal and measured coordinates
        /// each use their own transform chain.
        /// </summary>
        IVWMPAlignment TheoAlign { get; set; }
        IVWMPAlignment TargetAlign { get; set; }
        IInternalAlignments InternalAligns { get; set; }

        /// <summary>
        /// Radius of the probe ball
        /// </summary>
        double ProbeRadius{ get; }

        /// <summary>
        /// Minimal valid step for check
        /// </summary>
        double CheckDistance{ get; }
        /// <summary>
        /// Retract and Prehit are probing approach distances set per command.
        /// </summary>
        double Retract
        {
            get;
            set;
        }
        double Prehit
        {
            get;
            set;
        }
        /// <summary>
        /// Combines the probe radius with the larger of prehit and retract.
        /// </summary>
        double ProbeRadiusMaxPrehitRetract
        {
            get;
        }
        IToolkitCommand GetToolkitCommandFromID(string ID);
        ExecutionCommands ExecutionCommands{ get; set; }

        /// <summary>
        /// CAD Selection manager for this command
        /// </summary>
        CADSelectionCommands CADSelectionCommands { get; set; }
        /// <summary>
        /// Each set of CAD selection commands runs at its own stage: reset, automation init or
        /// update, version update, or drawing in the dialog.
        /// </summary>
        CADSelectionCommands CADSelectionResetCommands { get; set; }
        CADSelectionCommands CADSelectionAutomationCommands { get; set; }
        CADSelectionCommands CADSelectionAutomationInitCommands { get; set; }
        CADSelectionCommands CADSelectionAutomationUpdateCommands { get; set; }
        CADSelectionCommands DefineVersionUpdateCommands { get; set; }


        CADSelectionCommands DefineDrawCommandsInDialog { get; set; }

        IDescriptionProperties PropertyList { get; set; }

        IRenameProperties RenameProperties { get; set; }

        /// <summary>
        /// List of all internal datatypes
        /// </summary>
        List<BaseDatatype> InternalDatatypes{ get; }

        InternalDatatype DataType { get; }

        /// <summary>
        /// Keys that identify values measured relative to other features.
        /// </summary>
        string[] RelativeMeasurementKeys { get; }
        
        bool LocalStepExecute { get; set; }

        /// <summary>
        /// True while executing the CAD machine commands
        /// </summary>
        bool IsExecuting { get; }
        /// <summary>
        /// True when inside edit/copy
        /// </summary>
        bool IsEdit { get; set; }
        
        /// <summary>
        /// Runs after execution to update state that depends on the internal command list.
        /// </summary>
        void InternalCommandsAfterExecution();

        /// <summary>
        /// True if is present only the move command
        /// </summary>
        bool IsShortInternalCommands { get; }
        
        /// <summary>
        /// creator of internal command list of VWMP Command
        /// </summary>
        IInternalCommandListCreator InternalCmdCreator { get; }
        /// <summary>
        /// In order to command some action in CAD before execution a manager is available
        /// </summary>
        ICADSelectionManager CADSelectionManager { get; }

        /// <summary>
        /// The execution manager is passed in so errors can be reported to the running execution.
        /// </summary>
        void ShowError(IExecutionManager i_Mgr, string message, string title = "");
        bool ShowQuestion(string message, string title = "");
        void ShowCADMessage(string message);
        /// <summary>
        /// Return True if we are running with CAD application
        /// </summary>
        bool CADExists { get; }
        BaseDatatype GetBaseDatatypeFromID(string Id);

        /// <summary>
        /// Returns false when no shank diameter is known for this immersion depth; shankDiameter is
        /// only valid on true.
        /// </summary>
        bool GetShankDiameter(double immersionDepth, ref double shankDiameter);

        #region CAD Settings
        ICADSettings CADSettings { get; }
        #endregion

        bool IsCADCurveSelectMode { get; }
        bool IsCADSurfaceSelectMode { get; }

        bool IsRuntimeOnly { get; }
        ArtifactInfo ARTIFACT_INFO { get; }

        string VWMPStrategy { get; set; }

        bool IsValvivia { get; }

        bool IsFlushAndGapOpticalFeature();
        bool IsDesignLineFeature();
        bool ShowDML();


        #region PART_FIXTURE
        /// <summary>
        /// The fixture and its standard parts used when the part is placed.
        /// </summary>
        StandardPartFixture CurrentFixture { get; set; }
        List<StandardPartBase> StandardParts { get; }
        #endregion

        NamingRule NamingRule { get; set; }

        VWDialog VWDialog { get; }

        AppSettings AppDefaults { get; }
        /// <summary>
        /// Error state of the last execution; check it together with errorMessage.
        /// </summary>
        bool executedWithError { get; set; }
        string errorMessage { get; set; }
        IExecutionManager executionMgr { get; set; }

        /// <summary>
        /// Scale factor for tessellating geometry that is drawn.
        /// </summary>
        double VwmpTessellationFactor { get; }
        
        bool IsSlot { get; }
        List<Guid> CreationGuids { get; }
        string CounterName { get; }
        int DimensionInfoGraphicId { get; set; }
        /// <summary>
        /// Ids of graphics drawn in CAD, kept so they can be removed or redrawn later.
        /// </summary>
        List<int> DimensionInfoGraphicIds { get; }
        List<int> SectionPtsGraphicIds { get; set; }

        bool ExecutingFeatureTest { get; set; }

        IDesignLineData DesignLine { get; set; }
    }
    #endregion


    #endregion

}
