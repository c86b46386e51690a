/*
 * Computes a single point beside a round slot and writes it to a point feature. DoExecute reads
 * the slot's theoretical center, normal, axis, width and length, has CalculatePoint produce a
 * point and vector, and stores them as the point's Theo values. It then reads the same slot keys
 * again and stores a second result as the point's Meas values. CalculatePoint reads the spacer and
 * thickness itself, so each pass uses the dictionary values current at call time.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Selects a g-plane point around a round slot.
    /// </summary>
    internal class CADSelectGPointAroundRoundSlot : CADSelectionCommand
    {
        public CADSelectGPointAroundRoundSlot(RoundSlotInfo slot, BasicPointInfo point, string Spacer)
        {
            m_slot = slot;
            m_point = point;
            m_Spacer = Spacer;
        }

        override public bool DoExecute()
        {
            IQuataBex dict = Command;

            Point3 slotCoord = dict.Get<Point3>(m_slot.TheoCoord);
            Point3 slotVec = dict.Get<Point3>(m_slot.TheoVector);
            Point3 slotAxisVec = dict.Get<Point3>(m_slot.TheoAxisVector);
            double width = dict.Get<double>(m_slot.TheoWidth);
            double length = dict.Get<double>(m_slot.TheoLength);

            TargetPoint theoPoint = CalculatePoint(slotCoord, slotVec, slotAxisVec, length, width);
            dict.Set(m_point.TheoCoord, theoPoint.Point);
            dict.Set(m_point.TheoVector, theoPoint.Vector);

            // This rereads the slot's Theo keys, so the Meas result is computed from the same
            // theoretical inputs as the Theo result.
            slotCoord = dict.Get<Point3>(m_slot.TheoCoord);
            slotVec = dict.Get<Point3>(m_slot.TheoVector);
            slotAxisVec = dict.Get<Point3>(m_slot.TheoAxisVector);
            width = dict.Get<double>(m_slot.TheoWidth);
            length = dict.Get<double>(m_slot.TheoLength);

            TargetPoint measPoint = CalculatePoint(slotCoord, slotVec, slotAxisVec, length, width);
            dict.Set(m_point.MeasCoord, measPoint.Point);
            dict.Set(m_point.MeasVector, measPoint.Vector);

            return true;
        }

        /// <summary>
        /// The center is lifted along the normal by the thickness, then moved across the slot by
        /// half the width plus the spacer, and the normal is returned as the vector. For example,
        /// width 8 and spacer 1 move the point 5 units.
        /// </summary>
        private TargetPoint CalculatePoint(Point3 Center, Point3 Vector, Point3 AxisVector, double Length, double Width)
        {
            IQuataBex dict = Command;

            double v_Spacer = dict.Get<double>(m_Spacer);

            Point3 cogCoord = new Point3(Center);
            Point3 cogVec = new Point3(Vector);

            double coordAdjust = dict.GetActualThickness(m_slot.ActualThickness.Id);

            cogCoord += (coordAdjust * cogVec);

            VWMPAlignment alignment = new VWMPAlignment();
            alignment.AlignToMajorAxis(Vector);

            //Width is on the Slot's AxisVec, so we need to localize that and to localize the slot
            Point3 axisVecInTheory = alignment.GetLocalizedVector(AxisVector);
            Point3 axisVecInVect = alignment.GetLocalizedVector(Vector);
            // The frame is turned about the normal onto the slot axis, so the cross product below
            // gives the in-plane direction perpendicular to the axis.
            alignment.AlignAroundVectorToVector(axisVecInVect, axisVecInTheory);

            //Now localized again
            Point3 alignedAxisVec = alignment.GetLocalizedVector(AxisVector);
            Point3 alignedVec = alignment.GetLocalizedVector(Vector);
            Point3 crossProduct = Point3.CrossProduct(alignedAxisVec, alignedVec);

            //Getting globalized again
            Point3 globalizedUnvec = alignment.GetGlobalizedVector(crossProduct);

            // Only the positive side of the width direction is used, so the point lies on one side
            // of the slot.
            cogCoord += (Width / 2.0 + v_Spacer) * globalizedUnvec;

            return new TargetPoint(cogCoord, cogVec);
        }

        override public XmlAddToList ToSerializable()
        {
            return new XmlCADSelectGPointAroundRoundSlot(m_slot.Id, m_point.Id, m_Spacer);
        }

        private RoundSlotInfo m_slot;
        private BasicPointInfo m_point;
        private string m_Spacer;
    }
}
