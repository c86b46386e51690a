/*
 * Wraps a nullable DataDouble for XML as Id, Value and IsNull attributes. Converting a null
 * DataDouble gives IsNull true, Id null and Value 0. Converting that instance or a null reference
 * back gives null, and Add skips registration when IsNull is set.
 */
using System.Windows.Forms;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlDataDouble : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute("Id")]
        public string Id { set; get; }
        [System.Xml.Serialization.XmlAttribute("Value")]
        public double Value { set; get; }
        [System.Xml.Serialization.XmlAttribute("IsNull")]
        public bool IsNull { set; get; }

        /// <summary>
        /// The serializer creates instances through this parameterless constructor, so an element
        /// without an Id attribute keeps the empty string rather than null.
        /// </summary>
        public XmlDataDouble()
        {
            Id = string.Empty;
        }

        public XmlDataDouble(DataDouble NewVal)
        {
            IsNull = (NewVal == null);
            if (!IsNull)
            {
                Id = NewVal.Id;
                Value = NewVal.Value;
            }
        }

        public static implicit operator XmlDataDouble(DataDouble NewVal)
        {
            return new XmlDataDouble(NewVal);
        }

        public static implicit operator DataDouble(XmlDataDouble NewVal)
        {
            if ((NewVal == null) || NewVal.IsNull)
                return null;
            return new DataDouble { Id = NewVal.Id, Value = NewVal.Value };
        }

        public override void Add(IQuataBex Command)
        {
            if (!IsNull)
            {
                Command.InternalDatatypes.Add((DataDouble)this);
                ((DataDouble)this).Add(Command);
            }
        }
    }
}
