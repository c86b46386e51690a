/*
 * Stores the settings of a two-row square-slot CAD selection with a diameter offset as XML
 * attributes for XmlSerializer. GetCommand turns these settings into a
 * CADSelectDrawSquareslot2RowDiameterOffset. The strings are handed over unchanged, and the color
 * is carried only by ColorHtml. The constructor and GetCommand place PlaneVector differently, so
 * callers must follow whichever signature they call.
 */
namespace CytaVik.QuataBex
{
   using System.Drawing;
   using System.Xml.Serialization;
    public class XmlCADSelectDrawSquareslot2RowDiameterOffset : XmlAddCadSelectionCommandToList
    {
        [XmlAttribute]
        public string RMeasType { get; set; }
        [XmlAttribute]
        public string RelativeMeasureFeature { get; set; }
        [XmlAttribute]
        public string RelativeMeasureFeatureX { get; set; }
        [XmlAttribute]
        public string RelativeMeasureFeatureY { get; set; }
        [XmlAttribute]
        public string RelativeMeasureFeatureZ { get; set; }
        [XmlAttribute]
        public string Coordinates { get; set; }
        [XmlAttribute]
        public string Vector { get; set; }
        [XmlAttribute]
        public string PlaneVector { get; set; }
        [XmlAttribute]
        public string AxisVector { get; set; }
        [XmlAttribute]
        public string Thickness { get; set; }
        [XmlAttribute]
        public string Length { get; set; }
        [XmlAttribute]
        public string Width { get; set; }
        /// <summary>
        /// The lower-case diameterOffset and heightOffset names become the XML attribute names as
        /// written, so renaming them changes the saved format.
        /// </summary>
        [XmlAttribute]
        public string diameterOffset { get; set; }
        [XmlAttribute]
        public string heightOffset { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// Color is excluded from the XML and is written through this string instead. Reading the
        /// string dereferences Color, so Color must be assigned first.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml
        {
            get => Color.ColorHtml;
            // The setter replaces Color with a new XmlColor built from the attribute text.
            set => Color = new XmlColor(value);
        }

        /// <summary>
        /// XmlSerializer requires a parameterless constructor to deserialize this type.
        /// </summary>
        public XmlCADSelectDrawSquareslot2RowDiameterOffset()
        { }

        /// <summary>
        /// Here PlaneVector comes right after Coordinates and before Vector and AxisVector.
        /// GetCommand places it after AxisVector.
        /// </summary>
        public XmlCADSelectDrawSquareslot2RowDiameterOffset(string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, 
            string RelativeMeasureFeatureZ, string Coordinates, string PlaneVector, string Vector, string AxisVector, string Thickness, string Length, string Width, string diameterOffset, string heightOffset,
            Color Color)
        {
            this.RMeasType = RMeasType;
            this.RelativeMeasureFeature = RelativeMeasureFeature;
            this.RelativeMeasureFeatureX = RelativeMeasureFeatureX;
            this.RelativeMeasureFeatureY = RelativeMeasureFeatureY;
            this.RelativeMeasureFeatureZ = RelativeMeasureFeatureZ;

            this.Coordinates = Coordinates;
            this.Vector = Vector;
            this.AxisVector = AxisVector;
            this.PlaneVector = PlaneVector;
            this.Thickness = Thickness;
            this.Length = Length;
            this.Width = Width;
            this.diameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
            // The System.Drawing.Color argument reaches the XmlColor property through a
            // conversion.
            this.Color = Color;
        }


        /// <summary>
        /// Command is not read. The order passed is Coordinates, Vector, AxisVector, PlaneVector,
        /// Thickness, Length, Width, diameterOffset, heightOffset, Color.
        /// </summary>
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectDrawSquareslot2RowDiameterOffset(RMeasType, RelativeMeasureFeature, RelativeMeasureFeatureX, RelativeMeasureFeatureY, RelativeMeasureFeatureZ, Coordinates, Vector, AxisVector, PlaneVector, Thickness, Length, Width, diameterOffset, heightOffset, Color);
        }
    }
}
