using CytaVik.Toolkit.Graphics;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Use this interface for a toolkit command which needs drawing in cad
    /// </summary>
    public interface IDrawableToolkitCommand
    {
        /// <summary>
        /// IGraphicsManager
        /// </summary>
        IGraphicsManager GraphicsMgr { set; }

        /// <summary>
        /// Method for drawing
        /// </summary>
        void Draw();
    }
}
