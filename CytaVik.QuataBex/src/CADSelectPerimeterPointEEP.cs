/*
 * Places a perimeter point at a target distance from a run-out edge point. DoExecute builds a
 * RunOut from the edge point's nominal coordinate, vector and edge vector read from the selection
 * dictionary. It asks EEP_CalculatePointFromRunOutPoint for the point at the length stored under
 * the perimeter point's distance id and writes the result back through CADManagerUtils. Init
 * applies the default colour, and Draw delegates to CADManagerUtils, with DrawRT passed through.
 */
namespace CytaVik.QuataBex
{
    using Drawing = System.Drawing.Color;
    using CytaVik.Toolkit.MathTools;

    internal class CADSelectPerimeterPointEEP : CADSelectionDrawableCommand
    {
        private PerimeterPointInfo PerimeterPoint;
        private EdgePoint RunOut;
        private bool DrawRT;

        public CADSelectPerimeterPointEEP(PerimeterPointInfo Point, EdgePoint RunOut, string ErrorMessage, Drawing Color, bool DrawRT = true)
            : base(ErrorMessage, Color)
        {
            this.PerimeterPoint = Point;
            this.RunOut = RunOut;
            this.DrawRT = DrawRT;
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

            TargetPoint target = this.CADSelectionManager.EEP_CalculatePointFromRunOutPoint(Runout, targetLength);
            // With no computed target the command fails and nothing is written to the dictionary.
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
            // Returns null, so this command has no serialized form.
            return null;
        }
    }
}
