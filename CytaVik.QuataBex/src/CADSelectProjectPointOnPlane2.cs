/*
 * Projects a point's theoretical coordinate onto a plane given by the plane's theoretical
 * coordinate and vector. The result is stored as the theoretical coordinate of a target point, and
 * the target's vector is left unchanged.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;


namespace CytaVik.QuataBex
{
    internal class CADSelectProjectPointOnPlane2 : CADSelectionCommand
    {
        private BasicPointInfo m_Source;
        private PlaneInfo m_ProjectionPlane;
        private BasicPointInfo m_Target;

        public CADSelectProjectPointOnPlane2(BasicPointInfo Source, PlaneInfo ProjectionPlane, BasicPointInfo Target) : base("")
        {
            m_Source = Source;
            m_ProjectionPlane = ProjectionPlane;
            m_Target = Target;
        }

        public override bool DoExecute()
        {
            Point3 thePoint = Command.Get<Point3>(m_Source.TheoCoord);
            Point3 plCoord = Command.Get<Point3>(m_ProjectionPlane.TheoCoord);
            Point3 plVect = Command.Get<Point3>(m_ProjectionPlane.TheoVector);
            // The plane vector is normalized before it is passed to the projection, so the length
            // it was stored with does not matter.
            plVect.Normalize();

            thePoint = VectorMath.ProjectPointOnPlane(plCoord, plVect, thePoint);
            Command.Set(m_Target.TheoCoord, thePoint);
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectProjectPointOnPlane(m_Source.Id, m_ProjectionPlane.Id, m_Target.Id);
        }
    }
}
