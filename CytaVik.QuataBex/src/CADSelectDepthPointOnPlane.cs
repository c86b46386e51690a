namespace CytaVik.QuataBex
{
    using Drawing = System.Drawing.Color;
    using CytaVik.Toolkit.MathTools;

    /// <summary>
    /// Depth point of a run-out: the point of the CAD in the cut plane at the stored distance,
    /// times the multiplier, along the run-out's normal (GetDepthPointOnPlane).
    /// </summary>
    internal class CADSelectDepthPointOnPlane : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private PerimeterPointInfo PerimeterPoint;
        private EdgePoint RunOut;
        private bool DrawRT;
        private readonly double m_DistanceMultiplier;

        public CADSelectDepthPointOnPlane(PerimeterPointInfo Point, EdgePoint RunOut, string ErrorMessage, Drawing Color, double DistanceMultiplier, bool DrawRT)
            : base(ErrorMessage, Color)
        {
            this.PerimeterPoint = Point;
            this.RunOut = RunOut;
            this.DrawRT = DrawRT;
            m_DistanceMultiplier = DistanceMultiplier;
        }

        public override void Init()
        {
            this.Command.SetDefaultColor(this.PerimeterPoint.Color, m_Color);
        }

        public override bool DoExecute()
        {
            double targetLength = this.CADSelectionManager.GetDictionaryValue<double>(this.PerimeterPoint.Distance.Id);
            RunOut Runout = new RunOut(
                this.CADSelectionManager.GetDictionaryValue<Point3>(this.RunOut.TheoCoord),
                this.CADSelectionManager.GetDictionaryValue<Point3>(this.RunOut.TheoVector),
                this.CADSelectionManager.GetDictionaryValue<Point3>(this.RunOut.TheoEdgeVector));

            // No CAD in the cut plane at that depth: the step fails and the stored point stays.
            TargetPoint target = this.CADSelectionManager.GetDepthPointOnPlane(Runout, targetLength * m_DistanceMultiplier);
            if (target == null)
                return false;

            CADManagerUtils.SetDictionaryValue(this.CADSelectionManager, (MeasurePointInfo)this.PerimeterPoint, target);
            return true;
        }

        public override void Draw()
        {
            CADManagerUtils.Draw(this.CADSelectionManager, this.PerimeterPoint, DrawRT);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectDepthPointOnPlane(this.PerimeterPoint.Id, this.RunOut.Id, ErrorMessageBase, m_Color, m_DistanceMultiplier, this.DrawRT);
        }
    }
}
