/*
 * Copies a round slot's theoretical and measured data into another round slot. The measured
 * coordinate is shifted by the target's own depth along the measured vector. The theoretical
 * coordinate and the vectors, widths and lengths are copied unchanged, and serialization keeps
 * both slot ids.
 */
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectCopyRoundSlot : CADSelectionCommand
    {
        private RoundSlotInfo m_Source;
        private RoundSlotInfo m_Target;

        public CADSelectCopyRoundSlot(RoundSlotInfo Source, RoundSlotInfo Target) : base("")
        {
            this.m_Source = Source;
            this.m_Target = Target;
        }

        public override bool DoExecute()
        {
            // CoordInfo
            this.CADSelectionManager.SetDictionaryValue(this.m_Target.TheoCoord, this.CADSelectionManager.GetDictionaryValue(this.m_Source.TheoCoord, true));
            this.CADSelectionManager.SetDictionaryValue(this.m_Target.TheoVector, this.CADSelectionManager.GetDictionaryValue(this.m_Source.TheoVector, true));

            var measCoord = this.CADSelectionManager.GetDictionaryValue<Point3>(this.m_Source.MeasCoord, true);
            var measVector = this.CADSelectionManager.GetDictionaryValue<Point3>(this.m_Source.MeasVector, true);

            // Depth is read from the target slot, not the source.
            double depth = this.CADSelectionManager.GetDictionaryValue<double>(this.m_Target.Depth.Id, true);

            this.CADSelectionManager.SetDictionaryValue(this.m_Target.MeasVector, measVector);
            // Example: measured coordinate (0,0,0), measured vector (0,0,1) and depth 5 give
            // (0,0,-5). The theoretical coordinate is not shifted.
            this.CADSelectionManager.SetDictionaryValue(this.m_Target.MeasCoord, measCoord - depth * measVector);

            // Axis Vector Info
            this.CADSelectionManager.SetDictionaryValue(this.m_Target.TheoAxisVector, this.CADSelectionManager.GetDictionaryValue(this.m_Source.TheoAxisVector, true));
            this.CADSelectionManager.SetDictionaryValue(this.m_Target.MeasAxisVector, this.CADSelectionManager.GetDictionaryValue(this.m_Source.MeasAxisVector, true));

            // dCAD
            this.CADSelectionManager.SetDictionaryValue(this.m_Target.TheoWidth, this.CADSelectionManager.GetDictionaryValue(this.m_Source.TheoWidth, true));
            this.CADSelectionManager.SetDictionaryValue(this.m_Target.TheoLength, this.CADSelectionManager.GetDictionaryValue(this.m_Source.TheoLength, true));

            // Meas calc
            this.CADSelectionManager.SetDictionaryValue(this.m_Target.MeasWidth, this.CADSelectionManager.GetDictionaryValue(this.m_Source.MeasWidth, true));
            this.CADSelectionManager.SetDictionaryValue(this.m_Target.MeasLength, this.CADSelectionManager.GetDictionaryValue(this.m_Source.MeasLength, true));

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectCopyRoundSlot(this.m_Source.Id, this.m_Target.Id);
        }
    }
}
