/*
 * Wraps a named string. Add registers the Id with Value and Copy passes only the Id.
 */
namespace CytaVik.QuataBex
{
    public class DataString : BaseDatatype
    {
        public string Value { get; set; }

        public override void Add(IQuataBex Command)
        {
            // Value is passed on as it is, including null when it was never set.
            Command.DataType.AddString(Id, Value);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyString(CommandFrom, Id);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlDataString(this);
        }
    }
}
