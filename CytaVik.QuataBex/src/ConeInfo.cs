/*
 * Holds cone measurement settings as data objects whose Ids are a prefix plus a fixed suffix. An
 * instance comes from one of three paths: the empty constructor, a restore from XmlConeInfo, or
 * the prefixed constructor with its defaults. Add writes each object into a command's DataType and
 * Copy moves the values by Id between two commands, both handing on to the base class last.
 * ToSerializable wraps the instance back into XmlConeInfo. The half-angle helpers do not use the
 * objects' own values; they look up the current values in a command by these same Ids.
 */
namespace CytaVik.QuataBex
{
    /// <summary>
    /// Cone data stored under prefixed keys, with half-angle helpers read from a command.
    /// </summary>
    public class ConeInfo : MeasurePointInfo
    {
        /// <summary>
        /// Axial length between the bottom and top diameters; the half-angle helpers divide the
        /// radius difference by it.
        /// </summary>
        public DataDouble TheoLength { get; set; }
        public DataDouble MeasLength { get; set; }
        public DataDouble TheoDiameter { get; set; }
        public DataDouble MeasDiameter { get; set; }
        public DataDouble TheoTopDiameter { get; set; }
        public DataDouble MeasTopDiameter { get; set; }
        public DataInteger NumberOfPointsPerLevel { get; set; }
        public DataInteger NumberOfLevels { get; set; }
        public DataDouble StartAngle { get; set; }
        public DataDouble SpanAngle { get; set; }
        public DataBool CounterClockwise { get; set; }
        public DataDouble TopClearanceDistance { get; set; }
        public DataDouble BottomClearanceDistance { get; set; }
        /// <summary>
        /// Leaves every cone property null, and Add, Copy and both half-angle helpers read those
        /// properties, so set them before calling any of these.
        /// </summary>
        public ConeInfo() : base()
        {
            //Empty
        }
        /// <summary>
        /// Restores from the serialized form; each field is cast from its serialized counterpart.
        /// </summary>
        public ConeInfo(XmlConeInfo NewVal) : base(NewVal)
        {
            // Each value comes only from the saved data through the cast defined for its
            // serialized type; no defaults are applied on this path.
            TheoLength = (DataDouble)NewVal.TheoLength;
            MeasLength = (DataDouble)NewVal.MeasLength;
            TheoDiameter = (DataDouble)NewVal.TheoDiameter;
            MeasDiameter = (DataDouble)NewVal.MeasDiameter;
            TheoTopDiameter = (DataDouble)NewVal.TheoTopDiameter;
            MeasTopDiameter = (DataDouble)NewVal.MeasTopDiameter;
            NumberOfPointsPerLevel = (DataInteger)NewVal.NumberOfPointsPerLevel;
            NumberOfLevels = (DataInteger)NewVal.NumberOfLevels;
            StartAngle = (DataDouble)NewVal.StartAngle;
            SpanAngle = (DataDouble)NewVal.SpanAngle;
            CounterClockwise = (DataBool)NewVal.CounterClockwise;
            TopClearanceDistance = (DataDouble)NewVal.TopClearanceDistance;
            BottomClearanceDistance = (DataDouble)NewVal.BottomClearanceDistance;
        }
        /// <summary>
        /// Length and diameter objects get only an Id here, with no Value, so they hold whatever
        /// the data types default to until a command fills them.
        /// </summary>
        public ConeInfo(string Name, string Prefix) : base(Name, Prefix)
        {
            TheoLength = new DataDouble() { Id = Prefix + "TheoLength" };
            MeasLength = new DataDouble() { Id = Prefix + "MeasLength" };
            TheoDiameter = new DataDouble() { Id = Prefix + "TheoDiameter" };
            MeasDiameter = new DataDouble() { Id = Prefix + "MeasDiameter" };
            // Top diameters are stored under "TheoAngle" and "MeasAngle" keys; saved commands
            // depend on these names.
            TheoTopDiameter = new DataDouble() { Id = Prefix + "TheoAngle" };
            MeasTopDiameter = new DataDouble() { Id = Prefix + "MeasAngle" };
            // Same defaults as cylinder: 3 points per level, 2 levels, 0 to 360 degrees clockwise,
            // clearance 1.
            NumberOfPointsPerLevel = new DataInteger() { Id = Prefix + "NumberOfPointsPerLevel", Value = 3 };
            NumberOfLevels = new DataInteger() { Id = Prefix + "NumberOfLevels", Value = 2 };
            StartAngle = new DataDouble() { Id = Prefix + "StartAngle", Value = 0 };
            SpanAngle = new DataDouble() { Id = Prefix + "SpanAngle", Value = 360 };
            CounterClockwise = new DataBool() { Id = Prefix + "CounterClockwise", Value = false };
            TopClearanceDistance = new DataDouble() { Id = Prefix + "TopClearanceDistance", Value = 1 };
            BottomClearanceDistance = new DataDouble() { Id = Prefix + "BottomClearanceDistance", Value = 1 };
        }
        /// <summary>
        /// Cone fields go in first and the base point data last, in the same order Copy uses; no
        /// tolerance keys are added for a cone.
        /// </summary>
        public override void Add(IQuataBex addTo)
        {
            addTo.DataType.AddData(TheoLength);
            addTo.DataType.AddData(MeasLength);
            addTo.DataType.AddData(TheoDiameter);
            addTo.DataType.AddData(MeasDiameter);
            addTo.DataType.AddData(TheoTopDiameter);
            addTo.DataType.AddData(MeasTopDiameter);
            addTo.DataType.AddData(NumberOfPointsPerLevel);
            addTo.DataType.AddData(NumberOfLevels);
            addTo.DataType.AddData(StartAngle);
            addTo.DataType.AddData(SpanAngle);
            addTo.DataType.AddData(CounterClockwise);
            addTo.DataType.AddData(TopClearanceDistance);
            addTo.DataType.AddData(BottomClearanceDistance);
            base.Add(addTo);
        }
        /// <summary>
        /// The keys that are copied are the Ids of this instance, so it must be built with the same
        /// prefix the two commands were filled with.
        /// </summary>
        public override void Copy(IQuataBex to, IQuataBex from)
        {
            to.DataType.CopyData(from, TheoLength);
            to.DataType.CopyData(from, MeasLength);
            to.DataType.CopyData(from, TheoDiameter);
            to.DataType.CopyData(from, MeasDiameter);
            to.DataType.CopyData(from, TheoTopDiameter);
            to.DataType.CopyData(from, MeasTopDiameter);
            to.DataType.CopyData(from, NumberOfPointsPerLevel);
            to.DataType.CopyData(from, NumberOfLevels);
            to.DataType.CopyData(from, StartAngle);
            to.DataType.CopyData(from, SpanAngle);
            to.DataType.CopyData(from, CounterClockwise);
            to.DataType.CopyData(from, TopClearanceDistance);
            to.DataType.CopyData(from, BottomClearanceDistance);
            base.Copy(to, from);
        }
        /// <summary>
        /// Produces the form that the XmlConeInfo constructor above reads back, so a round trip
        /// keeps the same Ids.
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            return new XmlConeInfo(this);
        }
        /// <summary>
        /// Half angle in radians from the bottom and top diameters over the length. Diameter 20,
        /// top 10, length 5 gives atan2(5, 5) = 0.785 (45 degrees). A top wider than the bottom
        /// gives a negative angle; zero length gives plus or minus pi/2.
        /// </summary>
        public double TheoHalfAngle(IQuataBex Command)
        {
            double Diameter = Command.Get<double>(TheoDiameter.Id);
            double TopDiameter = Command.Get<double>(TheoTopDiameter.Id);
            double Length = Command.Get<double>(TheoLength.Id);
            // Equal bottom and top diameters, for example 12 and 12 over length 8, give atan2(0,
            // 8) = 0, a straight wall.
            return System.Math.Atan2((Diameter - TopDiameter) / 2.0, Length);
        }
        /// <summary>
        /// Same formula on the measured values, read from the command, not from these objects.
        /// </summary>
        public double MeasHalfAngle(IQuataBex Command)
        {
            // Reads the measured keys, so the result follows whatever measurement the command
            // holds at call time.
            double Diameter = Command.Get<double>(MeasDiameter.Id);
            double TopDiameter = Command.Get<double>(MeasTopDiameter.Id);
            double Length = Command.Get<double>(MeasLength.Id);
            return System.Math.Atan2((Diameter - TopDiameter) / 2.0, Length);
        }
    }
}
