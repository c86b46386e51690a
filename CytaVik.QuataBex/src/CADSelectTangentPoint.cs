/*
 * Computes a tangent point from a stored run-out (point, vector and edge vector) and writes it
 * into a MeasurePointInfo through CADManagerUtils.SetPoint. The run-out values must already be
 * stored, for instance by one of the run-out selection steps. Draw reads the stored tangent point
 * back and uses the color under the point's key, which Init defaults to the constructor color.
 */
using System.Drawing;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    class CADSelectTangentPoint : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private readonly EdgePoint m_RunOut;
        private readonly MeasurePointInfo m_tg_pt;
        /// <summary>
        /// Passed unchanged to CalculateTangentPoint and written by ToSerializable; it defaults to
        /// true.
        /// </summary>
        private readonly bool _egePointForCalculationOfDir;
        private readonly bool _nearSurface;

        public CADSelectTangentPoint(EdgePoint runOut, MeasurePointInfo tg_pt, string errorMessage, Color color, bool edgePointForCalculationOfDir = true, bool nearSurface = false)
            : base(errorMessage, color)
        {
            m_RunOut = runOut;
            m_tg_pt = tg_pt;
            _egePointForCalculationOfDir = edgePointForCalculationOfDir;
            _nearSurface = nearSurface;
        }

        public override void Init()
        {
            Command.SetDefaultColor(m_tg_pt.Color, m_Color);
        }

        public override bool DoExecute()
        {
            Point3 nomineCoord = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoCoord, true);
            Point3 nomineVector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoVector, true);
            Point3 nomineEdgeVector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoEdgeVector, true);
            TargetPoint tgPoint = CADManagerUtils.GetPoint(CADSelectionManager, m_tg_pt);
            Point3 reportVec = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt.ReportVector, true);
            // negative is true when the run-out vector and the point's report vector point away
            // from each other. For example, (0,0,1)·(0,0,-1) = -1 gives true, while perpendicular
            // vectors (dot 0) give false.
            bool negative = Point3.DotProduct(nomineVector, reportVec) < 0;
            // tgPoint starts from the point's stored values and is passed by ref, so the call can
            // replace it, including with null. The return code is only looked at when tgPoint ends
            // up null.
            CalculatePointsReturnCode result = CADSelectionManager.CalculateTangentPoint(new RunOut(nomineCoord, nomineVector, nomineEdgeVector), ref tgPoint, _egePointForCalculationOfDir, _nearSurface);
            // SetPoint runs before the null check, so it is reached even when no tangent point was
            // found.
            CADManagerUtils.SetPoint(CADSelectionManager, m_tg_pt, tgPoint, negative);
            if (tgPoint == null)
            {
                // The message is replaced rather than appended to, so earlier text is dropped. A
                // ReachedEdge result adds the edge text in parentheses.
                ErrorMessage = global::QuataBex.Properties.AppRes.ErrorTgPoint1NotFound;
                if (result == CalculatePointsReturnCode.ReachedEdge)
                {
                    ErrorMessage += "(";
                    ErrorMessage += global::QuataBex.Properties.AppRes.ErrorEdgeReached;
                    ErrorMessage += ")";
                }
                return false;
            }
            return true;
        }

        public override void Draw()
        {
            // Reads back what SetPoint stored, drawing the report vector as a DrawRT marker and
            // the theoretical vector as an arrow.
            Point3 pControlPoint = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt.TheoCoord, false);
            Point3 pControlVector = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt.TheoVector, false);
            Point3 pControlReport = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt.ReportVector, false);
            Color color = Command.Get<Color>(m_tg_pt.Color);

            CADSelectionManager.DrawRT(color, pControlPoint, pControlReport);
            CADSelectionManager.DrawArrow(color, pControlPoint, pControlVector);
        }

        public override XmlAddToList ToSerializable()
        {
            // Both flags are serialized so that a reloaded step repeats the same tangent-point
            // calculation.
            return new XmlCADSelectTangentPoint(m_RunOut.Id, m_tg_pt.Id, ErrorMessageBase, m_Color, _egePointForCalculationOfDir, _nearSurface);
        }
    }
}
