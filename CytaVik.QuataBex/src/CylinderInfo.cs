/*
 * Holds cylinder measurement settings as data objects keyed by a prefix plus a fixed suffix. It is
 * built empty, restored from XmlCylinderInfo, or created with defaults by the prefixed
 * constructor. Add writes the fields into a command's DataType and Copy moves them by Id between
 * two commands, each handing on to the base class afterwards. ToSerializable produces the
 * XmlCylinderInfo that the restoring constructor reads back.
 */
namespace CytaVik.QuataBex
{
    /// <summary>
    /// Cylinder data stored under prefixed keys, with length tolerances the cone lacks.
    /// </summary>
    public class CylinderInfo : MeasurePointInfo
    {
        public DataDouble TheoLength { get; set; }
        public DataDouble MeasLength { get; set; }
        public DataDouble TheoDiameter { get; set; }
        public DataDouble MeasDiameter { get; set; }
        public DataInteger NumberOfPointsPerLevel { get; set; }
        public DataInteger NumberOfLevels { get; set; }
        public DataDouble StartAngle { get; set; }
        public DataDouble SpanAngle { get; set; }
        public DataBool CounterClockwise { get; set; }
        public DataDouble TopClearanceDistance { get; set; }
        public DataDouble BottomClearanceDistance { get; set; }
        /// <summary>
        /// Bounds for the length, kept as data objects with their own keys, unlike FlushAndGapInfo,
        /// where the same-named members hold key strings only.
        /// </summary>
        public DataDouble LowerToleranceL { get; set; }
        public DataDouble UpperToleranceL { get; set; }

        /// <summary>
        /// Every property stays null, and Add and Copy dereference each of them, so fill them
        /// before use.
        /// </summary>
        public CylinderInfo() : base()
        {
            //Empty
        }

        /// <summary>
        /// Restores from the serialized form, including both length tolerances.
        /// </summary>
        public CylinderInfo(XmlCylinderInfo cylinder) : base(cylinder)
        {
            // Assignment order here differs from Add, with clearances before angles; that is
            // harmless because each property is set on its own.
            TheoLength = (DataDouble)cylinder.TheoLength;
            MeasLength = (DataDouble)cylinder.MeasLength;
            TheoDiameter = (DataDouble)cylinder.TheoDiameter;
            MeasDiameter = (DataDouble)cylinder.MeasDiameter;
            NumberOfPointsPerLevel = (DataInteger)cylinder.NumberOfPointsPerLevel;
            NumberOfLevels = (DataInteger)cylinder.NumberOfLevels;
            TopClearanceDistance = (DataDouble)cylinder.TopClearanceDistance;
            BottomClearanceDistance = (DataDouble)cylinder.BottomClearanceDistance;
            StartAngle = (DataDouble)cylinder.StartAngle;
            SpanAngle = (DataDouble)cylinder.SpanAngle;
            CounterClockwise = (DataBool)cylinder.CounterClockwise;
            LowerToleranceL = (DataDouble)cylinder.LowerToleranceL;
            UpperToleranceL = (DataDouble)cylinder.UpperToleranceL;
        }
        /// <summary>
        /// Defaults: 3 points on each of 2 levels, 0 to 360 degrees clockwise, clearance 1, length
        /// tolerance from -0.5 to +0.5.
        /// </summary>
        public CylinderInfo(string Name, string Prefix) : base(Name, Prefix)
        {
            // Lengths and diameters get only an Id and no Value; the command supplies their
            // values.
            TheoLength = new DataDouble() { Id = Prefix + "TheoLength" };
            MeasLength = new DataDouble() { Id = Prefix + "MeasLength" };
            TheoDiameter = new DataDouble() { Id = Prefix + "TheoDiameter" };
            MeasDiameter = new DataDouble() { Id = Prefix + "MeasDiameter" };
            NumberOfPointsPerLevel = new DataInteger() { Id = Prefix + "NumberOfPointsPerLevel", Value = 3 };
            NumberOfLevels = new DataInteger() { Id = Prefix + "NumberOfLevels", Value = 2 };
            StartAngle = new DataDouble() { Id = Prefix + "StartAngle", Value = 0 };
            SpanAngle = new DataDouble() { Id = Prefix + "SpanAngle", Value = 360 };
            CounterClockwise = new DataBool() { Id = Prefix + "CounterClockwise", Value = false };
            TopClearanceDistance = new DataDouble() { Id = Prefix + "TopClearanceDistance", Value = 1 };
            BottomClearanceDistance = new DataDouble() { Id = Prefix + "BottomClearanceDistance", Value = 1 };
            // Lower and upper are stored as two separate values; nothing here checks that the
            // lower bound stays below the upper.
            LowerToleranceL = new DataDouble() { Id = Prefix + "LowerToleranceL", Value = -0.5 };
            UpperToleranceL = new DataDouble() { Id = Prefix + "UpperToleranceL", Value = 0.5 };

        }
        /// <summary>
        /// Cylinder fields are added before the base point data, the same order Copy uses.
        /// </summary>
        public override void Add(IQuataBex addTo)
        {
            addTo.DataType.AddData(TheoLength);
            addTo.DataType.AddData(MeasLength);
            addTo.DataType.AddData(TheoDiameter);
            addTo.DataType.AddData(MeasDiameter);
            addTo.DataType.AddData(NumberOfPointsPerLevel);
            addTo.DataType.AddData(NumberOfLevels);
            addTo.DataType.AddData(StartAngle);
            addTo.DataType.AddData(SpanAngle);
            addTo.DataType.AddData(CounterClockwise);
            addTo.DataType.AddData(TopClearanceDistance);
            addTo.DataType.AddData(BottomClearanceDistance);
            addTo.DataType.AddData(LowerToleranceL);
            addTo.DataType.AddData(UpperToleranceL);
            base.Add(addTo);
        }
        /// <summary>
        /// Copies by this instance's Ids, so its prefix must match the one used to fill both
        /// commands, or other keys are copied.
        /// </summary>
        public override void Copy(IQuataBex to, IQuataBex from)
        {
            to.DataType.CopyData(from, TheoLength);
            to.DataType.CopyData(from, MeasLength);
            to.DataType.CopyData(from, TheoDiameter);
            to.DataType.CopyData(from, MeasDiameter);
            to.DataType.CopyData(from, NumberOfPointsPerLevel);
            to.DataType.CopyData(from, NumberOfLevels);
            to.DataType.CopyData(from, StartAngle);
            to.DataType.CopyData(from, SpanAngle);
            to.DataType.CopyData(from, CounterClockwise);
            to.DataType.CopyData(from, TopClearanceDistance);
            to.DataType.CopyData(from, BottomClearanceDistance);
            to.DataType.CopyData(from, LowerToleranceL);
            to.DataType.CopyData(from, UpperToleranceL);
            base.Copy(to, from);
        }
        /// <summary>
        /// Produces the serialized form that the XmlCylinderInfo constructor above restores,
        /// tolerances included.
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            return new XmlCylinderInfo(this);
        }
    }
}
