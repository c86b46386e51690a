using System;
using System.Collections.Generic;
using CytaVik.PCDMIS;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.QuataBex {
	/// <summary>
	/// Collects feature IDs found by walking backwards from the current command, including features
	/// inside DALSARIX commands.
	/// </summary>
	public class FeatureListFromPP {
		public FeatureListFromPP(ICommandManager CommandManager, List<Guid> Guids) {
			this.CommandManager = CommandManager;
			this.Guids = Guids;
		}

		private ICommandManager CommandManager { get; set; }
		private List<string> FeatureList { get; set; }
		private List<Guid> Guids { get; set; }

		public List<string> Get(bool includeCurrentCommand) {
			// A fresh list on every call, so repeated calls don't accumulate.
			FeatureList = new List<string>();
			IPartProgramManager pManager = CommandManager.PartProgramManager;
			pManager.FindCommandBack(OnFindCommand, pManager.CurrentCommand, includeCurrentCommand);
			return FeatureList;
		}

		private bool OnFindCommand(IToolkitCommand i_foundCmd) {

			if (i_foundCmd == null) {
				return false;
			}

			if (string.IsNullOrEmpty(i_foundCmd.ID)) {
				return true;
			}

			IPCDMISCommandManager PCDMISCommandManager = CommandManager as IPCDMISCommandManager;
			IToolkitCommand topCommand = null;
			if (PCDMISCommandManager != null) {
				topCommand = PCDMISCommandManager.GetTopCommand(i_foundCmd);
			}
			if (topCommand == null) {
				topCommand = CommandManager.GetCommand(i_foundCmd.ID);
			}

			DescendableCommandTypes PCDMISType;
			// For a DALSARIX command each inner feature is listed as "ID.ITEM[innerID]", e.g.
			// "T1.ITEM[F2]".
			if (topCommand is QuataBex) {
				foreach (IToolkitCommand cmd in (topCommand as QuataBex).GetInternalCommands(true)) {
					if (cmd is IFeature) {
						FeatureList.Add(string.Format("{0}.ITEM[{1}]", topCommand.ID, cmd.ID));
					}
				}
			}
			else {
				// A command passes as a feature only if FeatureUtils.IsFeature accepts it.
				if (FeatureUtils.IsFeature(topCommand, CommandManager, topCommand.CreationGUID, out PCDMISType)) {
					// found a feature, to be added to the list
					FeatureList.Add(topCommand.ID);
					return true;
				}

				// not found a feature, add command and subCommand to the list
				if (DictionaryHelper.HasInternalCommands(topCommand)) {
					// found a command, subcommands to be added
					string cmdId = string.Format("{0}.ITEM[{0}]", topCommand.ID);
					// A non-feature with internal commands is listed once, using its own ID inside
					// the brackets too, e.g. "C5.ITEM[C5]".
					FeatureList.Add(cmdId);
					return true;
				}
			}
			return true;
		}
	}
}
