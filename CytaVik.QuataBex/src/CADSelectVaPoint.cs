/*
 * Builds a run-out point from a clicked measure point and the slice's cut plane, and draws it as
 * two arrows. DoExecute works only while the run-out's Valid flag is false. It copies the click
 * point's theoretical coordinate and vector, derives the edge vector from them, and then sets the
 * flag so that later runs keep the result. Draw shows the arrows only while the flag is true.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;


using Color = System.Drawing.Color;

namespace CytaVik.QuataBex
{
    internal class CADSelectVaPoint : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private EdgePoint m_RunOut;
        /// <summary>
        /// Its values are read from the command, not from the selection manager's dictionary.
        /// </summary>
        private MeasurePointInfo clickPoint;
        private Color m_SecondColor;

        public CADSelectVaPoint(EdgePoint runOut, MeasurePointInfo cp1, string errorMessage, Color color, Color secondColor) :
            base(errorMessage, color)
        {
            m_RunOut = runOut;
            m_SecondColor = secondColor;
            clickPoint= cp1;
        }

        public override void Init()
        {
            Command.SetDefaultColor(m_RunOut.Color, m_Color);
            Command.SetDefaultColor(m_RunOut.EdgeColor, m_SecondColor);
        }

        public override bool DoExecute()
        { 
            if (!CADSelectionManager.GetDictionaryValue<bool>(m_RunOut.Valid, true))
            {
                Point3 theoCoord = Command.Get<Point3>(clickPoint.TheoCoord);
                Point3 theoVector = Command.Get<Point3>(clickPoint.TheoVector);
                // Cross product of the click vector and the cut-plane vector, so the edge vector
                // is perpendicular to both; when the two are parallel, for example both along Z,
                // it is the zero vector.
                var newvector2 = theoVector.Cross(CADSelectionManager.SliceCAD.CutPlaneVector);
                
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoCoord, theoCoord);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoVector, theoVector);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoEdgeVector, newvector2);
                CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, true);
            }
            return true;
        }

        public override void Draw()
        {
            if (CADSelectionManager.GetDictionaryValue<bool>(m_RunOut.Valid, true))
            {
                Color color = Command.Get<Color>(m_RunOut.Color);
                Color edgeColor = Command.Get<Color>(m_RunOut.EdgeColor);
                CADSelectionManager.DrawArrow(color, CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoCoord, false), CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoVector, false));
                CADSelectionManager.DrawArrow(edgeColor, CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoCoord, false), CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoEdgeVector, false));
            }
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectRunOutPointOnSurface(m_RunOut.Id, ErrorMessageBase, m_Color, m_SecondColor);
        }
    }
}
