/*
 * Wraps the single reference point of the AC feature for a dialog. The point info looked up by
 * PidsAC.FeatureID goes into a child measure-point view model, and that child also supplies the
 * validation list.
 */
using System;

using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
	public class ViewModel_VWMP_FormAC : ViewModel_VWMP_Base
	{
		//	sub-models
		ViewModel_VWMP_Base m_dp = null;

		public ViewModel_VWMP_FormAC(QuataBex Command) : base(Command)
		{
			m_Command.Listener.Add(DataChangedEvent);
			var dpInfo = m_Command.GetMeasurePointInfoFromId(PidsAC.FeatureID);
			m_dp = new ViewModel_MeasurePoint(Command, dpInfo, AppRes.ReferencePoint, false);
		}
		//	controller method callback
		public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
		{
		}
		//	data item
		public ViewModel_VWMP_Base Point
		{
			get { return m_dp; }
			set
			{
				m_dp = value;
				OnPropertyChanged("Point");
			}
		}
		public override System.Collections.Generic.List<string> ValidPropertiesList
		{
			// Reads through m_dp on every call, so assigning a different Point changes the list
			// reported.
			get { return m_dp.ValidPropertiesList; }
		}
	}
}
