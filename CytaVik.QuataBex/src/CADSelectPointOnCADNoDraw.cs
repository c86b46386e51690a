/*
 * Registers the given measure point as a selection point through CADManagerUtils; the command
 * always reports success, draws nothing and returns null from ToSerializable.
 */
namespace CytaVik.QuataBex
{
    public class CADSelectPointOnCADNoDraw : CADSelectionCommand, IInteractiveCAD
    {
        private MeasurePointInfo m_info;

        public CADSelectPointOnCADNoDraw(MeasurePointInfo info, string ErrorMessage)
            : base(ErrorMessage)
        {
            m_info = info;
        }

        public override bool DoExecute()
        {
            CADManagerUtils.SetSelectionPoint(this.CADSelectionManager, m_info);
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
