/*
 * Stores a CADObjectInfo as four string properties, which the serializer writes as child elements
 * because none is marked as an attribute. Implicit conversions copy the four values either way.
 * Add rebuilds a CADObjectInfo, registers it in InternalDatatypes and calls its Add with the same
 * command.
 */
using System.Windows.Forms;
using System.Drawing;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlCADObjectInfo : XmlAddToList
    {
        public string Id { set; get; }
        public string Point { set; get; }
        public string Vector { set; get; }
        public string CADObject { set; get; }

        public XmlCADObjectInfo() { }

        /// <summary>
        /// The constructor reads NewVal directly, so converting a null CADObjectInfo throws
        /// NullReferenceException.
        /// </summary>
        public XmlCADObjectInfo(CADObjectInfo NewVal)
        {
            Id = NewVal.Id;
            Point = NewVal.Point;
            Vector = NewVal.Vector;
            CADObject = NewVal.CADObject;
        }

        public static implicit operator XmlCADObjectInfo(CADObjectInfo NewVal)
        {
            return new XmlCADObjectInfo(NewVal);
        }

        public static implicit operator CADObjectInfo(XmlCADObjectInfo NewVal)
        {
            return new CADObjectInfo { Id = NewVal.Id, Point = NewVal.Point, Vector = NewVal.Vector, CADObject = NewVal.CADObject };
        }

        public override void Add(IQuataBex Command)
        {
            Command.InternalDatatypes.Add((CADObjectInfo)this);
            ((CADObjectInfo)this).Add(Command);
        }
    }
}
