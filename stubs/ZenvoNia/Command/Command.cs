// Stand-in for the ZenvoNia host SDK: the command contracts of a part program.
using System;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.Toolkit.Command
{
    /// <summary>
    /// A command of the part program: a data dictionary with an identity.
    /// </summary>
    public interface IToolkitCommand : IDataDictionary, IObjectDescription
    {
        /// <summary>The command's name (the dictionary value "ID").</summary>
        string ID { get; }

        ICommandManager CommandManager { get; }

        Guid InstanceGUID { get; }

        /// <summary>The command that generated this one, or null.</summary>
        IToolkitCommand ParentCommand { get; set; }
    }

    /// <summary>
    /// Creates and finds the commands of a part program.
    /// </summary>
    public interface ICommandManager
    {
        IPartProgramManager PartProgramManager { get; }

        /// <summary>The part-program command with this ID, or null.</summary>
        IToolkitCommand GetCommand(string id);

        /// <summary>What the host knows about commands of this creation GUID, or null.</summary>
        ICommandCreationInfo GetCommandCreationInfo(Guid creationGuid);
    }

    /// <summary>
    /// The host's own (internal) commands: made by type number, with text fields.
    /// </summary>
    public interface IPCDMISCommandManager
    {
        /// <summary>Creates a command of the type (a DescendableCommandTypes value), not yet in the part program.</summary>
        IToolkitCommand CreatePCDMISCommand(int type, bool clearDraw);

        IToolkitCommand CreatePCDMISCommand(int type, bool clearDraw, Guid uid);

        /// <summary>The outermost parent of cmd (cmd itself when it has no parent).</summary>
        IToolkitCommand GetTopCommand(IToolkitCommand cmd);

        /// <summary>The host command that carries cmd's host data (ID, type, text fields).</summary>
        IToolkitCommand GetBaseCommand(IToolkitCommand cmd);

        /// <summary>Removes what was drawn for cmd.</summary>
        void ClearDrawing(IToolkitCommand cmd);
    }

    /// <summary>
    /// Text fields of a host command, addressed by field type and index.
    /// </summary>
    public interface IPCDMISCommand
    {
        string GetText(int fieldType);

        void SetText(string text, int fieldType, int index);

        void SetToggleString(int value, int fieldType, int index);
    }

    /// <summary>
    /// The alignment transforms a command carries.
    /// </summary>
    public interface IUpdateAlignments
    {
        Transform CADToPartTransform { get; set; }

        Transform MachineToPartTransform { get; set; }
    }
}
