/*
 * Wraps a nullable DataBool for XML as Id, Value and IsNull attributes. A null DataBool becomes an
 * instance with IsNull true, and converting back from such an instance or from null gives null.
 * Add registers and adds the DataBool only when a value is present.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlDataBool : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute("Id")]
        public string Id { set; get; }
        [System.Xml.Serialization.XmlAttribute("Value")]
        public bool Value { set; get; }
        [System.Xml.Serialization.XmlAttribute("IsNull")]
        public bool IsNull { set; get; }

        public XmlDataBool()
        {
            Id = string.Empty;
        }

        public XmlDataBool(DataBool NewVal)
        {
            // For a null source, Id stays null rather than empty and Value stays false, so the
            // serializer leaves Id out.
            IsNull = (NewVal == null);
            if (!IsNull)
            {
                Id = NewVal.Id;
                Value = NewVal.Value;
            }
        }

        public static implicit operator XmlDataBool(DataBool NewVal)
        {
            return new XmlDataBool(NewVal);
        }

        public static implicit operator DataBool(XmlDataBool NewVal)
        {
            if ((NewVal == null) || NewVal.IsNull)
                return null;
            return new DataBool { Id = NewVal.Id, Value = NewVal.Value };
        }

        public override void Add(IQuataBex Command)
        {
            if (!IsNull)
            {
                Command.InternalDatatypes.Add((DataBool)this);
                ((DataBool)this).Add(Command);
            }
        }
    }
}
