namespace CytaVik.Scripting
{
    /// <summary>
    /// Marks a block bracket (else or endif); DoExecuteIf rejects one it does not recognise.
    /// </summary>
    public interface IInterpreterBracket
    {
    }
}
