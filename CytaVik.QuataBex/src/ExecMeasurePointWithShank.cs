/*
 * Measures one point whose contact is made at a set immersion depth along the probe tip, with half
 * the shank width used as the contact radius. DoExecute moves the nominal target out by the
 * material thickness and along the reversed tip orientation by the immersion depth. It then probes
 * that target, or simulates the hit, into a MeasuredPointList. DoAfterExecute takes both shifts
 * off the first measured point before storing it. AddCommandToInternalList emits a hidden measure
 * point under the temporary offset name, then an offset point under the real id whose offset
 * removes the immersion shift again.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;

namespace CytaVik.QuataBex
{
	public class ExecMeasurePointWithShank : IExecutionToolkitCommand, Scripting.IScriptingCommand, IAfterExecutableToolkitCommand, IDrawableToolkitCommand, ICommandMoveProbe
	{
		/// <summary>
		/// Holds dictionary keys rather than values: the point's coordinates, vectors and id are
		/// read and written through Command.
		/// </summary>
		private BasicPointInfo m_Point;
		/// <summary>
		/// Both strings are keys, resolved through Command.Get each time they are used, so a
		/// changed immersion depth is picked up on every call.
		/// </summary>
		private string m_TempOffsetName;
		private string m_ImmersionDepth;
		/// <summary>
		/// Built in DoExecute and read by DoAfterExecute, which uses only its first point, so
		/// DoExecute must run first and add at least one point.
		/// </summary>
		private MeasuredPointList m_DataPoints;

		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; }
		public IToolkitCommand InternalCommand { get; private set; }

		public ExecMeasurePointWithShank(BasicPointInfo point, string TempOffsetName, string ImmersionDepth)
		{
			m_Point = point;
			m_TempOffsetName = TempOffsetName;
			m_ImmersionDepth = ImmersionDepth;
		}

		public bool DoExecute()
		{
			// Cleared first so that a failed shank lookup below leaves no list from an earlier
			// run.
			m_DataPoints = null;

			IPoint point = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
			point.TheoCentroid = Command.GetGlobalTargetCoord(m_Point.TheoCoord);
			point.TheoVector = Command.GetGlobalTargetVector(m_Point.TheoVector);

			if (m_Point is MeasurePointInfo)
			{
				double actualThickness = Command.GetActualThickness((m_Point as MeasurePointInfo).ActualThickness.Id);

				// Moves the target out along the nominal vector by the thickness, e.g. thickness 2
				// along (0,0,1) raises it by 2; DoAfterExecute subtracts the same amount.
				point.TheoCentroid += point.TheoVector * actualThickness;
			}

			double immersion_depth = Command.Get<double>(m_ImmersionDepth);
			// The negated tip orientation, converted to the global target frame like the centroid,
			// is the direction along which the target is shifted by the immersion depth.
			Point3 tipPointToPointVector = -ProbeUtilities.GetTipOrientationInPartCoords(ExecutionManager.ActiveSensor.ActiveTip, Command);
			tipPointToPointVector = Command.GetGlobalTargetVector(tipPointToPointVector);

			double halfShankWidth = 0;

			// GetShankDiameter fills the half width that becomes the list's contact radius; if it
			// returns false, an exception is thrown before any probing.
			if (Command.GetShankDiameter(immersion_depth, ref halfShankWidth))
			{
				m_DataPoints = new MeasuredPointList(halfShankWidth, 0);

				// Example: depth 5 with a reversed tip direction of (0,0,1) moves the target 5
				// units along that direction.
				point.TheoCentroid += tipPointToPointVector * immersion_depth;
			}
			else
			{
				throw new Exception("Error during measurement of point with shank!");
			}

			// A controller that can drive the probe measures the list's Adjust result and passes
			// each contact to AddConv; otherwise the hit is simulated with the ball centre one
			// probe radius out from the target.
			if (ExecutionManager is IDCCMeasurePoint)
				(ExecutionManager as IDCCMeasurePoint).DCCMeasurePoint(m_DataPoints.Adjust(point), ExecutionManager.MoveSpeed, new ExecutionAddIContactPointDelegate(m_DataPoints.AddConv), Command);
			else
			{
				if (point is IContactPoint)
					(point as IContactPoint).MeasBallCenter = point.TheoCentroid + Command.ProbeRadius * point.TheoVector;
				else
					point.MeasCentroid = point.TheoCentroid;
				point.MeasVector = point.TheoVector;
				m_DataPoints.Add(point);
			}

			return true;
		}

		void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
		{
			// The tip direction and the depth are read again here, so they must match what
			// DoExecute used for the subtraction to return the nominal-surface point.
			Point3 finalMeasCoord = m_DataPoints[0].MeasCentroid;
			Point3 finalMeasVector = m_DataPoints[0].MeasVector;

			if (m_Point is MeasurePointInfo)
			{
				double actualThickness = Command.GetActualThickness((m_Point as MeasurePointInfo).ActualThickness.Id);
				finalMeasCoord -= finalMeasVector * actualThickness;
			}

			double immersion_depth = Command.Get<double>(m_ImmersionDepth);
			Point3 tipPointToPointVector = -ProbeUtilities.GetTipOrientationInPartCoords(ExecutionManager.ActiveSensor.ActiveTip, Command);
			tipPointToPointVector = Command.GetGlobalTargetVector(tipPointToPointVector);

			finalMeasCoord -= tipPointToPointVector * immersion_depth;

			Command.Set(m_Point.MeasCoord, finalMeasCoord);
			Command.Set(m_Point.MeasVector, finalMeasVector);
		}

		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			if (CreatePCDCommand)
			{
				// The real id names the visible offset point, while the temporary offset name
				// labels the hidden measure point that the offset point refers to.
				string id = Command.Get<string>(m_Point.Id);
				string originalID = Command.Get<string>(m_TempOffsetName);

				Point3 theoCoord = Command.GetLocalTheoCoord(m_Point.TheoCoord);
				Point3 theoVector = Command.GetLocalTheoVector(m_Point.TheoVector);
				Point3 measCoord = Command.GetLocalTargetCoord(m_Point.MeasCoord);
				Point3 measVector = Command.GetLocalTargetVector(m_Point.MeasVector);

				Point3 reportVector;
				double actual_thickness = 0;
				if (m_Point is MeasurePointInfo)
				{
					if ((m_Point as MeasurePointInfo).ReportVector != null)
						reportVector = Command.GetLocalTheoVector((m_Point as MeasurePointInfo).ReportVector);
					else
						reportVector = new Point3(theoVector);
					actual_thickness = Command.GetActualThickness((m_Point as MeasurePointInfo).ActualThickness.Id);
				}
				else
					reportVector = new Point3(theoVector);

				double immersion_depth = Command.Get<double>(m_ImmersionDepth);

				Point3 tipMeasPointToPointVector;
				Point3 tipTheoPointToPointVector;

				// Without a settings tip, the last used tip offsets stored in the dictionary are
				// taken as stored, without negation.
				if (Command.CommandManager.PartProgramManager.CurrentSettings.SettingsTip != null)
				{
					tipMeasPointToPointVector = -ProbeUtilities.GetTipOrientationInPartCoords(Command.CommandManager.PartProgramManager.CurrentSettings.SettingsTip, Command);
					tipTheoPointToPointVector = tipMeasPointToPointVector;
				}
				else
				{
					tipMeasPointToPointVector = Command.Get<Point3>("LastUsedTipOffset");
					tipTheoPointToPointVector = Command.Get<Point3>("LastUsedMeasTipOffset");
				}

				tipMeasPointToPointVector = Command.GetLocalTheoVector(tipMeasPointToPointVector);
				tipTheoPointToPointVector = Command.GetLocalTargetVector(tipTheoPointToPointVector);

				// Both coordinates get the same immersion-depth shift along the tip direction that
				// DoExecute applied to the probing target.
				Point3 deltaMeasCoord = theoCoord + immersion_depth * tipMeasPointToPointVector;
				Point3 deltaTargetCoord = measCoord + immersion_depth * tipTheoPointToPointVector;

				// Add the tip vector into the global point parameters
				// Also, avoid the adding the actual thickness twice
				IToolkitCommand command = InternalCommandCreator.AddMeasurePoint(false, originalID, deltaMeasCoord,
					theoVector, reportVector, deltaTargetCoord, measVector, actual_thickness);

				// Each feature is registered with InternalAligns before its command is attached to
				// it.
				Command.InternalAligns.AddFeature(originalID);

				Command.InternalAligns.AddCommand(originalID, command);

				// Example: depth 5 along (0,0,1) gives an offset of (0,0,-5), moving the offset
				// point back by the shift added above.
				Point3 offsetVector = -immersion_depth * tipMeasPointToPointVector;

				// ...and do not add actual thickness a second time here and we do not need any report vector
				InternalCommand = InternalCommandCreator.AddOffsetPoint(m_Point.IsVisibleInDialog, id, theoCoord,
					theoVector, measCoord, measVector, offsetVector, originalID);

				this.Command.InternalAligns.AddFeature(id);

				Command.InternalAligns.AddCommand(id, InternalCommand);
			}
		}

		public void Draw()
		{
			if (m_Point.IsDrawable)
			{
				DrawParams dp = new DrawParams();
				dp.Color = Color.Black;
				GraphicsMgr.SetDrawParams(dp);

				Point3 theoCoord = (Point3)Command.Get(m_Point.TheoCoord);
				string id = (string)Command.Get(m_Point.Id);

				GraphicsMgr.DrawFeatureLabel(Command, theoCoord, id, theoCoord);

				// The element id is taken after the label is drawn and before the point.
				// InternalCommand stays null until AddCommandToInternalList has run with
				// CreatePCDCommand true.
				GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
				GraphicsMgr.DrawPoint(Command, theoCoord, 1);
			}
		}

		public XmlAddToList ToSerializable()
		{
			// Only the dictionary keys are serialized, not their resolved values.
			return new XmlExecMeasurePointWithShank(m_Point.Id, m_TempOffsetName, m_ImmersionDepth);
		}

		public Point3 ProbePosition()
		{
			Point3 pt = new Point3();

			// Without a nominal coordinate, the default Point3 is returned.
			if (Command.Get(m_Point.TheoCoord) != null)
			{
				Point3 theoCoord = Command.GetGlobalTargetCoord(m_Point.TheoCoord);
				Point3 theoVector = Command.GetGlobalTargetVector(m_Point.TheoVector);
				double actual_thickness = 0;
				if (m_Point is MeasurePointInfo)
				{
					actual_thickness = Command.GetActualThickness((m_Point as MeasurePointInfo).ActualThickness.Id);
				}
				// Example: retract 2, thickness 1, depth 5 and vector (0,0,1) with tip direction
				// (0,0,1) gives the nominal coordinate plus (0,0,8).
				pt = theoCoord + theoVector * (Command.Retract + actual_thickness);

				double immersion_depth = Command.Get<double>(m_ImmersionDepth);
				Point3 tipPointToPointVector;
				if (Command.CommandManager.PartProgramManager.CurrentSettings.SettingsTip != null)
				{
					tipPointToPointVector = -ProbeUtilities.GetTipOrientationInPartCoords(Command.CommandManager.PartProgramManager.CurrentSettings.SettingsTip, Command);
				}
				else
				{
					tipPointToPointVector = Command.Get<Point3>("LastUsedTipOffset");
				}
				tipPointToPointVector = Command.GetGlobalTargetVector(tipPointToPointVector);

				pt += tipPointToPointVector * immersion_depth;
			}
			return pt;
		}
	}
}
