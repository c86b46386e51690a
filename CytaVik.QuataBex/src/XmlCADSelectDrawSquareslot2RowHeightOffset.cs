/*
 * Keeps the settings of a two-row square-slot CAD selection with a height offset as XML attributes
 * for XmlSerializer. GetCommand turns them into a CADSelectDrawSquareslot2RowHeightOffset. All
 * values except the color are strings passed along unchanged. The color appears in XML only
 * through ColorHtml.
 */
namespace CytaVik.QuataBex
{
   using System.Drawing;
   using System.Xml.Serialization;

    public class XmlCADSelectDrawSquareslot2RowHeightOffset : XmlAddCadSelectionCommandToList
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
        public string AxisVector { get; set; }
        [XmlAttribute]
        public string Thickness { get; set; }
        [XmlAttribute]
        public string Length { get; set; }
        [XmlAttribute]
        public string Width { get; set; }
        /// <summary>
        /// Because of XmlAttribute, the property name is the attribute name, so its lower-case
        /// spelling is part of the document format.
        /// </summary>
        [XmlAttribute]
        public string heightOffset { get; set; }
        [XmlAttribute]
        public string PlaneVector { get; set; }

        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// This string is what gets serialized in place of the ignored Color. The getter fails if
        /// Color is null.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml
        {
            get => Color.ColorHtml;
            // Deserialization turns the attribute text into a new XmlColor.
            set => Color = new XmlColor(value);
        }

        /// <summary>
        /// This parameterless constructor is what XmlSerializer uses to create the object.
        /// </summary>
        public XmlCADSelectDrawSquareslot2RowHeightOffset()
        { }

        /// <summary>
        /// The constructor takes planeVector second to last, after heightOffset. GetCommand passes
        /// PlaneVector right after AxisVector instead.
        /// </summary>
        public XmlCADSelectDrawSquareslot2RowHeightOffset(string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, 
            string RelativeMeasureFeatureZ, string Coordinates, string Vector, string AxisVector, string Thickness, string Length, string Width, string heightOffset, string planeVector,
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
            this.Thickness = Thickness;
            this.Length = Length;
            this.Width = Width;
            this.heightOffset = heightOffset;
            this.PlaneVector = planeVector;
            // Assigning the System.Drawing.Color here depends on a conversion to XmlColor.
            this.Color = Color;
        }


        /// <summary>
        /// Command is ignored. The arguments run Coordinates, Vector, AxisVector, PlaneVector,
        /// Thickness, Length, Width, heightOffset, Color.
        /// </summary>
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectDrawSquareslot2RowHeightOffset(RMeasType, RelativeMeasureFeature, RelativeMeasureFeatureX, RelativeMeasureFeatureY, RelativeMeasureFeatureZ, Coordinates, Vector, AxisVector, PlaneVector, Thickness, Length, Width, heightOffset, Color);
        }
    }
}
