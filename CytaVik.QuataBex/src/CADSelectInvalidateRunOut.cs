using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Invalidates a run-out point: clears it as CADSelectInvalidatePoint does, clears its edge
    /// vector too and marks it not valid, so the next run-out step searches it again.
    /// </summary>
    class CADSelectInvalidateRunOut : CADSelectInvalidatePoint
    {
        private readonly EdgePoint m_RunOut;

        public CADSelectInvalidateRunOut(EdgePoint RunOut) : base(RunOut)
        {
            m_RunOut = RunOut;
        }

        public override bool DoExecute()
        {
            // Most features give their run-outs no measured keys, so only the keys it has are
            // cleared.
            foreach (string key in new[] { m_RunOut.TheoCoord, m_RunOut.TheoVector, m_RunOut.TheoEdgeVector, m_RunOut.MeasCoord, m_RunOut.MeasVector })
            {
                if (!string.IsNullOrEmpty(key))
                {
                    this.Command.Set(key, new Point3(0, 0, 0));
                }
            }
            this.Command.Set(m_RunOut.Valid, false);
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectInvalidateRunOut(m_RunOut.Id);
        }
    }
}
