/*
 * Writes C# source text for every application setting that has a default value into a temporary
 * text file through SimpleLogger. The format depends on the mode. Generate(int) turns logging on,
 * sorts the settings by name and passes each one to the private overload, which formats it.
 * Logging is turned off again at the end. GetDefaultValue renders a default as a C# literal.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

using CytaVik.QuataBex;

namespace QuataBex.Properties
{
	internal static class XmlDefaultsGenerator
	{
		public static void Generate(int mode)
		{
			SimpleLogger.DoLogging = true;
			// Each mode gets its own file; for example, mode 2 writes XML_properties2.txt in the
			// temp folder.
			SimpleLogger.Filename = Path.GetTempPath() + "XML_properties" + mode + ".txt";
			List<SettingsProperty> lstProperties = Settings.Default.Properties.Cast<SettingsProperty>().ToList();
			// string.Compare uses culture-sensitive ordering.
			lstProperties.Sort((p1, p2) => {
				return string.Compare(p1.Name, p2.Name);
			});

			foreach (var p in lstProperties.Select(p => p))
			{
				Generate(mode, p.Name, p.PropertyType, p.DefaultValue);
			}
			SimpleLogger.DoLogging = false;
		}

		public static string GetDefaultValue(this Type type, object defaultValue)
		{
			if (type == typeof(bool))
			{
				// Any text other than "true" in any letter case, such as "False" or "1", gives
				// "false".
				if (!defaultValue.ToString().Equals("TRUE", StringComparison.InvariantCultureIgnoreCase))
				{
					return "false";
				}
				else
				{
					return "true";
				}
			}
			else if (type == typeof(string))
			{
				return "\"" + defaultValue.ToString() + "\"";
			}
			return defaultValue.ToString();
		}


		private static void Generate(int mode, string name, Type t, object defaultValue)
		{
			// A setting with a null default produces no output in any mode.
			if (defaultValue != null)
			{
				string friendlyTypename = t.GetFriendlyName();
				switch (mode)
				{
					case 0:
						string xmlType = friendlyTypename;
						// Only the DataType text changes to "boolean"; the property declaration
						// keeps the friendly type name.
						if (t == typeof(bool))
						{
							xmlType = "boolean";
						}
						SimpleLogger.WriteLine(
							$"[XmlElement(ElementName = \"{name}\", DataType = \"{xmlType}\", IsNullable = false), DefaultValue({t.GetDefaultValue(defaultValue)})]");
						SimpleLogger.WriteLine($"public {friendlyTypename} {name} {{ get; set; }}");
						SimpleLogger.WriteLine(Environment.NewLine);
						break;

					case 1:
						SimpleLogger.WriteLine($"public {friendlyTypename} {name} {{ get; set; }}");
						SimpleLogger.WriteLine(Environment.NewLine);
						break;

					case 2:
						// For example, a string setting Bar with default abc produces: Bar =
						// "abc";
						SimpleLogger.WriteLine($"{name} = {t.GetDefaultValue(defaultValue)};");
						break;

					// Any other mode writes nothing, though the log file name has already been
					// set.
					default:
						break;
				}
			}
		}
	}
}
