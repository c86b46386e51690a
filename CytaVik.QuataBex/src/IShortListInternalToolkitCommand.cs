namespace CytaVik.QuataBex
{
    /// <summary>
    /// Marks an execution step that makes no internal command in the short internal command list:
    /// ExecutionInternalCommands.AddExecutionCommandToInternalListShort runs it with
    /// CreatePCDCommand false, so it only updates the command's values.
    /// </summary>
    public interface IShortListInternalToolkitCommand
    {
    }
}
