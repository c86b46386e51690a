/*
 * Creates a named coordinate system that matches the current one. It does this by registering zero
 * translations on the theoretical and target alignments and an internal alignment with a zero
 * offset. AddCommandToInternalList also emits an alignment block that has a zero translation
 * offset on each axis.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	class ExecCopyCS : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }

		private string m_CSName;

		public ExecCopyCS(string CSName)
		{
			m_CSName = CSName;
		}
		public bool DoExecute()
		{
			CommonPart();
			return true;
		}

		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			CommonPart();
			if (CreatePCDCommand)
			{
				var data = Command;
				InternalCommandCreator.AddStartAlign(false, data.Get<string>(m_CSName));

				// Axis indices are given in the order 1, 2, 0, the same slots ExecMoveCSToPoint2
				// fills with X, Y and Z. With zero offsets, the origin stays where it is.
				InternalCommandCreator.AddTransOffsetAlign(false, 1, 0.0);
				InternalCommandCreator.AddTransOffsetAlign(false, 2, 0.0);
				InternalCommandCreator.AddTransOffsetAlign(false, 0, 0.0);
				InternalCommandCreator.AddEndAlign(false);
			}
		}

		//===========================================================
		private void CommonPart()
		{
			Command.TheoAlign.AddTransValue(m_CSName, 0.0, 0.0, 0.0);
			Command.TargetAlign.AddTransValue(m_CSName, 0.0, 0.0, 0.0);

			Transform iTransform = new Transform();
			// A single zero-offset transform is passed as both the target and theoretical
			// transform.
			iTransform.SetOffset(new Point3());

			Command.InternalAligns.AddAlignment(m_CSName, iTransform, iTransform);
		}
		public XmlAddToList ToSerializable()
		{
			return new XmlExecCopyCS(m_CSName);
		}
	}
}
