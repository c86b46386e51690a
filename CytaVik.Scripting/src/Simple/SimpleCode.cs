/*
 * Runs the delegate it was built with and always reports success; exceptions from the delegate
 * propagate.
 */
namespace CytaVik.Scripting.Simple
{
    public class SimpleCode : SimpleCommand
    {
        private SimpleCodeBlock CodeBlock { get; set; }
        
        public SimpleCode(SimpleCodeBlock codeBlock)
        {
            CodeBlock = codeBlock;
        }

        public override bool DoExecute()
        {
            CodeBlock();
            return true;
        }
    }
}
