namespace CytaVik.QuataBex
{
    using Drawing = System.Drawing.Color;
    using CytaVik.Toolkit.MathTools;

    /// <summary>
    /// Perimeter point at the stored distance from a run-out point, placed on the CAD slice by
    /// GetPerimeterPoint; it takes the run-out's surface vector. It needs the slice, so a DataOnly
    /// run keeps the stored point.
    /// </summary>
    internal class CADSelectPerimeterPoint : CADSelectPerimeterPointEEP, IInteractiveCAD
    {
        /// <param name="isUnstablePOI">Draw the report vector as well (the measured points).</param>
        public CADSelectPerimeterPoint(PerimeterPointInfo Point, EdgePoint RunOut, string ErrorMessage, Drawing color, bool isUnstablePOI = false)
            : base(Point, RunOut, ErrorMessage, color, isUnstablePOI)
        {
        }

        protected override TargetPoint CalculatePoint(RunOut runOut, double distance)
        {
            Point3 point = this.CADSelectionManager.GetPerimeterPoint(runOut, distance);
            return point == null ? null : new TargetPoint(point, runOut.Vector);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectPerimeterPoint(this.PerimeterPoint.Id, this.RunOut.Id, ErrorMessageBase, m_Color, this.DrawRT);
        }
    }
}
