/*
 * Holds only a Name and a Prefix as XML attributes. Add builds a new BasicPointInfo from them,
 * registers it in the command's InternalDatatypes and calls its Add.
 */
using System.Windows.Forms;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlDefaultBasicPoint
      : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Name { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string Prefix { set; get; }

        public XmlDefaultBasicPoint() { }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo PointInfo = new BasicPointInfo(Name, Prefix);
            Command.InternalDatatypes.Add(PointInfo);
            PointInfo.Add(Command);
        }
    }
}
