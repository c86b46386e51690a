/*
 * Holds the settings of a two-row round-slot drawing command with a diameter offset as XML
 * attributes, and GetCommand turns them into a CADSelectDrawRoundslot2RowDiameterOffset. Every
 * value except the colour stays a raw string, so nothing is parsed or checked before it reaches
 * the command. The colour is written and read through ColorHtml, because the XmlColor property
 * itself is ignored by the serializer. XmlSerializer uses the parameterless constructor, and code
 * can fill the object directly with the other one.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    public class XmlCADSelectDrawRoundslot2RowDiameterOffset : XmlAddCadSelectionCommandToList {
        [XmlAttribute]
        public string RMeasType { set; get; }
        [XmlAttribute]
        public string RelativeMeasureFeature { set; get; }
        [XmlAttribute]
        public string RelativeMeasureFeatureX { set; get; }
        [XmlAttribute]
        public string RelativeMeasureFeatureY { set; get; }
        [XmlAttribute]
        public string RelativeMeasureFeatureZ { set; get; }
        [XmlAttribute]
        public string Coordinates { set; get; }
        [XmlAttribute]
        public string Vector { set; get; }
        [XmlAttribute]
        public string PlaneVector { set; get; }
        [XmlAttribute]
        public string AxisVector { set; get; }
        [XmlAttribute]
        public string Thickness { set; get; }
        [XmlAttribute]
        public string Length { set; get; }
        [XmlAttribute]
        public string Width { set; get; }
        /// <summary>
        /// XmlAttribute without a name uses the property name, so these attributes appear in the
        /// XML as diameterOffset and heightOffset in lower case. Renaming the properties changes
        /// the attribute names, and XML that was already stored would no longer fill them.
        /// </summary>
        [XmlAttribute]
        public string diameterOffset { set; get; }
        [XmlAttribute]
        public string heightOffset { set; get; }
        [XmlIgnore]
        public XmlColor Color { set; get; }
        [XmlAttribute]
        public string ColorHtml {
            get => Color.ColorHtml;
            set => Color = new XmlColor (value);
        }

        public XmlCADSelectDrawRoundslot2RowDiameterOffset () { }
        /// <summary>
        /// This constructor takes PlaneVector before Vector, while GetCommand passes Vector,
        /// AxisVector and then PlaneVector. Match arguments by name, not by position, when changing
        /// either call.
        /// </summary>
        public XmlCADSelectDrawRoundslot2RowDiameterOffset (string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, string RelativeMeasureFeatureZ,
            string Coordinates, string PlaneVector, string Vector, string AxisVector, string Thickness, string Length, string Width, string diameterOffset, string heightOffset, Color Color) {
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
            this.Color = Color;
        }
        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            return new CADSelectDrawRoundslot2RowDiameterOffset(this.RMeasType, this.RelativeMeasureFeature, this.RelativeMeasureFeatureX, this.RelativeMeasureFeatureY, this.RelativeMeasureFeatureZ,
                this.Coordinates, this.Vector, this.AxisVector, this.PlaneVector, this.Thickness, this.Length, this.Width, this.diameterOffset, this.heightOffset, (Color)this.Color
            );
        }
    }
}
