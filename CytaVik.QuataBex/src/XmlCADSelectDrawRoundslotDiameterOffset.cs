/*
 * Holds the settings of a single-row round-slot drawing command with diameter and height offsets
 * as XML attributes, and GetCommand builds a CADSelectDrawRoundslotDiameterOffset from them.
 * Geometry, vectors and offsets all stay raw strings, unparsed and unchecked. The colour goes
 * through ColorHtml because Color itself is excluded from serialization. The IQuataBex argument is
 * not read.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    public class XmlCADSelectDrawRoundslotDiameterOffset : XmlAddCadSelectionCommandToList {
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
        /// These attributes are named DiameterOffset and HeightOffset with capitals, unlike the
        /// lower-case names in the two-row class. XML written for one of the two classes does not
        /// fill these properties of the other.
        /// </summary>
        [XmlAttribute]
        public string DiameterOffset { set; get; }
        [XmlAttribute]
        public string HeightOffset { set; get; }
        [XmlIgnore]
        public XmlColor Color { set; get; }
        [XmlAttribute]
        public string ColorHtml {
            get => Color.ColorHtml;
            set => Color = new XmlColor (value);
        }

        public XmlCADSelectDrawRoundslotDiameterOffset () { }
        /// <summary>
        /// The constructor takes PlaneVector between Coordinates and Vector. When calling it, pass
        /// values by meaning, not by copying the order used in GetCommand.
        /// </summary>
        public XmlCADSelectDrawRoundslotDiameterOffset (string RMeasType, string RelativeMeasureFeature, string RelativeMeasureFeatureX, string RelativeMeasureFeatureY, string RelativeMeasureFeatureZ,
            string Coordinates, string PlaneVector, string Vector, string AxisVector, string Thickness, string Length, string Width, string DiameterOffset, string HeightOffset, Color Color) {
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
            this.DiameterOffset = DiameterOffset;
            this.HeightOffset = HeightOffset;
            this.Color = Color;
        }
        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // PlaneVector is stored and serialized, but it is not among the values this call
            // passes to the command. Thickness follows AxisVector directly.
            return new CADSelectDrawRoundslotDiameterOffset(this.RMeasType, this.RelativeMeasureFeature, this.RelativeMeasureFeatureX, this.RelativeMeasureFeatureY, this.RelativeMeasureFeatureZ,
                this.Coordinates, this.Vector, this.AxisVector, this.Thickness, this.Length, this.Width, this.DiameterOffset, this.HeightOffset, (Color)this.Color
            );
        }
    }
}
