/*
 * Else marker; DoExecuteIf selects this branch only when no earlier branch held.
 */
namespace CytaVik.Scripting.Simple
{
    public class SimpleElse : SimpleBracket, IInterpreterElse, IInterpreterBracket
    {
    }
}
