using CytaVik.Toolkit.Graphics;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Use this interface for clearing toolkit command which can occur durring a drawing
    /// </summary>
    public interface IClearToolkitCommand
    {
        /// <summary>
        /// IGraphicsManager
        /// </summary>
        IGraphicsManager GraphicsMgr { set; }

        /// <summary>
        /// Method for clearing in interface
        /// </summary>
        void Clear();
    }
}
