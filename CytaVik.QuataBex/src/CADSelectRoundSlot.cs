/*
 * Checks that the CAD selection is a round slot and, if so, stores it under the keys of a
 * RoundSlotInfo through CADManagerUtils.SetRoundSlot. Draw reads those stored keys back and
 * renders the slot. Init must run before Draw so that the info's two color keys have defaults,
 * because Draw reads its colors through Command.Get. ToSerializable writes the info's Id and the
 * constructor colors.
 */
using CytaVik.Toolkit.Command.CommandData;
using System.Drawing;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class CADSelectRoundSlot : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private RoundSlotInfo m_info;
        private Color m_AxisColor;
        public CADSelectRoundSlot(RoundSlotInfo info, string ErrorMessage, Color Color, Color AxisColor)
            : base(ErrorMessage, Color)
        {
            m_info = info;
            m_AxisColor = AxisColor;
        }

        /// <summary>
        /// Gives the info's Color and AxisColor keys default values from the constructor colors.
        /// Draw takes its colors from these keys, not from the fields.
        /// </summary>
        public override void Init()
        {
            Command.SetDefaultColor(m_info.Color, m_Color);
            Command.SetDefaultColor(m_info.AxisColor, m_AxisColor);
        }

        public override bool DoExecute()
        {
            // For a selection that is not a round slot, nothing is written and false is returned.
            // Values stored by an earlier successful run therefore stay under the info's keys.
            if (CADManagerUtils.IsSelectedRoundSlot(CADSelectionManager))
            {
                CADManagerUtils.SetRoundSlot(CADSelectionManager, m_info);
                return true;
            }
            return false;
        }

        public override void Draw()
        {
            // All four values are read from the dictionary keys filled by SetRoundSlot. The report
            // vector is drawn as a DrawRT marker, and the theoretical and axis vectors are drawn
            // as arrows from the same point.
            Point3 point = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoCoord, false);
            Point3 vector = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoVector, false);
            Point3 rVector = CADSelectionManager.GetDictionaryValue<Point3>(m_info.ReportVector, false);
            Point3 axisVector = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoAxisVector, false);

            Color color = Command.Get<Color>(m_info.Color);
            Color axisColor = Command.Get<Color>(m_info.AxisColor);
            CADSelectionManager.DrawRT(color, point, rVector);
            CADSelectionManager.DrawArrow(color, point, vector);
            CADSelectionManager.DrawArrow(axisColor, point, axisVector);
        }

        /// <summary>
        /// Writes the constructor colors, not the colors currently stored under the keys.
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectRoundSlot(m_info.Id, ErrorMessageBase, m_Color, m_AxisColor);
        }
    }
}
