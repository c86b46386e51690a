/*
 * Passes only when the current selection is not a planar surface, as decided by
 * CADManagerUtils.IsSelectedSurfacePlanar. It stores no values and serializes with just its base
 * error message.
 */
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public class CADSelectPointOnCurve : CADSelectionCommand, IInteractiveCAD
    {
        public CADSelectPointOnCurve(string ErrorMessage)
            : base(ErrorMessage)
        {
        }

        public override bool DoExecute()
        {
            return !CADManagerUtils.IsSelectedSurfacePlanar(CADSelectionManager);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectPointOnCurve(ErrorMessageBase);
        }
    }
}
