/*
 * Loads, saves and edits application-wide defaults for QuataBex commands, persisted as XML under
 * AppSettingsFilename. LoadAppSettings reads the file only while QuataBex.IsConfigAlreadyLoaded is
 * false, then pushes values into static switches and, unless excluded, into the command's
 * NamingRule. SaveAppSettings copies those values back, writes the file and calls LoadAppSettings
 * again. The static current_Use2018NamingConvention carries the naming-convention value between
 * these calls, so a save can tell that it changed and, when called from the editor, warn and close
 * the command's dialog.
 */
using System;
using System.Windows;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.QuataBex.UserControls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex
{
    public static class AppSettingsExtension
    {
        /// <summary>
        /// Naming-convention value seen by the last load or save, as an int; -1 until
        /// LoadAppSettings first runs.
        /// </summary>
        private static int current_Use2018NamingConvention = -1;

        /// <summary>
        /// Both values are reset together when either is zero: a size of 3 with a length of 0
        /// becomes size 1 and length 10.
        /// </summary>
        private static void AdjustPointArrowDefaults(this QuataBex cmd)
        {
            if (cmd.AppDefaults.DrawingPointSize == 0 || cmd.AppDefaults.DrawingArrowLength == 0)
            {
                cmd.AppDefaults.DrawingPointSize = 1;
                cmd.AppDefaults.DrawingArrowLength = 10;
            }
        }

        public static void LoadAppSettings(this QuataBex cmd, bool excludeNamingRules = false)
        {
            #region AppDefaults
            if (QuataBex.IsConfigAlreadyLoaded == false)
            {
                cmd.AppDefaults = XmlPersistence<AppSettings>.Read(cmd.AppSettingsFilename, null);
                // The flag follows IsCurrentSettingsValid, so a read that leaves the settings
                // invalid is repeated on the next call.
                QuataBex.IsConfigAlreadyLoaded = cmd.IsCurrentSettingsValid;
                AdjustPointArrowDefaults(cmd);
            }

            // These statics are refreshed on every call, even when the file is not read again.
            QuataBex.DualArmExecution = cmd.AppDefaults.DualArmExecution;
            DefaultParametersViewModels.DoLogging = cmd.AppDefaults.LoggingDefaultParametersViewModels;
            #endregion

            if (excludeNamingRules == false)
            {
                cmd.NamingRule.Type = cmd.AppDefaults.NamingRuleType;
                cmd.NamingRule.MeasurementType = cmd.AppDefaults.NamingRuleMeasurementType;
                cmd.NamingRule.AssemblyID = cmd.AppDefaults.NamingRuleAssemblyID;
                cmd.NamingRule.AlignmentType = cmd.AppDefaults.NamingRuleAlignmentType;
                cmd.NamingRule.AreaCode = cmd.AppDefaults.NamingRuleAreaCode;
                cmd.NamingRule.Prefix = cmd.AppDefaults.NamingRulePrefixId;
                cmd.NamingRule.Postfix = cmd.AppDefaults.NamingRulePostfixId;
            }

            // Recorded so that SaveAppSettings can compare the next saved value against it.
            current_Use2018NamingConvention = Convert.ToInt32(cmd.AppDefaults.Use2018NamingConvention);
        }

        public static void SaveAppSettings(this QuataBex cmd, bool excludeNamingRules = false, bool checkCloseDialog = false)
        {
            cmd.AppDefaults.DualArmExecution = QuataBex.DualArmExecution;

            if (excludeNamingRules == false)
            {
                cmd.AppDefaults.NamingRuleType = cmd.NamingRule.Type;
                cmd.AppDefaults.NamingRuleMeasurementType = cmd.NamingRule.MeasurementType;
                cmd.AppDefaults.NamingRuleAssemblyID = cmd.NamingRule.AssemblyID;
                cmd.AppDefaults.NamingRuleAlignmentType = cmd.NamingRule.AlignmentType;
                cmd.AppDefaults.NamingRuleAreaCode = cmd.NamingRule.AreaCode;
                cmd.AppDefaults.NamingRulePrefixId = cmd.NamingRule.Prefix;
                cmd.AppDefaults.NamingRulePostfixId = cmd.NamingRule.Postfix;
            }

            if (cmd.VWMP != null)
            {
                cmd.DefaultMP = cmd.VWMP;
            }

            bool showWarning = false;
            // This comparison must come before LoadAppSettings below, because that call overwrites
            // current_Use2018NamingConvention with the value just saved.
            if (Convert.ToInt32(cmd.AppDefaults.Use2018NamingConvention) != current_Use2018NamingConvention)
            {
                current_Use2018NamingConvention = Convert.ToInt32(cmd.AppDefaults.Use2018NamingConvention);
                showWarning = true;
            }

            // Current Defaults version
            cmd.AppDefaults.Version = 7;
            XmlPersistence<AppSettings>.Write(cmd.AppSettingsFilename, cmd.AppDefaults);
            // When IsConfigAlreadyLoaded is already true, this does not reread the file; it
            // re-applies the statics and naming rules and records the new naming-convention value.
            LoadAppSettings(cmd, excludeNamingRules);

            // The warning and the closing of the command's dialog happen only when the naming
            // convention changed and the caller asked for the check, as AppSettingsEditor does.
            if (checkCloseDialog && showWarning)
            {
                ShowCloseWarning();
                if (cmd != null && cmd.VWDialog != null)
                {
                    cmd.VWDialog.CloseDialog();
                }
            }
        }

        /// <summary>
        /// The WPF message box is named in this method only, so that SaveAppSettings also loads
        /// where WPF does not run; the warning shows only from the settings editor.
        /// </summary>
        private static void ShowCloseWarning()
        {
            MessageBox.Show(global::QuataBex.Properties.AppRes.ESFDialogCloseWarning, global::QuataBex.Properties.AppRes.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void AppSettingsEditor(this QuataBex cmd)
        {
            PropertyGrid.AppSettingsPropertyGridViewModel vm = new PropertyGrid.AppSettingsPropertyGridViewModel(cmd);
            var w = new UserControls.AppSettingsEditor();

            w.DataContext = vm;
            w.Topmost = true;
            w.ShowDialog();
            // Settings are saved, naming rules included, only when the dialog closes with a true
            // DialogResult; a false or null result saves nothing.
            bool? closeResult = w.DialogResult;
            if (closeResult == true)
            {
                cmd.SaveAppSettings(false, true);
            }
        }
    }
}
