/*
 * Holds the settings of a single-row square-slot CAD selection with a diameter offset as XML
 * attributes for XmlSerializer. GetCommand turns them into a
 * CADSelectDrawSquareslotDiameterOffset. Unlike the two-row class, this one has no PlaneVector.
 * Its constructor and GetCommand share one argument order: Coordinates, Vector, AxisVector,
 * Thickness, Length, Width, diameterOffset, heightOffset, Color.
 */
namespace CytaVik.QuataBex
{
   using System.Drawing;
   using System.Xml.Serialization;

    public class XmlCADSelectDrawSquareslotDiameterOffset : XmlAddCadSelectionCommandToList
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
        /// The lower-case names of this attribute and the next are written to the XML exactly as
        /// spelled.
        /// </summary>
        [XmlAttribute]
        public string diameterOffset { get; set; }
        [XmlAttribute]
        public string heightOffset { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// Color is excluded from serialization, and this attribute holds its HTML form.
        /// Serializing with a null Color throws in the getter.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml
        {
            get => Color.ColorHtml;
            // The setter rebuilds Color from the attribute text each time an attribute is read.
            set => Color = new XmlColor(value);
        }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create instances during
        /// deserialization.
        /// </summary>
        public XmlCADSelectDrawSquareslotDiameterOffset()
        { }

        public XmlCADSelectDrawSquareslotDiameterOffset(string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, 
            string RelativeMeasureFeatureZ, string Coordinates, string Vector, string AxisVector, string Thickness, string Length, string Width, string diameterOffset, string heightOffset,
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
            this.diameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
            // The System.Drawing.Color argument is stored through a conversion to XmlColor.
            this.Color = Color;
        }


        /// <summary>
        /// The Command argument is not read. Each call returns a new command built from the current
        /// property values.
        /// </summary>
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectDrawSquareslotDiameterOffset(RMeasType, RelativeMeasureFeature, RelativeMeasureFeatureX, RelativeMeasureFeatureY, RelativeMeasureFeatureZ, Coordinates, Vector, AxisVector, Thickness, Length, Width, diameterOffset, heightOffset, Color);
        }
    }
}
