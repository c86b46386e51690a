/*
 * Holds the names of the values that describe one point: coordinates, vectors, color, sizes, and
 * two display flags. It is filled in one of two ways: by copying each field from its serializable
 * counterpart, or by building every name from a prefix. Add and Copy hand the whole object to the
 * command's data type, and ToSerializable builds the serializable counterpart from it.
 */
namespace CytaVik.QuataBex
{
    public class BasicPointInfo : BaseDatatype
    {
        public string Name { get; set; }
        public string TheoCoord { get; set; }
        public string TheoVector { get; set; }
        public string MeasCoord { get; set; }
        public string MeasVector { get; set; }
        public string Color { get; set; }
        public string PointSizeType { get; set; }
        public string PointSize { get; set; }
        public string VectorSize { get; set; }
        public bool IsDrawable { get; set; }
        public bool IsVisibleInDialog { get; set; }

        public BasicPointInfo()
        {
        }

        public BasicPointInfo(XmlBasicPointInfo NewVal)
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

        /// <summary>
        /// Most string fields become Prefix plus a fixed suffix. For example, Prefix "P1" gives Id
        /// "P1_ID", TheoCoord "P1TheoCenter" and MeasCoord "P1MeasCenter". Both flags start false.
        /// </summary>
        public BasicPointInfo(string Name, string Prefix)
        {
            this.Name = Name;
            Id = Prefix + "_ID";
            TheoCoord = Prefix + "TheoCenter";
            TheoVector = Prefix + "TheoVector";
            MeasCoord = Prefix + "MeasCenter";
            MeasVector = Prefix + "MeasVector";
            Color = Prefix + "Color";
            PointSizeType = Prefix + this.PointSizeType;
            PointSize = Prefix + "PointSize";
            VectorSize = Prefix + "VectorSize";
            IsDrawable = false;
            IsVisibleInDialog = false;
        }

        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddBasicPointInfo(this);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            // The copy is done by the target command's data type, which is given the source
            // command and this object as the description of what to copy.
            CommandTo.DataType.CopyBasicPointInfo(CommandFrom, this);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlBasicPointInfo(this);
        }
    }
}
