/*
 * Constructs a corner point from two measured points: their measured coordinates and vectors
 * define two planes that are intersected, a theoretical line through the first point is
 * intersected with that result, and the hit point plus a normal from the two measured vectors
 * become the corner point's measured values. DoExecute runs only this calculation.
 * AddCommandToInternalList runs it and can then emit two cast planes, their intersection line, a
 * generic plane and a pierce point, registering the last of these with the internal alignments.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Command, ExecutionManager and InternalCommandCreator must be assigned before DoExecute or
	/// AddCommandToInternalList is called, since both read Command.
	/// </summary>
	internal class ExecConstCornerPoint : IExecutionToolkitCommand, IScriptingCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		/// <summary>
		/// Keys resolved through Command.Get&lt;string&gt; to the names of the first cast plane,
		/// the second cast plane, the intersection line and the generic plane, in that order.
		/// </summary>
		private string m_TempName1;
		private string m_TempName2;
		private string m_TempName3;
		private string m_TempName4;
		private MeasurePointInfo m_FirstPoint;
		private MeasurePointInfo m_SecondPoint;
		private MeasurePointInfo m_CornerPoint;

		public ExecConstCornerPoint(string TempName1,string TempName2,string TempName3,string TempName4,MeasurePointInfo FirstPoint,MeasurePointInfo SecondPoint,MeasurePointInfo CornerPoint)
        {
			m_TempName1 = TempName1;
			m_TempName2 = TempName2;
			m_TempName3 = TempName3;
			m_TempName4 = TempName4;
			m_FirstPoint = FirstPoint;
			m_SecondPoint = SecondPoint;
			m_CornerPoint = CornerPoint;
		}

		public bool DoExecute()
		{
			CommonPart();
			return true;
		}
		/// <summary>
		/// With the default true, the call both stores the corner values and emits the commands;
		/// with false it only stores the values.
		/// </summary>
		public void AddCommandToInternalList(bool CreatePCDCommand=true)
		{
			CommonPart();
			if (CreatePCDCommand)
			{
				// the orientation of the two temp planes don't matter
				string Feature1 = Command.Get<string>(m_FirstPoint.Id);
				Point3 FirstPointOrg = LocalizeCoordinates.GetLocalTheoCoord(Command, m_FirstPoint.TheoCoord);
				Point3 FirstPointOrgMeas = LocalizeCoordinates.GetLocalTargetCoord(Command, m_FirstPoint.MeasCoord);
				Point3 FirstPointOrient = LocalizeCoordinates.GetLocalTheoVector(Command, m_FirstPoint.TheoVector);
				Point3 FirstPointOrientMeas = LocalizeCoordinates.GetLocalTargetVector(Command, m_FirstPoint.MeasVector);
				Point3 FirstPointBestFit = LocalizeCoordinates.GetLocalTheoVector(Command, m_FirstPoint.ReportVector);
				string TemporaryPlane1 = Command.Get<string>(m_TempName1);
				InternalCommandCreator.AddCastPlane(false, TemporaryPlane1, FirstPointOrg, FirstPointOrient, FirstPointOrgMeas, FirstPointOrientMeas, FirstPointBestFit, Feature1);

				string Feature2 = Command.Get<string>(m_SecondPoint.Id);
				Point3 SecondPointOrg = LocalizeCoordinates.GetLocalTheoCoord(Command, m_SecondPoint.TheoCoord);
				Point3 SecondPointOrgMeas = LocalizeCoordinates.GetLocalTargetCoord(Command, m_SecondPoint.MeasCoord);
				Point3 SecondPointOrien = LocalizeCoordinates.GetLocalTheoVector(Command, m_SecondPoint.TheoVector);
				Point3 SecondPointOrienMeas = LocalizeCoordinates.GetLocalTargetVector(Command, m_SecondPoint.MeasVector);
				Point3 FirstPointBestFit2 = LocalizeCoordinates.GetLocalTheoVector(Command, m_FirstPoint.ReportVector);
				string TemporaryPlane2 = Command.Get<string>(m_TempName2);
				InternalCommandCreator.AddCastPlane(false, TemporaryPlane2, SecondPointOrg, SecondPointOrien, SecondPointOrgMeas, SecondPointOrienMeas, FirstPointBestFit2, Feature2);

				Point3 CornerPointOrg = LocalizeCoordinates.GetLocalTheoCoord(Command, m_CornerPoint.TheoCoord);
				Point3 CornerPointOrgMeas = LocalizeCoordinates.GetLocalTargetCoord(Command, m_CornerPoint.MeasCoord);
				Point3 CornerPointOrien = LocalizeCoordinates.GetLocalTheoVector(Command, m_CornerPoint.TheoVector);
				Point3 CornerPointOrienMeas = LocalizeCoordinates.GetLocalTargetVector(Command, m_CornerPoint.MeasVector);
				string IntersectionPoint = Command.Get<string>(m_TempName3);
				// The line is built from the two cast planes by name, so it must come after both
				// AddCastPlane calls.
				InternalCommandCreator.AddIntofLine(false, IntersectionPoint, CornerPointOrg, CornerPointOrien, CornerPointOrgMeas, CornerPointOrienMeas, FirstPointOrient, FirstPointOrientMeas, TemporaryPlane1, TemporaryPlane2);

				string TemporaryPlane = Command.Get<string>(m_TempName4);
				InternalCommandCreator.AddGenericPlane(false, TemporaryPlane, CornerPointOrg, CornerPointOrien, CornerPointOrg, CornerPointOrien);

				bool CornerPointVisible = m_CornerPoint.IsVisibleInDialog;
				string CornerPoint1 = Command.Get<string>(m_CornerPoint.Id);
				// Only this command takes the corner point's dialog flag; every temporary feature
				// is emitted hidden.
				IToolkitCommand cmd=InternalCommandCreator.AddPiercePoint(CornerPointVisible, CornerPoint1, CornerPointOrg, CornerPointOrien, CornerPointOrgMeas, CornerPointOrienMeas, IntersectionPoint, TemporaryPlane);
				Command.InternalAligns.AddFeature(CornerPoint1);
				Command.InternalAligns.AddCommand(CornerPoint1,cmd);
			}
		}

		private void CommonPart()
		{
			// loc lmp21 : get 2 planes, one at a time
			Point3 p1 = Command.Get<Point3>(m_FirstPoint.MeasCoord);
			Point3 v1 = Command.Get<Point3>(m_FirstPoint.MeasVector);
			Point3 p2 = Command.Get<Point3>(m_SecondPoint.MeasCoord);
			Point3 v2 = Command.Get<Point3>(m_SecondPoint.MeasVector);

			Point3 pp;
			Point3 vp;
			// If the planes cannot be intersected, an exception is thrown before anything is
			// stored.
			if (!GeometryUtil.IntersectPlanePlane(p1,v1, p2,v2, out pp, out vp))
				throw new Exception("IntersectPlanePlane");

			//ntole corner point 1 and find intersection of three planes

			// Changed for WinPC Version 20 from Item #23 digital drawing release 20 to use theo scalor point and vector

			Point3 cp1 = Command.Get<Point3>(m_FirstPoint.TheoCoord);
			// The normalized cross product of the two theoretical vectors is perpendicular to both
			// of them, so this line runs parallel to both theoretical planes.
			Point3 cpd = Point3.CrossProduct(Command.Get<Point3>(m_FirstPoint.TheoVector),Command.Get<Point3>(m_SecondPoint.TheoVector));
			cpd.Normalize();

			// A null result means there is no intersection, and it also ends the calculation with
			// an exception.
			Point3 ip = GeometryUtil.IntersectLinePlane(cp1, cpd, pp, vp);
			if (ip == null)
				throw new Exception("IntersectLinePlane");

			Point3 cv1 = Command.Get<Point3>(m_CornerPoint.TheoVector);
			Point3 cvd = Point3.CrossProduct(v1, v2);
			cvd.Normalize();
			// Flips the corner vector to agree with the corner's theoretical vector: cv1 = (0,0,1)
			// and cvd = (0,0,-1) give a dot product of -1, so cvd becomes (0,0,1).
			if (Point3.DotProduct(cv1, cvd) < 0)
				cvd = -cvd;
			// These values are written only after both intersections succeed, so a failure leaves
			// the corner point's earlier measured data untouched.
			Command.Set(m_CornerPoint.MeasCoord, ip);
			Command.Set(m_CornerPoint.MeasVector, cvd);
		}
		public XmlAddToList ToSerializable()
		{
			// Only the keys and point ids are serialized, not coordinates.
			return new XmlExecConstCornerPoint(m_TempName1, m_TempName2, m_TempName3, m_TempName4, m_FirstPoint.Id, m_SecondPoint.Id, m_CornerPoint.Id);
		}

		}
}
