/*
 * Names the command keys for a point's ID, coordinate, vector and validity flag, and hands adding,
 * copying and serializing to the command's data type helpers and XmlBasicPoint.
 */
namespace CytaVik.QuataBex
{
    public class BasicPoint : BaseDatatype
    {
        public string Coord { get; set; }
        public string Vector { get; set; }
        public string Valid { get; set; }
        public BasicPoint() : base()
        {

        }
        /// <summary>
        /// For prefix "P1" the keys are "P1_ID", "P1_Coord", "P1_Vector" and "P1_Valid".
        /// </summary>
        public BasicPoint(string Prefix)
        {
            Id = Prefix + "_ID";
            Coord = Prefix + "_Coord";
            Vector = Prefix + "_Vector";
            Valid = Prefix + "_Valid";
        }
        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddBasicPoint(this);
        }
        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyBasicPoint(CommandFrom, this);
        }
        public override XmlAddToList ToSerializable()
        {
            return new XmlBasicPoint(this);
        }
    }
}
