/*
 * Finds a run-out point on the selected surface and caches its point, vector and edge vector under
 * an EdgePoint's keys; the EdgePoint's Valid flag decides whether DoExecute searches at all. When
 * cut-plane snapping is on and the slice is valid, the point comes from the cut plane instead.
 * Draw renders the cached point as a theoretical arrow and an edge arrow while Valid is true. Init
 * must run before Draw so that both color keys have defaults.
 */
using System.Drawing;
using CytaVik.Toolkit.MathTools;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command.CommandData;


namespace CytaVik.QuataBex
{
    class CADSelectRunOutPointOnSurface : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private readonly EdgePoint m_RunOut;
        private readonly Color m_SecondColor;

        public CADSelectRunOutPointOnSurface(EdgePoint runOut, string errorMessage, Color color, Color secondColor)
            : base(errorMessage, color)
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
            // A true Valid skips the search and returns true with the previously stored values.
            bool bValid = CADSelectionManager.GetDictionaryValue<bool>(m_RunOut.Valid, true);
            if (!bValid)
            {
                RunOut type = null;
                // The cut-plane path is taken only if both the SNAPTOCUTPLANE switch and the
                // slice's Valid flag read true.
                if ((Command.Get<bool>("SNAPTOCUTPLANE", false)
                    && Command.Get<bool>(Command.SliceCADInfo().Valid, false)))
                {
                    type = CADSelectionManager.SearchRunOutPointOnCutPlane();
                    if (type == null)
                    {
                        CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, false);
                        return false;
                    }
                }
                else
                {
                    // No exception is caught here, so any exception thrown by
                    // GetRunOutPointOnSurface leaves DoExecute without changing Valid.
                    type = CADSelectionManager.GetRunOutPointOnSurface();
                    if (type == null)
                    {
                        // Marking Valid false makes the next DoExecute search again rather than
                        // reuse old values.
                        CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, false);
                        return false;
                    }
                }
                // Point, vector and edge vector are stored before Valid is set true, so Draw only
                // sees a complete set.
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoCoord, type.Point);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoVector, type.Vector);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoEdgeVector, type.EdgeVector);
                CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, true);
            }
            return true;
        }

        public override void Draw()
        {
            bool bValid = CADSelectionManager.GetDictionaryValue<bool>(m_RunOut.Valid, true);
            if (bValid)
            {
                Color color = Command.Get<Color>(m_RunOut.Color);
                Color color2 = Command.Get<Color>(m_RunOut.EdgeColor);
                Point3 pStart = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoCoord, false);
                Point3 pVectorTheo = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoVector, false);
                Point3 pVectorEdge = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoEdgeVector, false);
                Point3 dirtest = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoEdgeVector, false);
                CADSelectionManager.DrawArrow(color, pStart, pVectorTheo);
                CADSelectionManager.DrawArrow(color2, pStart, pVectorEdge);
            }
        }

        public override XmlAddToList ToSerializable()
        {
            // Serializes the EdgePoint by Id and both constructor colors.
            return new XmlCADSelectRunOutPointOnSurface(m_RunOut.Id, ErrorMessageBase, m_Color, m_SecondColor);
        }
    }
}
