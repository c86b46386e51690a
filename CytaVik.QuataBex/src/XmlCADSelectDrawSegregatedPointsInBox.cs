/*
 * Keeps the settings of a CAD selection that draws points segregated inside a box, as XML
 * attributes for XmlSerializer. GetCommand turns them into a CADSelectDrawSegregatedPointsInBox.
 * The size strings are passed in an order of their own, not in the order of this class's
 * constructor. The color is stored only as its ColorHtml text in the XML.
 */
namespace CytaVik.QuataBex
{
   using System.Drawing;
   using System.Xml.Serialization;

    public class XmlCADSelectDrawSegregatedPointsInBox : XmlAddCadSelectionCommandToList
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
        /// Unlike in the ellipse and square-slot classes, this name starts with a capital letter,
        /// and so does its XML attribute.
        /// </summary>
        [XmlAttribute]
        public string HeightOffset { get; set; }
        
        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// Color is excluded from serialization and travels as this string. The getter needs Color
        /// to be non-null.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml
        {
            get => Color.ColorHtml;
            // Each deserialized value creates a new XmlColor from the attribute text.
            set => Color = new XmlColor(value);
        }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create the object before setting the
        /// attributes.
        /// </summary>
        public XmlCADSelectDrawSegregatedPointsInBox()
        { }

        /// <summary>
        /// The constructor order is Coordinates, PlaneVector, Vector, AxisVector, Thickness,
        /// Length, Width, HeightOffset, Color.
        /// </summary>
        public XmlCADSelectDrawSegregatedPointsInBox(string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, string RelativeMeasureFeatureZ, string Coordinates, 
            string PlaneVector, string Vector, string AxisVector, string Thickness, string Length, string Width, string HeightOffset, Color Color)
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
            this.HeightOffset = HeightOffset;
            // Assigning a System.Drawing.Color to the XmlColor property relies on a conversion
            // between the two types.
            this.Color = Color;
        }


        /// <summary>
        /// Command is not read. The command receives Coordinates, Vector, AxisVector, then Width
        /// before Length, then HeightOffset, with Thickness last before Color.
        /// </summary>
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectDrawSegregatedPointsInBox(RMeasType, RelativeMeasureFeature, RelativeMeasureFeatureX, RelativeMeasureFeatureY, RelativeMeasureFeatureZ, Coordinates, Vector, AxisVector, Width, Length, HeightOffset, Thickness, Color);
        }
    }
}
