namespace CytaVik.Scripting
{
    /// <summary>
    /// One step of a script; false stops the run.
    /// </summary>
    public interface IScriptingCommand
    {
        bool DoExecute();
    }
}
