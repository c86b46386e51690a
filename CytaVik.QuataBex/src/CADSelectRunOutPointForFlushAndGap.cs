/*
 * Finds a run-out point for flush-and-gap measurement and draws it as two arrows. DoExecute works
 * only while the run-out's Valid flag is false. It takes the point from the cut plane when
 * snapping is on and a slice is valid, and otherwise from one of two slices chosen by the slice
 * index. It then stores the point, vector and edge vector and sets the flag. Once the flag is set,
 * later runs return true without searching again, and Draw shows the arrows only while the flag is
 * set.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

using Color = System.Drawing.Color;

namespace CytaVik.QuataBex
{
    internal class CADSelectRunOutPointForFlushAndGap : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private EdgePoint m_RunOut;
        private Color m_SecondColor;
        /// <summary>
        /// Selects the slice for the surface search: 1 means the main slice, and any other value,
        /// such as 0 or 2, means the gauge-side slice. The index is also written to the serialized
        /// form.
        /// </summary>
        private int _sliceIndex;

        public CADSelectRunOutPointForFlushAndGap(EdgePoint runOut, int sliceIndex, string errorMessage, Color color, Color secondColor) :
            base(errorMessage, color)
        {
            m_RunOut = runOut;
            m_SecondColor = secondColor;
            _sliceIndex = sliceIndex;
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
                RunOut runOut = null;
                if (Command.Get<bool>("SNAPTOCUTPLANE", false) &&
                    Command.Get<bool>(Command.SliceCADInfo().Valid, false))
                {
                    runOut = CADSelectionManager.SearchRunOutPointOnCutPlane();
                    if (runOut == null)
                    {
                        // A failed search sets Valid to false and returns false, so Draw shows
                        // nothing and the next run searches again.
                        CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, false);
                        return false;
                    }
                }
                else
                {
                    ISliceCAD SliceCAD;
                    if (_sliceIndex == 1)
                    { SliceCAD = CADSelectionManager.SliceCAD; }
                    else
                    { SliceCAD = CADSelectionManager.SliceCADGaugeSide; }

                    runOut = SliceCAD.GetRunOutPointOnSurfaceForFlushAndGap();
                    if (runOut == null)
                    {
                        CADSelectionManager.SetDictionaryValue(m_RunOut.Valid, false);
                        return false;
                    }
                }

                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoCoord, runOut.Point);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoVector, runOut.Vector);
                CADSelectionManager.SetDictionaryValue(m_RunOut.TheoEdgeVector, runOut.EdgeVector);
                // Valid is set only after all three values are stored.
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
            return new XmlCADSelectRunOutPointForFlushAndGap(m_RunOut.Id, _sliceIndex, ErrorMessageBase, m_Color, m_SecondColor);
        }
    }
}
