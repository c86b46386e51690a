/*
 * Holds a sphere's measurement settings as named data items on top of the inherited measure-point
 * data. Its items are built from a name prefix or restored from the XML form. Add and Copy handle
 * each of the eight items one by one and then pass to the base class, so inherited data follows
 * the sphere's own.
 */
using System.IO.Compression;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public class SphereInfo : MeasurePointInfo
    {
        public DataDouble TheoDiameter { get; set; }
        public DataDouble MeasDiameter { get; set; }
        public DataInteger NumberOfPointsPerLevel { get; set; }
        public DataInteger NumberOfLevels { get; set; }
        public DataDouble StartAngle { get; set; }
        public DataDouble SpanAngle { get; set; }
        public DataBool CounterClockwise { get; set; }
        public DataDouble StartAngle2 { get; set; }


        public SphereInfo() : base()
        {
        }

        /// <summary>
        /// Each data item is cast directly from the matching member of the XML form.
        /// </summary>
        public SphereInfo(XmlSphereInfo sphere) : base(sphere)
        {
            TheoDiameter = (DataDouble)sphere.TheoDiameter;
            MeasDiameter = (DataDouble)sphere.MeasDiameter;
            NumberOfPointsPerLevel = (DataInteger)sphere.NumberOfPointsPerLevel;
            NumberOfLevels = (DataInteger)sphere.NumberOfLevels;
            StartAngle = (DataDouble)sphere.StartAngle;
            SpanAngle = (DataDouble)sphere.SpanAngle;
            CounterClockwise = (DataBool)sphere.CounterClockwise;
            StartAngle2 = (DataDouble)sphere.StartAngle2;
        }

        public SphereInfo(string Name, string Prefix) : base(Name, Prefix)
        {
            // The data item Ids are built as the prefix plus a fixed suffix. The defaults are 4
            // points per level, 2 levels, a start angle of 0, a span of 360, clockwise order and a
            // second start angle of 0. The two diameter items get no value here.
            TheoDiameter = new DataDouble() { Id = Prefix + "TheoRadius" };
            MeasDiameter = new DataDouble() { Id = Prefix + "MeasRadius" };
            NumberOfPointsPerLevel = new DataInteger() { Id = Prefix + "NumberOfPointsPerLevel", Value = 4 };
            NumberOfLevels = new DataInteger() { Id = Prefix + "NumberOfLevels", Value = 2 };
            StartAngle = new DataDouble() { Id = Prefix + "StartAngle", Value = 0.0 };
            SpanAngle = new DataDouble() { Id = Prefix + "SpanAngle", Value = 360.0 };
            CounterClockwise = new DataBool() { Id = Prefix + "CounterClockwise", Value = false };
            StartAngle2 = new DataDouble() { Id = Prefix + "StartAngle2", Value = 0.0 };
        }


        /// <summary>
        /// Registers each of the eight items with the command's data type before the base class
        /// adds the inherited members.
        /// </summary>
        public override void Add(IQuataBex addTo)
        {
            addTo.DataType.AddData(TheoDiameter);
            addTo.DataType.AddData(MeasDiameter);
            addTo.DataType.AddData(NumberOfPointsPerLevel);
            addTo.DataType.AddData(NumberOfLevels);
            addTo.DataType.AddData(StartAngle);
            addTo.DataType.AddData(SpanAngle);
            addTo.DataType.AddData(CounterClockwise);
            addTo.DataType.AddData(StartAngle2);
            base.Add(addTo);
        }

        /// <summary>
        /// Copies the same eight items from the source command into the target, in the same order
        /// as Add, and then copies the base members.
        /// </summary>
        public override void Copy(IQuataBex to, IQuataBex from)
        {
            to.DataType.CopyData(from, TheoDiameter);
            to.DataType.CopyData(from, MeasDiameter);
            to.DataType.CopyData(from, NumberOfPointsPerLevel);
            to.DataType.CopyData(from, NumberOfLevels);
            to.DataType.CopyData(from, StartAngle);
            to.DataType.CopyData(from, SpanAngle);
            to.DataType.CopyData(from, CounterClockwise);
            to.DataType.CopyData(from, StartAngle2);
            base.Copy(to, from);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlSphereInfo(this);
        }
    }
}
