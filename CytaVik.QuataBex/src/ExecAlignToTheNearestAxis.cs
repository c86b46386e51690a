/*
 * Aligns the theoretical vector to its nearest major axis and makes the target system repeat that
 * same rotation. CommonPart gets the signed axis and two angles from TheoAlign and hands the axis
 * and both angles to TargetAlign. It then records one internal rotation for each theoretical angle
 * above 0.01, under the names resolved from the two keys. AddCommandToInternalList emits a
 * separate rotate-offset alignment block for each such angle through AddRotation.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	class ExecAlignToTheNearestAxis : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }

		private string m_KeyName1;
		private string m_KeyName2;
		private string m_KeyTheoVector;
		private string m_KeyMeasVector;
		private string m_Name1;
		private string m_Name2;

		public ExecAlignToTheNearestAxis(string Name1, string Name2, string TheoVector, string MeasVector)
		{
			m_KeyName1 = Name1;
			m_KeyName2 = Name2;
			m_KeyTheoVector = TheoVector;
			m_KeyMeasVector = MeasVector;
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
				// The angles and names used here are the ones CommonPart has just set, so the call
				// order above matters.
				AddRotation(Command.TheoAlign.Angle1, Command.TheoAlign.Axis1, m_Name1);
				AddRotation(Command.TheoAlign.Angle2, Command.TheoAlign.Axis2, m_Name2);
			}
		}
		//=============================================================
		private void CommonPart()
		{
			Point3 iTheoVector = Command.Get<Point3>(m_KeyTheoVector);
			Point3 iTargetVector = Command.Get<Point3>(m_KeyMeasVector);

			VectorMath.eSignedAxis iAxis = Command.TheoAlign.AlignToMajorAxis(iTheoVector, m_KeyName1, m_KeyName2);
			// The target receives the theoretical axis and angles rather than a rotation derived
			// from its own vector, so it repeats the theoretical rotation.
			Command.TargetAlign.AlignToAxis(iAxis, Command.TheoAlign.Angle1, Command.TheoAlign.Angle2, m_KeyName1, m_KeyName2);

			m_Name1 = Command.Get<string>(m_KeyName1);
			m_Name2 = Command.Get<string>(m_KeyName2);
			// Rotations of magnitude 0.01 or less are not recorded; an angle of 0.0 leaves that
			// name without an alignment.
			if (Math.Abs(Command.TheoAlign.Angle1) > 0.01)
			{
				var iTransform = new Transform();
				iTransform.Rotate(Command.TheoAlign.Angle1, VectorMath.AxisToWorkplane(Command.TheoAlign.Axis1));
				Command.InternalAligns.AddAlignment(m_Name1, iTransform, iTransform);
			}
			if (Math.Abs(Command.TheoAlign.Angle2) > 0.01)
			{
				var iTransform = new Transform();
				iTransform.Rotate(Command.TheoAlign.Angle2, VectorMath.AxisToWorkplane(Command.TheoAlign.Axis2));
				Command.InternalAligns.AddAlignment(m_Name2, iTransform, iTransform);
			}
		}
		/// <summary>
		/// Uses the same 0.01 threshold as CommonPart, so a block is emitted exactly for each
		/// rotation that was recorded there. An angle of 0.0 emits nothing for that name.
		/// </summary>
		private void AddRotation(double Angle1, VectorMath.eAxis Axis1, string Name1)
		{
			if (Math.Abs(Angle1) > 0.01)
			{
				InternalCommandCreator.AddStartAlign(false, Name1);
				InternalCommandCreator.AddRotateOffsetAlign(false, Axis1, Angle1);
				InternalCommandCreator.AddEndAlign(false);
			}
		}
		public XmlAddToList ToSerializable()
		{
			return new XmlExecAlignToTheNearestAxis(m_KeyName1, m_KeyName2, m_KeyTheoVector, m_KeyMeasVector);
		}

	}
}
