/*
 * Computes six nominal probing hits for a round slot and stores them on the slot through
 * BaseHoleHits.UpdateHits. DoExecute reads the slot's position, normal, axis direction, width,
 * length, depth and actual thickness from the command dictionary. A VWMPAlignment then derives a
 * width direction and a length direction. Four side-wall hits and two end hits are placed around a
 * base point below theoCoord. The optional symmetry key sets how far along the length the
 * side-wall pairs sit from the centre.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    class CADSelectGPointsRoundSlot : CADSelectionCommand
    {
        RoundSlotInfo m_slot = null;
        /// <summary>
        /// This is a dictionary key, not a value. When it is null, distFromCenter is 0 and the two
        /// side-wall pairs land on the same spots.
        /// </summary>
        string m_SymmetryPointDistanceFromCenter = null;

        public CADSelectGPointsRoundSlot(RoundSlotInfo slot, 
            string SymmetryPointDistanceFromCenter = null)
        {
            m_slot = slot;
            m_SymmetryPointDistanceFromCenter = SymmetryPointDistanceFromCenter;
        }


        public override bool DoExecute()
        {
            IDataDictionaryBase thisDict = Command;
            Point3 theoCoord = thisDict.Get<Point3>( m_slot.TheoCoord );
            Point3 theoVector = thisDict.Get<Point3>( m_slot.TheoVector );
            Point3 theoAxisVector = thisDict.Get<Point3>( m_slot.TheoAxisVector );
            double theoWidth = thisDict.Get<double>(m_slot.TheoWidth);
            double theoLength = thisDict.Get<double>(m_slot.TheoLength);
            double depth = thisDict.Get<double>(m_slot.Depth.Id);

            double actualThickness = ActualThicknessExtension.GetActualThickness(thisDict, m_slot.ActualThickness.Id);

            double distFromCenter = 0;
            if(m_SymmetryPointDistanceFromCenter != null)
            {
                distFromCenter = thisDict.Get<double>(m_SymmetryPointDistanceFromCenter);
            }

            int numPt = thisDict.Get<int>(m_slot.NumberOfPoints.Id);

            // ORDERED LIST OF HOLES

            SerializableList<BasicHit> finalHits = new SerializableList<BasicHit>();

            VWMPAlignment alignUtil = new VWMPAlignment();

            // The alignment is first set from theoVector and then turned about it until the axis
            // vector lines up. Both vectors are re-localized afterwards to get their directions in
            // that final frame.
            alignUtil.AlignToMajorAxis(theoVector, "1", "2");

            Point3 localAxisVector = alignUtil.GetLocalizedVector(theoAxisVector);
            Point3 localTheoVector = alignUtil.GetLocalizedVector(theoVector);

            alignUtil.AlignAroundVectorToVector(localTheoVector, localAxisVector, "");

            Point3 _localAxisVector = alignUtil.GetLocalizedVector(theoAxisVector);
            Point3 _localTheoVector = alignUtil.GetLocalizedVector(theoVector);

            // The cross product of axis and normal is perpendicular to both, which gives the width
            // direction. It and the axis are globalized so that every offset below is in the same
            // frame as theoCoord.
            Point3 zero = Point3.CrossProduct(_localAxisVector, _localTheoVector);

            Point3 globalWidthDir = alignUtil.GetGlobalizedVector(zero, "");
            Point3 globalLengthDir = alignUtil.GetGlobalizedVector(_localAxisVector, "");

            // ORDERED LIST OF HOLES

            Point3 p = new Point3(theoCoord - (depth * theoVector)) + (actualThickness * theoVector);

            // The base point p, built above, sits depth below theoCoord along theoVector and is
            // moved back by actualThickness along it. Every hit is an offset from p.
            Point3 _pt = new Point3();
            Point3 _vector = new Point3();

            // The first four hits are pairs on opposite walls at ±distFromCenter along the length
            // and ±half the width, each with its vector opposite its width offset. Width 10 and
            // distance 3 give (length, width) offsets (+3, +5), (+3, -5), (-3, +5) and (-3, -5).
            _pt = p;
            _pt += distFromCenter * globalLengthDir;
            _pt += (theoWidth / 2d) * globalWidthDir;
            _vector = new Point3(-globalWidthDir);
            finalHits.Add(new BasicHit()
            {
                Coord = new Point3(_pt),
                Vector = new Point3(_vector)
            });

            _pt = p;
            _pt += distFromCenter * globalLengthDir;
            _pt -= (theoWidth / 2d) * globalWidthDir;
            _vector = new Point3(globalWidthDir);
            finalHits.Add(new BasicHit()
            {
                Coord = new Point3(_pt),
                Vector = new Point3(_vector)
            });

            _pt = p;
            _pt -= distFromCenter * globalLengthDir;
            _pt += (theoWidth / 2d) * globalWidthDir;
            _vector = new Point3(-globalWidthDir);
            finalHits.Add(new BasicHit()
            {
                Coord = new Point3(_pt),
                Vector = new Point3(_vector)
            });

            _pt = p;
            _pt -= distFromCenter * globalLengthDir;
            _pt -= (theoWidth / 2d) * globalWidthDir;
            _vector = new Point3(globalWidthDir);
            finalHits.Add(new BasicHit()
            {
                Coord = new Point3(_pt),
                Vector = new Point3(_vector)
            });

            // The last two hits sit at ±half the length, each with its vector opposite its offset.
            // UpdateHits receives the six hits in this order: the four side hits, then the two end
            // hits.
            _pt = p;
            _pt += (theoLength / 2d) * globalLengthDir;
            _vector = new Point3(-globalLengthDir);
            finalHits.Add(new BasicHit()
            {
                Coord = new Point3(_pt),
                Vector = new Point3(_vector)
            });

            _pt = p;
            _pt -= (theoLength / 2d) * globalLengthDir;
            _vector = new Point3(globalLengthDir);
            finalHits.Add(new BasicHit()
            {
                Coord = new Point3(_pt),
                Vector = new Point3(_vector)
            });

            BaseHoleHits hole = new BaseHoleHits(this.Command, this.m_slot.Id);
            hole.UpdateHits(finalHits);

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            // Only the slot Id and the symmetry key are serialized. The distance itself is read
            // from the dictionary again when the command runs.
            return new XmlCADSelectGPointsRoundSlot(m_slot.Id, m_SymmetryPointDistanceFromCenter);
        }
    }
}
