/*
 * Backs a four-point contour dialog. Each of the four points is looked up by its own feature id
 * and wrapped in a measure-point view model with vectors enabled. The descriptions passed to the
 * constructor label points 1 to 4 in order. The id is kept on the command and read and written
 * through the PidsNaming.ID key. A callback registered with the command raises notifications when
 * the id or the naming rules change.
 */
using System;

using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels
{
	public class ViewModel_VWMP_FormContour4Points : ViewModel_VWMP_Base
	{
		//	sub-models
		ViewModel_VWMP_Base m_dp1 = null;
		ViewModel_VWMP_Base m_dp2 = null;
		ViewModel_VWMP_Base m_dp3 = null;
		ViewModel_VWMP_Base m_dp4 = null;

		//	constructor
		public ViewModel_VWMP_FormContour4Points(QuataBex Command
			, string Desc1
			, string Desc2
			, string Desc3
			, string Desc4) : base(Command)
		{
			// The callback is registered before the children are built, using the m_Command that
			// the base constructor set.
			m_Command.Listener.Add(DataChangedEvent);

			var dpInfo1 = m_Command.GetMeasurePointInfoFromId(Pids_IProfile4Points.DP1FeatureID);
			var dpInfo2 = m_Command.GetMeasurePointInfoFromId(Pids_IProfile4Points.DP2FeatureID);
			var dpInfo3 = m_Command.GetMeasurePointInfoFromId(Pids_IProfile4Points.DP3FeatureID);
			var dpInfo4 = m_Command.GetMeasurePointInfoFromId(Pids_IProfile4Points.DP4FeatureID);

			m_dp1 = new ViewModel_MeasurePoint(Command, dpInfo1, Desc1, true);
			m_dp2 = new ViewModel_MeasurePoint(Command, dpInfo2, Desc2, true);
			m_dp3 = new ViewModel_MeasurePoint(Command, dpInfo3, Desc3, true);
			m_dp4 = new ViewModel_MeasurePoint(Command, dpInfo4, Desc4, true);
		}
		public bool ShowVector1
		{
			// Each ShowVector setter is write-only and forwards to its child. The matching PointN
			// must still hold a ViewModel_MeasurePoint, or the cast throws InvalidCastException.
			set { ((ViewModel_MeasurePoint) m_dp1).ShowVector = value; }
		}
		public bool ShowVector2
		{
			set { ((ViewModel_MeasurePoint) m_dp2).ShowVector = value; }
		}
		public bool ShowVector3
		{
			set { ((ViewModel_MeasurePoint) m_dp3).ShowVector = value; }
		}
		public bool ShowVector4
		{
			set { ((ViewModel_MeasurePoint) m_dp4).ShowVector = value; }
		}
		//	controller method callback
		public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
		{
			// ID is matched case-insensitively and NAMINGRULES exactly. Both only raise
			// notifications; IsReadonlyID itself always returns true.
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
		public ViewModel_VWMP_Base Point3
		{
			get { return m_dp3; }
			set
			{
				m_dp3 = value;
				OnPropertyChanged("Point3");
			}
		}
		public ViewModel_VWMP_Base Point4
		{
			get { return m_dp4; }
			set
			{
				m_dp4 = value;
				OnPropertyChanged("Point4");
			}
		}
		public string ID
		{
			// Nothing is cached here, so every read goes back to the command's stored value.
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
				// Joins the lists in point order 1 to 4. AddRange extends the list object the
				// first point returned instead of building a new one.
				var result = m_dp1.ValidPropertiesList;
				result.AddRange(m_dp2.ValidPropertiesList);
				result.AddRange(m_dp3.ValidPropertiesList);
				result.AddRange(m_dp4.ValidPropertiesList);
				return result;
			}
		}
	}
}
