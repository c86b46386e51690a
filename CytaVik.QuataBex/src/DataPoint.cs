using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class DataPoint : BaseDatatype
    {
        public Point3 Value { get; set; }

        /// <summary>
        /// The point is always registered first. The value is set only when one exists, so a null
        /// Value leaves the field as registered.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddPoint(Id, false);

            if (Value != null)
            {
                //After a call to AddPoint, the "id" has to be used for a subsequent Set.
                Command.Set(Id, Value);
            }
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyPoint(CommandFrom, Id);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlDataPoint(this);
        }
    }
}
