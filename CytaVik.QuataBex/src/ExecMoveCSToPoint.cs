/*
 * Moves the origin of a named coordinate system to a measured point along all three axes.
 * CommonPart localizes the point's theoretical and measured coordinates and records them as
 * translations on TheoAlign and TargetAlign. It also adds an internal alignment whose target and
 * theoretical transforms shift by the negated coordinates. AddCommandToInternalList then emits X,
 * Y and Z translate alignments that reference the point's feature.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using static CytaVik.QuataBex.VectorMath;

namespace CytaVik.QuataBex
{
	class ExecMoveCSToPoint : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }

		private string m_Name;
		private MeasurePointInfo m_Point;

		public ExecMoveCSToPoint(string Name, MeasurePointInfo Point)
		{
			m_Name = Name;
			m_Point = Point;
		}
		public bool DoExecute()
		{
			CommonPart();
			return true;
		}

		//=============================================================
		private void CommonPart()
		{
			Point3 iLocalTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Point.TheoCoord);
			Point3 iLocalTargetCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Point.MeasCoord);

			Command.TheoAlign.AddTransValue(m_Name, iLocalTheoCoord);
			Command.TargetAlign.AddTransValue(m_Name, iLocalTargetCoord);

			Transform iTransform = new Transform();
			// Example: a theoretical point (3,4,5) gives the offset (-3,-4,-5), which maps the
			// point onto the origin.
			iTransform.SetOffset(-iLocalTheoCoord);

			Transform iTransform2 = new Transform();
			iTransform2.SetOffset(-iLocalTargetCoord);

			// The target transform comes first and the theoretical transform second.
			Command.InternalAligns.AddAlignment(m_Name, iTransform2, iTransform);
		}

		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			CommonPart();
			if (CreatePCDCommand)
			{
				var data = Command;
				string pointID = data.Get<string>(m_Point.Id);

				InternalCommandCreator.AddStartAlign(false, data.Get<string>(m_Name));
				InternalCommandCreator.AddTransAlign(false, eAxis.X_AXIS, pointID);
				InternalCommandCreator.AddTransAlign(false, eAxis.Y_AXIS, pointID);
				InternalCommandCreator.AddTransAlign(false, eAxis.Z_AXIS, pointID);
				InternalCommandCreator.AddEndAlign(false);
			}
		}
		public XmlAddToList ToSerializable()
		{
			return new XmlExecMoveCSToPoint(m_Name, m_Point.Id);
		}
	}
}
