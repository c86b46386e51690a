/*
 * Copies a run-out point's stored coordinate and vector into a target point, filling both its
 * theoretical and measured entries. When the target is a measure point, its report vector is
 * filled as well.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectSetPointFromRunOut : CADSelectionCommand
    {
        private EdgePoint m_Source;
        private BasicPointInfo m_Target;

        public CADSelectSetPointFromRunOut(EdgePoint Source, BasicPointInfo Target) : base("")
        {
            m_Source = Source;
            m_Target = Target;
        }

        public override bool DoExecute()
        {
            // The source's Valid flag is not checked here, so whatever values are stored for the
            // run-out are copied.
            Point3 thePoint = CADSelectionManager.GetDictionaryValue<Point3>(m_Source.TheoCoord, true);
            Point3 theVec = CADSelectionManager.GetDictionaryValue<Point3>(m_Source.TheoVector, true);
            CADSelectionManager.SetDictionaryValue(m_Target.TheoCoord, thePoint);
            CADSelectionManager.SetDictionaryValue(m_Target.TheoVector, theVec);
            // Only a MeasurePointInfo target gets its report vector set.
            if (m_Target is MeasurePointInfo)
            {
                CADSelectionManager.SetDictionaryValue((m_Target as MeasurePointInfo).ReportVector,theVec);
            }
                CADSelectionManager.SetDictionaryValue(m_Target.MeasCoord, CADSelectionManager.GetDictionaryValue(m_Source.TheoCoord, true));
            CADSelectionManager.SetDictionaryValue(m_Target.MeasVector, theVec);
            
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectSetPointFromRunOut(m_Source.Id, m_Target.Id);
        }
    }
}
