/*
 * Carries a BasicPointInfo's identity, theoretical and measured coordinates and vectors, display
 * colour and sizes, and two visibility flags as XML attributes. The constructor copies a
 * BasicPointInfo field by field, and the implicit operators convert either way. Add restores the
 * domain object, registers it in the command's InternalDatatypes and then lets it add itself with
 * the same command.
 */
using System.Windows.Forms;
using System.Drawing;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlBasicPointInfo
      : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Id { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string Name { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string TheoCoord { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string TheoVector { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string MeasCoord { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string MeasVector { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string Color { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string PointSizeType { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string PointSize { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string VectorSize { set; get; }
        /// <summary>
        /// IsDrawable and IsVisibleInDialog are bool, so they are always written as attributes,
        /// while a string property that is null is left out of the XML by the serializer.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool IsDrawable { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public bool IsVisibleInDialog { set; get; }

        public XmlBasicPointInfo() { }

        /// <summary>
        /// The constructor reads NewVal without a null check, so passing a null BasicPointInfo,
        /// directly or through the implicit conversion, throws NullReferenceException.
        /// </summary>
        public XmlBasicPointInfo(BasicPointInfo NewVal)
        {
            Id = NewVal.Id;
            Name = NewVal.Name;
            TheoCoord = NewVal.TheoCoord;
            TheoVector = NewVal.TheoVector;
            MeasCoord = NewVal.MeasCoord;
            MeasVector = NewVal.MeasVector;
            Color = NewVal.Color;
            PointSizeType = NewVal.PointSizeType;
            PointSize = NewVal.PointSize;
            VectorSize = NewVal.VectorSize;
            IsDrawable = NewVal.IsDrawable;
            IsVisibleInDialog = NewVal.IsVisibleInDialog;
        }

        public static implicit operator XmlBasicPointInfo(BasicPointInfo NewVal)
        {
            return new XmlBasicPointInfo(NewVal);
        }

        public static implicit operator BasicPointInfo(XmlBasicPointInfo NewVal)
        {
            return new BasicPointInfo(NewVal);
        }

        /// <summary>
        /// The converted object is put into InternalDatatypes before its own Add runs with the same
        /// command.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            Command.InternalDatatypes.Add((BasicPointInfo)this);
            ((BasicPointInfo)this).Add(Command);
        }
    }
}
