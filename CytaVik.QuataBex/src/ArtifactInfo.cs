namespace CytaVik.QuataBex
{
    /// <summary>
    /// Artifact measurement settings that can be turned into cylinder, cone or sphere info sharing
    /// the same data objects.
    /// </summary>
    public class ArtifactInfo : BasicPointInfo
    {
        public DataString ArtifactName { get; set; }
        public DataString Type { get; set; }
        public DataBool MeasureBasePlane { get; set; }
        /// <summary>
        /// Diameter goes with Theo/MeasPoint
        /// </summary>
        public DataDouble TheoDiameter { get; set; }
        /// <summary>
        /// Diameter goes with Theo/MeasPoint
        /// </summary>
        public DataDouble MeasDiameter { get; set; }

        //Artifact Datatypes:
        /// <summary>
        /// When measuring and artifact, the top diameter of a cone.
        /// </summary>
        public DataDouble TheoTopDiameter { get; set; }
        /// <summary>
        /// When measuring an artifiact, the measured top diameter when measuring a cone.
        /// </summary>
        public DataDouble MeasTopDiameter { get; set; }
        /// <summary>
        /// When measuring and artifact, the theoretical length.
        /// </summary>
        public DataDouble TheoLength { get; set; }
        /// <summary>
        /// When measuring an artifiact, the measured length.
        /// </summary>
        public DataDouble MeasLength { get; set; }
        /// <summary>
        /// When measuring an artifact, the base cylinder radius.
        /// </summary>
        public DataDouble BaseRadius { get; set; }
        /// <summary>
        /// When measuring an artifact, the base cylinder height.
        /// </summary>
        public DataDouble BaseHeight { get; set; }
        /// <summary>
        /// When measuring an artifact, the number of points per level
        /// </summary>
        public DataInteger NumberOfPointsPerLevel { get; set; }
        /// <summary>
        /// When measuring an artifact, the number of measurement levels
        /// </summary>
        public DataInteger NumberOfLevels { get; set; }
        /// <summary>
        /// When measuring an artifact, the measurement circle starting angle
        /// </summary>
        public DataDouble StartAngle { get; set; }
        /// <summary>
        /// When measuring an artifact, the second measurement circle starting angle
        /// </summary>
        public DataDouble StartAngle2 { get; set; }
        /// <summary>
        /// When measuring an artifact, the measurement cirlce span angle
        /// </summary>
        public DataDouble SpanAngle { get; set; }
        /// <summary>
        /// When measuring an artifact, measurement goes counter clockwise
        /// </summary>
        public DataBool CounterClockwise { get; set; }
        /// <summary>
        /// When measuring an artifact, the top clearance distance at the end of the measurement circle
        /// </summary>
        public DataDouble TopClearanceDistance { get; set; }
        /// <summary>
        /// When measuring an artifact, the botom clearance distance at the end of the measuremnt circle
        /// </summary>
        public DataDouble BottomClearanceDistance { get; set; }
        /// <summary>
        /// When measuring an artifact, the cross section thickness
        /// </summary>
        public DataDouble ActualThickness { get; set; }
        /// <summary>
        /// Leaves every property null; Add, Copy and the Get methods need the prefixed constructor
        /// or set properties first.
        /// </summary>
        public ArtifactInfo() : base()
        {
            //Empty
        }
        /// <summary>
        /// Every key is Prefix plus a fixed suffix, so two artifacts in one command need different
        /// prefixes. ActualThickness is not created here.
        /// </summary>
        public ArtifactInfo(string Name, string Prefix) : base(Name, Prefix)
        {
            ArtifactName = new DataString() { Id = Prefix + "ArtifactName" };
            Type = new DataString() { Id = Prefix + "Type" };
            MeasureBasePlane = new DataBool() { Id = Prefix + "MeasureBasePlane" };
            TheoDiameter = new DataDouble() { Id = Prefix + "TheoDiameter" };
            MeasDiameter = new DataDouble() { Id = Prefix + "MeasDiameter" };
            TheoTopDiameter = new DataDouble() { Id = Prefix + "TheoTopDiameter" };
            MeasTopDiameter = new DataDouble() { Id = Prefix + "MeasTopDiameter" };
            TheoLength = new DataDouble() { Id = Prefix + "TheoLength" };
            MeasLength = new DataDouble() { Id = Prefix + "MeasLength" };
            // The key suffix is "ArtifactBaseRadius", not the property name; saved commands use
            // this key.
            BaseRadius = new DataDouble() { Id = Prefix + "ArtifactBaseRadius" };
            BaseHeight = new DataDouble() { Id = Prefix + "ArtifactBaseHeight" };
            // Defaults: 3 points on each of 2 levels, a full 360 degree span starting at 0,
            // clockwise, with 1 clearance at top and bottom.
            NumberOfPointsPerLevel = new DataInteger() { Id = Prefix + "NumberOfPointsPerLevel", Value = 3 };
            NumberOfLevels = new DataInteger() { Id = Prefix + "NumberOfLevels", Value = 2 };
            StartAngle = new DataDouble() { Id = Prefix + "StartAngle", Value = 0 };
            StartAngle2 = new DataDouble() { Id = Prefix + "StartAngle2", Value = 0 };
            SpanAngle = new DataDouble() { Id = Prefix + "SpanAngle", Value = 360 };
            CounterClockwise = new DataBool() { Id = Prefix + "CounterClockwise", Value = false };
            TopClearanceDistance = new DataDouble() { Id = Prefix + "TopClearanceDistance", Value = 1 };
            BottomClearanceDistance = new DataDouble() { Id = Prefix + "BottomClearanceDistance", Value = 1 };
        }
        public override void Add(IQuataBex addTo)
        {
            // The name, type and base-plane flag go in as raw values by Id, the rest as data
            // objects; ActualThickness is not added.
            addTo.DataType.AddString(ArtifactName.Id, ArtifactName.Value);
            addTo.DataType.AddString(Type.Id, Type.Value);
            addTo.DataType.AddBool(MeasureBasePlane.Id, MeasureBasePlane.Value);
            addTo.DataType.AddData(TheoDiameter);
            addTo.DataType.AddData(MeasDiameter);
            addTo.DataType.AddData(TheoTopDiameter);
            addTo.DataType.AddData(MeasTopDiameter);
            addTo.DataType.AddData(TheoLength);
            addTo.DataType.AddData(MeasLength);
            addTo.DataType.AddData(BaseRadius);
            addTo.DataType.AddData(BaseHeight);
            addTo.DataType.AddData(NumberOfPointsPerLevel);
            addTo.DataType.AddData(NumberOfLevels);
            addTo.DataType.AddData(StartAngle);
            addTo.DataType.AddData(StartAngle2);
            addTo.DataType.AddData(SpanAngle);
            addTo.DataType.AddData(CounterClockwise);
            addTo.DataType.AddData(TopClearanceDistance);
            addTo.DataType.AddData(BottomClearanceDistance);

            // The base point data is added after the artifact fields.
            base.Add(addTo);
        }
        public override void Copy(IQuataBex to, IQuataBex from)
        {
            to.DataType.CopyString(from, ArtifactName.Id);
            to.DataType.CopyString(from, Type.Id);
            // MeasureBasePlane is copied as a data object even though Add stores it as a bool
            // value.
            to.DataType.CopyData(from, MeasureBasePlane);
            to.DataType.CopyData(from, TheoDiameter);
            to.DataType.CopyData(from, MeasDiameter);
            to.DataType.CopyData(from, TheoTopDiameter);
            to.DataType.CopyData(from, MeasTopDiameter);
            to.DataType.CopyData(from, TheoLength);
            to.DataType.CopyData(from, MeasLength);
            to.DataType.CopyData(from, BaseRadius);
            to.DataType.CopyData(from, BaseHeight);
            to.DataType.CopyData(from, NumberOfPointsPerLevel);
            to.DataType.CopyData(from, NumberOfLevels);
            to.DataType.CopyData(from, StartAngle);
            to.DataType.CopyData(from, StartAngle2);
            to.DataType.CopyData(from, SpanAngle);
            to.DataType.CopyData(from, CounterClockwise);
            to.DataType.CopyData(from, TopClearanceDistance);
            to.DataType.CopyData(from, BottomClearanceDistance);
            base.Copy(to, from);
        }
        /// <summary>
        /// The returned info shares these data objects rather than copies, so changing its values
        /// changes this artifact's.
        /// </summary>
        public CylinderInfo GetCylinderInfo()
        {
            return new CylinderInfo
            {
                Id = Id,
                Name = Name,
                TheoCoord = TheoCoord,
                MeasCoord = MeasCoord,
                TheoVector = TheoVector,
                MeasVector = MeasVector,
                ReportVector = "TheoReportVector",
                TheoDiameter = TheoDiameter,
                MeasDiameter = MeasDiameter,
                TheoLength = TheoLength,
                MeasLength = MeasLength,
                ActualThickness = ActualThickness,
                NumberOfPointsPerLevel = NumberOfPointsPerLevel,
                NumberOfLevels = NumberOfLevels,
                StartAngle = StartAngle,
                SpanAngle = SpanAngle,
                CounterClockwise = CounterClockwise,
                TopClearanceDistance = TopClearanceDistance,
                BottomClearanceDistance = BottomClearanceDistance
            };
        }
        public ConeInfo GetConeInfo()
        {
            return new ConeInfo
            {
                Id = Id,
                Name = Name,
                TheoCoord = TheoCoord,
                MeasCoord = MeasCoord,
                TheoVector = TheoVector,
                MeasVector = MeasVector,
                ReportVector = "TheoReportVector",
                TheoDiameter = TheoDiameter,
                MeasDiameter = MeasDiameter,
                TheoLength = TheoLength,
                MeasLength = MeasLength,
                TheoTopDiameter = TheoTopDiameter,
                MeasTopDiameter = MeasTopDiameter,
                ActualThickness = ActualThickness,
                NumberOfPointsPerLevel = NumberOfPointsPerLevel,
                NumberOfLevels = NumberOfLevels,
                StartAngle = StartAngle,
                SpanAngle = SpanAngle,
                CounterClockwise = CounterClockwise,
                TopClearanceDistance = TopClearanceDistance,
                BottomClearanceDistance = BottomClearanceDistance
            };
        }
        /// <summary>
        /// The sphere takes StartAngle2 but no length or clearance distances.
        /// </summary>
        public SphereInfo GetSphereInfo()
        {
            return new SphereInfo
            {
                Id = Id,
                Name = Name,
                TheoCoord = TheoCoord,
                MeasCoord = MeasCoord,
                TheoVector = TheoVector,
                MeasVector = MeasVector,
                ReportVector = "TheoReportVector",
                TheoDiameter = TheoDiameter,
                MeasDiameter = MeasDiameter,
                ActualThickness = ActualThickness,
                NumberOfPointsPerLevel = NumberOfPointsPerLevel,
                NumberOfLevels = NumberOfLevels,
                StartAngle = StartAngle,
                StartAngle2 = StartAngle2,
                SpanAngle = SpanAngle,
                CounterClockwise = CounterClockwise
            };
        }
    }
}
