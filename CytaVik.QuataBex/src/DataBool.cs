/*
 * Wraps a named bool. Add registers the Id together with its current Value, while Copy passes only
 * the Id.
 */
namespace CytaVik.QuataBex
{
    public class DataBool : BaseDatatype
    {
        public bool Value { get; set; }

        /// <summary>
        /// The parameterless form leaves Id null and Value false until they are set, as the object
        /// initializers in the point classes do.
        /// </summary>
        public DataBool()
        {
        }

        public DataBool(string id, bool value)
        {
            Id = id;
            Value = value;
        }

        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddBool(Id, Value);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyBool(CommandFrom, Id);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlDataBool(this);
        }
    }
}
