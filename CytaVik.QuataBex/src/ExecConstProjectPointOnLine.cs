/*
 * Projects a measured point onto a measured line and stores the result as a new point's measured
 * data, together with a unit vector pointing from the source point toward it.
 * AddCommandToInternalList does the same and can also emit and register a matching
 * construct-projection command.
 */
using System;
using System.Windows;
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	//for Const Project Command
	public class ExecConstProjectPointOnLine : IExecutionToolkitCommand, IScriptingCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		private BasicPointInfo m_Point;
		private LineInfo m_Line;
		private BasicPointInfo m_ProjectedPoint;

		public ExecConstProjectPointOnLine(BasicPointInfo Point, LineInfo Line, BasicPointInfo ProjectedPoint)
		{
			m_Point = Point;
			m_Line = Line;
			m_ProjectedPoint = ProjectedPoint;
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
				Point3 porg = LocalizeCoordinates.GetLocalTheoCoord(Command, m_ProjectedPoint.TheoCoord);
				Point3 pv = LocalizeCoordinates.GetLocalTheoVector(Command, m_ProjectedPoint.TheoVector);
				Point3 MeasOrg = LocalizeCoordinates.GetLocalTargetCoord(Command, m_ProjectedPoint.MeasCoord);
				Point3 MeasOr = LocalizeCoordinates.GetLocalTargetVector(Command, m_ProjectedPoint.MeasVector);

				string p = Command.Get<string>(m_ProjectedPoint.Id);  // delayed text substitution.
				string p1 = Command.Get<string>(m_Point.Id);  // delayed text substitution.
				string p2 = Command.Get<string>(m_Line.Id);  // delayed text substitution.

				// The command refers to the source point and the line by name, and the new feature
				// is registered with the internal alignments under the projected point's name.
				IToolkitCommand c=InternalCommandCreator.AddConstProjectPoint(m_ProjectedPoint.IsVisibleInDialog, p, porg, pv, MeasOrg, MeasOr, p1, p2);
				Command.InternalAligns.AddFeature(p);
				Command.InternalAligns.AddCommand(p, c);
			}
		}

		private void CommonPart()
		{
			Point3 porg = Command.Get<Point3>(m_Point.MeasCoord);

			Point3 lorg = Command.Get<Point3>(m_Line.MeasCoord);
			Point3 lv = Command.Get<Point3>(m_Line.MeasVector);

			// Only measured values are read here; the line is given by its measured origin and
			// direction.
			Point3 nm = VectorMath.ProjectPointOnLine(porg, lorg, lv);
			Command.Set(m_ProjectedPoint.MeasCoord, nm);


			// If nm comes out as (0,0,0) for a point at (0,0,5), pv is (0,0,-5), which normalizes
			// to (0,0,-1).
			Point3 pv = nm - porg;
			pv.Normalize();
			Command.Set(m_ProjectedPoint.MeasVector, pv);
		}

		public XmlAddToList ToSerializable()	
		{
			return new XmlExecConstProjectPointOnLine(m_Point.Id, m_Line.Id, m_ProjectedPoint.Id); 
		}
	}
}
