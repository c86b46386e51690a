/*
 * Three static yes/no checks: a module license through the part program's permission manager, and
 * two flag values read from HKLM registry paths. Every exception inside their try blocks is traced
 * and turned into false. Missing registry keys or values also give false, so callers only ever see
 * true on a positive answer.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;

namespace CytaVik.QuataBex
{
    public static class RuntimeLicense
    {
        /// <summary>
        /// Gives false when iCmdMgr or its PermissionManager is null, or when the permission query
        /// throws.
        /// </summary>
        public static bool CheckLicense(this CytaVik.Toolkit.Command.ICommandManager iCmdMgr,
                                        CytaVik.Toolkit.Permission.TKModuleType tkModuleType,
                                        Guid staticCreationGuid)
        {
            bool validLicense = false;
            if (iCmdMgr != null)
            {
                var pManager = iCmdMgr.PartProgramManager.PermissionManager;
                if (pManager != null)
                {
                    try
                    {
                        // Asks the permission manager whether this module type and creation GUID
                        // are licensed.
                        validLicense = pManager.IsValidTypeObject(tkModuleType, staticCreationGuid);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(string.Format( "CheckLicense for {0} raised an exception",
                                                        tkModuleType.ToString()));
                        Trace.WriteLine(e);
                        validLicense = false;
                    }
                }
            }
            return validLicense;
        }
    }

    public static class RegistryHelper
    {
        /// <summary>
        /// Walks Software\WOW6432Node\Hexagon\PC-DMIS and then a version-named subkey one level at
        /// a time; any missing level gives false.
        /// </summary>
        public static bool CheckRegistry(string keyName)
        {
            bool regKeyPresent = false;
            try
            {
                RegistryKey tmp1;
                tmp1 = Registry.LocalMachine.OpenSubKey("Software");
                if (tmp1 != null)
                {
                    tmp1 = tmp1.OpenSubKey("WOW6432Node");
                    if (tmp1 != null)
                    {
                        tmp1 = tmp1.OpenSubKey("Hexagon");
                        if (tmp1 != null)
                        {
                            tmp1 = tmp1.OpenSubKey("PC-DMIS");
                            if (tmp1 != null)
                            {
                                tmp1 = tmp1.OpenSubKey("2026.1");
                                if (tmp1 != null)
                                {
                                    // A missing value reads as "FALSE". A non-string value makes
                                    // the cast throw, which the catch turns into false.
                                    string temp = (string)tmp1.GetValue(keyName, "FALSE");
                                    // Any casing of "true" counts; every other text, including
                                    // "1", gives false.
                                    if (temp.ToUpper() == "TRUE") { regKeyPresent = true; }
                                    else                          { regKeyPresent = false; }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("CheckRegistryLicense for {0} failed", keyName));
                Trace.WriteLine(e);
                regKeyPresent = false;
            }
            return regKeyPresent;
        }
    }


    public static class RuntimeRegistry
    {
        /// <summary>
        /// Reads option under HKLM\Software\WAI\PC-DMIS\DALSARIX. The text "1", or anything
        /// bool.TryParse reads as true, gives true.
        /// </summary>
        public static bool CheckRegistry(string option)
        {
            bool regKeyPresent = false;
            try
            {
                RegistryKey softWareTerm;
                RegistryKey dalsarixTerm;
                softWareTerm = Registry.LocalMachine.OpenSubKey("Software");
                if (softWareTerm != null)
                {
                    softWareTerm = softWareTerm.OpenSubKey("WAI");
                    if (softWareTerm != null)
                    {
                        softWareTerm = softWareTerm.OpenSubKey("PC-DMIS");
                        if (softWareTerm != null)
                        {
                            dalsarixTerm = softWareTerm.OpenSubKey("DALSARIX");
                            if (dalsarixTerm != null)
                            {
                                // A non-string value makes the cast throw, which the catch turns
                                // into false.
                                string temp = (string)dalsarixTerm.GetValue(option, "FALSE");
                                // For example, "1", "true" and " True " give true, while "0",
                                // "yes" and "FALSE" give false.
                                if (temp == "1")
                                    regKeyPresent = true;
                                else if (Boolean.TryParse(temp, out regKeyPresent) == false)
                                    regKeyPresent = false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("CheckRegistryLicense for {0} failed", option));
                Trace.WriteLine(e);
                regKeyPresent = false;
            }
            return regKeyPresent;
        }
    }
}
