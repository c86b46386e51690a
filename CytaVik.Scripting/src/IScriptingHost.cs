/*
 * Owns the C# script codes and the named values they read and write; RunScript compiles and runs
 * one code and returns its bool.
 */
using System;
using System.Collections.Generic;

namespace CytaVik.Scripting
{
    public interface IScriptingHost
    {
        Dictionary<string, Type> ScriptingProperties { get; }
        List<ICSharpScriptCode> ScriptCommandList { get; }
        bool RunScript(ICSharpScriptCode iCSharpCode);
        object Get(string key);
        void Set(string key, object value);

    }
}
