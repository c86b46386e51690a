/*
 * Sets up a feature: Init copies what the subclass hooks return into the matching collections on
 * the QuataBex command. It clears each collection first, so a repeated Init replaces entries
 * rather than appending them. Datatypes are installed before any command hook runs, so those hooks
 * can look up points by Id on cmd. Every feature must supply the abstract hooks; the virtual ones
 * default to a list built with no commands, or do nothing.
 */
using System.Collections.Generic;

namespace CytaVik.QuataBex;

public abstract class InitFeature : IInit
{
    protected abstract List<BaseDatatype> DefineInternalDatatypes();

    protected abstract StringList DefineFeatureProbings(QuataBex cmd);
    protected abstract void DefineDefaultValues(QuataBex cmd);
    protected abstract ExecutionCommands DefineExecutionCommands(QuataBex cmd);

    protected abstract CADSelectionCommands DefineCadSelection(QuataBex cmd);

    protected abstract CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd);

    protected abstract CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd);
    protected virtual CADSelectionCommands DefineCadSelectionAutomationInit(QuataBex cmd) => new(cmd);
    
    protected virtual CADSelectionCommands DefineCadSelectionReset(QuataBex cmd) => new(cmd);

    protected virtual void DefineRenameProperties(IRenameProperties renameProperties)
    {
        
    }

    protected virtual CADSelectionCommands DefineVersionUpdateCommands(QuataBex cmd) => new(cmd);
    
    protected virtual CADSelectionCommands DefineDrawCommandsInDialog(QuataBex cmd) => new CADSelectionCommands(cmd);

    /// <summary>
    /// Every collection on cmd must already exist, because Init calls Clear on each one rather than
    /// assigning a new list. InitializeScriptCommands is what creates the CAD selection lists.
    /// </summary>
    public void Init(QuataBex cmd)
    {
        cmd.InternalDatatypes.Clear();
        cmd.InternalDatatypes.AddRange(DefineInternalDatatypes());
        cmd.AddInternalDatatypes();

        // Probings are appended after AddInternalDatatypes has run, so they end up behind whatever
        // that call adds.
        cmd.InternalDatatypes.Add(DefineFeatureProbings(cmd));

        // Runs once all datatypes are present, so a subclass can change their values here.
        DefineDefaultValues(cmd);

        cmd.ExecutionCommands.Clear();
        cmd.ExecutionCommands.AddRange(DefineExecutionCommands(cmd));
        cmd.ExecutionCommands.InitializeManagers();

        cmd.CADSelectionCommands.Clear();
        cmd.CADSelectionCommands.AddRange(DefineCadSelection(cmd));

        cmd.CADSelectionResetCommands.Clear();
        cmd.CADSelectionResetCommands.AddRange(DefineCadSelectionReset(cmd));

        cmd.CADSelectionAutomationCommands.Clear();
        cmd.CADSelectionAutomationCommands.AddRange(DefineCadSelectionAutomation(cmd));

        cmd.CADSelectionAutomationUpdateCommands.Clear();
        cmd.CADSelectionAutomationUpdateCommands.AddRange(DefineCadSelectionAutomationUpdate(cmd));

        cmd.CADSelectionAutomationInitCommands.Clear();
        cmd.CADSelectionAutomationInitCommands.AddRange(DefineCadSelectionAutomationInit(cmd));

        cmd.DefineVersionUpdateCommands.Clear();
        cmd.DefineVersionUpdateCommands.AddRange(DefineVersionUpdateCommands(cmd));

        cmd.DefineDrawCommandsInDialog.Clear();
        cmd.DefineDrawCommandsInDialog.AddRange(DefineDrawCommandsInDialog(cmd));

        DefineRenameProperties(cmd.RenameProperties);
    }
}
