namespace CytaVik.Scripting
{
    /// <summary>
    /// Marks an else in DoExecuteIf.
    /// </summary>
    public interface IInterpreterElse
    {
    }
}
