/*
 * Places four probe hits around a round slot and stores them, together with a reference plane, on
 * a plane feature. DoExecute reads the slot's theoretical center, normal, axis, width and length.
 * An alignment supplies the in-plane length direction and the perpendicular width direction. The
 * center is lifted by the actual thickness and then offset both ways along each direction. The
 * hits go to BaseHoleHits for the plane, and both the Theo and Meas coord and vector of the plane
 * are set to the lifted center and the slot normal.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Selects 4 g-plane points around a round slot.
    /// </summary>
    internal class CADSelectGPlanePointsAroundRoundSlot : CADSelectionCommand
    {
        public CADSelectGPlanePointsAroundRoundSlot(RoundSlotInfo slot, PlaneInfo plane, string Spacer)
            : base("")
        {
            m_slot = slot;
            m_plane = plane;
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
            double depth = dict.Get<double>(m_slot.Depth.Id);
            double coordAdjust = dict.GetActualThickness(m_slot.ActualThickness.Id);
            double usedSpacer = dict.Get<double>(m_Spacer);

            int numHits = dict.Get<int>(m_plane.NumberOfPoints.Id);

            SerializableList<BasicHit> hits = new SerializableList<BasicHit>();
            VWMPAlignment alignment = new VWMPAlignment();
            // The alignment first follows the slot normal. The axis and normal are then localized
            // so that a second alignment can turn the frame around the normal onto the slot axis.
            alignment.AlignToMajorAxis(slotVec);

            //Width is on the Slot's AxisVec, so we need to localize that and to localize the slot
            Point3 axisVecInTheory = alignment.GetLocalizedVector(slotAxisVec);
            Point3 slotVecInTheory = alignment.GetLocalizedVector(slotVec);
            alignment.AlignAroundVectorToVector(slotVecInTheory, axisVecInTheory);

            //Now localized again
            Point3 alignedAxisVec = alignment.GetLocalizedVector(slotAxisVec);
            Point3 alignedVec = alignment.GetLocalizedVector(slotVec);
            // In the re-aligned frame, the axis gives the length direction and axis cross normal
            // gives the in-plane direction across the slot. Both are then globalized.
            Point3 crossProduct = Point3.CrossProduct(alignedAxisVec, alignedVec);

            //Getting globalized again
            Point3 width_vec = alignment.GetGlobalizedVector(crossProduct);
            Point3 length_vec = alignment.GetGlobalizedVector(alignedAxisVec);

            Point3 aboveCoord = new Point3(slotCoord);
            // This lifted center is the base point for all four hits and for the stored plane.
            aboveCoord += coordAdjust * slotVec;

            //Point1
            Point3 corner_coord = new Point3();
            Point3 corner_vec = new Point3();

            corner_coord = aboveCoord;
            // Each hit sits half the size plus the spacer away from the center. For example, width
            // 10, length 30 and spacer 2 give offsets of 7 across the slot and 17 along it.
            corner_coord += ((width / 2.0) + usedSpacer) * width_vec;
            // Every hit uses the slot normal as its vector.
            corner_vec = new Point3(slotVec);
            hits.Add(new BasicHit()
            {
                Coord = new Point3(corner_coord),
                Vector = new Point3(corner_vec)
            });

            //Point2 = -width
            corner_coord = aboveCoord;
            corner_coord -= ((width / 2.0) + usedSpacer) * width_vec;
            corner_vec = new Point3(slotVec);
            hits.Add(new BasicHit()
            {
                Coord = new Point3(corner_coord),
                Vector = new Point3(corner_vec)
            });

            //Point3 +length
            corner_coord = aboveCoord;
            corner_coord += ((length / 2.0) + usedSpacer) * length_vec;
            corner_vec = new Point3(slotVec);
            hits.Add(new BasicHit()
            {
                Coord = new Point3(corner_coord),
                Vector = new Point3(corner_vec)
            });

            //Point 4 -length
            corner_coord = aboveCoord;
            corner_coord -= ((length / 2.0) + usedSpacer) * length_vec;
            corner_vec = new Point3(slotVec);
            hits.Add(new BasicHit()
            {
                Coord = new Point3(corner_coord),
                Vector = new Point3(corner_vec)
            });

            BaseHoleHits baseHoleHits = new BaseHoleHits(Command, m_plane.Id);
            // Four hits are passed on, in the order +width, -width, +length, -length.
            baseHoleHits.UpdateHits(hits);

            //Save plane as determined from Theo
            dict.Set(m_plane.TheoCoord, aboveCoord);
            dict.Set(m_plane.TheoVector, slotVec);
            // The Meas values are set from the same theoretical data as the Theo values.
            dict.Set(m_plane.MeasCoord, aboveCoord);
            dict.Set(m_plane.MeasVector, slotVec);
            return true;
        }

        override public XmlAddToList ToSerializable()
        {
            return new XmlCADSelectGPlanePointsAroundRoundSlot(m_slot.Id, m_plane.Id, m_Spacer);
        }

        private RoundSlotInfo m_slot;
        private PlaneInfo m_plane;
        private string m_Spacer;
    }
}
