/*
 * Each public query stores its criteria in private properties and resets Cmd or clears a result
 * list. It then hands an OnFind callback to the part program manager's forward or backward search.
 * Every callback first maps the visited command to its top-level command through FoundCmd. The
 * QuataBex callbacks then filter by creation GUID, by CmdExclude, and by ID, PastePreviousID or a
 * CounterName equal to Parameter. A callback returns false to stop at the first hit or true to
 * keep going, and results come back through Cmd, CounterMax, CmdList, CopNames or MeshNames.
 */
using System;
using System.Collections.Generic;
using CytaVik.PCDMIS;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Searches the part program for DALSARIX commands whose creation GUID is in Guids, by ID,
	/// paste-previous ID or counter. The search state is held in fields, so an instance must not
	/// run two searches at once.
	/// </summary>
	public class FindPP_DALSARIX
	{
		public FindPP_DALSARIX(List<Guid> guids, string parameter, ICommandManager cmdMgr) {
			Guids = guids;
			Parameter = parameter;
			CmdMgr = cmdMgr;

			CmdList = new List<QuataBex>();
			CopNames = new List<string>();
			MeshNames = new List<string>();
			MeshSelectable = false;
		}

		
		private ICommandManager CmdMgr { get; set; }
		private List<Guid> Guids { get; set; }
		private string Parameter { get; set; }
		private ESearchCounter SearchCounter { get; set; }
		private string ID { get; set; }
		private int Counter { get; set; }
		private int CounterMax  { get; set; }
		private string PastePreviousID { get; set; }
		private QuataBex CmdExclude { get; set; }

		public QuataBex Cmd { get; private set; }
		public List<QuataBex> CmdList { get; private set; }
		public List<string> CopNames { get; private set; }
		public List<string> MeshNames { get; private set; }
		private bool MeshSelectable { get; set; }

		public bool IsUsed(string ID, QuataBex cmdExclude = null) {
			this.ID = ID;
			CmdExclude = cmdExclude;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			Cmd = null;
			pManager.FindCommandForward(OnFindCommandID, pManager.FirstCommand, true);
			return Cmd != null;
		}
		public bool IsUsedBeforeCurrent(string ID, QuataBex cmdExclude = null)
		{
			this.ID = ID;
			CmdExclude = cmdExclude;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			Cmd = null;
			pManager.FindCommandBack(OnFindCommandID, pManager.CurrentCommand, false);
			return Cmd != null;
		}
		public bool IsPastePreviousBeforeCurrent(string ID, string pastePreviousID, QuataBex cmdExclude = null)
		{
			this.ID = ID;
			PastePreviousID = pastePreviousID;
			CmdExclude = cmdExclude;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			Cmd = null;
			// The callback compares the ID argument with each candidate's PastePreviousID
			// property, not its ID.
			pManager.FindCommandBack(OnFindCommandPastePreviousID, pManager.CurrentCommand, false);
			return Cmd != null;
		}
		public int FindMaxUsedCounter()
		{
			// Starting from 0 means a program with no matching commands returns 0, and only
			// positive UsedCounter values can raise it. For example, UsedCounter values 3, 7 and 5
			// give 7.
			CounterMax = 0;
			CmdExclude = null;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			Cmd = null;
			// OnFindCommandCounter reads SearchCounter for each command, so it must be set before
			// the search starts.
			SearchCounter = ESearchCounter.MaxUsedCounter;
			pManager.FindCommandForward(OnFindCommandCounter, pManager.FirstCommand, true);
			return CounterMax;
		}
		private enum ESearchCounter
		{
			Counter,
			MaxUsedCounter,
			CounterRange
		}
		public List<string> GetAllCopNames()
		{
			// CopNames is the same list object on every call, so a list returned earlier is
			// emptied and refilled here.
			CopNames.Clear();
			CmdExclude = null;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			Cmd = null;
			pManager.FindCommandBack(OnFindCops, pManager.CurrentCommand, true);
			// Reverse inverts the order in which the backward search added the names.
			CopNames.Reverse();
			return CopNames;
		}
		public List <string> GetAllMeshNames() {
			MeshNames.Clear();
			CmdExclude = null;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			Cmd = null;
			// Each mesh found is set to the current MeshSelectable value, so SetMeshSelectable
			// must be called before this.
			pManager.FindCommandBack(OnFindMeshes, pManager.CurrentCommand, true);
			MeshNames.Reverse();
			return MeshNames;
		}

		public void SetMeshSelectable(bool selectable) {
			MeshSelectable = selectable;
		}

		public bool IsUsed(int counter, QuataBex cmdExclude)
		{
			Counter = counter;
			CmdExclude = cmdExclude;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			Cmd = null;
			SearchCounter = ESearchCounter.Counter;
			pManager.FindCommandForward(OnFindCommandCounter, pManager.FirstCommand, true);
			return Cmd != null;
		}

		/// <summary>
		/// Unlike IsUsed, this gathers every QuataBex command whose Counter equals counter into
		/// CmdList rather than stopping at the first, and leaves Cmd as it was.
		/// </summary>
		public void IsUsedList(int counter, QuataBex cmdExclude)
		{
			Counter = counter;
			CmdExclude = cmdExclude;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			CmdList.Clear();
			SearchCounter = ESearchCounter.Counter;
			pManager.FindCommandForward(OnFindCommandCounterList, pManager.FirstCommand, true);
		}

		/// <summary>
		/// Matches a command whose block of NumberOfIDs consecutive counters contains counter. See
		/// the CounterRange branch below.
		/// </summary>
		public bool IsUsedRange(int counter, QuataBex cmdExclude)
		{
			Counter = counter;
			CmdExclude = cmdExclude;
			IPartProgramManager pManager = CmdMgr.PartProgramManager;
			Cmd = null;
			SearchCounter = ESearchCounter.CounterRange;
			pManager.FindCommandForward(OnFindCommandCounter, pManager.FirstCommand, true);
			return Cmd != null;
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
		private bool OnFindCops(IToolkitCommand i_foundCmd) {
			IToolkitCommand foundCmd = FoundCmd(i_foundCmd);
			DescendableCommandTypes PCDMISType = default(DescendableCommandTypes);
			if (foundCmd != null && foundCmd.Contains("PCDMISType"))
			{
				PCDMISType = (DescendableCommandTypes)foundCmd.Get("PCDMISType");
			}
			switch (PCDMISType)
			{
				// Only these four types are recorded. The callback always returns true, so the
				// whole search range is scanned.
				case DescendableCommandTypes.CYLINDER_COP:
				case DescendableCommandTypes.VECTOR_COP:
				case DescendableCommandTypes.CIRCLE_COP:
				case DescendableCommandTypes.SHAPE_SCAN:
					CopNames.Add(foundCmd.ID);
					break;
			}

			return true;
		}

		private bool OnFindMeshes(IToolkitCommand i_foundCmd) {
			IToolkitCommand foundCmd = FoundCmd(i_foundCmd);
			DescendableCommandTypes PCDMISType = default(DescendableCommandTypes);
			if (foundCmd != null && foundCmd.Contains("PCDMISType"))
			{
				PCDMISType = (DescendableCommandTypes)foundCmd.Get("PCDMISType");
			}
			switch (PCDMISType)
			{
				// Besides recording the name, each mesh is made selectable or not according to
				// MeshSelectable.
				case DescendableCommandTypes.CLOUD_MESH:
					MeshNames.Add(foundCmd.ID);
					(foundCmd as IPointCloudMesh).setSelectable(MeshSelectable);
					break;
			}

			return true;
		}
		private bool OnFindCommandID(IToolkitCommand i_foundCmd)
		{
			IToolkitCommand topCommand = FoundCmd(i_foundCmd);
			Guid guid = topCommand.CreationGUID;
			// A GUID in Guids is the test for a QuataBex command. CmdExclude lets a caller keep
			// one given command from matching.
			if (Guids.Contains(guid))
			{
				// A matching GUID is taken to mean a DALSARIX command; the cast result is used
				// without a null check.
				if (topCommand != CmdExclude && (topCommand as QuataBex).ID == ID)
				{
					Cmd = topCommand as QuataBex;
					return false;
				}
			}
			return true;
		}
		private bool OnFindCommandPastePreviousID(IToolkitCommand i_foundCmd)
		{
			IToolkitCommand topCommand = FoundCmd(i_foundCmd);
			Guid guid = topCommand.CreationGUID;
			if (Guids.Contains(guid))
			{
				if (topCommand != CmdExclude && (topCommand as QuataBex).PastePreviousID == ID)
				{
					Cmd = topCommand as QuataBex;
					return false;
				}
			}
			return true;
		}

		private bool OnFindCommandCounter(IToolkitCommand i_foundCmd)
		{
			IToolkitCommand topCommand = FoundCmd(i_foundCmd);
			Guid guid = topCommand.CreationGUID;
			if (Guids.Contains(guid))
			{
				QuataBex vc = topCommand as QuataBex;
				// Counters are compared only among commands whose CounterName equals the Parameter
				// given to the constructor.
				if (topCommand != CmdExclude && vc.CounterName == Parameter)
				{
					switch (SearchCounter)
					{
						case ESearchCounter.MaxUsedCounter:
							// This branch never returns false, so the search visits every command
							// and keeps the largest UsedCounter in CounterMax and its command in
							// Cmd.
							if (vc.UsedCounter > CounterMax)
							{
								Cmd = vc;
								CounterMax = vc.UsedCounter;
							}
							break;
						case ESearchCounter.Counter:
							if (vc.Counter == Counter)
							{
								Cmd = vc;
								return false;
							}
							break;
						case ESearchCounter.CounterRange:
							// A command covers Counter through Counter + NumberOfIDs - 1. For
							// example, Counter 10 with NumberOfIDs 3 covers 10, 11 and 12, so 12
							// matches and 13 does not.
							int counterMin = vc.Counter;
							int counterMax = vc.Counter + vc.NumberOfIDs - 1;
							if (Counter >= counterMin && Counter <= counterMax)
							{
								Cmd = vc;
								return false;
							}
							break;
					}
				}
			}
			return true;
		}

		private bool OnFindCommandCounterList(IToolkitCommand i_foundCmd)
		{
			IToolkitCommand topCommand = FoundCmd(i_foundCmd);
			Guid guid = topCommand.CreationGUID;
			if (Guids.Contains(guid))
			{
				QuataBex vc = topCommand as QuataBex;
				if (topCommand != CmdExclude && vc.CounterName == Parameter)
				{
					switch (SearchCounter)
					{
						case ESearchCounter.Counter:
							if (vc.Counter == Counter)
							{
								CmdList.Add(vc);
							}
							break;
					}
				}
			}
			// Always continues, so every match ends up in CmdList.
			return true;
		}

	}
}
