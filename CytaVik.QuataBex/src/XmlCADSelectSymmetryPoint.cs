/*
 * Serializes the IDs of a symmetry point and two further points, plus a colour. GetCommand
 * resolves all three IDs as BasicPointInfo when it builds a CADSelectSymmetryPoint command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectSymmetryPoint : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string SymmetryPointID { get; set; }
        [XmlAttribute]
        public string Point1ID { get; set; }
        [XmlAttribute]
        public string Point2ID { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        [XmlAttribute]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }
        #endregion
        #region Construction
        public XmlCADSelectSymmetryPoint() { }
        public XmlCADSelectSymmetryPoint(string SymmetryPointID,string Point1I,string Point2ID, System.Drawing.Color Color)
        {
            this.SymmetryPointID = SymmetryPointID;
            // The parameter is named Point1I, so this assignment needs no this qualifier to reach
            // the Point1ID property.
            Point1ID = Point1I;
            this.Point2ID = Point2ID;
            this.Color = Color;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Each lookup stands alone, so a wrong-typed ID gives null for its own argument while
            // the others still resolve.
            BasicPointInfo SymmetryPoint = Command.GetBaseDatatypeFromID(SymmetryPointID) as BasicPointInfo;
            BasicPointInfo Point1 = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo Point2 = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;
            // The symmetry point comes first, then the two points, then the colour.
            return new CADSelectSymmetryPoint(SymmetryPoint, Point1, Point2, Color);
        }
        #endregion
    }
}
