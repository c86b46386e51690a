/*
 * Clears a QuataBex command's seven command and datatype collections, then refills them from an
 * XML measurement-principle file named by its "VWMP" value, looked up in a MeasurementPrinciples
 * folder beside the executing assembly. A missing folder, an unset value or an absent file each
 * throws before the file is read.
 */
using System;
using System.IO;
using System.Reflection;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex {
    public class VWXML : IInit {
        public void Init(QuataBex cmd) {
            // Clearing runs before any check, so a throw below leaves every collection empty.
            cmd.InternalDatatypes.Clear();
            cmd.ExecutionCommands.Clear();
            cmd.CADSelectionCommands.Clear();
            cmd.CADSelectionAutomationCommands.Clear();
            cmd.CADSelectionAutomationUpdateCommands.Clear();
            cmd.DefineVersionUpdateCommands.Clear();
            cmd.DefineDrawCommandsInDialog.Clear();
            string version = cmd.Get<string>("VWMP");
            string asmDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MeasurementPrinciples";
            if (!Directory.Exists(asmDir))
                throw new Exception("Directory for Measurement principles does not exist: " + asmDir);
            if (version == null)
                throw new Exception("Measurement principle isn't set");
            // For version "A" this gives "<asmDir>\A.xml", with a literal backslash separator.
            string vwmpPath = asmDir + "\\" + version + ".xml";
            if (!File.Exists(vwmpPath))
                throw new Exception(string.Format(@"Measurement principle cannot be found: {0} ({1})", version, vwmpPath));

            XmlSerializationList list = new XmlSerializationList();
            list.ReadFromXml(vwmpPath);
            list.Add(cmd);
        }

    }
}
