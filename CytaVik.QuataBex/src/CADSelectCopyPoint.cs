/*
 * Copies one point's stored values onto another through CADSelectionManager's dictionary, which is
 * keyed by the ids each point info carries. DoExecute first copies the theoretical coordinate and
 * vector, then a report vector or distance depending on the runtime types of both points, and
 * finally the measured coordinate and vector; it returns true on every path. ToSerializable
 * records the source id, target id and flag.
 */
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Copies a point's coordinates and vectors, plus report vector and perimeter distance when
	/// both types allow.
	/// </summary>
	internal class CADSelectCopyPoint : CADSelectionCommand
	{
		private BasicPointInfo Source { get; set; }
		private BasicPointInfo Target { get; set; }
        private bool CopyOnlyToZero { get; set; }

		public CADSelectCopyPoint(BasicPointInfo source, BasicPointInfo target, bool CopyOnlyToZero = false) : base("")
		{
			Source = source;
			Target = target;
            this.CopyOnlyToZero = CopyOnlyToZero;
        }

		public override bool DoExecute()
		{
            // With CopyOnlyToZero, a target that already has a non-zero theoretical coordinate is
            // left untouched and the step still succeeds.
            if (CopyOnlyToZero && (this.CADSelectionManager.GetDictionaryValue<Point3>(Target.TheoCoord, true) != new Point3(0, 0, 0)))
            {
                return true;
            }

            // CopyDictionaryValue takes the destination key first and the source key second.
            CADSelectionManager.CopyDictionaryValue(Target.TheoCoord, Source.TheoCoord);
			CADSelectionManager.CopyDictionaryValue(Target.TheoVector, Source.TheoVector);

			if (Target is MeasurePointInfo)
			{
				if (Source is MeasurePointInfo)
					CADSelectionManager.CopyDictionaryValue((Target as MeasurePointInfo).ReportVector, (Source as MeasurePointInfo).ReportVector);
				else
					CADSelectionManager.CopyDictionaryValue((Target as MeasurePointInfo).ReportVector, Source.TheoVector);
			}

			// In every other type pairing, the target's distance entry keeps its current value.
			if (Target is PerimeterPointInfo && Source is PerimeterPointInfo)
			{
				CADSelectionManager.CopyDictionaryValue((Target as PerimeterPointInfo).Distance.Id, (Source as PerimeterPointInfo).Distance.Id);
			}

            // The measured values are copied for every type pairing.
            CADSelectionManager.CopyDictionaryValue(Target.MeasCoord, Source.MeasCoord);
			CADSelectionManager.CopyDictionaryValue(Target.MeasVector, Source.MeasVector);

			return true;
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlCADSelectCopyPoint(Source.Id, Target.Id, CopyOnlyToZero);
		}
	}
}
