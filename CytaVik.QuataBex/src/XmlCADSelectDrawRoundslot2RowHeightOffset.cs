/*
 * Holds the settings of a two-row round-slot drawing command with a height offset as XML
 * attributes, and GetCommand builds a CADSelectDrawRoundslot2RowHeightOffset from them. All values
 * except the colour are kept as unparsed strings and passed on as they are. The colour is
 * serialized only through ColorHtml, since Color is marked XmlIgnore. The IQuataBex argument of
 * GetCommand is not used.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    public class XmlCADSelectDrawRoundslot2RowHeightOffset : XmlAddCadSelectionCommandToList {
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
        /// The attribute name comes from the property name, so it is written as heightOffset in
        /// lower case. Renaming the property would stop XML that was already stored from filling
        /// it.
        /// </summary>
        [XmlAttribute]
        public string heightOffset { set; get; }
        [XmlAttribute]
        public string PlaneVector { set; get; }
        [XmlIgnore]
        public XmlColor Color { set; get; }
        [XmlAttribute]
        public string ColorHtml {
            get => Color.ColorHtml;
            set => Color = new XmlColor (value);
        }

        public XmlCADSelectDrawRoundslot2RowHeightOffset () { }
        /// <summary>
        /// The planeVector parameter comes last before Color here. GetCommand passes PlaneVector
        /// right after AxisVector, so the two argument lists do not line up position for position.
        /// </summary>
        public XmlCADSelectDrawRoundslot2RowHeightOffset (string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, string RelativeMeasureFeatureZ,
            string Coordinates, string Vector, string AxisVector, string Thickness, string Length, string Width, string heightOffset, string planeVector, Color Color) {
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
            this.Color = Color;
        }
        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The arguments follow the command's parameter order, not the order of this class's
            // constructor. When a field is added, keep both lists in step.
            return new CADSelectDrawRoundslot2RowHeightOffset(this.RMeasType, this.RelativeMeasureFeature, this.RelativeMeasureFeatureX, this.RelativeMeasureFeatureY, this.RelativeMeasureFeatureZ,
                this.Coordinates, this.Vector, this.AxisVector, this.PlaneVector, this.Thickness, this.Length, this.Width, this.heightOffset, (Color)this.Color
            );
        }
    }
}
