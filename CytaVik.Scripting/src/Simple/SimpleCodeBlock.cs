/*
 * Delegate types for SimpleCodeIf conditions, which receive the interpreter, and for SimpleCode
 * actions.
 */
namespace CytaVik.Scripting.Simple
{
    public delegate bool SimpleCodeBlockIf(IInterpreter iInterpreter);

    public delegate void SimpleCodeBlock();
}
