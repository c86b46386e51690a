/*
 * Extends measure point data with flush and gap keys: axis vectors, gap values, depth, point
 * count, tolerances and display flags. Most members are key name strings, while Depth and
 * NumberOfPoints also carry values; adding and copying go through the command's AddFlushAndGap and
 * CopyFlushAndGap helpers, and XmlFlushAndGapInfo converts it both ways.
 */
namespace CytaVik.QuataBex
{
    public class FlushAndGapInfo : MeasurePointInfo
    {
        public DataDouble Depth { get; set; }
        public string TheoAxisVector { get; set; }
        public string MeasAxisVector { get; set; }
        public string TheoGap { get; set; }
        public string MeasGap { get; set; }
        public DataInteger NumberOfPoints { get; set; }
        public string LowerToleranceL { get; set; }
        public string UpperToleranceL { get; set; }
        public string IsDimensionL { get; set; }
        public string AxisColor { get; set; }
        public string IsDimInfo { get; set; }
        public FlushAndGapInfo() : base()
        {

        }
        /// <summary>
        /// Rebuilds the object from its XML form; Depth and NumberOfPoints rely on explicit
        /// conversions from the XML fields.
        /// </summary>
        public FlushAndGapInfo(XmlFlushAndGapInfo NewVal) : base(NewVal)
        {
            Depth = (DataDouble)NewVal.Depth;
            TheoAxisVector = NewVal.TheoAxisVector;
            MeasAxisVector = NewVal.MeasAxisVector;
            TheoGap = NewVal.TheoGap;
            MeasGap = NewVal.MeasGap;
            NumberOfPoints = (DataInteger)NewVal.NumberOfPoints;
            LowerToleranceL = NewVal.LowerToleranceL;
            UpperToleranceL = NewVal.UpperToleranceL;
            IsDimensionL = NewVal.IsDimensionL;
            AxisColor = NewVal.AxisColor;
            IsDimInfo = NewVal.IsDimInfo;
        }
        /// <summary>
        /// LowerToleranceL, UpperToleranceL and IsDimensionL are not set here and stay null. For
        /// prefix "F1", Depth is keyed "F1Depth" with value 0, while the point count is keyed
        /// "F1_NumberOfPoints", with an underscore, and defaults to 6.
        /// </summary>
        public FlushAndGapInfo(string Name, string Prefix) : base(Name, Prefix)
        {
            TheoAxisVector = Prefix + "TheoAxisVector";
            MeasAxisVector = Prefix + "MeasAxisVector";
            TheoGap = Prefix + "TheoGap";
            MeasGap = Prefix + "MeasGap";
            Depth = new DataDouble() { Id = Prefix + "Depth", Value = 0 };
            NumberOfPoints = new DataInteger() { Id = Prefix + "_NumberOfPoints", Value = 6 };
            AxisColor = Prefix + "AxisColor";
            IsDimInfo = Prefix + "DimInfo";
        }
        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddFlushAndGap(this);
        }
        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyFlushAndGap(CommandFrom, this);
        }
        public override XmlAddToList ToSerializable()
        {
            return new XmlFlushAndGapInfo(this);
        }
    }
}
