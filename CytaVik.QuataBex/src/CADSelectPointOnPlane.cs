/*
 * Marks a point-on-plane selection step that always succeeds on execution and checks nothing. It
 * serializes to XmlCADSelectPointOnPlane and carries only its base error message.
 */
using CytaVik.Toolkit.MathTools;


namespace CytaVik.QuataBex
{
    public class CADSelectPointOnPlane : CADSelectionCommand, IInteractiveCAD
    {
        public CADSelectPointOnPlane(string ErrorMessage)
            : base(ErrorMessage)
        {
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectPointOnPlane(ErrorMessageBase);
        }
    }
}
