using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex.ViewModels;
using QuataBex.Properties;

namespace CytaVik.QuataBex.ViewModels
{
  /// <summary>
  /// ViewModel for featues that use one point
  /// </summary>
  public class ViewModel_CAD_DL : ViewModel_VWMP_Base
  {
    #region Attributes

    /// <summary>
    /// previewer header
    /// </summary>
    private ViewModel_VWMP_Base header;

    /// <summary>
    /// previewer header
    /// </summary>
    private ViewModel_VWMP_Base multiclickHeader;
    /// <summary>
    /// Start point
    /// </summary>
    private ViewModel_VWMP_Base mainLineStartPoint;

    /// <summary>
    /// end point
    /// </summary>
    private ViewModel_VWMP_Base mainLineEndPoint;

    /// <summary>
    /// design line parameters
    /// </summary>
    private ViewModel_VWMP_Base designLineParameters;

    private ViewModelBase m_picture;
 
    #endregion

    #region Constructor / Destructor

    /// <summary>
    /// Constructor
    /// </summary>
    public ViewModel_CAD_DL(QuataBex Command)
      : base(Command)
    {
      m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
      // Create VMs
      header = new ViewModel_CAD_Header(Command);
      multiclickHeader = new ViewModel_CAD_MultiClickHeader(Command);

      // The ids "ClickPoint1ID" and "ClickPoint2ID" must exist in the command; the headers are the
      // texts the point views show.
      mainLineStartPoint = new ViewModel_CAD_PointDesignLine(Command, m_Command.GetPerimeterPointInfoFromId("ClickPoint1ID"), "Main Line Start");
      mainLineEndPoint = new ViewModel_CAD_PointDesignLine(Command, m_Command.GetPerimeterPointInfoFromId("ClickPoint2ID"), "Main Line End");
      designLineParameters = new ViewModel_CAD_ParametersDesignLine(m_Command);
      
    
      ViewModel_PictureView_CADSelectFeature picview = new ViewModel_PictureView_CADSelectFeature(Command);
      // The same image fills both slots of each array.
      picview.SetPicturesWireframe(new string[] { "/ESF;component/Themes/DesignLineWireframe.png", "/ESF;component/Themes/DesignLineWireframe.png" });
      picview.SetPicturesSurface(new string[] { "/ESF;component/Themes/DesignLineSurface.png", "/ESF;component/Themes/DesignLineSurface.png" });



      // Init follows both SetPictures calls so it sees the chosen images.
      picview.Init();
      m_picture = picview;
    }

    #endregion

    #region Methodes

    #region Event Handling

    /// <summary>
    /// Listens for changing some values to update the ViewModel
    /// </summary>
    /// <param name="i_Key">Key that changed its value</param>
    /// <param name="i_Obj">New value of the CommandData key (can be null if it has been removed)</param>
    public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
    {

    }
    #endregion

    #endregion

    #region Properties

    /// <summary>
    /// Gets the main line header view model
    /// </summary>
    public ViewModel_VWMP_Base Header
    {
      get
      {
        return header;
      }
      set
      {
        header = value;
        OnPropertyChanged("Header");
      }
    }


    /// <summary>
    /// Gets the main line header view model
    /// </summary>
    public ViewModel_VWMP_Base MultiClickHeader
    {
      get
      {
        return multiclickHeader;
      }
      set
      {
        multiclickHeader = value;
        OnPropertyChanged("MultiClickHeader");
      }
    }
    
    /// <summary>
    /// Gets/Sets the main line start point
    /// </summary>
    public ViewModel_VWMP_Base MainLineStartPoint
    {
      get
      {
        return mainLineStartPoint;
      }
      set
      {
        mainLineStartPoint = value;
        OnPropertyChanged("MainLineStartPoint");
      }
    }

    /// <summary>
    /// Gets/Sets the main line end point
    /// </summary>
    public ViewModel_VWMP_Base MainLineEndPoint
    {
      get
      {
        return mainLineEndPoint;
      }
      set
      {
        mainLineEndPoint = value;
        OnPropertyChanged("MainLineEndPoint");
      }
    }

    /// <summary>
    /// Gets/Sets the parameters
    /// </summary>
    public ViewModel_VWMP_Base DesignLineParameters
    {
      get
      {
        return designLineParameters;
      }
      set
      {
        designLineParameters = value;
        OnPropertyChanged("DesignLineParameters");
      }
    }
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
    /// Only the two headers add property names; the points, the parameters and the picture add
    /// none.
    /// </summary>
    public override List<string> ValidPropertiesList
    {
      get
      {
        // Rebuilt on every read, so the result always reflects the current headers.
        System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();
        lst.AddRange(header.ValidPropertiesList);
        lst.AddRange(multiclickHeader.ValidPropertiesList);
        return lst;
      }
    }
    #endregion
  }
}
