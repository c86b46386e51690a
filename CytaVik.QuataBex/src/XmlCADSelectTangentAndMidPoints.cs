/*
 * Describes, by ID only, a CAD selection step that ties a runout edge point to a middle point and
 * two tangent points, plus an error message, three colours and a close-surface flag. It is saved
 * with its IDs and its colours as text attributes. GetCommand later resolves the IDs through the
 * command and builds the live CADSelectTangentAndMidPoints from them.
 */
using System.Windows.Forms;
using System.Drawing;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectTangentAndMidPoints
      : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string RunoutID { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string MidPtID { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string TgPt1ID { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string TgPt2ID { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { set; get; }
        /// <summary>
        /// The serializer skips the XmlColor itself; it travels as the ColorHtml text instead, and
        /// ColorTg1 and ColorTg2 are paired with their Html properties the same way.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public XmlColor Color { set; get; }
        /// <summary>
        /// The getter reads Color without a null check, so serializing an object whose Color was
        /// never set throws NullReferenceException. The setter always builds a new XmlColor from
        /// the text.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }
        [System.Xml.Serialization.XmlIgnore()]
        public XmlColor ColorTg1 { set; get; }
        [System.Xml.Serialization.XmlAttribute()]
        public string ColorTg1Html { get { return ColorTg1.ColorHtml; } set { ColorTg1 = new XmlColor(value); } }
        [System.Xml.Serialization.XmlIgnore()]
        public XmlColor ColorTg2 { set; get; }
        [System.Xml.Serialization.XmlAttribute()]
        public string ColorTg2Html { get { return ColorTg2.ColorHtml; } set { ColorTg2 = new XmlColor(value); } }

        [System.Xml.Serialization.XmlAttribute]
        public bool CloseSurface { set; get; }


        public XmlCADSelectTangentAndMidPoints() { }
        public XmlCADSelectTangentAndMidPoints(string RunoutID, string MidPtID, string TgPt1ID,
          string TgPt2ID, string ErrorMessage, System.Drawing.Color Color, System.Drawing.Color ColorTg1,
          System.Drawing.Color ColorTg2, bool CloseSurface)
        {
            this.RunoutID = RunoutID;
            this.MidPtID = MidPtID;
            this.TgPt1ID = TgPt1ID;
            this.TgPt2ID = TgPt2ID;
            this.ErrorMessage = ErrorMessage;
            this.Color = Color;
            this.ColorTg1 = ColorTg1;
            this.ColorTg2 = ColorTg2;
            this.CloseSurface = CloseSurface;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Each ID is resolved when the command is built, not when the XML is loaded. If an ID
            // maps to an object of another type, the as cast yields null, and that null is passed
            // into the command.
            EdgePoint Edge = Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint;
            MeasurePointInfo MidPt = Command.GetBaseDatatypeFromID(MidPtID) as MeasurePointInfo;
            MeasurePointInfo Tg1 = Command.GetBaseDatatypeFromID(TgPt1ID) as MeasurePointInfo;
            MeasurePointInfo Tg2 = Command.GetBaseDatatypeFromID(TgPt2ID) as MeasurePointInfo;
            return new CADSelectTangentAndMidPoints(Edge, MidPt, Tg1, Tg2, ErrorMessage, Color, ColorTg1, ColorTg2,
              CloseSurface);
        }
    }
}
