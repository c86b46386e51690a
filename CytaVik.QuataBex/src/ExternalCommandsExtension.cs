using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Managers;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Class that provides the ESF_RESET command extensions
    /// </summary>
    public static class ExternalCommandsExtension
    {
        /// <summary>
        /// Get the external tool kit commands associated with the QuataBex
        /// </summary>
        /// <returns></returns>
        public static List<IToolkitCommand> ResetExternalCommands(this QuataBex cmd)
        {
            IToolkitCommand tkCmd = null;
            // Returns the cached command when the stored ID matches the last one looked up,
            // avoiding a second lookup.
            Func<string, IToolkitCommand> GetToolkitCommand = (key) =>
             {
                 // A missing key gives null, and null is added to the list as it stands.
                 string toolkitCommandID = cmd.Get<string>(key);
                 if (toolkitCommandID == null) return null;
                 if (tkCmd != null && toolkitCommandID == tkCmd.ID) return tkCmd;
                 //Reset Dimension cannot be executed until PC-DMIS restart.  If PC-DMIS restart is performed, the previous command is lost
                 if (cmd.CommandManager.PartProgramManager.LastCommand == null) return null;
                 return cmd.GetToolkitCommandFromID(toolkitCommandID);
             };

            List<IToolkitCommand> toolkitCommands = new List<IToolkitCommand>();
            // RMEASTYPE 1 gives one command; 2 gives three, one per X, Y and Z key; any other
            // value gives an empty list.
            int type = cmd.Get<int>("RMEASTYPE");
            if (type == 1)
            {
                tkCmd = GetToolkitCommand("RELATIVEMEASUREFEATURE");
                toolkitCommands.Add(tkCmd);
            }
            else if (type == 2)
            {
                for (int j = 0; j < 3; j++)
                {
                    string keyDimensionID = cmd.RelativeMeasurementKeysXYZ[j];
                    tkCmd = GetToolkitCommand(keyDimensionID);
                    toolkitCommands.Add(tkCmd);

                }
            }
            return toolkitCommands;            
        }
      




    }
}
