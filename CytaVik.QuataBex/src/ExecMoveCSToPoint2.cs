/*
 * Moves a named coordinate system's origin using two coordinate keys instead of a point
 * description. CommonPart records both translations and the negated-offset internal alignment, and
 * it returns the local measured coordinate. AddCommandToInternalList writes that coordinate out as
 * numeric translation offsets rather than as references to a feature.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	class ExecMoveCSToPoint2 : IExecutionToolkitCommand, IScriptingCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }

		private string m_Name;
		private string m_TheoCoord;
		private string m_MeasCoord;

		public ExecMoveCSToPoint2(string Name, string TheoCoord, string MeasCoord)
		{
			m_Name = Name;
			m_TheoCoord = TheoCoord;
			m_MeasCoord = MeasCoord;
		}
		public bool DoExecute()
		{
			CommonPart();
			return true;
		}
		//=============================================================
		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			Point3 iLocalTargetCoord = CommonPart();
			// The block is skipped when the coordinate's norm is 0.001 or less, for example
			// (0.0005,0,0). The alignments recorded by CommonPart are kept even then.
			if (Math.Abs(iLocalTargetCoord.Norm()) > 0.001 && CreatePCDCommand)
			{
				var data = Command;
				InternalCommandCreator.AddStartAlign(false, data.Get<string>(m_Name));
				// Slot 1 receives X, slot 2 receives Y and slot 0 receives Z.
				InternalCommandCreator.AddTransOffsetAlign(false, 1, iLocalTargetCoord.X);
				InternalCommandCreator.AddTransOffsetAlign(false, 2, iLocalTargetCoord.Y);
				InternalCommandCreator.AddTransOffsetAlign(false, 0, iLocalTargetCoord.Z);
				InternalCommandCreator.AddEndAlign(false);
			}
		}
		//=============================================================
		private Point3 CommonPart()
		{
			Point3 iLocalTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_TheoCoord);
			Point3 iLocalTargetCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_MeasCoord);

			Command.TheoAlign.AddTransValue(m_Name, iLocalTheoCoord);
			Command.TargetAlign.AddTransValue(m_Name, iLocalTargetCoord);

			Transform iTransform = new Transform();
			iTransform.SetOffset(-iLocalTheoCoord);

			Transform iTransform2 = new Transform();
			iTransform2.SetOffset(-iLocalTargetCoord);

			// Target transform first and theoretical transform second, matching the other
			// translate commands.
			Command.InternalAligns.AddAlignment(m_Name, iTransform2, iTransform);
			return iLocalTargetCoord;
		}
		public XmlAddToList ToSerializable()
		{
			return new XmlExecMoveCSToPoint2(m_Name, m_TheoCoord, m_MeasCoord);
		}
	}
}
