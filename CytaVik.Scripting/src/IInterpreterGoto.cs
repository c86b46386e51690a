/*
 * Marks a goto command; CheckLabels requires its Label to match some label command exactly.
 */
namespace CytaVik.Scripting
{
    public interface IInterpreterGoto
    {
        string Label { get; } 
    }
}
