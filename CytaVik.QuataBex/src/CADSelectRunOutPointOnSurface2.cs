/*
 * Finds a run-out point on a surface, starting from a second run-out point that is already stored,
 * and draws the result as two arrows. DoExecute acts only while the first run-out's Valid flag is
 * false. The second run-out's coordinate, vector and edge vector are packed into a helper that is
 * passed to the search, and a point that is found is stored with Valid set to true. Draw shows the
 * point only while that flag is set.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

using Color = System.Drawing.Color;

namespace CytaVik.QuataBex
{
    internal class CADSelectRunOutPointOnSurface2 : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private EdgePoint m_RunOut;
        /// <summary>
        /// Only read: its stored values seed the search, and its id is kept in the serialized form.
        /// </summary>
        private EdgePoint m_RunOut2;
        private Color m_SecondColor;

        public CADSelectRunOutPointOnSurface2(EdgePoint runOut, EdgePoint runOut2, string errorMessage, Color color, Color secondColor) :
            base(errorMessage, color)
        {
            m_RunOut = runOut;
            m_RunOut2 = runOut2;
            m_SecondColor = secondColor;
        }

        public override void Init()
        {
            // Default colors are registered for the first run-out only.
            Command.SetDefaultColor(m_RunOut.Color, m_Color);
            Command.SetDefaultColor(m_RunOut.EdgeColor, m_SecondColor);
        }

        public override bool DoExecute()
        {
            if (!CADSelectionManager.GetDictionaryValue<bool>(m_RunOut.Valid, true))
            {
                var helper = new RunOut
                {
                    Point = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut2.TheoCoord, true),
                    Vector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut2.TheoVector, true),
                    EdgeVector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut2.TheoEdgeVector, true)
                };
                RunOut runOut = CADSelectionManager.GetRunOutPointOnSurface2(helper);
                // When there is no result, the first run-out is marked invalid and the command
                // fails; its earlier values stay in the dictionary, but Draw skips them.
                if (runOut == null)
                {
                    CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, false);
                    return false;
                }
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoCoord, runOut.Point);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoVector, runOut.Vector);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoEdgeVector, runOut.EdgeVector);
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
            return new XmlCADSelectRunOutPointOnSurface2(m_RunOut.Id, m_RunOut2.Id, ErrorMessageBase, m_Color, m_SecondColor);
        }
    }
}
