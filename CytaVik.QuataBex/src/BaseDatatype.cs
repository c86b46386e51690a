/*
 * Common base for data items with an Id that can add, copy and serialize themselves.
 */
namespace CytaVik.QuataBex
{
    public abstract class BaseDatatype
    {
        public string Id { get; set; }

        public abstract void Add(IQuataBex Command);
        public abstract void Copy(IQuataBex CommandTo, IQuataBex CommandFrom);
        public abstract XmlAddToList ToSerializable();
    }
}
