/*
 * Base of the simple commands; DoExecute runs one command and returns its bool result.
 */
namespace CytaVik.Scripting.Simple
{
    public abstract class SimpleCommand : IScriptingCommand
    {
        public abstract bool DoExecute();
    }
}
