/*
 * Assembles the view models for the flush-and-gap CAD dialog: a header, a multi-click header, two
 * edge points, a computation strategy section and a picture. The constructor builds all of them
 * from the same command, picks the picture from the command's VWMP value and works out whether the
 * strategy section is visible. A listener on the command recomputes that visibility when the VWMP
 * key changes. Each replaceable child is exposed through a property that raises change
 * notification when set.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Utils;
using CytaVik.QuataBex;
using QuataBex.Properties;

namespace CytaVik.QuataBex.ViewModels
{
  public class ViewModel_CAD_FlushAndGap : ViewModel_VWMP_Base
  {
    #region Attributes

    /// <summary>
    /// Measure header ViewModel
    /// </summary>
    ViewModel_VWMP_Base m_header;

    /// <summary>
    /// multiclick header ViewModel
    /// </summary>
    ViewModel_VWMP_Base m_multiclick_header;
    /// <summary>
    /// First Point ViewModel
    /// </summary>
    ViewModel_VWMP_Base m_ep1;

    /// <summary>
    /// Second Point ViewModel
    /// </summary>
    ViewModel_VWMP_Base m_ep2;


    /// <summary>
    /// Picture view, a ViewModel_PictureView_CADSelectFeature built in the constructor.
    /// </summary>
    ViewModelBase m_picture;

    private ViewModel_VWMP_Base m_CadComputationStrategy;
    /// <summary>
    /// Backs IsComputationStrategyVisible. It is set in the constructor and again on VWMP changes.
    /// </summary>
    private bool _isComputationStrategyVisible;

    #endregion

    #region Constructor / Destructor

    /// <summary>
    /// Constructor
    /// </summary>
    public ViewModel_CAD_FlushAndGap(QuataBex Command)
      : base(Command)
    {
      m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));

      m_header = new ViewModel_CAD_Header(Command);

      //create the multiclick_header
      m_multiclick_header = new ViewModel_CAD_MultiClickHeader(Command);

      // The first edge point receives Runout2 as its only valid runout point, while the second
      // gets an empty list and false, so the two points are not configured the same way.
      List<BasicPointInfo> validRunoutPoints = new List<BasicPointInfo>() { m_Command.GetEdgePointInfoFromId("Runout2") };
      //create the point viewmodel
      m_ep1 = new ViewModel_CAD_EdgePoint(Command, m_Command.GetEdgePointInfoFromId("Runout1"), validRunoutPoints, AppRes.RAP1, true);
      m_ep2 = new ViewModel_CAD_EdgePoint(Command, m_Command.GetEdgePointInfoFromId("Runout2"), new List<BasicPointInfo>(), AppRes.RAP2, false);
      // The strategy view model registers its own listener on the same command and writes back to
      // it.
      m_CadComputationStrategy = new ViewModel_CAD_ComputationStrategy(Command);

      ViewModel_PictureView_CADSelectFeature picview = new ViewModel_PictureView_CADSelectFeature(Command);
      // VWMA to VWMD each get their own image for both the wireframe and surface views. Any other
      // value, including null, falls through to NA.png.
      if (m_Command.VWMP == "VWMA")
      {
        picview.SetPicturesWireframe(new string[] { "/ESF;component/Themes/MA.png", "/ESF;component/Themes/MA.png" });
        picview.SetPicturesSurface(new string[] { "/ESF;component/Themes/MA.png", "/ESF;component/Themes/MA.png" });
      }
      else if (m_Command.VWMP == "VWMB")
      {
        picview.SetPicturesWireframe(new string[] { "/ESF;component/Themes/MB.png", "/ESF;component/Themes/MB.png" });
        picview.SetPicturesSurface(new string[] { "/ESF;component/Themes/MB.png", "/ESF;component/Themes/MB.png" });
      }
      else if (m_Command.VWMP == "VWMC")
      {
        picview.SetPicturesWireframe(new string[] { "/ESF;component/Themes/MC.png", "/ESF;component/Themes/MC.png" });
        picview.SetPicturesSurface(new string[] { "/ESF;component/Themes/MC.png", "/ESF;component/Themes/MC.png" });
      }
      else if (m_Command.VWMP == "VWMD")
      {
        picview.SetPicturesWireframe(new string[] { "/ESF;component/Themes/MD.png", "/ESF;component/Themes/MD.png" });
        picview.SetPicturesSurface(new string[] { "/ESF;component/Themes/MD.png", "/ESF;component/Themes/MD.png" });
      }
      else
      {
        picview.SetPicturesWireframe(new string[] { "/ESF;component/Themes/NA.png", "/ESF;component/Themes/NA.png" });
        picview.SetPicturesSurface(new string[] { "/ESF;component/Themes/NA.png", "/ESF;component/Themes/NA.png" });
      }


      // Init is called only after both picture sets are assigned.
      picview.Init();
      m_picture = picview;
      // Visible only for the exact strings "VWMA" or "VWNA". Every other value, including VWMB to
      // VWMD, hides the strategy section.
      IsComputationStrategyVisible = m_Command.VWMP == "VWMA" || m_Command.VWMP == "VWNA";
    }

    #endregion

    #region Event Handling

    /// <summary>
    /// Listens for changing some values to update the ViewModel
    /// </summary>
    /// <param name="i_Key">Key that changed its value</param>
    /// <param name="i_Obj">New value of the CommandData key (can be null if it has been removed)</param>
    public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
    {
      // The key match is ordinal and case-sensitive, unlike the case-insensitive match in the
      // strategy view model.
      if (i_Key == "VWMP")
      {
        IsComputationStrategyVisible = m_Command.VWMP == "VWMA" || m_Command.VWMP == "VWNA";
      }
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets the measure header view model
    /// </summary>
    public ViewModel_VWMP_Base Header
    {
      get
      {
        return m_header;
      }
      set
      {
        m_header = value;
        OnPropertyChanged("Header");
      }
    }

    /// <summary>
    /// Gets the multi click measure header view model
    /// </summary>
    public ViewModel_VWMP_Base MultiClickHeader
    {
      get
      {
        return m_multiclick_header;
      }
      set
      {
        m_multiclick_header = value;
        OnPropertyChanged("MultiClickHeader");
      }
    }

    /// <summary>
    /// EdgePoint 1
    /// </summary>
    public ViewModel_VWMP_Base EdgePoint1
    {
      get
      {
        return m_ep1;
      }
      set
      {
        m_ep1 = value;
        OnPropertyChanged("EdgePoint1");
      }
    }

    /// <summary>
    /// EdgePoint 2
    /// </summary>
    public ViewModel_VWMP_Base EdgePoint2
    {
      get
      {
        return m_ep2;
      }
      set
      {
        m_ep2 = value;
        OnPropertyChanged("EdgePoint2");
      }
    }

    /// <summary>
    /// Picture describing the input points
    /// </summary>
    public ViewModelBase PictureView
    {
      get
      {
        return m_picture;
      }
      set
      {
        m_picture = value;
        OnPropertyChanged("PictureView");
      }
    }

    /// <summary>
    /// The section is always created; its visibility is kept separately in
    /// IsComputationStrategyVisible.
    /// </summary>
    public ViewModel_VWMP_Base CadComputationStrategy
    {
      get
      {
        return m_CadComputationStrategy;
      }
      set
      {
        m_CadComputationStrategy = value;
        OnPropertyChanged("CadComputationStrategy");
      }
    }

    public bool IsComputationStrategyVisible
    {
      get
      {
        return _isComputationStrategyVisible;
      }
      set
      {
        _isComputationStrategyVisible = value;
        // Raises the notification on every set, even when the value is unchanged.
        OnPropertyChanged("IsComputationStrategyVisible");
      }
    }
    public override List<string> ValidPropertiesList
    {
      get
      {
        // Builds a new list on each read, holding only the two headers' property names; the edge
        // points and the strategy section add none.
        List<string> propertiesList = new List<string>();
        propertiesList.AddRange(m_header.ValidPropertiesList);
        propertiesList.AddRange(m_multiclick_header.ValidPropertiesList);

        return propertiesList;
      }
    }
    #endregion
  }
}
