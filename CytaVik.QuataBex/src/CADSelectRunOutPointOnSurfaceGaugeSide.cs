/*
 * Finds a run-out point on the gauge-side surface and draws it as a normal arrow and an edge
 * arrow. The search runs only while the run-out's Valid flag is false, so a point found once is
 * kept across later runs. A failed search sets the flag to false and returns false, and Draw shows
 * the arrows only while the flag is true.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using Color = System.Drawing.Color;

namespace CytaVik.QuataBex
{
    internal class CADSelectRunOutPointOnSurfaceGaugeSide : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private EdgePoint m_RunOut;
        private Color m_SecondColor;

        public CADSelectRunOutPointOnSurfaceGaugeSide(EdgePoint runOut, string errorMessage, Color color, Color secondColor) :
            base(errorMessage, color)
        {
            m_RunOut = runOut;
            m_SecondColor = secondColor;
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
                RunOut runOut = CADSelectionManager.GetRunOutPointOnSurfaceGaugeSide();
                if (runOut == null)
                {
                    CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, false);
                    return false;
                }

                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoCoord, runOut.Point);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoVector, runOut.Vector);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoEdgeVector, runOut.EdgeVector);
                // Set last, after the point, normal and edge vector are stored.
                CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, true);
            }
            return true;
        }

        public override void Draw()
        {
            if (CADSelectionManager.GetDictionaryValue<bool>(m_RunOut.Valid, true))
            {
                // Colors are read from the command, while coordinates and vectors come from the
                // selection manager's dictionary.
                Color color = Command.Get<Color>(m_RunOut.Color);
                Color edgeColor = Command.Get<Color>(m_RunOut.EdgeColor);
                Point3 runOutCoord = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoCoord, false);
                Point3 runOutVector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoVector, false);
                Point3 runOutEdgeVector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoEdgeVector, false);
                var value = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoEdgeVector, false);
                CADSelectionManager.DrawArrow(color, runOutCoord, runOutVector);
                CADSelectionManager.DrawArrow(edgeColor, runOutCoord, runOutEdgeVector);
            }
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectRunOutPointOnSurfaceGaugeSide(m_RunOut.Id, ErrorMessageBase, m_Color, m_SecondColor);
        }
    }
}
