/*
 * Stores the settings of an ellipse-draw CAD selection with a height offset as XML attributes for
 * XmlSerializer. GetCommand turns them into a CADSelectDrawEllipseHeightOffset. The strings pass
 * through unchanged, and the color travels in XML only as ColorHtml.
 */
namespace CytaVik.QuataBex
{
   using System.Drawing;
   using System.Xml.Serialization;

    public class XmlCADSelectDrawEllipseHeightOffset : XmlAddCadSelectionCommandToList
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
        public string Thickness { get; set; }
        [XmlAttribute]
        public string Diameter { get; set; }
        /// <summary>
        /// The lower-case name is also the XML attribute name, so changing it changes the document
        /// format.
        /// </summary>
        [XmlAttribute]
        public string heightOffset { get; set; }
        [XmlAttribute]
        public string PlaneVector { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// Color is excluded from the XML, so this string carries it. Reading it dereferences
        /// Color, so Color must be set before serializing.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml
        {
            get => Color.ColorHtml;
            // Deserialization rebuilds Color from the attribute text through a new XmlColor.
            set => Color = new XmlColor(value);
        }

        /// <summary>
        /// XmlSerializer requires this parameterless constructor to create instances.
        /// </summary>
        public XmlCADSelectDrawEllipseHeightOffset()
        { }

        /// <summary>
        /// The plane vector is the second-to-last string parameter here. GetCommand instead passes
        /// PlaneVector right after Vector, so the two orders differ.
        /// </summary>
        public XmlCADSelectDrawEllipseHeightOffset(string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, 
            string RelativeMeasureFeatureZ, string Coordinates, string Vector, string Thickness, string Diameter, string heightOffset, string planeVector,
            Color Color)
        {
            this.RMeasType = RMeasType;
            this.RelativeMeasureFeature = RelativeMeasureFeature;
            this.RelativeMeasureFeatureX = RelativeMeasureFeatureX;
            this.RelativeMeasureFeatureY = RelativeMeasureFeatureY;
            this.RelativeMeasureFeatureZ = RelativeMeasureFeatureZ;

            this.Coordinates = Coordinates;
            this.Vector = Vector;
            this.Thickness = Thickness;
            this.Diameter = Diameter;
            this.heightOffset = heightOffset;
            this.PlaneVector = planeVector;
            // The System.Drawing.Color argument is stored through a conversion to XmlColor.
            this.Color = Color;
        }


        /// <summary>
        /// Command is not used. The arguments go in the order Coordinates, Vector, PlaneVector,
        /// Thickness, Diameter, heightOffset, Color.
        /// </summary>
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectDrawEllipseHeightOffset(RMeasType, RelativeMeasureFeature, RelativeMeasureFeatureX, RelativeMeasureFeatureY, RelativeMeasureFeatureZ, Coordinates, Vector, PlaneVector, Thickness, Diameter, heightOffset, Color);
        }
    }
}
