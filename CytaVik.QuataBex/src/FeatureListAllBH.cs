using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.PCDMIS;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Returns a list of the current feature and any previous Vision {} Blackhole features below it in the part program. fixes TIrpt #210908005
    /// </summary>
    public class FeatureListAllBH
    {
        private bool _stopOnFirst;
        private List<string> _featureList;

        /// <summary>
        /// Instantiates an object of type FeatureListAllBH
        /// </summary>
        /// <param name="cmdMgr">The current command manager</param>
        /// <param name="guids">The Guids of commands to use as filters.</param>
        public FeatureListAllBH(ICommandManager cmdMgr, List<Guid> guids)
        {
            this.CommandManager = cmdMgr;
            this.GUIDs = guids;
        }
        /// <summary>
        /// Instantiates an object of type FeatureListAllBH
        /// </summary>
        /// <param name="cmdMgr">The current command manager</param>
        /// <param name="guids">The Guids of commands to use as filters.</param>
        public FeatureListAllBH(ICommandManager cmdMgr, params Guid[] guids)
        {
            this.CommandManager = cmdMgr;
            // With no guids passed, nothing can match and Get always returns an empty list.
            this.GUIDs = guids.ToList();
        }
        /// <summary>
        /// Gets the command manager from the current state of this object.
        /// </summary>
        private ICommandManager CommandManager { get; set; }
        /// <summary>
        /// Gets the GUIDS from the current state of this object
        /// </summary>
        private List<Guid> GUIDs { get; set; }
        /// <summary>
        /// Returns a string list of all the features.
        /// </summary>
        /// <param name="includeCurrentCommand">Whether or not the feature beginning with
        /// the current command is added to the list.</param>
        public List<string> Get(bool includeCurrentCommand, bool stopOnFirst = false)
        {
            // Each call discards the previous result and stop setting.
            _stopOnFirst = stopOnFirst;
            _featureList = new List<string>();
            IPartProgramManager partManager = CommandManager.PartProgramManager;
            // Walks backward from the current command. The callback's return value decides whether
            // the walk goes on.
            partManager.FindCommandBack(OnFindCommand, partManager.CurrentCommand, includeCurrentCommand);
            return _featureList;
        }
        /// <summary>
        /// PCD version of GetCommand. Mimics defines.
        /// </summary>
        /// <param name="i_foundCmd">The command to determine the top container command.</param>
        /// <returns>Top-most container command, or input command if there is none.</returns>
        IToolkitCommand GetCommand(IToolkitCommand i_foundCmd)
        {
            // Top-command lookup applies only to a PCD-MIS command manager. Otherwise the command
            // is looked up by its ID.
            IPCDMISCommandManager cmdMgr = CommandManager as IPCDMISCommandManager;
            IToolkitCommand retCmd = null;
            // Check for defines
            if (cmdMgr != null)
                retCmd = cmdMgr.GetTopCommand(i_foundCmd);
            // Fall back to block scope
            if (retCmd == null)
                retCmd = CommandManager.GetCommand(i_foundCmd.ID);

            return retCmd;
        }
        /// <summary>
        /// Internal. Determines if the input command is to be filtered by the input guids
        /// as well as if it is a vision feature.
        /// </summary>
        private bool OnFindCommand(IToolkitCommand i_foundCmd)
        {
            // A null command or empty ID is skipped and the walk goes on.
            if (i_foundCmd == null || String.IsNullOrEmpty(i_foundCmd.ID))
                return true;

            var actualCmd = GetCommand(i_foundCmd);

            // The filter is applied to the top-level command, not the found one. It must match a
            // guid, be a QuataBex and have VWMP equal to "VWBH".
            if (GUIDs.Contains(actualCmd.CreationGUID) && actualCmd is QuataBex &&
                (actualCmd as QuataBex).Get<string>("VWMP") == "VWBH")
            {
                _featureList.Add(actualCmd.ID);
                // Returning false ends the walk after the first match when stopOnFirst is set.
                return !_stopOnFirst;
            }
            return true;

        }
    }
}
