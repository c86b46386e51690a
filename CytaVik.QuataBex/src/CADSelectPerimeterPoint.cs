namespace CytaVik.QuataBex
{
    using Drawing = System.Drawing.Color;
    using CytaVik.Toolkit.MathTools;

    /// <summary>
    /// Perimeter point at the stored distance from a run-out point, placed on the CAD slice by
    /// GetPerimeterPoint; it takes the run-out's surface vector. It needs the slice, so a DataOnly
    /// run keeps the stored point.
    /// </summary>
    internal class CADSelectPerimeterPoint : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private PerimeterPointInfo PerimeterPoint;
        private EdgePoint RunOut;
        private bool DrawRT;

        /// <param name="isUnstablePOI">Draw the report vector as well (the measured points).</param>
        public CADSelectPerimeterPoint(PerimeterPointInfo Point, EdgePoint RunOut, string ErrorMessage, Drawing color, bool isUnstablePOI = false)
            : base(ErrorMessage, color)
        {
            this.PerimeterPoint = Point;
            this.RunOut = RunOut;
            this.DrawRT = isUnstablePOI;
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

            // No point on the slice at that distance: the step fails and the stored point stays.
            Point3 point = this.CADSelectionManager.GetPerimeterPoint(Runout, targetLength);
            if (point == null)
                return false;

            CADManagerUtils.SetDictionaryValue(this.CADSelectionManager, (MeasurePointInfo)this.PerimeterPoint, new TargetPoint(point, Runout.Vector));
            return true;
        }

        public override void Draw()
        {
            CADManagerUtils.Draw(this.CADSelectionManager, this.PerimeterPoint, DrawRT);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectPerimeterPoint(this.PerimeterPoint.Id, this.RunOut.Id, ErrorMessageBase, m_Color, this.DrawRT);
        }
    }
}
