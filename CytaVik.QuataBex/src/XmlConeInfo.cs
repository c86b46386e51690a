/*
 * Extends the measure-point XML form with cone data, each value held as a nullable wrapper:
 * theoretical and measured length, base and top diameter, points per level and level count,
 * angles, direction, and top and bottom clearance. The constructor lets the base copy the shared
 * measure-point data, then copies each cone value. Add converts back to one ConeInfo, registers it
 * in InternalDatatypes and calls its Add.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlConeInfo : XmlMeasurePointInfo
    {
        public XmlDataDouble TheoLength { set; get; }
        public XmlDataDouble MeasLength { set; get; }
        public XmlDataDouble TheoDiameter { set; get; }
        public XmlDataDouble MeasDiameter { set; get; }
        public XmlDataDouble TheoTopDiameter { set; get; }
        public XmlDataDouble MeasTopDiameter { set; get; }
        public XmlDataInteger NumberOfPointsPerLevel { set; get; }
        public XmlDataInteger NumberOfLevels { set; get; }
        public XmlDataDouble StartAngle { set; get; }
        public XmlDataDouble SpanAngle { set; get; }
        public XmlDataBool CounterClockwise { set; get; }
        public XmlDataDouble TopClearanceDistance { set; get; }
        public XmlDataDouble BottomClearanceDistance { set; get; }

        public XmlConeInfo()
        {
        }

        public XmlConeInfo(ConeInfo cone)
          : base(cone)
        {
            // When a source member of the matching Data type is null, it becomes a wrapper marked
            // IsNull. That wrapper is still written as an element and converts back to null.
            TheoLength = cone.TheoLength;
            MeasLength = cone.MeasLength;
            TheoDiameter = cone.TheoDiameter;
            MeasDiameter = cone.MeasDiameter;
            TheoTopDiameter = cone.TheoTopDiameter;
            MeasTopDiameter = cone.MeasTopDiameter;
            NumberOfPointsPerLevel = cone.NumberOfPointsPerLevel;
            NumberOfLevels = cone.NumberOfLevels;
            StartAngle = cone.StartAngle;
            SpanAngle = cone.SpanAngle;
            CounterClockwise = cone.CounterClockwise;
            TopClearanceDistance = cone.TopClearanceDistance;
            BottomClearanceDistance = cone.BottomClearanceDistance;
        }

        public static implicit operator XmlConeInfo(ConeInfo NewVal)
        {
            return new XmlConeInfo(NewVal);
        }

        public static implicit operator ConeInfo(XmlConeInfo NewVal)
        {
            return new ConeInfo(NewVal);
        }

        public override void Add(IQuataBex Command)
        {
            // There is one conversion, so the stored ConeInfo and the one whose Add runs are the
            // same object.
            ConeInfo Cone = this;
            Command.InternalDatatypes.Add(Cone);
            Cone.Add(Command);
        }

    }
}
