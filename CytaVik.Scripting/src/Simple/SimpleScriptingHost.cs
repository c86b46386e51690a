/*
 * Keeps script values in a case-insensitive dictionary and is the object generated evaluators read
 * and write through Get and Set. Its Script is named after this class and namespace, so the
 * generated m_cmd field has this type. RunScript renumbers and recompiles every script code on
 * each call, then runs the requested one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CytaVik.Scripting.Simple
{
    public class SimpleScriptingHost : IScriptingHost
    {
        private Dictionary<string, object> _dictionary = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

        public SimpleScriptingHost()
        {
            ScriptingProperties = new Dictionary<string, Type>(StringComparer.InvariantCultureIgnoreCase);
            ScriptCommandList = new List<ICSharpScriptCode>();
            Script = new Script(this, "CytaVik.Scripting.Simple", "SimpleScriptingHost");
        }

        public Script Script { get; private set; }

        public Dictionary<string, Type> ScriptingProperties { get; set; }

        public List<ICSharpScriptCode> ScriptCommandList { get; set; }

        public bool RunScript(ICSharpScriptCode iCSharpCode)
        {
            Assembly assembly = null;
            try
            {
                Script.Preprocess();
                assembly = Script.Compile();
            }
            catch (InvalidOperationException e)
            {
                // Compile errors arrive as InvalidOperationException and are rethrown to the
                // caller.
                throw e;
            }
                
            return Script.Execute(assembly, this, iCSharpCode);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a key that was never set; keys compare ignoring case.
        /// </summary>
        public object Get(string key)
        {
            return _dictionary[key];
        }

        /// <summary>
        /// Adds the value, or overwrites an existing one.
        /// </summary>
        public void Set(string key, object value)
        {
            _dictionary[key] = value;
        }
    }
}
