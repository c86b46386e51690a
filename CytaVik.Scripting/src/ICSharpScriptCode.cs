/*
 * A command backed by C# source: Code is a method body returning bool, and Ordinal numbers its
 * generated methods.
 */
namespace CytaVik.Scripting
{
    public interface ICSharpScriptCode
    {
        string Code { get; }

        int Ordinal { get; set; }

        IInterpreter Interpreter { get; set; }
    }
}
