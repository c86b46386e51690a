namespace CytaVik.QuataBex
{
    using Drawing = System.Drawing.Color;
    using CytaVik.Toolkit.MathTools;

    /// <summary>
    /// Depth point of a run-out: the point of the CAD in the cut plane at the stored distance,
    /// times the multiplier, along the run-out's normal (GetDepthPointOnPlane).
    /// </summary>
    internal class CADSelectDepthPointOnPlane : CADSelectPerimeterPointEEP, IInteractiveCAD
    {
        private readonly double m_DistanceMultiplier;

        public CADSelectDepthPointOnPlane(PerimeterPointInfo Point, EdgePoint RunOut, string ErrorMessage, Drawing Color, double DistanceMultiplier, bool DrawRT)
            : base(Point, RunOut, ErrorMessage, Color, DrawRT)
        {
            m_DistanceMultiplier = DistanceMultiplier;
        }

        protected override TargetPoint CalculatePoint(RunOut runOut, double distance)
        {
            return this.CADSelectionManager.GetDepthPointOnPlane(runOut, distance * m_DistanceMultiplier);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectDepthPointOnPlane(this.PerimeterPoint.Id, this.RunOut.Id, ErrorMessageBase, m_Color, m_DistanceMultiplier, this.DrawRT);
        }
    }
}
