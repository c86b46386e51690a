/*
 * Builds the CAD view for an extended edge point. The constructor creates a header, a
 * cutoff-distance header, an extended-edge-point search header, one edge point looked up by the id
 * "R1_ID" and a picture view, all sharing one command. Each child sits behind a property whose
 * setter raises a change notification under the property's own name, so a bound view picks up a
 * replaced child. Validation names are gathered from the three headers only.
 */
namespace CytaVik.QuataBex.ViewModels
{
	using System.Collections.Generic;

	using CytaVik.Toolkit.Command.CommandData;

	using global::QuataBex.Properties;

	public class ViewModel_CAD_ExtendedEdgePoint : ViewModel_VWMP_Base
	{
		private ViewModel_VWMP_Base m_header;
		private ViewModel_VWMP_Base m_cutoffdistance_header;
		private ViewModel_VWMP_Base m_eep_header;
		private ViewModel_VWMP_Base m_ep1;
		private ViewModelBase m_picture;

		public ViewModel_CAD_ExtendedEdgePoint(QuataBex Command)
			: base(Command)
		{
			// The registered handler has an empty body, so listener notifications cause no action
			// in this object.
			m_Command.Listener.Add(DataChangedEvent);

			m_header = new ViewModel_CAD_Header(Command);

			m_cutoffdistance_header = new ViewModel_CAD_CutoffDistance(Command);

			m_eep_header = new ViewModel_CAD_HeaderEEP(Command);

			// The edge point starts with an empty list of basic points.
			ViewModel_VWMP_Base ep1 = new ViewModel_CAD_EdgePoint(Command
				, Command.GetEdgePointInfoFromId("R1_ID")
				, new List<BasicPointInfo>()
				, AppRes.EdgePoint
				, true);
			m_ep1 = ep1;

			ViewModel_PictureView pv = new ViewModel_PictureView_CADSelectFeature(Command);
			// The same single image is set for both wireframe and surface, so both modes get the
			// same picture.
			pv.SetPicturesWireframe(new string[] { "/ESF;component/Themes/HowToClickSelectThePerimeterPoint.jpg" });
			pv.SetPicturesSurface(new string[] { "/ESF;component/Themes/HowToClickSelectThePerimeterPoint.jpg" });
			m_picture = pv;
		}

		public void DataChangedEvent(string i_Key, object i_Obj, System.Guid i_Guid)
		{
		}

		public ViewModel_VWMP_Base Header
		{
			get { return m_header; }
			set
			{
				m_header = value;
				OnPropertyChanged("Header");
			}
		}

		public ViewModel_VWMP_Base CutoffDistanceHeader
		{
			get { return m_cutoffdistance_header; }
			set
			{
				m_cutoffdistance_header = value;
				OnPropertyChanged("CutoffDistanceHeader");
			}
		}

		public ViewModel_VWMP_Base EEPSearchHeader
		{
			get { return m_eep_header; }
			set
			{
				m_eep_header = value;
				OnPropertyChanged("EEPSearchHeader");
			}
		}

		public ViewModel_VWMP_Base EdgePoint1
		{
			get { return m_ep1; }
			set
			{
				m_ep1 = value;
				OnPropertyChanged("EdgePoint1");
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

		/// <summary>
		/// OnInit
		/// Add all of the Child ViewModel_VWMP_Base.ValidProperties
		/// </summary>
		public override List<string> ValidPropertiesList
		{
			get
			{
				List<string> list = new List<string>();
				// Order is header, cutoff distance, then search header; the edge point and picture
				// add no names.
				list.AddRange(m_header.ValidPropertiesList);
				list.AddRange(m_cutoffdistance_header.ValidPropertiesList);
				list.AddRange(m_eep_header.ValidPropertiesList);
				return list;
			}
		}
	}
}
