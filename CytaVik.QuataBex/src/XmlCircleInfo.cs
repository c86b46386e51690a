/*
 * Extends the measure-point XML form with circle data. Diameters and their tolerances are strings;
 * depth, point count, start and span angles and direction are nullable wrappers. The base
 * constructor takes the CircleInfo first, then its circle fields are copied. Add converts back to
 * a CircleInfo, registers it and calls its Add.
 */
using System.Windows.Forms;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlCircleInfo : XmlMeasurePointInfo
    {
        public string TheoDiameter { set; get; }
        public string MeasDiameter { set; get; }
        public string LowerToleranceD { set; get; }
        public string UpperToleranceD { set; get; }
        public string IsDimensionD { set; get; }
        public XmlDataDouble Depth { set; get; }
        public XmlDataInteger NumberOfPoints { set; get; }
        public XmlDataDouble StartAngle { set; get; }
        public XmlDataDouble SpanAngle { set; get; }
        public XmlDataBool CounterClockwise { set; get; }
        public XmlCircleInfo()
        {
        }

        public XmlCircleInfo(CircleInfo NewVal)
          : base(NewVal)
        {
            TheoDiameter = NewVal.TheoDiameter;
            MeasDiameter = NewVal.MeasDiameter;
            LowerToleranceD = NewVal.LowerToleranceD;
            UpperToleranceD = NewVal.UpperToleranceD;
            IsDimensionD = NewVal.IsDimensionD;
            // Where the source member is a DataDouble, DataInteger or DataBool, this assignment
            // and the next four run the wrappers' implicit operators. A null then becomes a
            // wrapper marked IsNull rather than a null property.
            Depth = NewVal.Depth;
            NumberOfPoints = NewVal.NumberOfPoints;
            StartAngle = NewVal.StartAngle;
            SpanAngle = NewVal.SpanAngle;
            CounterClockwise = NewVal.CounterClockwise; 
        }

        public static implicit operator XmlCircleInfo(CircleInfo NewVal)
        {
            return new XmlCircleInfo(NewVal);
        }

        public static implicit operator CircleInfo(XmlCircleInfo NewVal)
        {
            return new CircleInfo(NewVal);
        }

        public override void Add(IQuataBex Command)
        {
            // The conversion runs once, so the same CircleInfo is both stored and asked to add
            // itself.
            CircleInfo Circle = this;
            Command.InternalDatatypes.Add(Circle);
            Circle.Add(Command);
        }
    }
}
