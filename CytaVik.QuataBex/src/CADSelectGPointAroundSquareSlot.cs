/*
 * Places one nominal point beside a square slot and writes it into a point record. The point is
 * offset from the slot centre line across the width by half the width plus a spacer. DoExecute
 * runs CalculatePoint twice and stores the results under the point's Theo and Meas keys.
 * CalculatePoint reads the spacer and actual thickness itself, lifts the slot coordinate along the
 * normal, shifts it sideways and returns a copy of the slot normal as the vector.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Selects a G point beside a square slot.
    /// </summary>
    class CADSelectGPointAroundSquareSlot : CADSelectionCommand
    {
        BasicPointInfo        m_point;
        SquareSlotInfo        m_slot;
        /// <summary>
        /// Holds a dictionary key, not a distance; the spacer value is looked up on every
        /// CalculatePoint call.
        /// </summary>
        string                m_Spacer;
        
        public CADSelectGPointAroundSquareSlot(SquareSlotInfo slot, BasicPointInfo point, string Spacer)
        {
            m_slot     = slot;
            m_point    = point;
            m_Spacer   = Spacer;
        }

        public override bool DoExecute()
        {
            IQuataBex dict = Command;

            Point3 theoCoord      = dict.Get<Point3>(m_slot.TheoCoord);
            Point3 theoVector     = dict.Get<Point3>(m_slot.TheoVector);
            Point3 theoAxisVector = dict.Get<Point3>(m_slot.TheoAxisVector);
            
            double slotWidth       = dict.Get<double>(m_slot.TheoWidth);
            double slotLength      = dict.Get<double>(m_slot.TheoLength);

            TargetPoint theoPoint = CalculatePoint(theoCoord, theoVector, theoAxisVector, slotLength, slotWidth);
            dict.Set(m_point.TheoCoord , theoPoint.Point);
            dict.Set(m_point.TheoVector, theoPoint.Vector);
            
            //MEAS Coordinate ////////////////////////////////////////////////////////////////////////////
            Point3 measCoord      = dict.Get<Point3>(m_slot.TheoCoord);
            Point3 measVector     = dict.Get<Point3>(m_slot.TheoVector);
            Point3 measAxisVector = dict.Get<Point3>(m_slot.TheoAxisVector);
            
            double measWidth       = dict.Get<double>(m_slot.TheoWidth);
            double measLength      = dict.Get<double>(m_slot.TheoLength);

            // The second result goes to the point's Meas keys, so any change in CalculatePoint
            // affects both records alike.
            TargetPoint measPoint = CalculatePoint(measCoord, measVector, measAxisVector, measLength, measWidth);
            dict.Set(m_point.MeasCoord , measPoint.Point);
            dict.Set(m_point.MeasVector, measPoint.Vector);

            return true;
        }

        /// <summary>
        /// The sideways direction is normal × axis, the reverse operand order of the round-slot
        /// command, so for the same inputs it points the opposite way. Example: width 10 and spacer
        /// 2 put the point 7 from the centre line, at face level plus the actual thickness, with no
        /// depth applied.
        /// </summary>
        TargetPoint CalculatePoint(Point3 Center, Point3 Vector, Point3 AxisVector, double Length, double Width)
        {
            IQuataBex dict = Command;
            double theSpacer              = dict.Get<double>(m_Spacer);

            Point3 newPoint = new Point3(Center);
            Point3 newVector = new Point3(Vector);

            double theActualThickness = dict.GetActualThickness(m_slot.ActualThickness.Id);

            // The thickness lift along the normal and the later sideways shift are independent
            // additions, so their order does not change the result.
            newPoint += theActualThickness * newVector;

            // Axis directions ///////////////////////////////////////////////////////////////////////////////////////
            VWMPAlignment alignment = new VWMPAlignment();
            alignment.AlignToMajorAxis(Vector, "1", "2");

            Point3 Z_axis_for_actual_range = alignment.GetLocalizedVector(AxisVector);
            Point3 Z_axis = alignment.GetLocalizedVector(Vector);

            alignment.AlignAroundVectorToVector(Z_axis, Z_axis_for_actual_range, "");

            Point3 Z_axis_for_rotation = alignment.GetLocalizedVector(AxisVector);
            Point3 Z_axis_for_rotation_after = alignment.GetLocalizedVector(Vector);
            Point3 X_360 = Point3.CrossProduct(Z_axis_for_rotation_after, Z_axis_for_rotation);

            Point3 Vector_change_back = alignment.GetGlobalizedVector(X_360, "");

            newPoint = newPoint + ((Width / 2) + theSpacer) * Vector_change_back;

            return new TargetPoint(newPoint, newVector);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectGPointAroundSquareSlot(m_slot.Id, m_point.Id,m_Spacer);
        }
    }


}
