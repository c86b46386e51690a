/*
 * Wraps the round hole of the CA feature for a dialog. The circle info looked up by
 * PidsCA.FeatureID goes into a child circle view model, which also supplies the validation list.
 */
using System;

using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
	public class ViewModel_VWMP_FormCA : ViewModel_VWMP_Base
	{
		//	sub-models
		ViewModel_VWMP_Base m_circle = null;

		public ViewModel_VWMP_FormCA(QuataBex Command) : base(Command)
		{
			m_Command.Listener.Add(DataChangedEvent);
			// The "as" cast yields null when the returned info is not a CircleInfo, and that null
			// is what ViewModel_Circle receives.
			var dpInfo = m_Command.GetMeasurePointInfoFromId(PidsCA.FeatureID) as CircleInfo;
			m_circle = new ViewModel_Circle(Command, dpInfo, AppRes.RoundHoleCA);
		}
		//	controller method callback
		public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
		{
		}
		//	data item
		public ViewModel_VWMP_Base Circle
		{
			get { return m_circle; }
			set
			{
				m_circle = value;
				OnPropertyChanged("Circle");
			}
		}
		public override System.Collections.Generic.List<string> ValidPropertiesList
		{
			get { return m_circle.ValidPropertiesList; }
		}
	}
}
