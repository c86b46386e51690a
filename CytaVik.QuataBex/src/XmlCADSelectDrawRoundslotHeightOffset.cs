/*
 * Holds the settings of a single-row round-slot drawing command with a height offset as XML
 * attributes, and GetCommand builds a CADSelectDrawRoundslotHeightOffset from them. Every value
 * but the colour is an unparsed string, handed on unchanged. The colour is written and read only
 * through ColorHtml, since Color is marked XmlIgnore. The IQuataBex argument is not used.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    public class XmlCADSelectDrawRoundslotHeightOffset : XmlAddCadSelectionCommandToList {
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
        public string AxisVector { set; get; }
        [XmlAttribute]
        public string Thickness { set; get; }
        [XmlAttribute]
        public string Length { set; get; }
        [XmlAttribute]
        public string Width { set; get; }
        /// <summary>
        /// The attribute takes the property name, so it appears in the XML as heightOffset in lower
        /// case. Renaming the property breaks reading of stored files.
        /// </summary>
        [XmlAttribute]
        public string heightOffset { set; get; }
        [XmlIgnore]
        public XmlColor Color { set; get; }
        [XmlAttribute]
        public string ColorHtml {
            get => Color.ColorHtml;
            set => Color = new XmlColor (value);
        }

        public XmlCADSelectDrawRoundslotHeightOffset () { }
        /// <summary>
        /// The constructor and GetCommand take the values in the same order, so a field added to
        /// one should be added at the matching position in the other.
        /// </summary>
        public XmlCADSelectDrawRoundslotHeightOffset (string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, string RelativeMeasureFeatureZ,
            string Coordinates, string Vector, string AxisVector, string Thickness, string Length, string Width, string heightOffset, Color Color) {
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
            this.Color = Color;
        }
        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            return new CADSelectDrawRoundslotHeightOffset(this.RMeasType, this.RelativeMeasureFeature, this.RelativeMeasureFeatureX, this.RelativeMeasureFeatureY, this.RelativeMeasureFeatureZ,
                this.Coordinates, this.Vector, this.AxisVector, this.Thickness, this.Length, this.Width, this.heightOffset, (Color)this.Color
            );
        }
    }
}
