/*
 * Finds the highest UsedCounter among QuataBex commands in the whole part program that were
 * created with one of the given GUIDs and share the given VWMP value. Get resets _CounterMax to
 * zero and runs a forward search from the first command, including that command. OnFindCommand
 * raises _CounterMax on each match and always returns true, so every command is visited. With no
 * match, or only counters of zero or below, Get returns 0.
 */
using System.Collections.Generic;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.QuataBex
{
    public class MaxUsedCounter
    {
        private ICommandManager _CmdMgr;
        private List<System.Guid> _guids;
        private string _VWMP;
        private int _CounterMax;

        public MaxUsedCounter(List<System.Guid> guids, string VWMP, ICommandManager CmdMgr)
        {
            _guids = guids;
            _VWMP = VWMP;
            _CmdMgr = CmdMgr;
        }

        public int Get()
        {
            _CounterMax = 0;

            IPartProgramManager ppMgr = _CmdMgr.PartProgramManager;
            ppMgr.FindCommandForward(OnFindCommand, ppMgr.FirstCommand, true);

            return _CounterMax;
        }

        private bool OnFindCommand(IToolkitCommand i_foundCmd)
        {
            IPCDMISCommandManager pMgr = _CmdMgr as IPCDMISCommandManager;
            IToolkitCommand foundCmd = null;

            if (pMgr != null)
                foundCmd = pMgr.GetTopCommand(i_foundCmd);
            if (foundCmd == null)
                foundCmd = _CmdMgr.GetCommand(i_foundCmd.ID);

            var theGUID = foundCmd.CreationGUID;
            if (_guids.Contains(theGUID))
            {
                // Assumes every command with a listed GUID is a QuataBex; otherwise cmd is
                // null.
                var cmd = foundCmd as QuataBex;
                if (cmd.VWMP == _VWMP && cmd.UsedCounter > _CounterMax)
                    _CounterMax = cmd.UsedCounter;
            }

            return true;
        }
    }
}
