/*
 * Edits a horizontal offset stored in the command under "HorizontalOffset" and decides when its
 * editor is shown. A write marks the slice invalid, then redraws the CAD selection if the CAD
 * manager accepts the new slice. Data-change events for the slice's validity key raise
 * notifications so the value and its visibility are read again.
 */
namespace CytaVik.QuataBex.ViewModels
{
	using System.Collections.Generic;

	using CytaVik.Toolkit.Command.CommandData;

	public class ViewModel_CAD_HorizontalOffset : ViewModel_VWMP_Base
	{
		private List<string> ValidProperties = new List<string>()
		{
			  "HorizontalOffset"
		};

		public ViewModel_CAD_HorizontalOffset(QuataBex Command)
			: base(Command)
		{
			m_Command.Listener.Add(DataChangedEvent);
		}

		public void DataChangedEvent(string i_Key, object i_Obj, System.Guid i_Guid)
		{
			DataChangedValidProperties(i_Key, ValidProperties);

			// Notifications follow only while snapping to the cut plane is on and the changed key
			// matches the slice info's validity key, compared ignoring case.
			if (m_Command.Contains("SNAPTOCUTPLANE"))
			{
				BasicPoint sliceCADInfo = m_Command.SliceCADInfo();
				if (sliceCADInfo != null
					&& (0 == string.Compare(i_Key, sliceCADInfo.Valid, true)))
				{
					if (m_Command.Contains("HorizontalOffset"))
					{
						OnPropertyChanged("HorizontalOffset");
					}
					OnPropertyChanged("ShowHorizontalOffset");
				}
			}
		}

		/// <summary>
		/// Gets and sets the horizontal offset.
		/// </summary>
		public double HorizontalOffset
		{
			get { return m_Command.Get<double>("HorizontalOffset"); }
			set
			{
				m_Command.Set("HorizontalOffset", value);
				// Clearing SliceCAD_Valid first makes ShowHorizontalOffset read false until the
				// slice is marked valid again.
				m_Command.Set("SliceCAD_Valid", false);

				if (m_Command.CADManager.ValidSliceCAD())
				{
					Refresh();
				}
			}
		}

		public bool ShowHorizontalOffset
		{
			get
			{
				bool show = false;
				// Example: with SliceCAD_Valid true and SingleClickSelection false, a
				// MULTICLICKCOUNTER of 2 shows the offset while 1 or 3 hides it; a missing
				// SingleClickSelection key always hides it.
				if (m_Command.Get<bool>("SliceCAD_Valid")
					&& m_Command.Contains("SingleClickSelection"))
				{
					if (m_Command.Get<bool>("SingleClickSelection"))
					{
						show = true;
					}
					else
					{
						show = (2 == m_Command.Get<int>("MULTICLICKCOUNTER"));
					}
				}
				return show;
			}
			set
			{
				m_Command.Set("SliceCAD_Valid", value);
				OnPropertyChanged("ShowHorizontalOffset");
			}
		}

		public override List<string> ValidPropertiesList
		{
			get
			{
				List<string> list = new List<string>()
				{
					  "HorizontalOffset"
				};
				// ValidProperties also holds "HorizontalOffset", so the returned list holds that
				// name twice.
				list.AddRange(ValidProperties);
				return list;
			}
		}

		private void Refresh()
		{
			// Every selection command runs with the All flag before drawing, then the path lines
			// are refreshed.
			m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.All);
			m_Command.CADSelectionManager.Draw();
			m_Command.RefreshPathLines();
		}
	}
}
