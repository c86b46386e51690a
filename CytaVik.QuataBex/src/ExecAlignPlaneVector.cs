/*
 * Aligns the theoretical and target coordinate systems from a plane's normal vectors, then records
 * the resulting rotations as internal alignments. CommonPart reads the theoretical and measured
 * vectors through the plane's keys. TheoAlign picks a signed major axis from the theoretical
 * vector, and TargetAlign turns the measured vector onto that same axis. Each rotation whose angle
 * is not negligible is then stored under the name resolved from one of the two keys. DoExecute
 * runs only that part, while AddCommandToInternalList also emits a start, level and end alignment
 * block.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
	class ExecAlignPlaneVector : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }

		private string m_KeyName1;
		private string m_KeyName2;
		private BasicPointInfo m_Plane;
		private string m_Name1;
		private string m_Name2;

		public ExecAlignPlaneVector(string Name1, string Name2, BasicPointInfo Plane)
		{
			m_KeyName1 = Name1;
			m_KeyName2 = Name2;
			m_Plane = Plane;
		}

		public bool DoExecute()
		{
			CommonPart();
			return true;
		}

		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			// CommonPart has to run first because it fills m_Name1, which AddStartAlign uses
			// below.
			VectorMath.eSignedAxis iAxis = CommonPart();
			if (CreatePCDCommand)
			{
				var data = Command;
				InternalCommandCreator.AddStartAlign(false, m_Name1);
				InternalCommandCreator.AddLevelAlign(false, iAxis, data.Get<string>(m_Plane.Id));
				InternalCommandCreator.AddEndAlign(false);
			}
		}
		//=============================================================
		private VectorMath.eSignedAxis CommonPart()
		{
			Toolkit.MathTools.Point3 iTheoVector = Command.Get<Toolkit.MathTools.Point3>(m_Plane.TheoVector);
			Toolkit.MathTools.Point3 iTargetVector = Command.Get<Toolkit.MathTools.Point3>(m_Plane.MeasVector);

			// The axis chosen from the theoretical vector is passed on to the target side, so both
			// systems end up on the same signed axis.
			VectorMath.eSignedAxis iAxis = Command.TheoAlign.AlignToMajorAxis(iTheoVector, m_KeyName1, m_KeyName2);
			Command.TargetAlign.AlignToAxis(iTargetVector, iAxis, m_KeyName1, m_KeyName2);

			// The names are read only after both align calls, which receive the keys rather than
			// the resolved names.
			m_Name1 = Command.Get<string>(m_KeyName1);
			m_Name2 = Command.Get<string>(m_KeyName2);
			// Angles of magnitude 0.01 or less add no alignment; for example, an angle of 0.005 is
			// skipped. The angles come from TargetAlign, not TheoAlign.
			if (Math.Abs(Command.TargetAlign.Angle1) > 0.01)
			{
				var iTransform = new Toolkit.MathTools.Transform();
				iTransform.Rotate(Command.TargetAlign.Angle1, VectorMath.AxisToWorkplane(Command.TargetAlign.Axis1));
				Command.InternalAligns.AddAlignment(m_Name1, iTransform, iTransform);
			}
			if (Math.Abs(Command.TargetAlign.Angle2) > 0.01)
			{
				var iTransform = new Toolkit.MathTools.Transform();
				iTransform.Rotate(Command.TargetAlign.Angle2, VectorMath.AxisToWorkplane(Command.TargetAlign.Axis2));
				Command.InternalAligns.AddAlignment(m_Name2, iTransform, iTransform);
			}
			return iAxis;
		}
		public XmlAddToList ToSerializable()
		{
			return new XmlExecAlignPlaneVector(m_KeyName1, m_KeyName2, m_Plane.Id);
		}
	}
}
