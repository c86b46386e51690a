/*
 * Wraps a nullable DataInteger for XML as Id, Value and IsNull attributes, with implicit
 * conversions each way. A null DataInteger becomes IsNull true with Value 0, and an IsNull
 * instance or a null reference converts back to null. Add registers and adds the DataInteger only
 * when a value is present.
 */
using System.Windows.Forms;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlDataInteger : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute("Id")]
        public string Id { set; get; }
        [System.Xml.Serialization.XmlAttribute("Value")]
        public int Value { set; get; }
        [System.Xml.Serialization.XmlAttribute("IsNull")]
        public bool IsNull { set; get; }

        public XmlDataInteger()
        {
            Id = string.Empty;
        }

        public XmlDataInteger(DataInteger NewVal)
        {
            IsNull = (NewVal == null);
            if (!IsNull)
            {
                Id = NewVal.Id;
                Value = NewVal.Value;
            }
        }

        public static implicit operator XmlDataInteger(DataInteger NewVal)
        {
            return new XmlDataInteger(NewVal);
        }

        public static implicit operator DataInteger(XmlDataInteger NewVal)
        {
            // Checking the reference first lets a wrapper property that was never read from XML
            // convert to null instead of throwing.
            if ((NewVal == null) || NewVal.IsNull)
                return null;
            return new DataInteger { Id = NewVal.Id, Value = NewVal.Value };
        }

        public override void Add(IQuataBex Command)
        {
            if (!IsNull)
            {
                Command.InternalDatatypes.Add((DataInteger)this);
                ((DataInteger)this).Add(Command);
            }
        }
    }
}
