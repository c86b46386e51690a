/*
 * Builds the CAD view for one edge point with the fixed id "Runout1". The constructor creates a
 * header, a cutoff-distance header, an edge-point child and a picture view, all sharing one
 * command, and exposes each through a property whose setter raises a change notification under the
 * property's own name. Validation names come only from the two headers.
 */
namespace CytaVik.QuataBex.ViewModels
{
	using System.Collections.Generic;

	using CytaVik.Toolkit.Command.CommandData;

	using global::QuataBex.Properties;

	public class ViewModel_CAD_BP : ViewModel_VWMP_Base
	{
		private ViewModel_VWMP_Base m_header;
		private ViewModel_VWMP_Base m_cutoffdistance_header;
		private ViewModel_VWMP_Base m_ep;
		private ViewModelBase m_picture;

		public ViewModel_CAD_BP(QuataBex Command)
			: base(Command)
		{
			// DataChangedEvent has an empty body, so notifications from the listener cause no
			// action in this object.
			m_Command.Listener.Add(DataChangedEvent);

			m_header = new ViewModel_CAD_Header(Command);

			m_cutoffdistance_header = new ViewModel_CAD_CutoffDistance(Command);

			// The edge point is looked up by id and starts with an empty list of basic points.
			ViewModel_VWMP_Base ep = new ViewModel_CAD_EdgePoint(Command
				, Command.GetEdgePointInfoFromId("Runout1")
				, new List<BasicPointInfo>()
				, AppRes.EdgePoint
				, true);
			m_ep = ep;

			ViewModel_PictureView pv = new ViewModel_PictureView_CADSelectFeature(Command);
			// Only surface pictures are set here, two images, and no wireframe pictures.
			pv.SetPicturesSurface(new string[]
				{
				  "/ESF;component/Themes/ShapePoint_BA_RP1.png"
				, "/ESF;component/Themes/ShapePoint_BA_RP2.png"
				});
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

		public ViewModel_VWMP_Base EdgePoint1
		{
			get { return m_ep; }
			set
			{
				m_ep = value;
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
				// The edge point and picture add no names, so the result is the header's names
				// followed by the cutoff-distance header's names.
				list.AddRange(m_header.ValidPropertiesList);
				list.AddRange(m_cutoffdistance_header.ValidPropertiesList);
				return list;
			}
		}
	}
}
