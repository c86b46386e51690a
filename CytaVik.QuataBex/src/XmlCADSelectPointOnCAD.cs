/*
 * XML form of a pick on the CAD model, storing an info ID, an error message and a color.
 * GetCommand resolves the ID through Command to a MeasurePointInfo and builds a
 * CADSelectPointOnCAD.
 */
using CytaVik.Toolkit;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectPointOnCAD : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string InfoID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// This is excluded from the XML; ColorHtml serializes it as an HTML color string.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmlColor Color { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        // Converts incoming Color to Html Color for serialization
        public string ColorHtml
        {
            get { return Color.ColorHtml; }
            set { Color = new XmlColor(value); }
        }


        public XmlCADSelectPointOnCAD() { }

        public XmlCADSelectPointOnCAD(string InfoID, string ErrorMessage, System.Drawing.Color Color)
        {
            this.InfoID        = InfoID;
            this.ErrorMessage  = ErrorMessage;
            // Converted explicitly from System.Drawing.Color, and converted back again in
            // GetCommand.
            this.Color         = (XmlColor)Color;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The result is null when the ID resolves to an object of another type.
            MeasurePointInfo data = Command.GetBaseDatatypeFromID(InfoID) as MeasurePointInfo;
            return new CADSelectPointOnCAD(data, ErrorMessage, (System.Drawing.Color)Color);
        }

    }
}
