/*
 * Extends the measure-point XML form with flush-and-gap data. A depth and a point count are
 * nullable wrappers; axis vectors, gaps, length tolerances, a dimension flag, an axis colour and a
 * dimension-info value are strings. The base constructor takes the FlushAndGapInfo first, then its
 * own values are copied. Add converts back once to a FlushAndGapInfo, stores it in
 * InternalDatatypes and calls its Add.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlFlushAndGapInfo : XmlMeasurePointInfo
    {
        public XmlDataDouble Depth { set; get; }

        public string TheoAxisVector { set; get; }
        public string MeasAxisVector { set; get; }
        public string TheoGap { set; get; }
        public string MeasGap { set; get; }
        public XmlDataInteger NumberOfPoints { set; get; }
        public string LowerToleranceL { set; get; }
        public string UpperToleranceL { set; get; }
        public string IsDimensionL { set; get; }
        public string AxisColor { set; get; }
        public string IsDimInfo { set; get; }

        public XmlFlushAndGapInfo()
        {
        }

        public XmlFlushAndGapInfo(FlushAndGapInfo NewVal)
          : base(NewVal)
        {
            Depth = NewVal.Depth;
            TheoAxisVector = NewVal.TheoAxisVector;
            MeasAxisVector = NewVal.MeasAxisVector;
            TheoGap = NewVal.TheoGap;
            MeasGap = NewVal.MeasGap;
            NumberOfPoints = NewVal.NumberOfPoints;
            LowerToleranceL = NewVal.LowerToleranceL;
            UpperToleranceL = NewVal.UpperToleranceL;
            IsDimensionL = NewVal.IsDimensionL;
            AxisColor = NewVal.AxisColor;
            IsDimInfo = NewVal.IsDimInfo;
        }

        public static implicit operator XmlFlushAndGapInfo(FlushAndGapInfo NewVal)
        {
            return new XmlFlushAndGapInfo(NewVal);
        }

        public static implicit operator FlushAndGapInfo(XmlFlushAndGapInfo NewVal)
        {
            return new FlushAndGapInfo(NewVal);
        }

        public override void Add(IQuataBex Command)
        {
            // Line holds the single converted FlushAndGapInfo, which is used for both the list
            // entry and the Add call.
            FlushAndGapInfo Line = this;
            Command.InternalDatatypes.Add(Line);
            Line.Add(Command);
        }
    }
}
