/*
 * Backs a two-point contour dialog. Each point's info is looked up by its own feature id and
 * wrapped in a measure-point view model with vectors enabled. The feature id itself is not stored
 * here but is read from and written to the command. The callback registered with the command turns
 * id and naming-rule changes into property notifications.
 */
using System;

using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
	public class ViewModel_VWMP_FormContour2Points : ViewModel_VWMP_Base
	{
		//	sub-models
		ViewModel_VWMP_Base m_dp1 = null;
		ViewModel_VWMP_Base m_dp2 = null;

		//	constructor
		public ViewModel_VWMP_FormContour2Points(QuataBex Command, string Desc1, string Desc2) : base(Command)
		{
			m_Command.Listener.Add(DataChangedEvent);

			var dpInfo1 = m_Command.GetMeasurePointInfoFromId(Pids_IProfile2Points.DP1FeatureID);
			var dpInfo2 = m_Command.GetMeasurePointInfoFromId(Pids_IProfile2Points.DP2FeatureID);

			m_dp1 = new ViewModel_MeasurePoint(Command, dpInfo1, Desc1, true);
			m_dp2 = new ViewModel_MeasurePoint(Command, dpInfo2, Desc2, true);
		}
		public bool ShowVector1
		{
			// A write-only switch forwarded to the child. Point1 must still hold a
			// ViewModel_MeasurePoint, or the cast throws InvalidCastException.
			set { ((ViewModel_MeasurePoint) m_dp1).ShowVector = value; }
		}
		public bool ShowVector2
		{
			set { ((ViewModel_MeasurePoint) m_dp2).ShowVector = value; }
		}
		//	controller method callback
		public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
		{
			// ID is matched case-insensitively, while NAMINGRULES uses an exact comparison.
			if (string.Compare(i_Key, PidsNaming.ID, true) == 0)
				OnPropertyChanged("ID");
			else if (i_Key == PidsNaming.NAMINGRULES)
				OnPropertyChanged("IsReadonlyID");
		}

		//	Property Accessors
		public ViewModel_VWMP_Base Point1
		{
			get { return m_dp1; }
			set
			{
				m_dp1 = value;
				OnPropertyChanged("Point1");
			}
		}
		public ViewModel_VWMP_Base Point2
		{
			get { return m_dp2; }
			set
			{
				m_dp2 = value;
				OnPropertyChanged("Point2");
			}
		}
		public string ID
		{
			get { return m_Command.Get<string>(PidsNaming.ID); }
			set
			{
				m_Command.Set(PidsNaming.ID, value);
				OnPropertyChanged("ID");
			}
		}
		public bool IsReadonlyID
		{	get { return true; }	}

		public override System.Collections.Generic.List<string> ValidPropertiesList
		{
			get
			{
				// Appends the second point's list to the list object the first point returned,
				// rather than to a new list.
				var result = m_dp1.ValidPropertiesList;
				result.AddRange(m_dp2.ValidPropertiesList);
				return result;
			}
		}
	}
}
