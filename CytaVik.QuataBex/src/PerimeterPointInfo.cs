/*
 * Adds a Distance value to measured-point data and hands Add, Copy and serialization to the
 * command's DataType perimeter-point operations instead of the base point ones.
 */
namespace CytaVik.QuataBex
{
    /// <summary>
    /// A measured point that also carries a distance value.
    /// </summary>
    public class PerimeterPointInfo : MeasurePointInfo
    {
        public DataDouble Distance { get; set; }

        public PerimeterPointInfo()
        {
        }

        public PerimeterPointInfo(XmlPerimeterPointInfo NewVal)
            : base(NewVal)
        {
            Distance = (DataDouble)NewVal.Distance;
        }

        public PerimeterPointInfo(string Name, string Prefix)
            : base(Name, Prefix)
        {
            // The key follows the base prefix pattern, so with Prefix "P1" it is "P1Distance", and
            // the distance starts at 0.0.
            Distance = new DataDouble { Id = Prefix + $"{nameof(Distance)}", Value = 0.0 };
        }

        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddPerimeterPoint(this);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyPerimeterPoint(CommandFrom, this);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlPerimeterPointInfo(this);
        }
    }
}
