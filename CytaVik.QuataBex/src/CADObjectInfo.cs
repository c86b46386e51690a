/*
 * Holds the key names for a point, a vector and a CAD object, and passes adding, copying and XML
 * conversion to the command's data type helpers and XmlCADObjectInfo; no constructor sets the
 * keys.
 */
namespace CytaVik.QuataBex
{
    public class CADObjectInfo : BaseDatatype
    {
        public string Point { get; set; }
        public string Vector { get; set; }
        public string CADObject { get; set; }
        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddCADObjectInfo(this);
        }
        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyCADObjectInfo(CommandFrom, this);
        }
        public override XmlAddToList ToSerializable()
        {
            return new XmlCADObjectInfo(this);
        }
    }
}
