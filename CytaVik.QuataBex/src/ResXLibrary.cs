/*
 * Converts between .resx files and compiled resources. MakeResDll turns a .resx file into a
 * resource-only assembly. GenerateResXForAllLanguages writes .resx files from the resources
 * embedded in the executing assembly: one neutral file plus one for each culture that has a
 * satellite assembly. AllResourceLanguages finds those cultures, and SaveResX writes each file.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using Microsoft.CSharp;

namespace CytaVik.QuataBex
{
    public class ResXLibrary
    {
        public static void MakeResDll(string ResXFile, string OutputAssembly)
        {
            // GetTempFileName already returns a full path and creates an empty file there, so
            // Path.Combine yields that path unchanged.
            var tmpResFile = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());

            using (var reader = new ResXResourceReader(ResXFile))
            {
                var enumerator = reader.GetEnumerator();
                using (var writer = new ResourceWriter(tmpResFile))
                {
                    while (enumerator.MoveNext())
                        writer.AddResource(enumerator.Key.ToString(), enumerator.Value);
                }
            }

            var parameters = new CompilerParameters();
            parameters.GenerateExecutable = false;
            parameters.IncludeDebugInformation = false;
            parameters.GenerateInMemory = false;
            parameters.OutputAssembly = OutputAssembly;

            using (var provider = new CSharpCodeProvider())
            {
                parameters.EmbeddedResources.Add(tmpResFile);
                // Compiling a single-space source produces an assembly with no types, whose only
                // content is the embedded .resources file; any compiler errors are joined into one
                // InvalidOperationException.
                var results = provider.CompileAssemblyFromSource(parameters, " ");

                if (results.Errors.Count > 0)
                {
                    var msg = string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>().Select(ce => ce.ErrorText));
                    throw new InvalidOperationException(msg);
                }
            }
        }

        public static void GenerateResXForAllLanguages(string ApplicationNS, string AppResource)
        {
            var langs = AllResourceLanguages();

            // The neutral file uses an empty culture name; each culture file is named
            // <AppResource>.<culture>.resx, relative to the current directory.
            SaveResX(AppResource + ".resx", "", ApplicationNS + "." + AppResource);

            foreach (string lang in langs)
                SaveResX(AppResource + "." + lang + ".resx", lang, ApplicationNS + "." + AppResource);
        }

        /// <summary>
        /// Returns list of available languages
        /// </summary>
        /// <returns></returns>
        private static List<string> AllResourceLanguages()
        {
            var results = new List<string>();
            var assembly = Assembly.GetExecutingAssembly();

            // A culture is kept only if the satellite lookup succeeds; a FileNotFoundException
            // marks a culture without one.
            foreach (CultureInfo info in CultureInfo.GetCultures(CultureTypes.NeutralCultures | CultureTypes.SpecificCultures))
            {
                try
                {
                    assembly.GetSatelliteAssembly(info);
                    results.Add(info.Name);
                }
                catch (FileNotFoundException)
                {
                    continue;
                }
            }

            return results;
        }
        private static void SaveResX(string ResXFile, string lang, string Properties)
        {
            var RM = new ResourceManager(Properties, Assembly.GetExecutingAssembly());
            var ci = new CultureInfo(lang);
            // With tryParents set, a culture that has no resources of its own yields its parent
            // culture's set instead.
            var enumerator = RM.GetResourceSet(ci, true, true).GetEnumerator();

            using (var reader = new ResXResourceWriter(ResXFile))
            {
                while (enumerator.MoveNext())
                {
                    // Only string resources are written; values of other types are dropped.
                    if (enumerator.Value is string)
                    {
                        string strKey = (string)enumerator.Key;
                        string strValue = (string)enumerator.Value;
                        reader.AddResource(strKey, strValue);
                    }
                }

                reader.Generate();
            }
        }
    }
}
