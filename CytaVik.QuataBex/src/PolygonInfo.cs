using System.IO.Compression;
using CytaVik.Toolkit.Command.CommandData;
using System.Xml.Serialization;
using System.Drawing;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Polygon feature that keeps diameter ids, tolerances, depth, edge count, orientation and
    /// colour on top of the base point data.
    /// </summary>
    public class PolygonInfo : MeasurePointInfo
    {
        /// <summary>
        /// TheoDiameter refers to the diameter of the superimposed polygon in theoretical space.  
        /// This value is the calculated polygon diameter when the center point of the polygon in CAD space is moved 
        /// to project on the basis plane and the nominals of the measured points are moved to project on the basis plane as well.
        /// </summary>
        public string TheoDiameter { get; set; }
        /// <summary>
        /// MeasDiameter refers to the diameter of the superimposed polygon in measurement space.  
        /// This value is the calculated polygon diameter for which the center point of the polygon in measurement space is moved 
        /// to project on the basis plane and for which the measured positions are moved to project on the basis plane as well.
        /// </summary>
        public string MeasDiameter { get; set; }

        public string LowerToleranceD { get; set; }
        public string UpperToleranceD { get; set; }
        public string IsDimensionD { get; set; }

        public DataDouble Depth { get; set; }
        public DataInteger NumberOfEdges { get; set; }

        /// <summary>
        /// Orientation refers to the orientation of the polygon relative to the measured data.
        /// </summary>
        public DataPoint Orientation { get; set; }

        public DataDouble TheoOuterDiameter { get; set; }

        /// <summary>
        /// OrientationColor refers to the orientation color relative to the measured data.  The default is green.
        /// </summary>
        public DataColor OrientationColor { get; set; }

        public PolygonInfo() : base()
        {
        }

        /// <summary>
        /// Rebuilds the feature from its XML form; each Data value is converted from its stored XML
        /// type.
        /// </summary>
        public PolygonInfo(XmlPolygonInfo NewVal): base(NewVal)
        {
            TheoDiameter = NewVal.TheoDiameter;
            MeasDiameter = NewVal.MeasDiameter;

            LowerToleranceD = NewVal.LowerToleranceD;
            UpperToleranceD = NewVal.UpperToleranceD;
            IsDimensionD = NewVal.IsDimensionD;

            Depth = (DataDouble)NewVal.Depth;
            NumberOfEdges = (DataInteger)NewVal.NumberOfEdges;
            Orientation = (DataPoint)NewVal.Orientation;

            TheoOuterDiameter = (DataDouble)NewVal.TheoOuterDiameter;

            OrientationColor = (DataColor)NewVal.OrientationColor;
        }

        /// <summary>
        /// Diameter ids are prefixed like the Data ids, so Prefix "P1_" gives "P1_TheoDiameter".
        /// The tolerance and IsDimensionD strings stay null here; only the XML constructor fills
        /// them.
        /// </summary>
        public PolygonInfo(string Name, string Prefix) : base(Name, Prefix)
        {
            TheoDiameter = Prefix + "TheoDiameter";
            MeasDiameter = Prefix + "MeasDiameter";

            Depth = new DataDouble() { Id = Prefix + "Depth" };
            // Defaults: 6 edges, orientation along +X and a green orientation colour. Depth and
            // TheoOuterDiameter get an id but no value.
            NumberOfEdges = new DataInteger() { Id = Prefix + "NumberOfEdges", Value = 6 };
            Orientation = new DataPoint() { Id = Prefix + "Orientation", Value = new Point3(1, 0, 0) };
            TheoOuterDiameter = new DataDouble() { Id = Prefix + "TheoOuterDiameter" };
            OrientationColor = new DataColor() { Id = Prefix + "OrientationColor", Value = System.Drawing.Color.Green };
        }

        /// <summary>
        /// Adding and copying go through the polygon-specific DataType calls, so a new field must
        /// be added there and in XmlPolygonInfo as well.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddPolygon(this);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyPolygon(CommandFrom, this);
        }

        public override XmlAddToList ToSerializable()
        {   return new XmlPolygonInfo(this);
        }
    }
}
