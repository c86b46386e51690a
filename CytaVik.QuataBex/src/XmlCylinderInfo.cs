/*
 * Extends the measure-point XML form with cylinder data, all held as nullable wrappers: length and
 * diameter, points per level and level count, angles, direction, top and bottom clearance, and
 * lower and upper length tolerances. The constructor hands the CylinderInfo to the base first,
 * then copies each cylinder value. Add converts back once to a CylinderInfo, registers it and
 * calls its Add with the same command.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlCylinderInfo : XmlMeasurePointInfo
    {
        public XmlDataDouble TheoLength { set; get; }
        public XmlDataDouble MeasLength { set; get; }
        public XmlDataDouble TheoDiameter { set; get; }
        public XmlDataDouble MeasDiameter { set; get; }
        public XmlDataInteger NumberOfPointsPerLevel { set; get; }
        public XmlDataInteger NumberOfLevels { set; get; }
        public XmlDataDouble StartAngle { set; get; }
        public XmlDataDouble SpanAngle { set; get; }
        public XmlDataBool CounterClockwise { set; get; }
        public XmlDataDouble TopClearanceDistance { set; get; }
        public XmlDataDouble BottomClearanceDistance { set; get; }
        public XmlDataDouble LowerToleranceL { set; get; }
        public XmlDataDouble UpperToleranceL { set; get; }

        public XmlCylinderInfo()
        {
        }

        public XmlCylinderInfo(CylinderInfo cylinder)
          : base(cylinder)
        {
            // With no XmlAttribute marking, each wrapper becomes a child element carrying its own
            // Id, Value and IsNull attributes, so a value marked IsNull still round-trips as null.
            // A wrapper property left null is simply omitted, and the wrapper operators map that
            // null reference back to null as well.
            TheoLength = cylinder.TheoLength;
            MeasLength = cylinder.MeasLength;
            TheoDiameter = cylinder.TheoDiameter;
            MeasDiameter = cylinder.MeasDiameter;
            NumberOfPointsPerLevel = cylinder.NumberOfPointsPerLevel;
            NumberOfLevels = cylinder.NumberOfLevels;
            StartAngle = cylinder.StartAngle;
            SpanAngle = cylinder.SpanAngle;
            CounterClockwise = cylinder.CounterClockwise;
            LowerToleranceL = cylinder.LowerToleranceL;
            UpperToleranceL = cylinder.UpperToleranceL;
            TopClearanceDistance = cylinder.TopClearanceDistance;
            BottomClearanceDistance = cylinder.BottomClearanceDistance;
        }

        public static implicit operator XmlCylinderInfo(CylinderInfo NewVal)
        {
            return new XmlCylinderInfo(NewVal);
        }

        public static implicit operator CylinderInfo(XmlCylinderInfo NewVal)
        {
            return new CylinderInfo(NewVal);
        }

        public override void Add(IQuataBex Command)
        {
            CylinderInfo Cyl = this;
            Command.InternalDatatypes.Add(Cyl);
            Cyl.Add(Command);
        }

    }
}
