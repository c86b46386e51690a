/*
 * Adds a drawing color and an abstract Draw to the selection-step base. Subclasses use the color
 * as the default for their color keys and write it out when serializing.
 */
using System.Drawing;

namespace CytaVik.QuataBex
{
    public abstract class CADSelectionDrawableCommand : CADSelectionCommand
    {
        protected Color m_Color = Color.Black;

        protected CADSelectionDrawableCommand(string errorMessage, Color color)
            : base(errorMessage)
        {
            m_Color = color;
        }

        public abstract void Draw();
    }
}
