/*
 * Runs the command at iPtr; if commands move iPtr to their endif, and a false result stops
 * execution.
 */
namespace CytaVik.Scripting
{
    public delegate bool ExecutionDelegate(ref int iPtr, ExecuteContextBase context);
}
