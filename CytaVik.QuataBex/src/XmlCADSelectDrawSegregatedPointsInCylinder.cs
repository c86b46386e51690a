/*
 * Holds the settings of a CAD selection that draws points segregated inside a cylinder, as XML
 * attributes for XmlSerializer. GetCommand builds a CADSelectDrawSegregatedPointsInCylinder from
 * them. The constructor and GetCommand use the same argument order: Coordinates, Vector, Diameter,
 * DiameterOffset, Thickness, Height1, Height2, Color. The color is written to XML only through
 * ColorHtml.
 */
namespace CytaVik.QuataBex
{
  using System.Drawing;
  using System.Xml.Serialization;

    public class XmlCADSelectDrawSegregatedPointsInCylinder : XmlAddCadSelectionCommandToList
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
        /// The attribute is named DiameterOffset with a capital D here, unlike diameterOffset in
        /// the ellipse and square-slot classes, so the XML attribute names differ between these
        /// classes.
        /// </summary>
        [XmlAttribute]
        public string DiameterOffset { get; set; }
        /// <summary>
        /// Height1 and Height2 are kept as separate strings and passed to the command in this
        /// order.
        /// </summary>
        [XmlAttribute]
        public string Height1 { get; set; }
        [XmlAttribute]
        public string Height2 { get; set; }

        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// Color is excluded from serialization. This string stands in for it, and the getter needs
        /// Color to be set.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml
        {
            get => Color.ColorHtml;
            // The attribute text is turned back into an XmlColor on deserialization.
            set => Color = new XmlColor(value);
        }

        /// <summary>
        /// XmlSerializer creates instances through this parameterless constructor.
        /// </summary>
        public XmlCADSelectDrawSegregatedPointsInCylinder()
        { }

        public XmlCADSelectDrawSegregatedPointsInCylinder(string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, 
            string RelativeMeasureFeatureZ, string Coordinates, string Vector, string Diameter, string DiameterOffset, string Thickness, string Height1, string Height2,
            Color Color)
        {
            this.RMeasType = RMeasType;
            this.RelativeMeasureFeature = RelativeMeasureFeature;
            this.RelativeMeasureFeatureX = RelativeMeasureFeatureX;
            this.RelativeMeasureFeatureY = RelativeMeasureFeatureY;
            this.RelativeMeasureFeatureZ = RelativeMeasureFeatureZ;

            this.Coordinates = Coordinates;
            this.Thickness = Thickness;
            this.Vector = Vector;
            this.Diameter = Diameter;
            this.DiameterOffset = DiameterOffset;
            this.Height1 = Height1;
            this.Height2 = Height2;
            // The System.Drawing.Color parameter is converted into the XmlColor property on
            // assignment.
            this.Color = Color;
        }


        /// <summary>
        /// The Command argument is not used, and a fresh command is created on every call.
        /// </summary>
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectDrawSegregatedPointsInCylinder(RMeasType, RelativeMeasureFeature, RelativeMeasureFeatureX, RelativeMeasureFeatureY, RelativeMeasureFeatureZ, Coordinates, Vector, Diameter, DiameterOffset, Thickness, Height1, Height2, Color);
        }
    }
}
