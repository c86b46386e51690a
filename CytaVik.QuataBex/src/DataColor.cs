/*
 * Wraps a System.Drawing color value with the base datatype's key so it can be added to a command,
 * copied between commands or turned into XmlDataColor.
 */
using System.Drawing;

namespace CytaVik.QuataBex
{
    public class DataColor : BaseDatatype
    {
        public Color Value { get; set; }
        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddData(this);
        }
        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyData(CommandFrom, this);
        }
        public override XmlAddToList ToSerializable()
        {
            return new XmlDataColor(this);
        }
    }
}
