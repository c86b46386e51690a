/*
 * Turns each host value into a typed property of the generated evaluator that reads and writes
 * through m_cmd's Get and Set.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CytaVik.Scripting
{
    public class ScriptGenerateProperties
    {
        /// <summary>
        /// Keys become identifiers unchanged, so each must be a valid C# name; TEMPLATE and
        /// IDPREFIX are refused, compared case-sensitively.
        /// </summary>
        public static string Code(IScriptingHost scriptingHost)
        {
            StringBuilder sb = new StringBuilder(scriptingHost.ScriptingProperties.Count * 6);
            
            foreach (KeyValuePair<string,Type> keyValuePair in scriptingHost.ScriptingProperties)
            {
                if (keyValuePair.Key == "TEMPLATE" || keyValuePair.Key == "IDPREFIX")
                {
                    throw new Exception("Internal error rename your TEMPLATE or IDPREFIX, already used by ZenvoNia");
                }
                string propertyType = keyValuePair.Value.FullName;
                PropertyCode(ref sb, keyValuePair.Key, propertyType);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Example: key Total with Int32 emits public System.Int32 Total{  get { return
        /// (System.Int32)m_cmd.Get("Total"); }  set { m_cmd.Set("Total", value); }} on one line.
        /// </summary>
        private static void PropertyCode(ref StringBuilder sb, string property, string propertyType)
        {
            string propertyName = "\"" + property + "\"";
            string code = "public " + propertyType + " " + property;
            sb.Append(code);
            sb.Append("{");
            code = "  get { return (" + propertyType + ")m_cmd.Get(" + propertyName + "); }";
            sb.Append(code);
            code = "  set { m_cmd.Set(" + propertyName + ", value); }";
            sb.Append(code);
            sb.Append("}");
            sb.Append("\r\n");
        }
    }
}
