/*
 * Extends the measure-point XML form with polygon data. Diameters and tolerances are strings;
 * depth, edge count, an orientation point, an outer diameter and an orientation colour are
 * nullable wrappers. The constructor passes the PolygonInfo to the base, then copies these values.
 * Add converts back once to a PolygonInfo, registers it and calls its Add.
 */
using System.Windows.Forms;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlPolygonInfo : XmlMeasurePointInfo
    {
        public string TheoDiameter { set; get; }
        public string MeasDiameter { set; get; }
        public string LowerToleranceD { set; get; }
        public string UpperToleranceD { set; get; }
        public string IsDimensionD { set; get; }
        public XmlDataDouble Depth { set; get; }
        public XmlDataInteger NumberOfEdges { set; get; }
        public XmlDataPoint Orientation { set; get; }
        public XmlDataDouble TheoOuterDiameter { set; get; }
        public XmlDataColor OrientationColor { set; get; }

        public XmlPolygonInfo()
        {
        }

        public XmlPolygonInfo(PolygonInfo NewVal)
          : base(NewVal)
        {
            TheoDiameter = NewVal.TheoDiameter;
            MeasDiameter = NewVal.MeasDiameter;
            LowerToleranceD = NewVal.LowerToleranceD;
            UpperToleranceD = NewVal.UpperToleranceD;
            IsDimensionD = NewVal.IsDimensionD;
            // For source members of the matching Data types, a null value becomes a wrapper with
            // IsNull true, which is still written and turns back into null on conversion.
            Depth = NewVal.Depth;
            NumberOfEdges = NewVal.NumberOfEdges;
            Orientation = NewVal.Orientation;
            TheoOuterDiameter = NewVal.TheoOuterDiameter;
            OrientationColor = NewVal.OrientationColor;
        }

        public static implicit operator XmlPolygonInfo(PolygonInfo NewVal)
        {
            return new XmlPolygonInfo(NewVal);
        }

        public static implicit operator PolygonInfo(XmlPolygonInfo NewVal)
        {
            return new PolygonInfo(NewVal);
        }

        public override void Add(IQuataBex Command)
        {
            PolygonInfo Polygon = this;
            Command.InternalDatatypes.Add(Polygon);
            Polygon.Add(Command);
        }
    }
}
