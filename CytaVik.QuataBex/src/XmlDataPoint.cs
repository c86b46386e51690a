/*
 * Wraps a nullable DataPoint for XML. Id and IsNull are attributes, and the XmlPoint3 value
 * travels as the Coord text while the object itself is not serialized. The constructor and
 * operators map null to IsNull true and back to null. Add registers and adds the DataPoint only
 * when IsNull is false.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlDataPoint : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute("Id")]
        public string Id { set; get; }

        [System.Xml.Serialization.XmlIgnore()]
        public XmlPoint3 Value { set; get; }
        /// <summary>
        /// The Coord getter reads Value.PointText, or gives null when Value is unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Coord")]
        public string Coord
        {
            get
            {
                return Value == null ? null : Value.PointText;
            }
            // Every set makes a new XmlPoint3 from the text, so a loaded Coord attribute always
            // leaves Value non-null.
            set
            {
                Value = new XmlPoint3(value);
            }
        }
        [System.Xml.Serialization.XmlAttribute("IsNull")]
        public bool IsNull { set; get; }

        public XmlDataPoint()
        {
            Id = string.Empty;
        }

        public XmlDataPoint(DataPoint NewVal)
        {
            // For a null source, Id and Value stay null, so the serializer omits both Id and
            // Coord.
            IsNull = (NewVal == null);
            if (!IsNull)
            {
                Id = NewVal.Id;
                Value = NewVal.Value;
            }
        }

        public static implicit operator XmlDataPoint(DataPoint NewVal)
        {
            return new XmlDataPoint(NewVal);
        }

        public static implicit operator DataPoint(XmlDataPoint NewVal)
        {
            if ((NewVal == null) || NewVal.IsNull)
                return null;
            return new DataPoint { Id = NewVal.Id, Value = NewVal.Value };
        }

        public override void Add(IQuataBex Command)
        {
            if (!IsNull)
            {
                Command.InternalDatatypes.Add((DataPoint)this);
                ((DataPoint)this).Add(Command);
            }
        }
    }
}
