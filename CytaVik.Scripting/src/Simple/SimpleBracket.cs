/*
 * Base for the else and endif markers; run as a plain command, it does nothing and succeeds.
 */
namespace CytaVik.Scripting.Simple
{
    public abstract class SimpleBracket : SimpleCommand
    {
        public override bool DoExecute()
        {
            return true;
        }
    }
}
