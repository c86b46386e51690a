/*
 * Extends the measure-point description with circle values: names for the theoretical and measured
 * diameter and their tolerances, plus typed items for point count, start and span angle, direction
 * and depth. The numeric and flag values are Data items that carry an Id and a value, while the
 * rest are plain names. Add, Copy and ToSerializable route the circle to the circle-specific calls
 * of the command's data type.
 */
namespace CytaVik.QuataBex
{
    public class CircleInfo : MeasurePointInfo
    {
        public string TheoDiameter { get; set; }
        public string MeasDiameter { get; set; }
        public DataInteger NumberOfPoints { get; set; }
        public DataDouble StartAngle { get; set; }
        public DataDouble SpanAngle { get; set; }
        public DataBool CounterClockwise { get; set; }
        public DataDouble Depth { get; set; }
        public string LowerToleranceD { get; set; }
        public string UpperToleranceD { get; set; }
        public string IsDimensionD { get; set; }

        public CircleInfo()
        {
        }

        public CircleInfo(XmlCircleInfo NewVal)
            : base(NewVal)
        {
            TheoDiameter = NewVal.TheoDiameter;
            MeasDiameter = NewVal.MeasDiameter;
            LowerToleranceD = NewVal.LowerToleranceD;
            UpperToleranceD = NewVal.UpperToleranceD;
            IsDimensionD = NewVal.IsDimensionD;

            // The typed items are converted with explicit casts from the serializable fields,
            // whereas the diameter names above are taken over as they are.
            Depth = (DataDouble)NewVal.Depth;
            NumberOfPoints = (DataInteger)NewVal.NumberOfPoints;
            StartAngle = (DataDouble)NewVal.StartAngle;
            SpanAngle = (DataDouble)NewVal.SpanAngle;
            CounterClockwise = (DataBool)NewVal.CounterClockwise;
        }

        /// <summary>
        /// The base constructors run first, so the prefixed point and measure names already exist
        /// when the circle names are set.
        /// </summary>
        public CircleInfo(string Name, string Prefix)
            : base(Name, Prefix)
        {
            TheoDiameter = Prefix + "TheoDiameter";
            MeasDiameter = Prefix + "MeasDiameter";
            
            // Depth, NumberOfPoints and CounterClockwise get only an Id, so their values keep the
            // type defaults 0.0, 0 and false.
            Depth = new DataDouble { Id = Prefix + "Depth" };
            NumberOfPoints = new DataInteger { Id = Prefix + "NumberOfPoints" };
            StartAngle = new DataDouble { Id = Prefix + "StartAngle", Value = 0.0 };
            // The defaults describe a full circle, starting at 0 and spanning 360.
            SpanAngle = new DataDouble { Id = Prefix + "SpanAngle", Value = 360.0 };
            CounterClockwise = new DataBool { Id = Prefix + "CounterClockwise" };
        }

        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddCircle(this);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyCircle(CommandFrom, this);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCircleInfo(this);
        }
    }
}
