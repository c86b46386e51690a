/*
 * Chooses which picture to show for the current CAD selection mode, from a surface list and a
 * wireframe list set by the caller. It listens to the command's data changes: a SurfaceMode change
 * recomputes the default picture, and a MULTICLICKCOUNTER change picks the picture matching the
 * click count, or the first one in single-click mode. Reading PictureName while no picture is set
 * recomputes the default without raising a notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_PictureView : ViewModel_VWMP_Base
    {
        public List<string> PicturesSurface { get; private set; }
        public List<string> PicturesWireframe { get; private set; }
        private string Picture { get; set; }

        public ViewModel_PictureView(QuataBex Command) : base(Command)
        {
            PicturesWireframe = new List<string>();
            PicturesSurface = new List<string>();
            Picture = null;

            m_Command.Listener.Add(DataChangedEvent);
        }

        public void SetPicturesWireframe(params string[] pictures)
        {
            PicturesWireframe = pictures.ToList();
        }

        public void SetPicturesSurface(params string[] pictures)
        {
            PicturesSurface = pictures.ToList();
        }

        public void Init()
        {
            ResetPicture();
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            if (i_Key == "SurfaceMode")
            {
                ResetPicture();
            }
            else if (i_Key == "MULTICLICKCOUNTER")
            {
                bool singleClick = m_Command.Get<bool>("SingleClickSelection", true);

                List<string> pictureSet = m_Command.IsCADSurfaceSelectMode ? PicturesSurface : PicturesWireframe;

                if (singleClick)
                {
                    PictureName = pictureSet[0];
                }
                else
                {
                    // The counter is 1-based: a counter of 2 with three pictures shows the second
                    // one, and a counter larger than the list keeps the current picture.
                    int counter = (int)i_Obj;
                    if (counter <= pictureSet.Count)
                    {
                        PictureName = pictureSet[counter - 1];
                    }
                }
            }
        }

        public void ResetPicture(bool setPictureName = true)
        {
            string oldPicture = Picture;

            // Without a view manager or loaded CAD, no picture is chosen.
            if (m_Command.CADViewManager == null || !m_Command.CADViewManager.HasCAD())
            {
                Picture = null;
            }
            else if (m_Command.IsCADSurfaceSelectMode)
            {
                Picture = PicturesSurface.Count > 0 ? PicturesSurface[0] : null;
            }
            else if (m_Command.IsCADCurveSelectMode)
            {
                Picture = PicturesWireframe.Count > 0 ? PicturesWireframe[0] : null;
            }
            else
            {
                Picture = null;
            }

            // Notifies only when the picture actually changed, and only when the caller allows it,
            // so a call from the getter raises no notification during a read.
            if ((oldPicture != Picture) && setPictureName)
            {
                PictureName = Picture;
            }
        }

        public string PictureName
        {
            get
            {
                if (Picture == null)
                {
                    // Passing false keeps the getter from setting PictureName, and so from raising
                    // a notification, while it is being read.
                    ResetPicture(setPictureName: false);
                }

                return Picture;
            }
            set
            {
                Picture = value;

                OnPropertyChanged("PictureName");
            }
        }

    }
}
