/*
 * Backs the naming-rule section of a dialog. Each property reads from and writes to the command's
 * NamingRule, Counter or id lists, raises change notifications, and then reapplies the naming
 * rules. Fixed code lists are copied into observable collections for combo boxes, and which
 * alignment-type list is shown depends on the measurement type. Changing the rule type or the
 * measurement type checks that the current alignment type is still valid. In insert mode it can
 * also reset defaults on every visible point. A callback registered with the command turns outside
 * data changes into property notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
	public class ViewModel_VWMP_NamingRules : ViewModel_VWMP_Base
	{
		/// <summary>
		/// These values are compared with NamingRule.Type: IsVW tests for 1, IsCustom tests for 2,
		/// and InitAlignmentTypeViewModels acts only for 1.
		/// </summary>
		public const int NamingRuleType_None = 0;
		public const int NamingRuleType_VW = 1;
		public const int NamingRuleType_Custom = 2;

		//	constructor
		public ViewModel_VWMP_NamingRules(QuataBex Command) : base(Command)
		{	
			m_Command.Listener.Add(DataChangedEvent);

			// The private code lists are field initializers, so they are already filled when the
			// constructor body copies them into the bindable collections.
			AreaCodeViewModels = new ObservableCollection<TooltipViewModel>();
			foreach (var item in _AreaCodeViewModels)
				AreaCodeViewModels.Add(item);

			MeasurementTypeViewModels = new ObservableCollection<TooltipViewModel>();
			foreach (var item in _MeasurementTypeViewModels)
				MeasurementTypeViewModels.Add(item);

			AlignmentTypeViewModels = new ObservableCollection<TooltipViewModel>();
			// Only measurement type "M" gets the long list ("_" and A to Z). Every other type, "N"
			// included, gets the five-entry short list. The MEASUREMENTTYPE setter rebuilds the
			// list by the same rule.
			if (this.MEASUREMENTTYPE == "M")
				foreach (var item in _AlignmentTypeViewModelsNew)
					AlignmentTypeViewModels.Add(item);
			else
				foreach (var item in _AlignmentTypeViewModels)
					AlignmentTypeViewModels.Add(item);

			// Position10ViewModels always holds the long alignment list, whatever the measurement
			// type.
			Position10ViewModels = new ObservableCollection<TooltipViewModel>();
			foreach (var item in _AlignmentTypeViewModelsNew)
				Position10ViewModels.Add(item);

			// This call may reset ALIGNMENTTYPE through its setter, which runs DoApply, so the
			// naming rules can already be applied during construction.
			InitAlignmentTypeViewModels();

			// These copy the command's id lists once. Later changes to those lists reach the combo
			// boxes only if a new collection is assigned to the property.
			AssemblyIdsCollection = GetAssemblyIdsOC();
			PrefixIdsCollection = GetPrefixIdsCollectionOC();
			PostfixIdsCollection = GetPostfixIdsCollectionOC();
		}

		//	used for ComboBox ItemSources
		public ObservableCollection<TooltipViewModel> MeasurementTypeViewModels { get; private set; }
		public ObservableCollection<TooltipViewModel> MeasurementTypeViewModelsNew { get; private set; }	//	unused?
		public ObservableCollection<TooltipViewModel> AlignmentTypeViewModels { get; private set; }
		public ObservableCollection<TooltipViewModel> Position10ViewModels { get; private set; }
		public ObservableCollection<TooltipViewModel> AreaCodeViewModels { get; private set; }

		//	backing stores
		ObservableCollection<string> _assemblyIdsCollection { get; set; }
		ObservableCollection<string> _prefixIdsCollection { get; set; }
		ObservableCollection<string> _postfixIdsCollection { get; set; }

		//	really back up collections?
		public ObservableCollection<string> AssemblyIdsCollection
		{ 
			get { return _assemblyIdsCollection; }
			set
			{
				_assemblyIdsCollection = value;
				OnPropertyChanged("AssemblyIdsCollection");
			}
		}
		public ObservableCollection<string> PrefixIdsCollection
		{
			get { return _prefixIdsCollection; }
			set
			{
				_prefixIdsCollection = value;
				OnPropertyChanged("PrefixIdsCollection");
			}
		}
		public ObservableCollection<string> PostfixIdsCollection
		{
			get {  return _postfixIdsCollection; }
			set
			{
				_postfixIdsCollection = value;
				OnPropertyChanged("PostfixIdsCollection");
			}
		}

		#region private Functions
		/// <summary>
		/// Each of these three helpers copies one command id list, item by item and in order, into
		/// a fresh observable collection.
		/// </summary>
		private ObservableCollection<string> GetAssemblyIdsOC()
		{
			ObservableCollection<string> l_OC = new ObservableCollection<string>();

			foreach (var item in m_Command.AssemblyIds)
				l_OC.Add(item);

			return l_OC;
		}
		private ObservableCollection<string> GetPrefixIdsCollectionOC()
		{
			ObservableCollection<string> l_OC = new ObservableCollection<string>();

			foreach (var item in m_Command.PrefixIds)
				l_OC.Add(item);

			return l_OC;
		}
		private ObservableCollection<string> GetPostfixIdsCollectionOC()
		{
			ObservableCollection<string> l_OC = new ObservableCollection<string>();

			foreach (var item in m_Command.PostfixIds)
				l_OC.Add(item);

			return l_OC;
		}
		#endregion

		//	vm methods to support changes to data values
		#region vm methods 
		List<string> ValidProperties = new List<string>
		{	
			(string) PidsNaming.NAMINGRULETYPE, 
			(string) PidsNaming.COUNTER, 
			(string) PidsNaming.MEASUREMENTTYPE, 
			(string) PidsNaming.ALIGNMENTTYPE, 
			(string) PidsNaming.AREACODE, 
			(string) PidsNaming.POSTFIXID, 
			(string) PidsNaming.PREFIXID 
		};

		//	Measurement type constants
		List<TooltipViewModel> _MeasurementTypeViewModels = new List<TooltipViewModel>
		{
			new TooltipViewModel("N", "New measurement type"),
			new TooltipViewModel("M", AppRes.MeasurementTypeM),
			new TooltipViewModel("F", AppRes.MeasurementTypeF),
			new TooltipViewModel("B", AppRes.MeasurementTypeB),
			new TooltipViewModel("Q", AppRes.MeasurementTypeQ),
			new TooltipViewModel("A", AppRes.MeasurementTypeA),
			new TooltipViewModel("H", AppRes.MeasurementTypeH)
		};

		List<TooltipViewModel> _MeasurementTypeViewModelsNew = new List<TooltipViewModel>()
		{ };		//	unused?

		//	Alignment type constants
		List<TooltipViewModel> _AlignmentTypeViewModels = new List<TooltipViewModel>
		{
			new TooltipViewModel("_", AppRes.AlignmentType_),
			new TooltipViewModel("Z", AppRes.AlignmentTypeZ),
			new TooltipViewModel("A", AppRes.AlignmentTypeA),
			new TooltipViewModel("B", AppRes.AlignmentTypeB),
			new TooltipViewModel("R", "Alignment type R")
		};
		/// <summary>
		/// 27 entries: "_" followed by A through Z.
		/// </summary>
		List<TooltipViewModel> _AlignmentTypeViewModelsNew = new List<TooltipViewModel>
		{
			new TooltipViewModel("_", AppRes.AlignmentType_),
			new TooltipViewModel("A", AppRes.AlignmentTypeA),
			new TooltipViewModel("B", AppRes.AlignmentTypeB),
			new TooltipViewModel("C", "Alignment type C"),
			new TooltipViewModel("D", "Alignment type D"),
			new TooltipViewModel("E", "Alignment type E"),
			new TooltipViewModel("F", "Alignment type F"),
			new TooltipViewModel("G", "Alignment type G"),
			new TooltipViewModel("H", "Alignment type H"),
			new TooltipViewModel("I", "Alignment type I"),
			new TooltipViewModel("J", "Alignment type J"),
			new TooltipViewModel("K", "Alignment type K"),
			new TooltipViewModel("L", "Alignment type L"),
			new TooltipViewModel("M", "Alignment type M"),
			new TooltipViewModel("N", "Alignment type N"),
			new TooltipViewModel("O", "Alignment type O"),
			new TooltipViewModel("P", "Alignment type P"),
			new TooltipViewModel("Q", "Alignment type Q"),
			new TooltipViewModel("R", "Alignment type R"),
			new TooltipViewModel("S", "Alignment type S"),
			new TooltipViewModel("T", "Alignment type T"),
			new TooltipViewModel("U", "Alignment type U"),
			new TooltipViewModel("V", "Alignment type V"),
			new TooltipViewModel("W", "Alignment type W"),
			new TooltipViewModel("X", "Alignment type X"),
			new TooltipViewModel("Y", "Alignment type Y"),
			new TooltipViewModel("Z", AppRes.AlignmentTypeZ)
		};

		/// <summary>
		/// 11 entries: "_" followed by the digits 0 to 9.
		/// </summary>
		List<TooltipViewModel> _AreaCodeViewModels = new List<TooltipViewModel>
		{
			new TooltipViewModel("_", "Alignment area _"),
			new TooltipViewModel("0", "Alignment area 0"),
			new TooltipViewModel("1", "Alignment area 1"),
			new TooltipViewModel("2", "Alignment area 2"),
			new TooltipViewModel("3", "Alignment area 3"),
			new TooltipViewModel("4", "Alignment area 4"),
			new TooltipViewModel("5", "Alignment area 5"),
			new TooltipViewModel("6", "Alignment area 6"),
			new TooltipViewModel("7", "Alignment area 7"),
			new TooltipViewModel("8", "Alignment area 8"),
			new TooltipViewModel("9", "Alignment area 9")
		};

		//	Update the alignment types after update of either the namingrule type or the measurement type
		private void InitAlignmentTypeViewModels()
		{
			// Only the VW rule type is handled. Here both "N" and "M" check against the long list,
			// and other types against the short one. Example: type VW, measurement "B", alignment
			// "C". The short list has no "C", so ALIGNMENTTYPE becomes "_" and its setter runs
			// DoApply.
			if (this.NAMINGRULETYPE == ViewModel_VWMP_NamingRules.NamingRuleType_VW)
			{	// Reset the AlignmentType to "_", if it is not in the current list. 
				var mType = (this.MEASUREMENTTYPE == "N" || this.MEASUREMENTTYPE == "M") ? _AlignmentTypeViewModelsNew : _AlignmentTypeViewModels;
				TooltipViewModel aType = mType.Find(i => i.Name == this.ALIGNMENTTYPE);

				if (aType == null)
					this.ALIGNMENTTYPE = "_";
				
				// In insert mode with measurement type "N", each point info visible in the dialog
				// gets ERule "_" and its X, Y, Z and RT flags switched on. The type checks are
				// separate ifs, so a point matching several of them gets each set.
				if (this.MEASUREMENTTYPE == "N" && m_Command.IsInsertMode)
				{	//	Sets defaults for all items
					m_Command.InternalDatatypes.GetMeasurePointInfoList(p => p.IsVisibleInDialog).ForEach
					(
						p =>
						{
							m_Command.Set(p.ERule, "_");
							m_Command.Set(p.IsDimensionX, true);
							m_Command.Set(p.IsDimensionY, true);
							m_Command.Set(p.IsDimensionZ, true);
							m_Command.Set(p.IsDimensionRT, true);
							if (p is CircleInfo)
								m_Command.Set(((CircleInfo)p).IsDimensionD, true);
							if (p is PolygonInfo)
								m_Command.Set(((PolygonInfo)p).IsDimensionD, true);
							if (p is RoundSlotInfo)
							{
								m_Command.Set(((RoundSlotInfo)p).IsDimensionW, true);
								m_Command.Set(((RoundSlotInfo)p).IsDimensionL, true);
							}
							if (p is SquareSlotInfo)
							{
								m_Command.Set(((SquareSlotInfo)p).IsDimensionW, true);
								m_Command.Set(((SquareSlotInfo)p).IsDimensionL, true);
							}
						}
					);
				}
			}
		}

		//	controller method callback
		public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
		{
			// The base helper matches the key case-insensitively against ValidProperties and
			// raises the matching name. A NAMINGRULES key, compared exactly, also refreshes
			// COUNTER.
			DataChangedValidProperties(i_Key, ValidProperties);
			if (i_Key == PidsNaming.NAMINGRULES)
				OnPropertyChanged(PidsNaming.COUNTER);
		}
		#endregion

		//	Public properties used in forms

		public string ASSEMBLYID
		{
			get { return m_Command.NamingRule.AssemblyID; }
			set
			{
				m_Command.NamingRule.AssemblyID = value;
				// Like most setters below, this raises the PidsNaming key rather than a literal,
				// the same names DataChangedEvent forwards. It then runs DoApply, which includes
				// the CAD selection refresh.
				this.OnPropertyChanged(PidsNaming.ASSEMBLYID);
				DoApply();
			}
		}
		public string PREFIXID
		{
			get { return m_Command.NamingRule.Prefix; }
			set
			{
				m_Command.NamingRule.Prefix = value;
				this.OnPropertyChanged(PidsNaming.PREFIXID);
				// Prefix and postfix changes only reapply the naming rules and skip the CAD
				// selection refresh that DoApply adds.
				DoApplyCustom();
			}
		}
		public string POSTFIXID
		{
			get { return m_Command.NamingRule.Postfix; }
			set
			{
				m_Command.NamingRule.Postfix = value;
				this.OnPropertyChanged(PidsNaming.POSTFIXID);
				DoApplyCustom();
			}
		}
		public int COUNTER
		{
			// The counter is kept on the command itself, not on NamingRule. Bindings also re-read
			// it whenever a NAMINGRULES change arrives through DataChangedEvent.
			get { return m_Command.Counter; }
			set
			{
				m_Command.Counter = value;
				this.OnPropertyChanged(PidsNaming.COUNTER);
				DoApply();
			}
		}
		//	This is the actual thing that is needed for CAD020 AND VW - N and X are BOTH valid and equivalent for VW
		//	measurement type
		public string MEASUREMENTTYPE
		{
			get { return m_Command.NamingRule.MeasurementType; }
			set
			{
				m_Command.NamingRule.MeasurementType = value;
				this.OnPropertyChanged(PidsNaming.MEASUREMENTTYPE);
				// The VW flags depend on the measurement type ("N" splits IsNewVW from IsOldVW),
				// so they are re-announced with it.
				this.OnPropertyChanged("IsVW");
				this.OnPropertyChanged("IsNewVW");
				this.OnPropertyChanged("IsOldVW");

				// The list is cleared and refilled in place, so bound combo boxes keep the same
				// collection instance. InitAlignmentTypeViewModels may then reset ALIGNMENTTYPE,
				// whose setter also calls DoApply, so one change can run DoApply twice.
				AlignmentTypeViewModels.Clear();
				if (this.MEASUREMENTTYPE == "M")
					foreach (var item in _AlignmentTypeViewModelsNew)
						AlignmentTypeViewModels.Add(item);
				else
					foreach (var item in _AlignmentTypeViewModels)
						AlignmentTypeViewModels.Add(item);

				InitAlignmentTypeViewModels();
				DoApply();
			}
		}
		public string ALIGNMENTTYPE
		{
			get { return m_Command.NamingRule.AlignmentType; }
			set
			{
				m_Command.NamingRule.AlignmentType = value;
				this.OnPropertyChanged(PidsNaming.ALIGNMENTTYPE);
				DoApply();
			}
		}
		public int NAMINGRULETYPE
		{
			get { return m_Command.NamingRule.Type; }
			set
			{
				m_Command.NamingRule.Type = value;
				// IsVW, IsNewVW, IsOldVW and IsCustom are all derived from Type, so each is
				// re-announced. No notification is raised here under the NAMINGRULETYPE name
				// itself.
				this.OnPropertyChanged("IsVW");
				this.OnPropertyChanged("IsNewVW");
				this.OnPropertyChanged("IsOldVW");
				this.OnPropertyChanged("IsCustom");

				// Switching to VW can invalidate the current alignment type, so it is checked
				// again before the rules are applied.
				InitAlignmentTypeViewModels();
				DoApply();
			}
		}
		public string AREACODE
		{
			get { return m_Command.NamingRule.AreaCode; }
			set
			{
				m_Command.NamingRule.AreaCode = value;
				this.OnPropertyChanged(PidsNaming.AREACODE);
				DoApply();
			}
		}

		//	help place controls on a form
		public bool IsVW
		{	get { return m_Command.NamingRule.Type == NamingRuleType_VW; }	}
		public bool IsCustom
		{	get { return m_Command.NamingRule.Type == NamingRuleType_Custom; }	}
		/// <summary>
		/// Example: Type 1 with measurement "N" gives IsNewVW true and IsOldVW false. Type 2 gives
		/// both false, whatever the measurement.
		/// </summary>
		public bool IsOldVW
		{	get { return IsVW && this.MEASUREMENTTYPE != "N"; }	}
		public bool IsNewVW
		{	get { return IsVW && this.MEASUREMENTTYPE == "N"; }	}

		#region IRelayCommand
		public System.Windows.Input.ICommand Apply
		{
			// Each read creates a new RelayCommand that calls DoApply and ignores its parameter.
			get { return new RelayCommand(p => this.DoApply()); }
		}

		//	need to automatically fil in the Name textbox
		void DoApply()
		{
			// Applies the naming rules, then re-executes the command's CAD selection commands with
			// the DataOnly flag. The refresh is skipped only when the command contains SliceCAD_ID
			// and the selection manager has no selection point yet.
			m_Command.ApplyNamingRules();

			//	No need to inform C++.  The User Controls already know to keep up with any changes to the controls
			//	so just collect data each time controls lose focus

			bool bUpdateCAD = true;

			//	first case is when creating a New CAD point in a situation where no point has been selected yet
			if(m_Command.Contains(PidsCA.SliceCAD_ID))
			{
				if (m_Command.CADSelectionManager.SelectionPoint == null)
					bUpdateCAD = false;
			}
			if(bUpdateCAD)
				m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly);
		}
		//	no validation needed below here for custom naming
		void DoApplyCustom()
		{
			// Rule application alone, with no selection-manager call; used by the prefix and
			// postfix setters.
			m_Command.ApplyNamingRules();
		}
		#endregion

		//	support warning message check in Dialog when toggling COPYPROPERTIES off
		//	For item completeness, always implement ValidPropertiesList
		public override List<string> ValidPropertiesList
		{ get { return null; } }		//	no id fields on Naming SID
	}
}
