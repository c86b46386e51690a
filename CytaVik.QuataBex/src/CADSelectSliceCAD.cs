/*
 * Ensures that a CAD slice exists. The step succeeds at once when cut-plane snapping is on and the
 * current slice is valid; otherwise it returns what GetSliceCAD reports. Draw shows the slice in
 * the constructor color only while the slice's Valid flag is true.
 */
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    class CADSelectSliceCAD : CADSelectionDrawableCommand, IInteractiveCAD2
    {
        public CADSelectSliceCAD(string errorMessage, Color color) : base(errorMessage, color)
        {
        }

        public override bool DoExecute()
        {
            bool validSlice = Command.Get<bool>(Command.SliceCADInfo().Valid, false);
            if (Command.Get<bool>("SNAPTOCUTPLANE", false) && validSlice)
                return true;
            return CADSelectionManager.GetSliceCAD();
        }

        public override void Draw()
        {
            if (Command.Get<bool>(Command.SliceCADInfo().Valid, false))
                CADSelectionManager.DrawSlice(m_Color);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectSliceCAD(ErrorMessageBase, m_Color);
        }
    }
}
