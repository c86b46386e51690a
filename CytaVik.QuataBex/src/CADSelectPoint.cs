/*
 * Marks a point-selection step that always succeeds on execution, without inspecting the CAD
 * selection. It serializes to XmlCADSelectPoint and carries only its base error message.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class CADSelectPoint : CADSelectionCommand, IInteractiveCAD
    {
        public CADSelectPoint(string ErrorMessage)
            : base(ErrorMessage)
        {
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectPoint(ErrorMessageBase);
        }
    }
}
