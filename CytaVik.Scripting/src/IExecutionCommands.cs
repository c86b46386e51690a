/*
 * Indexed, read-only view of the command list, which the interpreter walks by index.
 */
namespace CytaVik.Scripting
{
    public interface IExecutionCommands
    {
        IScriptingCommand this[int index] { get; }
        int Count { get; }
    }
}
