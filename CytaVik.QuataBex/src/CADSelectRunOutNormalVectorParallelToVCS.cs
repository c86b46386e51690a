/*
 * Finds a run-out point whose normal vector is parallel to the VCS and caches its point, vector
 * and edge vector under an EdgePoint's keys, with the EdgePoint's Valid flag guarding
 * recomputation. DoExecute searches only when Valid reads false. When cut-plane snapping is on and
 * the slice is valid, it takes the run-out from the cut plane instead. Draw shows the cached
 * result as two arrows, and only while Valid is true. Init must run first so that both color keys
 * have defaults for Draw.
 */
using System.Drawing;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    class CADSelectRunOutNormalVectorParallelToVCS : CADSelectionDrawableCommand, IInteractiveCAD
    {
        /// <summary>
        /// Supplies the Valid, coordinate, vector and edge-vector keys that this step writes;
        /// CADSelectTangentPoint and CADSelectShankPoint read the same EdgePoint keys when given
        /// this run-out.
        /// </summary>
        private readonly EdgePoint m_RunOut;
        private readonly Color m_SecondColor;

        public CADSelectRunOutNormalVectorParallelToVCS(EdgePoint RunOut, string ErrorMessage, Color Color, Color SecondColor)
            : base(ErrorMessage, Color)
        {
            m_RunOut = RunOut;
            m_SecondColor = SecondColor;
        }

        public override void Init()
        {
            Command.SetDefaultColor(m_RunOut.Color, m_Color);
            Command.SetDefaultColor(m_RunOut.EdgeColor, m_SecondColor);
        }

        public override bool DoExecute()
        {
            // When Valid already reads true, the cached values are reused and true is returned
            // without any search.
            bool bValid = CADSelectionManager.GetDictionaryValue<bool>(m_RunOut.Valid, true);
            if (!bValid)
            {
                RunOut type = null;
                // Both the SNAPTOCUTPLANE switch and the slice's Valid flag must read true to use
                // the cut-plane search; otherwise the VCS-parallel search runs.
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
                    try
                    {
                       type = CADSelectionManager.GetRunOutNormalVectorParallelToVCS();
                    }
                    catch (ExceptionEdgeReached )
                    {
                        // An edge-reached exception leaves type null, so the step still fails
                        // below, but with the edge-reached text appended in parentheses. Repeated
                        // failures keep appending to the message until ClearErrorMessage restores
                        // the base.
                        ErrorMessage += "(";
                        ErrorMessage += global::QuataBex.Properties.AppRes.ErrorEdgeReached;
                        ErrorMessage += ")";
                    }
                    // A null result marks Valid false, so the next DoExecute searches again.
                    if (type == null)
                    {
                        CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, false);
                        return false;
                    }
                }
                // Valid is set true only after all three values are stored.
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoCoord, type.Point);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoVector, type.Vector);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoEdgeVector, type.EdgeVector);
                CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, true);
            }
            return true;
        }

        public override void Draw()
        {
            // A false Valid hides both arrows, so no stale or empty run-out is drawn.
            bool bValid = CADSelectionManager.GetDictionaryValue<bool>(m_RunOut.Valid, true);
            if (bValid)
            {
                Color color = Command.Get<Color>(m_RunOut.Color);
                Color color2 = Command.Get<Color>(m_RunOut.EdgeColor);
                Point3 pStart = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoCoord, false);
                Point3 pVectorTheo = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoVector, false);
                Point3 pVectorEdge = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoEdgeVector, false);
                CADSelectionManager.DrawArrow(color, pStart, pVectorTheo);
                CADSelectionManager.DrawArrow(color2, pStart, pVectorEdge);
            }
        }

        public override XmlAddToList ToSerializable()
        {
            // Serializes the EdgePoint by Id together with both constructor colors.
            return new XmlCADSelectRunOutNormalVectorParallelToVCS(m_RunOut.Id, ErrorMessageBase, m_Color, m_SecondColor);
        }
    }
}
