/*
 * Wraps a nullable DataColor for XML, writing its Id, its colour as text and an IsNull flag as
 * attributes, while the XmlColor itself is not serialized. The constructor and operators map a
 * null DataColor to IsNull true and back to null. Add registers and adds the DataColor only when
 * IsNull is false.
 */
using System.Drawing;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlDataColor : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute("Id")]
        public string Id { set; get; }

        [System.Xml.Serialization.XmlIgnore()]
        public XmlColor Value { set; get; }
        /// <summary>
        /// The Color getter gives null when Value is unset, so the attribute is then omitted.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Color")]
        public string Color
        {
            get
            {
                return Value == null ? null : Value.ColorHtml;
            }
            // Every set builds a new XmlColor from the text, so after loading, Value is never null
            // when the Color attribute was present.
            set
            {
                Value = new XmlColor(value);
            }
        }
        [System.Xml.Serialization.XmlAttribute("IsNull")]
        public bool IsNull { set; get; }

        public XmlDataColor()
        {
            Id = string.Empty;
        }

        public XmlDataColor(DataColor NewVal)
        {
            // A null source leaves Id and Value null, so neither Id nor Color is written for it.
            IsNull = (NewVal == null);
            if (!IsNull)
            {
                Id = NewVal.Id;
                Value = NewVal.Value;
            }
        }

        public static implicit operator XmlDataColor(DataColor NewVal)
        {
            return new XmlDataColor(NewVal);
        }

        public static implicit operator DataColor(XmlDataColor NewVal)
        {
            if ((NewVal == null) || NewVal.IsNull)
                return null;
            return new DataColor { Id = NewVal.Id, Value = NewVal.Value };
        }

        public override void Add(IQuataBex Command)
        {
            if (!IsNull)
            {
                Command.InternalDatatypes.Add((DataColor)this);
                ((DataColor)this).Add(Command);
            }
        }
    }
}
