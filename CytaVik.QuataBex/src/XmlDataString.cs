/*
 * Wraps a nullable DataString for XML as Id, Value and IsNull attributes, with implicit
 * conversions both ways. A null DataString becomes an instance with IsNull true, and that instance
 * or a null reference converts back to null. Add registers and adds the DataString only when
 * IsNull is false.
 */
using System.Windows.Forms;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlDataString : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute("Id")]
        public string Id { set; get; }
        [System.Xml.Serialization.XmlAttribute("Value")]
        public string Value { set; get; }
        [System.Xml.Serialization.XmlAttribute("IsNull")]
        public bool IsNull { set; get; }

        public XmlDataString()
        {
            Id = string.Empty;
        }

        public XmlDataString(DataString NewVal)
        {
            // IsNull tells a missing DataString apart from one whose Value is null, because a null
            // Value on its own is just omitted from the XML.
            IsNull = (NewVal == null);
            if (!IsNull)
            {
                Id = NewVal.Id;
                Value = NewVal.Value;
            }
        }

        public static implicit operator XmlDataString(DataString NewVal)
        {
            return new XmlDataString(NewVal);
        }

        public static implicit operator DataString(XmlDataString NewVal)
        {
            if ((NewVal == null) || NewVal.IsNull)
                return null;
            return new DataString { Id = NewVal.Id, Value = NewVal.Value };
        }

        public override void Add(IQuataBex Command)
        {
            if (!IsNull)
            {
                Command.InternalDatatypes.Add((DataString)this);
                ((DataString)this).Add(Command);
            }
        }
    }
}
