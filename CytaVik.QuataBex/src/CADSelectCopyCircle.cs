/*
 * Copies a circle's stored values from one CircleInfo to another through the selection manager's
 * dictionary. The measured centre is moved back along the measured vector by the target's depth on
 * the way. The constructor only keeps the two infos, DoExecute does every read and write, and
 * ToSerializable records just their Ids.
 */
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
	public class CADSelectCopyCircle : CADSelectionCommand
	{
		CircleInfo m_Source;
		CircleInfo m_Target;

		public CADSelectCopyCircle(CircleInfo Source, CircleInfo Target) : base("")
		{
			m_Source = Source;
			m_Target = Target;
		}

		public override bool DoExecute()
		{
			CADSelectionManager.CopyDictionaryValue(m_Target.TheoCoord, m_Source.TheoCoord);
			CADSelectionManager.CopyDictionaryValue(m_Target.TheoVector, m_Source.TheoVector);
			CADSelectionManager.CopyDictionaryValue(m_Target.TheoDiameter, m_Source.TheoDiameter);

			var measCoord = this.CADSelectionManager.GetDictionaryValue<Point3>(m_Source.MeasCoord, true);
			var measVector = this.CADSelectionManager.GetDictionaryValue<Point3>(m_Source.MeasVector, true);
			// Depth is read from the target's own entry, not from the source.
			double measDepth = this.CADSelectionManager.GetDictionaryValue<double>(m_Target.Depth.Id, true);

			this.CADSelectionManager.SetDictionaryValue(m_Target.MeasVector, measVector);
			// Moves the centre against the vector: a source centre of (0,0,10), vector (0,0,1) and
			// target depth 2 give (0,0,8).
			this.CADSelectionManager.SetDictionaryValue(m_Target.MeasCoord, measCoord - (measDepth * measVector));
			CADSelectionManager.CopyDictionaryValue(m_Target.MeasDiameter, m_Source.MeasDiameter);

			CADSelectionManager.CopyDictionaryValue(m_Target.StartAngle.Id, m_Source.StartAngle.Id);

			// Optional angles are copied only when the source has them, and the target's matching
			// members are then dereferenced.
			if (m_Source.SpanAngle != null)
				CADSelectionManager.CopyDictionaryValue(m_Target.SpanAngle.Id, m_Source.SpanAngle.Id);
			if (m_Source.CounterClockwise != null)
				CADSelectionManager.CopyDictionaryValue(m_Target.CounterClockwise.Id, m_Source.CounterClockwise.Id);

			return true;
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectCopyCircle(m_Source.Id, m_Target.Id);
		}
	}
}
