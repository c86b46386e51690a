/*
 * Holds the settings of an ellipse-draw CAD selection with a diameter offset as XML attributes, so
 * an XmlSerializer can read them from a document and write them back. GetCommand turns these
 * settings into a CADSelectDrawEllipseDiameterOffset. Every value except the color is kept as a
 * string and handed over unchanged. The color goes through ColorHtml.
 */
namespace CytaVik.QuataBex
{
   using System.Drawing;
   using System.Xml.Serialization;


    public class XmlCADSelectDrawEllipseDiameterOffset : XmlAddCadSelectionCommandToList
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
        public string Thickness { get; set; }
        [XmlAttribute]
        public string Diameter { get; set; }
        /// <summary>
        /// The lower-case property name is also the XML attribute name. Renaming it changes the
        /// saved format, and documents using the old name would leave this property null.
        /// </summary>
        [XmlAttribute]
        public string diameterOffset { get; set; }
        [XmlAttribute]
        public string heightOffset { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// Color itself is excluded from the XML, and this attribute carries it instead. The getter
        /// reads Color.ColorHtml, so Color must be set before serializing, or a
        /// NullReferenceException is thrown.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml
        {
            get => Color.ColorHtml;
            // On deserialization the attribute text is wrapped in a new XmlColor, which replaces
            // any earlier Color.
            set => Color = new XmlColor(value);
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before it fills
        /// in the attributes.
        /// </summary>
        public XmlCADSelectDrawEllipseDiameterOffset()
        { }

        /// <summary>
        /// The parameter order here is Coordinates, PlaneVector, Vector, while GetCommand passes
        /// Coordinates, Vector, PlaneVector. Callers must follow this constructor's order.
        /// </summary>
        public XmlCADSelectDrawEllipseDiameterOffset(string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, 
            string RelativeMeasureFeatureZ, string Coordinates, string PlaneVector, string Vector, string Thickness, string Diameter, string diameterOffset, string heightOffset,
            Color Color)
        {
            this.RMeasType = RMeasType;
            this.RelativeMeasureFeature = RelativeMeasureFeature;
            this.RelativeMeasureFeatureX = RelativeMeasureFeatureX;
            this.RelativeMeasureFeatureY = RelativeMeasureFeatureY;
            this.RelativeMeasureFeatureZ = RelativeMeasureFeatureZ;

            this.Coordinates = Coordinates;
            this.Vector = Vector;
            this.PlaneVector = PlaneVector;
            this.Thickness = Thickness;
            this.Diameter = Diameter;
            this.diameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
            // A System.Drawing.Color is assigned to an XmlColor property, which relies on a
            // conversion between the two types.
            this.Color = Color;
        }


        /// <summary>
        /// The Command argument is not read. Each call builds a new command from the current
        /// property values.
        /// </summary>
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectDrawEllipseDiameterOffset(RMeasType, RelativeMeasureFeature, RelativeMeasureFeatureX, RelativeMeasureFeatureY, RelativeMeasureFeatureZ, Coordinates, Vector, PlaneVector, Thickness, Diameter, diameterOffset, heightOffset, Color);
        }
    }
}
