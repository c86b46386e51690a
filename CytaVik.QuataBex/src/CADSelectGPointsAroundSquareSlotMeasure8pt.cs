/*
 * Computes eight nominal probe hits on the four walls of a rectangular slot, two per wall, and
 * stores them as the slot's hits. Each hit lies on a wall at slot-bottom height, set in from a
 * corner by the configured corner distance plus the probe radius. Its vector points from that wall
 * toward the slot centre. The in-plane axes come from an alignment of the face normal and slot
 * axis. The list goes to BaseHoleHits.UpdateHits under the slot id, and ToSerializable keeps the
 * slot id and the corner-distance key.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectGPointsAroundSquareSlotMeasure8pt : CADSelectionCommand
    {
        SquareSlotInfo m_slot;
        /// <summary>
        /// Dictionary key for the corner inset; its value is read, and the probe radius added, on
        /// each DoExecute.
        /// </summary>
        private string m_DistanceFromCorner;

        public CADSelectGPointsAroundSquareSlotMeasure8pt(SquareSlotInfo slot, string DistanceFromCorner)
            : base("")
        {
            m_slot = slot;
            m_DistanceFromCorner = DistanceFromCorner;
        }

        public override bool DoExecute()
        {
            IQuataBex dict = Command;

            Point3 theTheoCoord, thePartFaceNormal, theAxisOfSymmetry;

            double thePlaneHeight;
            double theLengthOfSlot;
            double theSlotBottomDepth;
            double theActualThickness;
            double theDistanceFromCorner;

            theTheoCoord       = dict.Get<Point3>(m_slot.TheoCoord);
            thePartFaceNormal  = dict.Get<Point3>(m_slot.TheoVector);
            theAxisOfSymmetry  = dict.Get<Point3>(m_slot.TheoAxisVector);
            // The slot width is the wall-to-wall span along Y; half of it places the two long
            // walls.
            thePlaneHeight     = dict.Get<double>(m_slot.TheoWidth);
            theLengthOfSlot    = dict.Get<double>(m_slot.TheoLength);
            theSlotBottomDepth = dict.Get<double>(m_slot.Depth.Id);
           
            theActualThickness = dict.GetActualThickness(m_slot.ActualThickness.Id);

            // The inset d is the stored value plus the probe radius: stored 3 and radius 1 give d
            // = 4.
            theDistanceFromCorner = dict.Get<double>(m_DistanceFromCorner) + Command.ProbeRadius;

            SerializableList<BasicHit> thePoints = new SerializableList<BasicHit>();

            // Axis directions ///////////////////////////////////////////////////////////////////////////////////////
            VWMPAlignment alignment = new VWMPAlignment();
            alignment.AlignToMajorAxis(thePartFaceNormal, "1", "2");

            Point3 Z_axis_for_actual_range = alignment.GetLocalizedVector(theAxisOfSymmetry);
            Point3 Z_axis = alignment.GetLocalizedVector(thePartFaceNormal);

            alignment.AlignAroundVectorToVector(Z_axis, Z_axis_for_actual_range, "");

            Point3 Z_axis_for_rotation = alignment.GetLocalizedVector(theAxisOfSymmetry);
            Point3 Z_axis_for_rotation_after = alignment.GetLocalizedVector(thePartFaceNormal);
            // X is the slot axis and Y = axis × normal, both globalized, so X runs along the
            // length and Y across the width.
            Point3 Y_axis_rotation = Point3.CrossProduct(Z_axis_for_rotation, Z_axis_for_rotation_after);

            Point3 Y_axis = alignment.GetGlobalizedVector(Y_axis_rotation, "");
            Point3 X_axis = alignment.GetGlobalizedVector(Z_axis_for_rotation, "");

            // calculation ///////////////////////////////////////////////////////////////////////////////////////////
            Point3 bottomCenter = new Point3(theTheoCoord - theSlotBottomDepth * thePartFaceNormal) + theActualThickness * thePartFaceNormal;
            Point3 theResult = new Point3();
            Point3 theVector = new Point3();

            
            // Trace with length 40, width 20 and d = 4: hits 1 and 2 sit at x = +16 and −16 on the
            // y = −10 wall with vector +Y. Hits 3 and 4 sit at y = −6 and +6 on the x = −20 wall
            // with vector +X. Hits 5 to 8 mirror these on the +Y and +X walls, so the list walks
            // once round the rectangle. If d exceeds half a side, that wall's pair crosses the
            // centre and swaps places.
            theResult = bottomCenter;            
            theResult += (theLengthOfSlot / 2 - theDistanceFromCorner) * X_axis;
            theResult -= (thePlaneHeight / 2) * Y_axis;
            theVector = new Point3(Y_axis);
            thePoints.Add(new BasicHit { Coord = theResult, Vector = theVector });
            
            
            theResult = bottomCenter;            
            theResult -= (theLengthOfSlot / 2 - theDistanceFromCorner) * X_axis;            
            theResult -= (thePlaneHeight / 2) * Y_axis;
            theVector = new Point3(Y_axis);
            thePoints.Add(new BasicHit { Coord = theResult, Vector = theVector });


            theResult = bottomCenter;         
            theResult -= theLengthOfSlot / 2 * X_axis;
            theResult -= (thePlaneHeight / 2 - theDistanceFromCorner) * Y_axis;            
            theVector = new Point3(X_axis);
            thePoints.Add(new BasicHit { Coord = theResult, Vector = theVector });


            theResult = bottomCenter;         
            theResult -= theLengthOfSlot / 2 * X_axis;            
            theResult += (thePlaneHeight / 2 - theDistanceFromCorner) * Y_axis;            
            theVector = new Point3(X_axis);
            thePoints.Add(new BasicHit { Coord = theResult, Vector = theVector });

            theResult = bottomCenter;            
            theResult -= (theLengthOfSlot / 2 - theDistanceFromCorner) * X_axis;            
            theResult += (thePlaneHeight / 2) * Y_axis;
            theVector = new Point3(-Y_axis);
            thePoints.Add(new BasicHit { Coord = theResult, Vector = theVector });


            theResult = bottomCenter;            
            theResult += (theLengthOfSlot / 2 - theDistanceFromCorner) * X_axis;            
            theResult += (thePlaneHeight / 2) * Y_axis;
            theVector = new Point3(-Y_axis);
            thePoints.Add(new BasicHit { Coord = theResult, Vector = theVector });


            theResult = bottomCenter;
            theResult += theLengthOfSlot / 2 * X_axis;            
            theResult += (thePlaneHeight / 2 - theDistanceFromCorner) * Y_axis;            
            theVector = new Point3(-X_axis);
            thePoints.Add(new BasicHit { Coord = theResult, Vector = theVector });

            
            theResult = bottomCenter;            
            theResult += theLengthOfSlot / 2 * X_axis;            
            theResult -= (thePlaneHeight / 2 - theDistanceFromCorner) * Y_axis;            
            theVector = new Point3(-X_axis);
            thePoints.Add(new BasicHit { Coord = theResult, Vector = theVector });

            //Theo coordinates
            BaseHoleHits hits = new BaseHoleHits(this.Command, m_slot.Id);
            // UpdateHits receives the hits in the walk order above, and the method returns true
            // without checking any input.
            hits.UpdateHits(thePoints);          

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectGPointAroundSquareSlotMeasure8pt(m_slot.Id, m_DistanceFromCorner);
        }

    }
}
