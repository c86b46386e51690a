/*
 * Copies a command's parameter values to and from a static settings object, so the values last
 * used can be put back later. For each name in a view model's ValidPropertiesList, reflection
 * finds the settings property named by the VWMP prefix plus that name. Save writes command values
 * into the settings, and Restore writes settings values back into the command. Five measurement
 * names fall back to other command variables when the command has no usable value under the name
 * itself. Mismatches and gaps only go to SimpleLogger, and an exception on one name does not stop
 * the loop over the others.
 */
using System;
using System.CodeDom;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using CytaVik.QuataBex.Forms;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex
{
  public class DefaultParametersViewModels
  {
    // For debugging purposes
    public static bool DoLogging;

    /// <summary>
    /// Settings instance read and written by reflection; if it is null, GetType throws inside each
    /// loop's try, so every name is silently skipped.
    /// </summary>
    public static XmlDialogSettings Properties;

    /// <summary>
    /// Runs at the start of each Save or Restore, so a change to DoLogging takes effect on the next
    /// run; the log goes to the user's temp folder.
    /// </summary>
    private static void SetupLogger()
    {
      SimpleLogger.DoLogging = DoLogging;
      if (DoLogging)
        SimpleLogger.Filename = Path.GetTempPath() + "ESF_DefaultParametersViewModels.log";
    }

    /// <summary>
    /// Example: with VWMP "Hole" and name "DIAMETER", the settings property HoleDIAMETER receives
    /// the command's DIAMETER value when its runtime type equals the property type. If the command
    /// lacks DIAMETER or holds null there, the property receives TheoDiameter instead.
    /// </summary>
    public static void SaveLastParameter(IQuataBex cmd, string VWMP, ViewModel_VWMP_Base viewModelBase)
    {
      if (cmd == null || VWMP == null || viewModelBase == null)
        return;
      var props = viewModelBase.ValidPropertiesList;
      if (props == null)
        return;
      SetupLogger();
      foreach (var prop in props)
      {
        try
        {
          var property = Properties.GetType().GetProperty(VWMP + prop);
          if (property == null)
            CheckIfExistsInDataDictionary(cmd, VWMP, prop);
          else if (cmd.Contains(prop) && cmd.Get(prop) != null)
          {
            // The type comparison is exact: a boxed int in the command does not match a double
            // property, so it is logged rather than converted.
            if (property.PropertyType != cmd.Get(prop).GetType())
              SimpleLogger.WriteLine($" {VWMP + prop} : has wrong type, type in datadictionary {cmd.Get(prop).GetType()}, type in settings {property.PropertyType}");
            else
              property.SetValue(Properties, cmd.Get(prop), null);
          }
          else
          {
            // These names read from a different command variable; any other name is only logged.
            switch (prop)
            {
              case "THICKNESS":
                SaveDefaultValue(cmd, prop, property, "ActlThickness", "System.Double");
                break;
              case "PITCH":
                SaveDefaultValue(cmd, prop, property, "TheoPitch", "System.Double");
                break;
              case "DIAMETER":
                SaveDefaultValue(cmd, prop, property, "TheoDiameter", "System.Double");
                break;
              case "DIAMETER2":
                SaveDefaultValue(cmd, prop, property, "TheoTopDiameter", "System.Double");
                break;
              case "LENGTH":
                SaveDefaultValue(cmd, prop, property, "TheoLength", "System.Double");
                break;
              default:
                SimpleLogger.WriteLine($" {VWMP + prop} : not in properties : {prop}");
                break;
            }
          }
        }
        catch (Exception) { }
      }
    }

    private static void SaveDefaultValue(IQuataBex cmd, string prop, PropertyInfo property, object value, string type)
    {
      if (property.PropertyType.FullName != type)
        SimpleLogger.WriteLine($" {cmd.VWMP + prop} : has wrong type. Expected : {type}");
      property.SetValue(Properties, value, null);
    }
    /// <summary>
    /// Logs a type mismatch but still tries the assignment; an incompatible value makes SetValue
    /// throw, and the caller's catch absorbs it. Nothing is written when the command lacks the
    /// variable.
    /// </summary>
    private static void SaveDefaultValue(IQuataBex cmd, string prop, PropertyInfo property, string variable, string type)
    {
      if (property.PropertyType.FullName != type)
        SimpleLogger.WriteLine($" {cmd.VWMP + prop} : has wrong type. Expected : {type}");
      if (cmd.Contains(variable))
        property.SetValue(Properties, cmd.Get(variable), null);
    }

    /// <summary>
    /// Mirror of SaveLastParameter: settings values go into the command under the same name or, for
    /// the five fallback names, into the other variable.
    /// </summary>
    public static void RestoreLastParameter(IQuataBex cmd, string VWMP, ViewModel_VWMP_Base viewModelBase)
    {
      if (cmd == null || VWMP == null || viewModelBase == null)
        return;
      var props = viewModelBase.ValidPropertiesList;
      if (props == null)
        return;
      SetupLogger();
      foreach (var prop in props)
      {
        try
        {
          var property = Properties.GetType().GetProperty(VWMP + prop);
          if (property == null)
            CheckIfExistsInDataDictionary(cmd, VWMP, prop);
          else if (cmd.Contains(prop) && cmd.Get(prop) != null)
          {
            // The command entry must already exist with the property's exact type before it is
            // overwritten, so this path keeps the entry's type.
            if (property.PropertyType != cmd.Get(prop).GetType())
              SimpleLogger.WriteLine($" {VWMP + prop} : has wrong type, type in data dictionary {cmd.Get(prop).GetType()}, type in settings {property.PropertyType}");
            else
              SetDefaultValueByType(cmd, prop, property);
          }
          else
          {
            switch (prop)
            {
              case "THICKNESS":
                SetDefaultValueDouble(cmd, prop, property, "ActlThickness");
                break;
              case "PITCH":
                SetDefaultValueDouble(cmd, prop, property, "TheoPitch");
                break;
              case "DIAMETER":
                SetDefaultValueDouble(cmd, prop, property, "TheoDiameter");
                break;
              case "DIAMETER2":
                SetDefaultValueDouble(cmd, prop, property, "TheoTopDiameter");
                break;
              case "LENGTH":
                SetDefaultValueDouble(cmd, prop, property, "TheoLength");
                break;
              default:
                SimpleLogger.WriteLine($" {VWMP + prop} : not in properties : {prop}");
                break;
            }
          }
        }
        catch (Exception) { }
      }
    }

    /// <summary>
    /// Logging only, for a prefixed name with no settings property: it reports the command's type
    /// for that name, or double for the five fallback names.
    /// </summary>
    private static void CheckIfExistsInDataDictionary(IQuataBex cmd, string VWMP, string prop)
    {
      if (cmd.Contains(prop))
      {
        if (cmd.Get(prop) == null)
          SimpleLogger.WriteLine($" {VWMP + prop} : missing, unknown type");
        else
          SimpleLogger.WriteLine($" {VWMP + prop} : missing, type {cmd.Get(prop).GetType().FullName}");
      }
      else
      {
        switch (prop)
        {
          case "THICKNESS":
            SimpleLogger.WriteLine($" {VWMP + prop} : missing, type {"double"}");
            break;
          case "PITCH":
            SimpleLogger.WriteLine($" {VWMP + prop} : missing, type {"double"}");
            break;
          case "DIAMETER":
            SimpleLogger.WriteLine($" {VWMP + prop} : missing, type {"double"}");
            break;
          case "DIAMETER2":
            SimpleLogger.WriteLine($" {VWMP + prop} : missing, type {"double"}");
            break;
          case "LENGTH":
            SimpleLogger.WriteLine($" {VWMP + prop} : missing, type {"double"}");
            break;
          default:
            SimpleLogger.WriteLine($" {VWMP + prop} : missing");
            break;
        }
      }
    }

    /// <summary>
    /// Unboxes the settings value by the property's type name, so the command gets a typed double,
    /// string, int or bool; any other type is logged and the command is left unchanged.
    /// </summary>
    private static void SetDefaultValueByType(IQuataBex cmd, string prop, PropertyInfo property)
    {
      var type = property.PropertyType.FullName;
      switch (type)
      {
        case "System.Double":
          var d = (double)property.GetValue(Properties, null);
          cmd.Set(prop, d);
          break;
        case "System.String":
          var s = (string)property.GetValue(Properties, null);
          cmd.Set(prop, s);
          break;
        case "System.Int32":
          var i = (int)property.GetValue(Properties, null);
          cmd.Set(prop, i);
          break;
        case "System.Boolean":
          var b = (bool)property.GetValue(Properties, null);
          cmd.Set(prop, b);
          break;
        default:
          SimpleLogger.WriteLine($"Unsupported type: {property.PropertyType.FullName}");
          break;
      }
    }

    /// <summary>
    /// Writes to the other variable only when the command already contains it, so no new variable
    /// is added; a property that is not a double stops before its value is read.
    /// </summary>
    private static void SetDefaultValueDouble(IQuataBex cmd, string prop, PropertyInfo property, string variable)
    {
      if (property.PropertyType.FullName != "System.Double" )
      {
        SimpleLogger.WriteLine($" {cmd.VWMP + prop} : wrong type. Expected double");
        return;
      }

      var d = (double)property.GetValue(Properties, null);
      if (cmd.Contains(variable))
        cmd.Set(variable, d);
    }
  }
}
