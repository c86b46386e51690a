/*
 * Extends the basic point description with the names used to measure and report a point: skip
 * flag, report vector, T1 to T3, dimension name, per-axis lower and upper tolerances, the rule
 * string and per-axis dimension flags. Most members are plain names built from a prefix.
 * CanBeSkipped, ActualThickness, CounterOffset and IsComputed are Data items that also carry a
 * value. CircleInfo, PlaneInfo and RoundSlotInfo derive from it and chain to its constructors
 * before setting their own fields. Each of them overrides Add, Copy and ToSerializable, so these
 * only reach the measure-point calls for a plain MeasurePointInfo.
 */
namespace CytaVik.QuataBex
{
    public class MeasurePointInfo : BasicPointInfo, IIdChangeable
    {
        public string Skip { get; set; }
        public DataBool CanBeSkipped { get; set; }
        public DataDouble ActualThickness { get; set; }
        public string ReportVector { get; set; }
        public string T1 { get; set; }
        public string T2 { get; set; }
        public string T3 { get; set; }
        public string DimensionName { get; set; }
        public string LowerToleranceX { get; set; }
        public string UpperToleranceX { get; set; }
        public string LowerToleranceY { get; set; }
        public string UpperToleranceY { get; set; }
        public string LowerToleranceZ { get; set; }
        public string UpperToleranceZ { get; set; }
        public string LowerToleranceRT { get; set; }
        public string UpperToleranceRT { get; set; }
        /// <summary>
        /// This holds a string name, not an instance of the ERule class that shares its name.
        /// </summary>
        public string ERule { get; set; }
        public string IsDimensionX { get; set; }
        public string IsDimensionY { get; set; }
        public string IsDimensionZ { get; set; }
        public string IsDimensionRT { get; set; }
        public DataInteger CounterOffset { get; set; }
        public DataBool IsComputed { get; set; }

        public MeasurePointInfo()
        {
        }

        /// <summary>
        /// The chained base constructor copies Id and the point fields first, and this one then
        /// adds the measure fields.
        /// </summary>
        public MeasurePointInfo(XmlMeasurePointInfo NewVal)
            : base(NewVal)
        {
            Skip = NewVal.Skip;
            // The typed items are converted with explicit casts from the serializable fields,
            // while the other members are copied names.
            CanBeSkipped = (DataBool)NewVal.CanBeSkipped;
            ActualThickness = (DataDouble)NewVal.ActualThickness;
            ReportVector = NewVal.ReportVector;
            T1 = NewVal.T1;
            T2 = NewVal.T2;
            T3 = NewVal.T3;
            DimensionName = NewVal.DimensionName;
            LowerToleranceX = NewVal.LowerToleranceX;
            UpperToleranceX = NewVal.UpperToleranceX;
            LowerToleranceY = NewVal.LowerToleranceY;
            UpperToleranceY = NewVal.UpperToleranceY;
            LowerToleranceZ = NewVal.LowerToleranceZ;
            UpperToleranceZ = NewVal.UpperToleranceZ;
            LowerToleranceRT = NewVal.LowerToleranceRT;
            UpperToleranceRT = NewVal.UpperToleranceRT;
            ERule = NewVal.ERule;
            IsDimensionX = NewVal.IsDimensionX;
            IsDimensionY = NewVal.IsDimensionY;
            IsDimensionZ = NewVal.IsDimensionZ;
            IsDimensionRT = NewVal.IsDimensionRT;
            CounterOffset = (DataInteger)NewVal.CounterOffset;
            IsComputed = (DataBool)NewVal.IsComputed;
        }

        /// <summary>
        /// Tolerance names follow a minusTol_ or plusTol_ pattern per axis. For example, Prefix
        /// "P1" gives LowerToleranceX "P1minusTol_X" and UpperToleranceRT "P1plusTol_RT".
        /// ReportVector takes the suffix "TheoReportVector" and DimensionName takes "DimensionID".
        /// </summary>
        public MeasurePointInfo(string Name, string Prefix)
            : base(Name, Prefix)
        {
            Skip = Prefix + "Skip";
            ReportVector = Prefix + "TheoReportVector";
            // ActualThickness starts at 0.0 and IsComputed at false. CanBeSkipped and
            // CounterOffset are not created by this constructor and stay null.
            ActualThickness = new DataDouble { Id = Prefix + "ActualThickness", Value = 0.0 };
            T1 = Prefix + "T1";
            T2 = Prefix + "T2";
            T3 = Prefix + "T3";
            DimensionName = Prefix + "DimensionID";
            LowerToleranceX = Prefix + "minusTol_X";
            UpperToleranceX = Prefix + "plusTol_X";
            LowerToleranceY = Prefix + "minusTol_Y";
            UpperToleranceY = Prefix + "plusTol_Y";
            LowerToleranceZ = Prefix + "minusTol_Z";
            UpperToleranceZ = Prefix + "plusTol_Z";
            LowerToleranceRT = Prefix + "minusTol_RT";
            UpperToleranceRT = Prefix + "plusTol_RT";
            ERule = Prefix + "ERuleString";
            IsDimensionX = Prefix + "IsDimensionX";
            IsDimensionY = Prefix + "IsDimensionY";
            IsDimensionZ = Prefix + "IsDimensionZ";
            IsDimensionRT = Prefix + "IsDimensionRT";
            IsComputed = new DataBool { Id = Prefix + "IsComputed", Value = false };
        }

        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddMeasurePoint(this);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyMeasurePoint(CommandFrom, this);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlMeasurePointInfo(this);
        }
    }
}
