/*
 * Turns a script code's Ordinal into the suffix of its generated EvaluateCore and EvaluateFormula
 * methods.
 */
namespace CytaVik.Scripting
{
    public class CSharpCodeMethod
    {
        public static string MethodSuffix(ICSharpScriptCode iCSharpCode)
        {
            return iCSharpCode.Ordinal.ToString();
        }
    }
}
