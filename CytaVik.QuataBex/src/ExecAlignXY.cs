/*
 * Translates a named coordinate system to a point along only two workplane axes, leaving the third
 * component at zero. CommonPart localizes the point's theoretical and measured coordinates and a
 * target vector. It finds the coordinate index that the vector's workplane X and Y directions
 * mostly follow, then copies just those two components into new theoretical and target offsets.
 * Those offsets are registered as translations and as paired negative-offset transforms.
 * AddCommandToInternalList repeats the axis choice so it can emit two translate entries on the
 * point's feature.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using static CytaVik.QuataBex.VectorMath;

namespace CytaVik.QuataBex
{
	class ExecAlignXY : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }

		private string m_Name;
		private MeasurePointInfo m_Point;
		private string m_Vector;

		public ExecAlignXY(string Name, MeasurePointInfo Point, string Vector)
		{
			m_Name = Name;
			m_Point = Point;
			m_Vector = Vector;
		}
		public bool DoExecute()
		{
			CommonPart();
			return true;
		}

		//=============================================================
		private void CommonPart()
		{
			Point3 iTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Point.TheoCoord);
			Point3 iTargetCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Point.MeasCoord);
			Point3 iLocalVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Vector);
			// Example: if the workplane X direction of the vector lies mostly along index 1, then
			// iIndexX is 1, and the point's component 1 is used for X.
			int iIndexX = VectorMath.GetMajorAxisIndex(Command.VectorInWorkplane(VectorMath.Axis2D.X, iLocalVector));
			int iIndexY = VectorMath.GetMajorAxisIndex(Command.VectorInWorkplane(VectorMath.Axis2D.Y, iLocalVector));

			// The unchosen component stays 0. For example, theoretical (5,7,9) with indices 0 and
			// 1 gives (5,7,0).
			Point3 iNewTheo = new Point3(0.0, 0.0, 0.0);
			iNewTheo[iIndexX] = iTheoCoord[iIndexX];
			iNewTheo[iIndexY] = iTheoCoord[iIndexY];
			Command.TheoAlign.AddTransValue(m_Name, iNewTheo);

			Point3 iNewTarget = new Point3(0.0, 0.0, 0.0);
			iNewTarget[iIndexX] = iTargetCoord[iIndexX];
			iNewTarget[iIndexY] = iTargetCoord[iIndexY];
			Command.TargetAlign.AddTransValue(m_Name, iNewTarget);

			Transform iTransform = new Transform();
			// The offset is negated so the transform moves the chosen point onto the origin.
			iTransform.SetOffset(-iNewTheo);

			Transform iTransform2 = new Transform();
			iTransform2.SetOffset(-iNewTarget);

			// The target transform is passed before the theoretical one, the same order the other
			// translate commands use.
			Command.InternalAligns.AddAlignment(m_Name, iTransform2, iTransform);
		}
		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			CommonPart();
			if (CreatePCDCommand)
			{
				var iData = Command;

				Point3 iLocalVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Vector);
				// GetMajorAxis works on the same local vector as GetMajorAxisIndex in CommonPart,
				// so the emitted axes match the components copied there.
				eAxis axisX = VectorMath.GetMajorAxis(Command.VectorInWorkplane(VectorMath.Axis2D.X, iLocalVector));
				eAxis axisY = VectorMath.GetMajorAxis(Command.VectorInWorkplane(VectorMath.Axis2D.Y, iLocalVector));
				string iFeatureName = iData.Get<string>(m_Point.Id);
				InternalCommandCreator.AddStartAlign(false, iData.Get<string>(m_Name));
				InternalCommandCreator.AddTransAlign(false, axisX, iFeatureName);
				InternalCommandCreator.AddTransAlign(false, axisY, iFeatureName);
				InternalCommandCreator.AddEndAlign(false);
			}
		}
		public XmlAddToList ToSerializable()
		{
			return new XmlExecAlignXY(m_Name, m_Point.Id, m_Vector);
		}
	}
}
