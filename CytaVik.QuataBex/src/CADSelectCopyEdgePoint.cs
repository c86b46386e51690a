/*
 * Copies an edge point's six stored values from a source EdgePoint's dictionary keys to a
 * target's: theoretical and measured coordinate, vector and edge vector. Each value is read and
 * then written under the target key. Unlike the circle copy, nothing is transformed and nothing is
 * optional.
 */
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
	internal class CADSelectCopyEdgePoint : CADSelectionCommand
	{
		EdgePoint m_Source;
		EdgePoint m_Target;

		public CADSelectCopyEdgePoint(EdgePoint Source, EdgePoint Target) : base("")
		{
			m_Source = Source;
			m_Target = Target;
		}

		public override bool DoExecute()
		{
			CADSelectionManager.SetDictionaryValue(m_Target.TheoCoord, CADSelectionManager.GetDictionaryValue(m_Source.TheoCoord, true));
			CADSelectionManager.SetDictionaryValue(m_Target.TheoVector, CADSelectionManager.GetDictionaryValue(m_Source.TheoVector, true));
			CADSelectionManager.SetDictionaryValue(m_Target.TheoEdgeVector, CADSelectionManager.GetDictionaryValue(m_Source.TheoEdgeVector, true));

			CADSelectionManager.SetDictionaryValue(m_Target.MeasCoord, CADSelectionManager.GetDictionaryValue(m_Source.MeasCoord, true));
			CADSelectionManager.SetDictionaryValue(m_Target.MeasVector, CADSelectionManager.GetDictionaryValue(m_Source.MeasVector, true));
			CADSelectionManager.SetDictionaryValue(m_Target.MeasEdgeVector, CADSelectionManager.GetDictionaryValue(m_Source.MeasEdgeVector, true));

			// Always reports success, since no value is checked before it is written.
			return true;
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectCopyEdgePoint(m_Source.Id, m_Target.Id);
		}
	}
}
