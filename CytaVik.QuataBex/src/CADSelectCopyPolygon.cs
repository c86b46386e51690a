/*
 * Copies a polygon's position and vectors into another measure point, then adds shape data that
 * depends on the target's runtime type. A polygon target gets diameters, edge count, orientation
 * and outer diameter. A circle target gets diameters and a start angle derived from the polygon's
 * edge count. For any other target type only the theoretical coordinate and vector and the
 * measured vector are copied, and the measured coordinate is left alone.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectCopyPolygon : CADSelectionCommand
    {
        private PolygonInfo Source;
        private MeasurePointInfo Target;

        public CADSelectCopyPolygon(PolygonInfo Source, MeasurePointInfo Target) : base("")
        {
            this.Source = Source;
            this.Target = Target;
        }

        public override bool DoExecute()
        {
            this.CADSelectionManager.SetDictionaryValue(this.Target.TheoCoord, this.CADSelectionManager.GetDictionaryValue<Point3>(this.Source.TheoCoord, true));
            this.CADSelectionManager.SetDictionaryValue(this.Target.TheoVector, this.CADSelectionManager.GetDictionaryValue<Point3>(this.Source.TheoVector, true));
            var measCoord = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Source.MeasCoord, true);
            var measVector = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Source.MeasVector, true);
            this.CADSelectionManager.SetDictionaryValue(this.Target.MeasVector, measVector);

            if (this.Target is PolygonInfo)
            {
                PolygonInfo target = this.Target as PolygonInfo;
                this.CADSelectionManager.SetDictionaryValue(this.Target.MeasCoord, measCoord);
                this.CADSelectionManager.SetDictionaryValue(target.TheoDiameter, this.CADSelectionManager.GetDictionaryValue(this.Source.TheoDiameter, true));
                this.CADSelectionManager.SetDictionaryValue(target.MeasDiameter, this.CADSelectionManager.GetDictionaryValue(this.Source.MeasDiameter, true));
                // These three members are assigned directly through their Value properties rather
                // than through the dictionary.
                target.NumberOfEdges.Value = this.Source.NumberOfEdges.Value;
                target.Orientation.Value = this.Source.Orientation.Value;
                target.TheoOuterDiameter.Value = this.Source.TheoOuterDiameter.Value;
            }

            else if (this.Target is CircleInfo)
            {
                CircleInfo target = this.Target as CircleInfo;
                this.CADSelectionManager.SetDictionaryValue(this.Target.MeasCoord, measCoord);
                this.CADSelectionManager.SetDictionaryValue(target.TheoDiameter, this.CADSelectionManager.GetDictionaryValue(this.Source.TheoDiameter, true));
                this.CADSelectionManager.SetDictionaryValue(target.MeasDiameter, this.CADSelectionManager.GetDictionaryValue(this.Source.MeasDiameter, true));
                var edges = this.Command.Get<int>(this.Source.NumberOfEdges.Id);
                // The start angle is half of one edge's angular span, negated: 6 edges give -30
                // and 4 give -45. Because the numerator is a double, 0 edges yields negative
                // infinity instead of throwing.
                double startAngle = -180.0 / edges;
                this.CADSelectionManager.SetDictionaryValue(target.StartAngle.Id, startAngle);
            }

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
