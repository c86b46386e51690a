/*
 * Each run stores the delegate and the excluded command in properties, then hands OnFindCommandID
 * to the part program manager's forward search. The callback maps each visited command to its
 * top-level command. For those whose creation GUID is in Guids and that are not the excluded one,
 * it calls the delegate.
 */
using System;
using System.Collections.Generic;
using CytaVik.PCDMIS;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Runs a delegate over the DALSARIX commands in the part program whose GUID is in Guids.
	/// </summary>
	public class IterateToolkitCommands
	{
		public IterateToolkitCommands(List<Guid> guids, ICommandManager cmdMgr) {
			Guids = guids;
			CmdMgr = cmdMgr;
		}

		private ICommandManager CmdMgr { get; set; }
		private List<Guid> Guids { get; set; }
		private QuataBex CmdExclude { get; set; }
        public DoItDelegate DoIt { get; set; }

        // Do all the commands after the current command
        public void Do(DoItDelegate doIt)
		{
			DoIt = doIt;
			// CmdExclude is reset so that a value left by an earlier DoAll does not skip a command
			// here.
			CmdExclude = null;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			pManager.FindCommandForward(OnFindCommandID, pManager.CurrentCommand, false);
		}
		// Do all the commands
		public void DoAll(DoItDelegate doIt, QuataBex cmdExclude)
		{
			DoIt = doIt;
			CmdExclude = cmdExclude;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			pManager.FindCommandForward(OnFindCommandID, pManager.FirstCommand, true);
		}
		private IToolkitCommand FoundCmd(IToolkitCommand i_foundCmd)
		{
			IPCDMISCommandManager PCDMISCommandManager = CmdMgr as IPCDMISCommandManager;
			IToolkitCommand topCommand = null;
			if (PCDMISCommandManager != null)
			{
				topCommand = PCDMISCommandManager.GetTopCommand(i_foundCmd);
			}
			if (topCommand == null)
			{
				topCommand = CmdMgr.GetCommand(i_foundCmd.ID);
			}
			return topCommand;
		}

		private bool OnFindCommandID(IToolkitCommand i_foundCmd)
		{
			IToolkitCommand topCommand = FoundCmd(i_foundCmd);
			Guid guid = topCommand.CreationGUID;
			if (Guids.Contains(guid))
			{
				QuataBex vc = topCommand as QuataBex;
				if (vc != CmdExclude)
				{
					// Only false from the delegate ends the search. True keeps it going to the
					// next command.
					if (DoIt(vc) == false) {
						return false;
					}
				}
			}
			return true;
		}

        public delegate bool DoItDelegate(QuataBex cmd);
	}
}
