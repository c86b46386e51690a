/*
 * Wraps a named double. Add registers the Id together with its current Value.
 */
namespace CytaVik.QuataBex
{
    public class DataDouble : BaseDatatype
    {
        public double Value { get; set; }

        public DataDouble()
        {
        }

        public DataDouble(string id, double value)
        {
            Id = id;
            Value = value;
        }

        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddDouble(Id, Value);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            // Only the Id is passed, so the copied value is whatever the source command holds
            // under that Id, not this object's Value.
            CommandTo.DataType.CopyDouble(CommandFrom, Id);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlDataDouble(this);
        }
    }
}
