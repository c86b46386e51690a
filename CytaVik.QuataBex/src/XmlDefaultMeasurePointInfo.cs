/*
 * Holds only a Name and a Prefix as XML attributes, with no conversion from an existing object.
 * Add builds a MeasurePointInfo from the two, registers it in InternalDatatypes and calls its Add.
 */
using System.Windows.Forms;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlDefaultMeasurePointInfo
      : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Name { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string Prefix { set; get; }

        public XmlDefaultMeasurePointInfo() { }

        public override void Add(IQuataBex Command)
        {
            MeasurePointInfo PointInfo = new MeasurePointInfo(Name, Prefix);
            Command.InternalDatatypes.Add(PointInfo);
            PointInfo.Add(Command);
        }
    }
}
