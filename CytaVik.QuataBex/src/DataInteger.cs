/*
 * Wraps a named int. Add registers the Id together with its current Value, while Copy passes only
 * the Id.
 */
namespace CytaVik.QuataBex
{
    public class DataInteger : BaseDatatype
    {
        /// <summary>
        /// Unlike the other Data types, Value is a public field rather than a property, and it
        /// starts at 0.
        /// </summary>
        public int Value;

        public DataInteger()
        {
        }

        public DataInteger(string id, int value)
        {
            Id = id;
            Value = value;
        }

        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddInteger(Id, Value);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyInteger(CommandFrom, Id);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlDataInteger(this);
        }
    }
}
