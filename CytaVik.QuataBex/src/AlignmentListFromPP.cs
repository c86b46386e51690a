/*
 * Collects the IDs of alignment commands by running a backward search over the part program. Get
 * starts a new list and passes OnFindCommand to the part program manager's FindCommandBack as a
 * callback. The callback's return value tells the search whether to keep going. The callback maps
 * each visited command to its top-level command, so the list holds top-level IDs in the order the
 * search reaches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.PCDMIS;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.QuataBex {
	public class AlignmentListFromPP {
		public AlignmentListFromPP(ICommandManager CommandManager, List<Guid> Guids) {
			this.CommandManager = CommandManager;
			this.Guids = Guids;
		}

		private ICommandManager CommandManager { get; set; }
		private List<string> AlignmentList { get; set; }
		private List<Guid> Guids { get; set; }

		public List<string> Get(bool includeCurrentCommand) {
			// A new list on each call, so repeated calls don't pile up IDs from earlier searches.
			AlignmentList = new List<string>();
			IPartProgramManager pManager = CommandManager.PartProgramManager;
			pManager.FindCommandBack(OnFindCommand, pManager.CurrentCommand, includeCurrentCommand);
			return AlignmentList;
		}

		private bool OnFindCommand(IToolkitCommand i_foundCmd) {

			// Returning false ends the search at a null command, while a command with no ID
			// returns true so the walk continues past it.
			if (i_foundCmd == null) {
				return false;
			}

			if (string.IsNullOrEmpty(i_foundCmd.ID)) {
				return true;
			}

			// The top command comes from GetTopCommand when the manager implements
			// IPCDMISCommandManager, and otherwise from a lookup by the found command's ID.
			IPCDMISCommandManager PCDMISCommandManager = CommandManager as IPCDMISCommandManager;
			IToolkitCommand topCommand = null;
			if (PCDMISCommandManager != null) {
				topCommand = PCDMISCommandManager.GetTopCommand(i_foundCmd);
			}
			if (topCommand == null) {
				topCommand = CommandManager.GetCommand(i_foundCmd.ID);
			}

			DescendableCommandTypes PCDMISType;
			try {
				if (i_foundCmd.Contains("PCDMISType")) {
					PCDMISType = (DescendableCommandTypes)i_foundCmd.Get("PCDMISType");
				}
				else {
					PCDMISType = default(DescendableCommandTypes);
				}
			}
			catch (Exception) {
				PCDMISType = default(DescendableCommandTypes); // not found
			}

			if (PCDMISType == DescendableCommandTypes.ALIGNMENT) {
				// found an alignment, to be added to the list
				AlignmentList.Add(topCommand.ID);
				return true;
			}

			return true;
		}
	}
}
