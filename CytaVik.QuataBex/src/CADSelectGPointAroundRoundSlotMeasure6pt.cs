/*
 * Computes six nominal probe hits on the walls of a round-ended slot, three on each end arc, and
 * stores them as the slot's hits. DoExecute reads the slot's nominal coordinate, face normal,
 * axis, width, length, depth and actual thickness from the command dictionary. It builds a
 * sideways direction from an alignment of the normal and axis, then places hits at 45°, 0° and
 * −45° around each arc centre. The list goes to BaseHoleHits.UpdateHits under the slot id, and
 * ToSerializable records only that id.
 */
using System;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Selects six G points around the two round ends of a slot.
    /// </summary>
    class CADSelectGPointAroundRoundSlotMeasure6pt : CADSelectionCommand
    {
        /// <summary>
        /// Supplies the dictionary keys for every value DoExecute reads; no computed geometry is
        /// kept between runs.
        /// </summary>
        RoundSlotInfo m_slot;

        public CADSelectGPointAroundRoundSlotMeasure6pt(RoundSlotInfo slot)
            : base("")
        {
            m_slot = slot;
        }

        public override bool DoExecute()
        {
            IQuataBex dict = Command;

            Point3 theTheoCoord, thePartFaceNormal, theAxisOfSymmetry;

            double theDiameterOfSlot;
            double theSlotLength;
            double theSlotBottomDepth;
            double theActualThickness;
            int numberOfHitsOnEachSide;

            theTheoCoord = dict.Get<Point3>(m_slot.TheoCoord);
            thePartFaceNormal = dict.Get<Point3>(m_slot.TheoVector);
            theAxisOfSymmetry = dict.Get<Point3>(m_slot.TheoAxisVector);
            theDiameterOfSlot = dict.Get<double>(m_slot.TheoWidth);
            theSlotLength = dict.Get<double>(m_slot.TheoLength);
            theSlotBottomDepth = dict.Get<double>(m_slot.Depth.Id);
            theActualThickness = dict.GetActualThickness(m_slot.ActualThickness.Id);
            numberOfHitsOnEachSide = dict.Get<int>(m_slot.NumberOfPoints.Id);

            SerializableList<BasicHit> thePoints = new SerializableList<BasicHit>();

            // Axis directions ///////////////////////////////////////////////////////////////////////////////////////
            VWMPAlignment alignment = new VWMPAlignment();
            // AlignAroundVectorToVector is applied to the localized normal and axis before the
            // second pair of vectors is localized, so those vectors and the cross product built
            // from them depend on this order.
            alignment.AlignToMajorAxis(thePartFaceNormal, "1", "2");

            Point3 Z_axis_for_actual_range = alignment.GetLocalizedVector(theAxisOfSymmetry);
            Point3 Z_axis = alignment.GetLocalizedVector(thePartFaceNormal);

            alignment.AlignAroundVectorToVector(Z_axis, Z_axis_for_actual_range, "");

            Point3 Z_axis_for_rotation = alignment.GetLocalizedVector(theAxisOfSymmetry);
            Point3 Z_axis_for_rotation_after = alignment.GetLocalizedVector(thePartFaceNormal);
            // Axis × normal gives a direction across the slot width, perpendicular to both. It and
            // the axis are converted back with GetGlobalizedVector so they can be mixed with the
            // global slot coordinate below.
            Point3 X_360 = Point3.CrossProduct(Z_axis_for_rotation, Z_axis_for_rotation_after);

            Point3 X_chang_back = alignment.GetGlobalizedVector(X_360, "");
            Point3 Vector_change_back = alignment.GetGlobalizedVector(Z_axis_for_rotation, "");

            // calculation ///////////////////////////////////////////////////////////////////////////////////////////
            Point3 bottomCenter = new Point3(theTheoCoord - theSlotBottomDepth * thePartFaceNormal) + theActualThickness * thePartFaceNormal;
            // bottomCenter is the nominal coordinate moved down the normal by the depth and back
            // up by the actual thickness. The end-arc centres lie (length − width)/2 either side
            // of it along the axis: length 30 and width 10 put them 10 from the middle, each arc
            // having radius 5.
            Point3 centerY_range = new Point3(bottomCenter + (theSlotLength - theDiameterOfSlot) / 2 * Vector_change_back);
            Point3 bottomPoint = new Point3(bottomCenter - (theSlotLength - theDiameterOfSlot) / 2 * Vector_change_back);

            Point3 theResult = new Point3();
            Point3 theVector = new Point3();

            // Each hit starts at an arc centre and moves one radius outward; at 45° both offsets
            // are r·0.7071, so radius 5 gives about 3.54 sideways and 3.54 along the axis. The
            // vector is centre minus hit, normalized, so it points from the wall back toward the
            // arc centre.
            theResult = bottomPoint;
            theResult = theResult + (theDiameterOfSlot / 2) * Math.Sin(Math.PI / 4) * X_chang_back;
            theResult = theResult - (theDiameterOfSlot / 2) * Math.Cos(Math.PI / 4) * Vector_change_back;
            theVector = bottomPoint - theResult;
            theVector.Normalize();

            BasicHit thePointInfo1 = new BasicHit()
            {
                Coord = new Point3(theResult),
                Vector = new Point3(theVector),
            };

            // The middle hit of this end sits at the arc tip, one radius along −axis, with its
            // vector along +axis.
            theResult = bottomPoint;
            theResult = theResult - (theDiameterOfSlot / 2) * Vector_change_back;
            theVector = bottomPoint - theResult;
            theVector.Normalize();

            BasicHit thePointInfo2 = new BasicHit()
            {
                Coord = new Point3(theResult),
                Vector = new Point3(theVector),
            };

            theResult = bottomPoint;
            theResult = theResult - (theDiameterOfSlot / 2) * Math.Sin(Math.PI / 4) * X_chang_back;
            theResult = theResult - (theDiameterOfSlot / 2) * Math.Cos(Math.PI / 4) * Vector_change_back;
            theVector = bottomPoint - theResult;
            theVector.Normalize();

            BasicHit thePointInfo3 = new BasicHit()
            {
                Coord = new Point3(theResult),
                Vector = new Point3(theVector),
            };

            // The second arc mirrors the first, with offsets along +axis and the sideways sign
            // running from − to +, so hits 1 to 6 go round the slot in one direction.
            theResult = centerY_range;
            theResult = theResult - (theDiameterOfSlot / 2) * Math.Sin(Math.PI / 4) * X_chang_back;
            theResult = theResult + (theDiameterOfSlot / 2) * Math.Cos(Math.PI / 4) * Vector_change_back;
            theVector = centerY_range - theResult;
            theVector.Normalize();

            BasicHit thePointInfo4 = new BasicHit()
            {
                Coord = new Point3(theResult),
                Vector = new Point3(theVector),
            };

            theResult = centerY_range;
            theResult = theResult + (theDiameterOfSlot / 2) * Vector_change_back;
            theVector = centerY_range - theResult;
            theVector.Normalize();

            BasicHit thePointInfo5 = new BasicHit()
            {
                Coord = new Point3(theResult),
                Vector = new Point3(theVector),
            };

            theResult = centerY_range;
            theResult = theResult + (theDiameterOfSlot / 2) * Math.Sin(Math.PI / 4) * X_chang_back;
            theResult = theResult + (theDiameterOfSlot / 2) * Math.Cos(Math.PI / 4) * Vector_change_back;
            theVector = centerY_range - theResult;
            theVector.Normalize();
            BasicHit thePointInfo6 = new BasicHit()
            {
                Coord = new Point3(theResult),
                Vector = new Point3(theVector),
            };

            thePoints.Add(thePointInfo1);
            thePoints.Add(thePointInfo2);
            thePoints.Add(thePointInfo3);
            thePoints.Add(thePointInfo4);
            thePoints.Add(thePointInfo5);
            thePoints.Add(thePointInfo6);

            //Theo coordinates
            BaseHoleHits hits = new BaseHoleHits(this.Command, m_slot.Id);
            // The hits are stored under the slot's id, and the method returns true with no check
            // on the values it read.
            hits.UpdateHits(thePoints);
            
            return true;

        }

        public override XmlAddToList ToSerializable()
        {
            // All geometry is read from the dictionary when DoExecute runs, so the slot id is
            // enough to rebuild the command.
            return new XmlCADSelectGPointAroundRoundSlotMeasure6pt(m_slot.Id);
        }
    }
}
