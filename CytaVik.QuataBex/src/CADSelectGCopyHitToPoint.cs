/*
 * Copies one recorded hit of a hole into a target point, writing the hit's coordinate and vector
 * into both the theoretical and the measured slots. Serializing keeps the raw hit index, so a
 * stored -1 still means "last hit" when the command is rebuilt.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectGCopyHitToPoint : CADSelectionCommand
    {
        private BasicPointInfo m_from;
        private BasicPointInfo m_to;
        private int m_nHit;

        public CADSelectGCopyHitToPoint(BasicPointInfo hole, int nHit, BasicPointInfo to)
        {
            m_from = hole;
            m_nHit = nHit;
            m_to = to;
        }

        public override bool DoExecute()
        {
            IDataDictionary data = (IDataDictionary)Command;
            BaseHoleHits hits = new(Command, m_from.Id);

            int HitToCopy = m_nHit;
            // An index of -1 selects the last hit in the hole's list; with four hits it resolves
            // to index 3.
            if (HitToCopy == -1) { HitToCopy = hits.Hits.Count - 1; }

            // Theoretical and measured values end up identical because both come from the same
            // hit.
            data.Set(m_to.TheoCoord, hits.Hits[HitToCopy].Coord);
            data.Set(m_to.TheoVector, hits.Hits[HitToCopy].Vector);
            data.Set(m_to.MeasCoord, hits.Hits[HitToCopy].Coord);
            data.Set(m_to.MeasVector, hits.Hits[HitToCopy].Vector);

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectGCopyHitToPoint(m_from.Id, m_nHit, m_to.Id);
        }
    }
}
