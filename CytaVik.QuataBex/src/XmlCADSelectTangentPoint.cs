/*
 * Holds, as XML attributes, the IDs of a runout edge point and a tangent point, together with an
 * error message, a colour and two option flags for a CAD selection step. GetCommand resolves both
 * IDs through the command and builds a CADSelectTangentPoint from them.
 */
using System.Windows.Forms;
using System.Drawing;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectTangentPoint
      : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string RunoutID { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string TgPtID { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { set; get; }
        [System.Xml.Serialization.XmlIgnore()]
        public XmlColor Color { set; get; }
        /// <summary>
        /// Color itself is not serialized and this text stands in for it. Reading it while Color is
        /// null throws NullReferenceException.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }


        public XmlCADSelectTangentPoint() { }
        public XmlCADSelectTangentPoint(string RunoutID, string TgPtID, string ErrorMessage,
          System.Drawing.Color Color, bool EdgePointForCalculationOfDir, bool NearSurface)
        {
            this.RunoutID = RunoutID;
            this.TgPtID = TgPtID;
            this.ErrorMessage = ErrorMessage;
            this.Color = Color;
            this.EdgePointForCalculationOfDir = EdgePointForCalculationOfDir;
            this.NearSurface = NearSurface;
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool EdgePointForCalculationOfDir { set; get; }

        [System.Xml.Serialization.XmlAttribute]
        public bool NearSurface { set; get; }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The runout edge point is held in Tg and the tangent point in Pt. An ID that maps to
            // another type leaves its local null after the as cast, and that null goes into the
            // command.
            EdgePoint Tg = Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint;
            MeasurePointInfo Pt = Command.GetBaseDatatypeFromID(TgPtID) as MeasurePointInfo;
            return new CADSelectTangentPoint(Tg, Pt, ErrorMessage, Color, EdgePointForCalculationOfDir, NearSurface);
        }
    }
}
