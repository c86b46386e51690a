/*
 * Generates, compiles and invokes one C# evaluator class that covers every script code of a host.
 * Preprocess numbers the codes. Compile emits the class from ClassStart, one method pair per
 * number, one typed property per host value and ClassEnd, then compiles it in memory. Execute
 * calls the static EvaluateCore method for a code's number, so Preprocess must run before Compile,
 * and the numbers must still match at Execute, since methods are found by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace CytaVik.Scripting
{
    public class Script
    {
        private IScriptingHost _scriptingHost;
        
        private string _namespace_name;
        
        private string _class_name;
        /// <summary>
        /// Name of the generated class, which holds an m_cmd field of the host class _class_name,
        /// resolved inside _namespace_name.
        /// </summary>
        private string _class_name_evaluator;

        /// <summary>
        /// File names resolved against this assembly's directory and added as references.
        /// </summary>
        public List<string> MainHostDlls { get; set; }
        
        /// <summary>
        /// Namespaces written as using directives at the top of the generated source.
        /// </summary>
        public List<string> UsingModules { get; set; }
        
        /// <summary>
        /// Paths added to the compiler references unchanged.
        /// </summary>
        public List<string> ReferencedAssemblies { get; set; }

        public Script(IScriptingHost scriptingHost, string namespace_name, string class_name)
        {
            _scriptingHost = scriptingHost;
           
            _namespace_name = namespace_name;

            _class_name = class_name;
            _class_name_evaluator = class_name + "_evaluator";

            this.FullSourceCode = "";
        }

        public void Preprocess()
        {
            // Numbers start at 1, and each code takes one, while a two-body code takes two in a
            // row. Example: A, then B with Ordinal2, then C gives A=1, B=2 and 3, C=4.
            int ordinal = 1;
            foreach (ICSharpScriptCode iCSharpCode in _scriptingHost.ScriptCommandList)
            {
                iCSharpCode.Ordinal = ordinal++;
                
                if (iCSharpCode as ICSharpScriptCodeOrdinal != null)
                    (iCSharpCode as ICSharpScriptCodeOrdinal).Ordinal2 = ordinal++;
            }
        }
        
        /// <summary>
        /// The last source handed to the compiler; the line numbers in a compile error refer to it.
        /// </summary>
        public string FullSourceCode { get; private set; }

        /// <summary>
        /// Directory of this library's assembly, taken from its CodeBase URI with escapes removed.
        /// </summary>
        private static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return System.IO.Path.GetDirectoryName(path);
            }
        }

        /// <summary>
        /// Opens the namespace and the class, then adds the m_cmd field, a Cmd accessor and a
        /// protected constructor that casts its object argument to the host class; ClassEnd closes
        /// both.
        /// </summary>
        private string ClassStart()
        {
            string code = "";
            if (UsingModules != null)
            {
                UsingModules.ForEach(m => { code += "using " + m + ";\r\n"; });
            }
            code += "namespace " + _namespace_name + " {\r\n";
            code += "  public class " + _class_name_evaluator + " {\r\n";
            code += "  protected " + _class_name + " m_cmd = null;\r\n";
            code += "  protected " + _class_name + " Cmd { get { return m_cmd; } }\r\n";
            code += "  protected " + _class_name_evaluator + "(object cmd) { m_cmd = (" + _class_name + ")cmd; }\r\n";
            return code;
        }

        private string ClassEnd()
        {
            return "  }\r\n" + "}\r\n";
        }
        
        /// <summary>
        /// Rebuilds FullSourceCode on each call, so codes added since the last call are included.
        /// </summary>
        public Assembly Compile()
        {
            FullSourceCode = "";
            // Starts from the assemblies holding Enumerable and Component; this library's own
            // assembly is added later so generated code can name the host class.
            CompilerParameters options = new CompilerParameters(References.Select(a => a.Location).ToArray());
           
            options.GenerateExecutable = false;
            options.GenerateInMemory = true;
            options.IncludeDebugInformation = false;
           
            Assembly assembly = null;
           
            try
            {
                if (MainHostDlls != null)
                {
                    MainHostDlls.ForEach(a => { options.ReferencedAssemblies.Add(AssemblyDirectory + "\\" + a); });
                }
                
                options.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
                
                if (ReferencedAssemblies != null)
                {
                    ReferencedAssemblies.ForEach(a => { options.ReferencedAssemblies.Add(a); });
                }

                FullSourceCode += ClassStart();

                ScriptGenerateEvaluatorCode scriptGenerateEvaluatorCode = new ScriptGenerateEvaluatorCode(_namespace_name + "." + _class_name, _class_name_evaluator);
                
                foreach (ICSharpScriptCode iCSharpCode in _scriptingHost.ScriptCommandList)
                {
                    FullSourceCode += scriptGenerateEvaluatorCode.GenerateCode(iCSharpCode);
                }
                
                FullSourceCode += ScriptGenerateProperties.Code(_scriptingHost);
                
                FullSourceCode += ClassEnd();
                
                assembly = CompileAssembly(options, FullSourceCode);
            }
            finally
            {
                // Deletes the compiler's temporary files whether compilation succeeds or throws.
                options.TempFiles.Delete();
            }

            return assembly;
        }
        
        /// <summary>
        /// Any entry in Errors, a collection that also holds warnings, raises
        /// InvalidOperationException listing each entry as line: text.
        /// </summary>
        private Assembly CompileAssembly(CompilerParameters options, string fullSource)
        {
            Assembly assembly = null;
            using (CSharpCodeProvider csharpCodeProvider = new CSharpCodeProvider())
            {
                CompilerResults compilerResults = csharpCodeProvider.CompileAssemblyFromSource(options, fullSource);
                if (compilerResults.Errors.Count > 0)
                {
                    throw new InvalidOperationException(string.Join(Environment.NewLine,
                        compilerResults.Errors.Cast<CompilerError>().Select(ce => ce.Line + ": " + ce.ErrorText)));
                }
                assembly = compilerResults.CompiledAssembly;
            }
            return assembly;
        }
        
        /// <summary>
        /// Looks up the evaluator class by name, calls the EvaluateCore method for the code's
        /// Ordinal with commandObject as cmd, and returns its bool. Any exception inside the try,
        /// such as a script that throws or a method not found, yields false.
        /// </summary>
        public bool Execute(Assembly assembly, object commandObject, ICSharpScriptCode iCSharpCode)
        {
            string scriptClassName = _namespace_name + "." +_class_name_evaluator;
            Type type = assembly.GetType(scriptClassName);
            bool bResult = false;
           
            try
            {
                // The method is static, so the instance given to Invoke is ignored.
                bResult = (bool) type.GetMethod("EvaluateCore" +  CSharpCodeMethod.MethodSuffix(iCSharpCode)).Invoke(this, new object[] { commandObject });
            }
            catch (Exception)
            {
            }
            
            return bResult;
        }

        /// <summary>
        /// The references every compilation starts from.
        /// </summary>
        private static readonly Assembly[] References =
        {
            typeof(System.Linq.Enumerable).Assembly,
            typeof(System.ComponentModel.Component).Assembly
        };

    }
}
