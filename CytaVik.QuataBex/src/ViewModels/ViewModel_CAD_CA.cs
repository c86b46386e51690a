/*
 * Builds the view model for a circle-selection panel. It registers a data-change callback with the
 * command and wraps the point info for the CA feature id in a child point view model. It also
 * prepares a picture view with separate click-guide images for wireframe and surface display.
 */
using System;

using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
	public class ViewModel_CAD_CA : ViewModel_VWMP_Base
	{
		//	sub-models
		ViewModel_VWMP_Base m_Point;
		ViewModelBase m_picture = null;

		public ViewModel_CAD_CA(QuataBex Command) : base(Command)
		{
			// The base constructor has already stored the command in m_Command, so the callback
			// can be registered here; the callback body is empty unless a derived class overrides
			// it.
			m_Command.Listener.Add(DataChangedEvent);

			//	add the click pictures
			var dpInfo = m_Command.GetMeasurePointInfoFromId(PidsCA.FeatureID);
			m_Point = new ViewModel_CAD_Point(Command, dpInfo);
			ViewModel_PictureView viewModel_PictureView = new ViewModel_PictureView(Command);
			viewModel_PictureView.SetPicturesWireframe(new string[] { "/ESF;component/Themes/HowToClickSelectWireframeCircle.png" });
			viewModel_PictureView.SetPicturesSurface(new string[] { "/ESF;component/Themes/HowToClickSelectTheCircle.jpg" });
			m_picture = viewModel_PictureView;
		}
		//	controller method callback
		public virtual void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
		{
		}

		//	data item
		public ViewModel_VWMP_Base Point
		{
			get { return m_Point; }
			set
			{
				m_Point = value;
				OnPropertyChanged("Point");
			}
		}
		public ViewModelBase PictureView 
		{ 
			get { return m_picture; }
			set
			{
				m_picture = value;
				OnPropertyChanged("PictureView");
			}
		}

		public string Description
		{	get { return AppRes.CADCircleProperties; }	}
	}
}
