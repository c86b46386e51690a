namespace CytaVik.Scripting
{
    /// <summary>
    /// Marks the endif that closes an if block in DoExecuteIf.
    /// </summary>
    public interface IInterpreterEndif
    {
    }
}
