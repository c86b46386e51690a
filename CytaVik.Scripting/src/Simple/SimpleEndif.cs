/*
 * Endif marker; DoExecuteIf ends its block here and pops the IfState.
 */
namespace CytaVik.Scripting.Simple
{
    public class SimpleEndif : SimpleBracket, IInterpreterEndif, IInterpreterBracket
    {
    }
}
