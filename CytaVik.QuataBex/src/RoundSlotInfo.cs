/*
 * Adds round-slot values to the measure-point description: axis vectors, length and width names,
 * width and length tolerances, dimension flags, an axis color, and typed depth and point count. It
 * is built either from its serializable form, field by field, or from a prefix. Add, Copy and
 * ToSerializable route it to the round-slot calls of the command's data type.
 */
namespace CytaVik.QuataBex
{
    public class RoundSlotInfo : MeasurePointInfo
    {
        public DataDouble Depth { get; set; }
        public string TheoAxisVector { get; set; }
        public string MeasAxisVector { get; set; }
        public string TheoLength { get; set; }
        public string MeasLength { get; set; }
        public string TheoWidth { get; set; }
        public string MeasWidth { get; set; }
        public DataInteger NumberOfPoints { get; set; }
        public string LowerToleranceW { get; set; }
        public string UpperToleranceW { get; set; }
        public string LowerToleranceL { get; set; }
        public string UpperToleranceL { get; set; }
        public string IsDimensionW { get; set; }
        public string IsDimensionL { get; set; }
        public string AxisColor { get; set; }

        public RoundSlotInfo()
        {
        }

        public RoundSlotInfo(XmlRoundSlotInfo NewVal)
            : base(NewVal)
        {
            // Depth and NumberOfPoints go through explicit casts from the serializable fields,
            // while every other member is a copied name.
            Depth = (DataDouble)NewVal.Depth;

            TheoAxisVector = NewVal.TheoAxisVector;
            MeasAxisVector = NewVal.MeasAxisVector;
            TheoLength = NewVal.TheoLength;
            MeasLength = NewVal.MeasLength;
            TheoWidth = NewVal.TheoWidth;
            MeasWidth = NewVal.MeasWidth;
            NumberOfPoints = (DataInteger)NewVal.NumberOfPoints;
            LowerToleranceW = NewVal.LowerToleranceW;
            UpperToleranceW = NewVal.UpperToleranceW;
            LowerToleranceL = NewVal.LowerToleranceL;
            UpperToleranceL = NewVal.UpperToleranceL;
            IsDimensionW = NewVal.IsDimensionW;
            IsDimensionL = NewVal.IsDimensionL;
            AxisColor = NewVal.AxisColor;
        }

        /// <summary>
        /// The W and L tolerance names and dimension flags are not set by this constructor and stay
        /// null, whereas the per-axis X, Y, Z and RT names come from the base.
        /// </summary>
        public RoundSlotInfo(string Name, string Prefix)
            : base(Name, Prefix)
        {
            TheoAxisVector = Prefix + "TheoAxisVector";
            MeasAxisVector = Prefix + "MeasAxisVector";
            TheoLength = Prefix + "TheoLength";
            MeasLength = Prefix + "MeasLength";
            TheoWidth = Prefix + "TheoWidth";
            MeasWidth = Prefix + "MeasWidth";
            Depth = new DataDouble { Id = Prefix + "Depth", Value = 0.0 };
            // The defaults give a depth of 0.0 and 6 points. This Id has an underscore after the
            // prefix, so "S1" gives "S1_NumberOfPoints".
            NumberOfPoints = new DataInteger { Id = Prefix + "_NumberOfPoints", Value = 6 };
            AxisColor = Prefix + "AxisColor";
        }

        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddRoundSlot(this);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyRoundSlot(CommandFrom, this);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlRoundSlotInfo(this);
        }

    }
}
