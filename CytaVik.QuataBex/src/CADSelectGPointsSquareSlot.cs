/*
 * Computes six nominal probing hits for a square slot in the same arrangement as the round slot
 * command: two hits on each side wall at ±distFromCenter along the slot, then one at each end.
 * Geometry comes from the command dictionary. A VWMPAlignment turns the slot's normal and axis
 * into width and length directions, and the ordered hits go to BaseHoleHits.UpdateHits under the
 * slot's Id.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    class CADSelectGPointsSquareSlot : CADSelectionCommand
    {
        SquareSlotInfo m_slot = null;
        /// <summary>
        /// This holds a dictionary key. When it is null, the offset along the length is 0 and both
        /// side-wall pairs sit on the slot's centre line across its width.
        /// </summary>
        string m_SymmetryPointDistanceFromCenter = null;

        public CADSelectGPointsSquareSlot(SquareSlotInfo slot, 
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

            // ORDERED LIST OF HOLES

            SerializableList<BasicHit> finalHits = new SerializableList<BasicHit>();

            VWMPAlignment alignUtil = new VWMPAlignment();

            // After aligning to theoVector, the frame is turned about it until the axis vector
            // lines up. Both vectors are then read again in the new frame.
            alignUtil.AlignToMajorAxis(theoVector, "1", "2");

            Point3 localAxisVector = alignUtil.GetLocalizedVector(theoAxisVector);
            Point3 localTheoVector = alignUtil.GetLocalizedVector(theoVector);

            alignUtil.AlignAroundVectorToVector(localTheoVector, localAxisVector, "");

            Point3 _localAxisVector = alignUtil.GetLocalizedVector(theoAxisVector);
            Point3 _localTheoVector = alignUtil.GetLocalizedVector(theoVector);

            // Axis crossed with normal gives the direction across the slot. It and the axis are
            // globalized so that offsets are added in theoCoord's frame.
            Point3 zero = Point3.CrossProduct(_localAxisVector, _localTheoVector);

            Point3 globalWidthDir = alignUtil.GetGlobalizedVector(zero, "");
            Point3 globalLengthDir = alignUtil.GetGlobalizedVector(_localAxisVector, "");

            // ORDERED LIST OF HOLES

            Point3 p = new Point3(theoCoord - (depth * theoVector)) + (actualThickness * theoVector);

            // Every hit starts from p, which lies depth below theoCoord along theoVector and is
            // moved back by actualThickness along it.
            Point3 _pt = new Point3();
            Point3 _vector = new Point3();

            // Each side-wall hit sits half the width off the centre line, with its vector opposite
            // that offset. With width 8 the walls are at +4 and -4.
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

            // The end hits sit at ±half the length with vectors opposite their offsets. The side
            // hits come first in the list handed to UpdateHits.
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
            // Serializes only the slot Id and the symmetry key.
            return new XmlCADSelectGPointsSquareSlot(m_slot.Id, m_SymmetryPointDistanceFromCenter);
        }
    }
}
