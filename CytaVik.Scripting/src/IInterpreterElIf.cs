/*
 * Marks an elif command; Evaluate is called only while its block runs and no earlier branch held.
 */
namespace CytaVik.Scripting
{
    public interface IInterpreterElIf
    {
        bool Evaluate();
    }
}
