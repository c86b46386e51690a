/*
 * Jumps by throwing ExceptionInterpreterGoto with its label, which unwinds open if blocks until
 * ExecuteStep catches it.
 */
namespace CytaVik.Scripting.Simple
{
    public class SimpleGoto : SimpleCommand, IInterpreterGoto
    {
        public override bool DoExecute()
        {
            throw new ExceptionInterpreterGoto(Label);
        }
        
        public string Label { get; private set; }

        public SimpleGoto(string label)
        {
            Label = label;
        }
    }
}
