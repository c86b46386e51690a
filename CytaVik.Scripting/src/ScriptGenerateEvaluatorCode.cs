/*
 * Emits the C# methods for one script code: a pair for Code under its Ordinal, plus, for a
 * two-body code whose Code2 is set, a second pair under Ordinal2.
 */
namespace CytaVik.Scripting
{
    public class ScriptGenerateEvaluatorCode
    {
        private string m_class_name;
        private string m_class_name_evaluator;

        public ScriptGenerateEvaluatorCode(string class_name, string class_name_evaluator)
        {
            m_class_name = class_name;
            m_class_name_evaluator = class_name_evaluator;
        }

        public string GenerateCode(ICSharpScriptCode iCSharpCode)
        {
            string code = "";
            code += MethodCode(CSharpCodeMethod.MethodSuffix(iCSharpCode), iCSharpCode.Code);
            
            if (iCSharpCode as ICSharpScriptCodeOrdinal != null)
            {
                if ((iCSharpCode as ICSharpScriptCodeOrdinal).Code2 != null)
                {
                    code += MethodCode((iCSharpCode as ICSharpScriptCodeOrdinal).Ordinal2.ToString(), (iCSharpCode as ICSharpScriptCodeOrdinal).Code2);
                }
            }

            return code;
        }

        /// <summary>
        /// The static EvaluateCore&lt;n&gt; wraps the host object in an evaluator instance and
        /// returns EvaluateFormula&lt;n&gt;(), whose body is the source verbatim, so that source
        /// must return a bool on every path. Example: suffix 3 with return X &gt; 1; yields
        /// EvaluateCore3 and public bool EvaluateFormula3() { return X &gt; 1;}.
        /// </summary>
        private string MethodCode(string methodSuffix, string source)
        {
            string code = "";
            code += "  public static bool EvaluateCore" + methodSuffix + "(" + m_class_name + " cmd) {\r\n";
            code += "    " + m_class_name_evaluator + " cmd_e = new " + m_class_name_evaluator + "((" + m_class_name + ")cmd);\r\n";
            code += "    return cmd_e.EvaluateFormula" + methodSuffix + "(); }\r\n";
            code += "  public bool EvaluateFormula" + methodSuffix + "() { " + source + "} \r\n";
            return code;
        }
    }
}
