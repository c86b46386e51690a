/*
 * Manages the command lists held on an IQuataBex. InitializeScriptCommands creates the seven
 * labelled CAD selection lists. ClearScriptCommands empties those lists and ExecutionCommands.
 * SetScriptCommands gathers every entry that is C# script code into one new list.
 * ExecutionCommands is not created here, so it must be assigned elsewhere before the clear or
 * gather methods run.
 */
using System.Collections.Generic;
using CytaVik.Scripting;

namespace CytaVik.QuataBex; // extension

public static class ScriptCommandsExtension
{
    public static void InitializeScriptCommands(this IQuataBex cmd)
    {
        // Each call replaces the list objects, which discards any commands they held; each list is
        // given a distinct label string.
        cmd.CADSelectionCommands = new CADSelectionCommands(cmd, "CADSelection");
        cmd.CADSelectionResetCommands = new CADSelectionCommands(cmd, "CADSelectionReset");
        cmd.CADSelectionAutomationCommands = new CADSelectionCommands(cmd, "Automation");
        cmd.CADSelectionAutomationInitCommands = new CADSelectionCommands(cmd, "AutomationInit");
        cmd.CADSelectionAutomationUpdateCommands = new CADSelectionCommands(cmd, "AutomationUpdate");
        cmd.DefineVersionUpdateCommands = new CADSelectionCommands(cmd, "Versioning");
        cmd.DefineDrawCommandsInDialog = new CADSelectionCommands(cmd, "DrawInDialog");
    }

    /// <summary>
    /// Keeps the list objects and only empties them, so references held elsewhere stay valid but
    /// become empty.
    /// </summary>
    public static void ClearScriptCommands(this IQuataBex cmd)
    {
        cmd.ExecutionCommands.Clear();
        cmd.CADSelectionCommands.Clear();
        cmd.CADSelectionResetCommands.Clear();
        cmd.CADSelectionAutomationCommands.Clear();
        cmd.CADSelectionAutomationInitCommands.Clear();
        cmd.CADSelectionAutomationUpdateCommands.Clear();
        cmd.DefineVersionUpdateCommands.Clear();
        cmd.DefineDrawCommandsInDialog.Clear();
    }

    // Add the script commands
    private static void AddScriptCommands<T>(List<ICSharpScriptCode> scriptList, List<T> cmdList)
    {
        cmdList
            .ForEach(cmd =>
            {
                // The type test also skips null entries, because is yields false for null.
                if (cmd is ICSharpScriptCode)
                    scriptList.Add(cmd as ICSharpScriptCode);
            });
    }

    // Add all of the script commands to the list to call later
    public static List<ICSharpScriptCode> SetScriptCommands(this IQuataBex cmd)
    {
        // Nothing on cmd is changed. The result holds script entries in the order of the lists
        // below, with each list's entries in their own order.
        var scriptList = new List<ICSharpScriptCode>();
        AddScriptCommands(scriptList, cmd.ExecutionCommands);
        AddScriptCommands(scriptList, cmd.CADSelectionCommands);
        AddScriptCommands(scriptList, cmd.CADSelectionResetCommands);
        AddScriptCommands(scriptList, cmd.CADSelectionAutomationCommands);
        AddScriptCommands(scriptList, cmd.CADSelectionAutomationInitCommands);
        AddScriptCommands(scriptList, cmd.CADSelectionAutomationUpdateCommands);
        AddScriptCommands(scriptList, cmd.DefineVersionUpdateCommands);
        AddScriptCommands(scriptList, cmd.DefineDrawCommandsInDialog);

        return scriptList;
    }
}
