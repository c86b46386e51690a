/*
 * Collects the IDs of QuataBex commands that come before the current command, were created with
 * one of the given GUIDs and carry a slice-CAD setting. Get resets the shared _stopOnFirst flag
 * and _featureList, then passes OnFindCommand to the part program manager's backward search, which
 * calls it for each command it meets. OnFindCommand resolves each command through GetCommand and
 * appends the ID of each match, so the list runs from nearest to farthest. The callback returns
 * false after a match only when stopOnFirst is true, which ends the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.PartProgram;
using CytaVik.Toolkit.Command;

namespace CytaVik.QuataBex
{
    public class FeatureListWithSliceCAD
    {
        private bool _stopOnFirst = false; // Need to go through the entire list of commands.
        private List<string> _featureList;

        public FeatureListWithSliceCAD(ICommandManager cmdMgr, List<System.Guid> guids)
        {
            CommandManager = cmdMgr;
            GUIDs = guids;
        }

        public FeatureListWithSliceCAD(ICommandManager cmdMgr, params System.Guid[] guids)
        {
            CommandManager = cmdMgr;
            GUIDs = guids.ToList<System.Guid>();
        }

        private ICommandManager CommandManager { get; set; }
        private List<System.Guid> GUIDs { get; set; }

        public List<string> Get(bool includeCurrentCommand, bool stopOnFirst = false)
        {
            _stopOnFirst = stopOnFirst;
            _featureList = new List<string>();

            IPartProgramManager ppMgr = CommandManager.PartProgramManager;
            ppMgr.FindCommandBack(OnFindCommand, ppMgr.CurrentCommand, includeCurrentCommand);

            return _featureList;
        }

        /// <summary>
        /// Prefers the top command from a PC-DMIS command manager; if the manager is not one, or it
        /// returns null, the command is looked up again by its ID.
        /// </summary>
        private IToolkitCommand GetCommand(IToolkitCommand i_foundCmd)
        {
            IPCDMISCommandManager pMgr = CommandManager as IPCDMISCommandManager;
            IToolkitCommand foundCmd = null;

            if (pMgr != null)
                foundCmd = pMgr.GetTopCommand(i_foundCmd);
            if (foundCmd == null)
                foundCmd = CommandManager.GetCommand(i_foundCmd.ID);

            return foundCmd;
        }

        private bool OnFindCommand(IToolkitCommand i_foundCmd)
        {
            // Commands without an ID are skipped and the backward search continues.
            if (i_foundCmd == null || String.IsNullOrEmpty(i_foundCmd.ID))
                return true;

            IToolkitCommand foundCmd = GetCommand(i_foundCmd);

            if (GUIDs.Contains(foundCmd.CreationGUID) && foundCmd is QuataBex)
            {
                var theCmd = foundCmd as QuataBex;

                if (foundCmd.Contains("SliceCAD_ID"))
                {
                    if (foundCmd.Contains("SliceCADInWorkplane")
                        || theCmd.CADSelectionManager.ValidSliceCAD())
                    {
                        _featureList.Add(foundCmd.ID);

                        return !_stopOnFirst;
                    }
                }
            }

            return true;
        }
    }
}
