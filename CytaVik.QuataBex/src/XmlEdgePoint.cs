/*
 * Adds edge data to the basic point-info XML form: theoretical and measured edge vectors, a
 * validity value, an edge colour and an edge vector size, all as strings written as child
 * elements. The base constructor copies the shared point-info values first. Add converts back to
 * an EdgePoint and registers it before calling its Add.
 */
using System.Windows.Forms;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlEdgePoint
      : XmlBasicPointInfo
    {
        public string TheoEdgeVector { set; get; }
        public string MeasEdgeVector { set; get; }
        public string Valid { set; get; }
        public string EdgeColor { set; get; }
        public string EdgeVectorSize { set; get; }

        public XmlEdgePoint() { }

        public XmlEdgePoint(EdgePoint NewVal)
          : base(NewVal)
        {
            TheoEdgeVector = NewVal.TheoEdgeVector;
            MeasEdgeVector = NewVal.MeasEdgeVector;
            Valid = NewVal.Valid;
            EdgeColor = NewVal.EdgeColor;
            EdgeVectorSize = NewVal.EdgeVectorSize;
        }

        public static implicit operator XmlEdgePoint(EdgePoint NewVal)
        {
            return new XmlEdgePoint(NewVal);
        }

        public static implicit operator EdgePoint(XmlEdgePoint NewVal)
        {
            return new EdgePoint(NewVal);
        }

        public override void Add(IQuataBex Command)
        {
            // Declaring point as EdgePoint selects this class's conversion operator rather than
            // the inherited one to BasicPointInfo.
            EdgePoint point = this;
            Command.InternalDatatypes.Add(point);
            point.Add(Command);
        }
    }
}
