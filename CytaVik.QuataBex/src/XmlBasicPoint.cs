/*
 * Mirrors a BasicPoint as four plain string properties so it can be written to and read from XML,
 * with implicit conversions in both directions. When loaded, Add turns it back into a BasicPoint,
 * registers that in the command's InternalDatatypes and then calls the point's own Add with the
 * same command.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlBasicPoint : XmlAddToList
    {
        public string Id { set; get; }
        public string Coord { set; get; }
        public string Vector { set; get; }
        public string Valid { set; get; }

        public XmlBasicPoint() { }

        public XmlBasicPoint(BasicPoint NewVal)
        {
            Id = NewVal.Id;
            Coord = NewVal.Coord;
            Vector = NewVal.Vector;
            Valid = NewVal.Valid;
        }

        public static implicit operator XmlBasicPoint(BasicPoint NewVal)
        {
            return new XmlBasicPoint(NewVal);
        }

        public static implicit operator BasicPoint(XmlBasicPoint NewVal)
        {
            return new BasicPoint { Id = NewVal.Id, Coord = NewVal.Coord, Vector = NewVal.Vector, Valid = NewVal.Valid };
        }

        public override void Add(IQuataBex Command)
        {
            Command.InternalDatatypes.Add((BasicPoint)this);
            ((BasicPoint)this).Add(Command);
        }
    }
}
