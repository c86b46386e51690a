using System.Drawing;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Draws the helper segment of a flush-and-gap point: the line on the CAD from the point to the
    /// nearest edge of its surface, across which the slice through the point is cut.
    /// </summary>
    class CADSelectDrawHelperSegment : CADSelectionDrawableCommand
    {
        private readonly MeasurePointInfo m_Point;

        public CADSelectDrawHelperSegment(MeasurePointInfo Point, Color Color)
            : base("", Color)
        {
            m_Point = Point;
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            GetPoint edge = CADSelectionManager.CADDropBoundary(CADSelectionManager.GetDictionaryValue<Point3>(m_Point.TheoCoord),
                CADSelectionManager.GetDictionaryValue<Point3>(m_Point.TheoVector));
            // Nothing is drawn when the point has no CAD edge near it.
            if (edge.Successful)
            {
                CADSelectionManager.DrawLine(m_Color, CADSelectionManager.GetDictionaryValue<Point3>(m_Point.TheoCoord, false),
                    CADSelectionManager.TransformToPart(edge.Point, Transform.TransformOptions.UsePoint));
            }
        }

        /// <summary>
        /// Returns null: the step has no XML form.
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
