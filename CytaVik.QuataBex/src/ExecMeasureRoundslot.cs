/*
 * Measures a round-ended slot. DoExecute probes the hits that BaseHoleHits generates for the slot
 * id, and DoAfterExecute fits a flat-sided slot to them, storing the measured centre, vectors,
 * width and length. AddCommandToInternalList emits the matching slot command with its hits. Inside
 * the slot the probe ball can travel only half the width minus the probe radius, so prehit and
 * retract are clamped just below that distance, with the originals kept in m_Prehit and m_Retract.
 * The clamp made in DoExecute stays in effect until DoAfterExecute restores it, so the two must
 * run in that order.
 */
using System.Xml.Serialization;
using System.Drawing;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using static CytaVik.Toolkit.MathTools.Transform;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Managers;

namespace CytaVik.QuataBex
{
	public class ExecMeasureRoundslot : IExecutionToolkitCommand, Scripting.IScriptingCommand, IAfterExecutableToolkitCommand, IDrawableToolkitCommand, ICommandMoveProbe
	{
		/// <summary>
		/// Filled by DoExecute with the probe radius as contact radius; DoAfterExecute overwrites
		/// these points in place with their transformed values before fitting.
		/// </summary>
		private MeasuredPointList m_DataPoints;

		private RoundSlotInfo m_roundslot;
		/// <summary>
		/// -1 means nothing is saved; any value of 0 or more is an original to restore.
		/// </summary>
		private double m_Prehit = -1;
		private double m_Retract = -1;

		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; }
		public IToolkitCommand InternalCommand { get; private set; }

		public ExecMeasureRoundslot(RoundSlotInfo roundslot)
		{
			m_roundslot = roundslot;
		}

		public bool DoExecute()
		{
			// Checked only while executing: travel below eps (0.01) rejects the slot, e.g. width 4
			// with probe radius 2 leaves 0.
			if (ExecutionManager.IsExecuting() && this.ProbeMoveDistance < eps)
			{
				throw new ExecutionException(Command.ID + ": the measured round slot is too small for the probe");
			}

			// These clamps stay in effect during probing and are undone at the start of
			// DoAfterExecute.
			AdoptPrehit();
			AdoptRetract();

			Command.GetGlobalTargetCoord(m_roundslot.TheoCoord);
			Command.GetGlobalTargetVector(m_roundslot.TheoVector);

			// local points data
			m_DataPoints = new MeasuredPointList(Command.ProbeRadius, 0);

			// local probing data
			BaseHoleHits hits = new BaseHoleHits(Command, m_roundslot.Id);

			// actually execute the hits
			foreach (BasicHit hit in hits.Hits)
			{
				IPoint point = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
				point.TheoCentroid = Command.GetGlobalTargetCoord(hit.Coord);
				point.TheoVector = Command.GetGlobalTargetVector(hit.Vector);

				if (ExecutionManager is IDCCMeasurePoint)
					(ExecutionManager as IDCCMeasurePoint).DCCMeasurePoint(point, ExecutionManager.MoveSpeed, new ExecutionAddIContactPointDelegate(m_DataPoints.AddConv), Command);
				else
				{
					// Without a controller that can drive the probe, each hit is simulated: the
					// ball centre sits one probe radius out from the target along its vector.
					if (point is IContactPoint)
						(point as IContactPoint).MeasBallCenter = point.TheoCentroid + Command.ProbeRadius * point.TheoVector;
					else
						point.MeasCentroid = point.TheoCentroid;
					point.MeasVector = point.TheoVector;
					m_DataPoints.Add(point);
				}
			}

			return true;
		}

		void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
		{
			IDataDictionaryBase ig = Command;

			BaseHoleHits hits = new BaseHoleHits(Command, m_roundslot.Id);

			// Restoring here, before any settings are read, undoes the clamp DoExecute applied.
			RestorePrehit();
			RestoreRetract();

			Point3 theoCoord = Command.GetGlobalTargetCoord(m_roundslot.TheoCoord);
			Point3 theoVector = Command.GetGlobalTargetVector(m_roundslot.TheoVector);

			double depth = ig.Get<double>(m_roundslot.Depth.Id);
			theoCoord -= depth * theoVector; // plugging in the approach feature in the direction of the vector

			Point3 theoAxisVector = Command.GetGlobalTargetVector(m_roundslot.TheoAxisVector);
			double theoWidth = Command.Get<double>(m_roundslot.TheoWidth);
			double theoLength = Command.Get<double>(m_roundslot.TheoLength);

			// The fit requires an IPCDMISMathToolsManager; otherwise the raw nominal entries are
			// copied unchanged to the measured ones.
			if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
			{
				// make the transformation
				WorkPlanes plane = (WorkPlanes)ExecutionManager.PartProgramManager.CurrentSettings.Get("Workplane");
				// The frame built from the nominal vector, the depth-shifted centre and the
				// workplane maps the seeds and every measured point into local coordinates.
				// Directions use IgnoreTranslate so only rotation applies, and the fit results are
				// mapped back the same way.
				Transform xForm = new Transform(theoVector, theoCoord, plane);
				Point3 pt1 = xForm.TransformPointForward(Transform.TransformOptions.IgnoreTranslate, theoVector);
				Point3 pt2 = xForm.TransformPointForward(Transform.TransformOptions.IgnoreTranslate, theoAxisVector);
				Point3 pt3 = xForm.TransformPointForward(Transform.TransformOptions.IgnoreNone, theoCoord);

				foreach (IPoint point in m_DataPoints)
				{
					point.MeasVector = xForm.TransformPointForward(Transform.TransformOptions.IgnoreTranslate, point.MeasVector);
					if (point is IContactPoint)
						(point as IContactPoint).MeasBallCenter = xForm.TransformPointForward(Transform.TransformOptions.IgnoreNone, (point as IContactPoint).MeasBallCenter);
					else
						point.MeasCentroid = xForm.TransformPointForward(Transform.TransformOptions.IgnoreNone, point.MeasCentroid);
				}

				IBestfitSlot bfSlot = (Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager).CreateBestfit(FEATTYPE.SLOT) as IBestfitSlot;
				// The fit is seeded with the transformed nominal vector, axis and centre plus the
				// nominal width and length, using MINMAT on a flat-sided slot.
				bfSlot.Initialize(m_DataPoints, MATHCALC.MINMAT, SLOTTYPE.FlatSided, pt1, pt2, pt3, theoWidth, theoLength);
				bfSlot.DoMath();

				Point3 measCoord = xForm.TransformPointBack(Transform.TransformOptions.IgnoreNone, bfSlot.MeasCenter);
				Point3 measVector = xForm.TransformPointBack(Transform.TransformOptions.IgnoreTranslate, bfSlot.MeasVector);
				Point3 measAxisVector = xForm.TransformPointBack(Transform.TransformOptions.IgnoreTranslate, bfSlot.MeasLengthAxisVector);

				ig.Set(m_roundslot.MeasCoord, measCoord);
				ig.Set(m_roundslot.MeasVector, measVector);
				ig.Set(m_roundslot.MeasWidth, bfSlot.MeasWidth);
				ig.Set(m_roundslot.MeasLength, bfSlot.MeasLength);
				ig.Set(m_roundslot.MeasAxisVector, measAxisVector);
			}
			else
			{
				// The centre copied here is the raw nominal entry, with no depth shift.
				ig.Set(m_roundslot.MeasCoord, ig.Get(m_roundslot.TheoCoord));
				ig.Set(m_roundslot.MeasVector, ig.Get(m_roundslot.TheoVector));
				ig.Set(m_roundslot.MeasWidth, ig.Get(m_roundslot.TheoWidth));
				ig.Set(m_roundslot.MeasLength, ig.Get(m_roundslot.TheoLength));
				ig.Set(m_roundslot.MeasAxisVector, theoAxisVector);
			}
		}

		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			// Example: width 10 and probe radius 2 give travel 3, so a prehit of 5 is saved and
			// 2.99 is emitted before the slot command.
			if (AdoptPrehit()) // have to adopt MCC prehit to each hit of the PC-DMIS macro command
				InternalCommandCreator.AddPrehit(false, ProbeMoveDistance - eps);

			if (AdoptRetract()) // have to adopt MCC retract to each hit of the PC-DMIS macro command
				InternalCommandCreator.AddRetract(false, ProbeMoveDistance - eps);

			IQuataBex tkCommand = Command;

			string id = tkCommand.Get<string>(m_roundslot.Id);

			Point3 theoCoord = Command.GetLocalTheoCoord(m_roundslot.TheoCoord);
			Point3 theoVector = Command.GetLocalTheoVector(m_roundslot.TheoVector);
			Point3 theoAxisVector = Command.GetLocalTheoVector(m_roundslot.TheoAxisVector);
			double theoWidth = tkCommand.Get<double>(m_roundslot.TheoWidth);
			double theoLength = tkCommand.Get<double>(m_roundslot.TheoLength);

			Point3 measCoord = Command.GetLocalTargetCoord(m_roundslot.MeasCoord);
			Point3 measVector = Command.GetLocalTargetVector(m_roundslot.MeasVector);
			Point3 measAxisVector = Command.GetLocalTargetVector(m_roundslot.MeasAxisVector);
			double measWidth = tkCommand.Get<double>(m_roundslot.MeasWidth);
			double measLength = tkCommand.Get<double>(m_roundslot.MeasLength);

			double depth = tkCommand.Get<double>(m_roundslot.Depth.Id);

			// local probing data
			BaseHoleHits hits = new BaseHoleHits(Command, m_roundslot.Id);

			int measuredHits = hits.Hits.Count;

			// Outside execution the stored measured centre is moved back by the depth, like the
			// nominal centre passed below.
			if (!Command.IsExecuting)
				measCoord -= depth * measVector;
			InternalCommand = InternalCommandCreator.AddMeasureRoundslot(m_roundslot.IsVisibleInDialog, id, theoCoord - depth * theoVector,
				theoVector, theoAxisVector, theoLength, theoWidth, measCoord,
				measVector, measAxisVector, measLength, measWidth, measuredHits);

			// Each hit is localized through TheoAlign and written with its nominal point and
			// vector in both the nominal and measured positions. The count matches measuredHits.
			foreach (BasicHit hit in hits.Hits)
			{
				Point3 theoHit = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
				Point3 theoHitVector = Command.TheoAlign.GetLocalizedVector(hit.Vector);
				InternalCommandCreator.AddBasicHit(m_roundslot.IsVisibleInDialog, theoHit, theoHitVector, theoHit, theoHitVector);
			}
			InternalCommandCreator.EndMeasureFeature(m_roundslot.IsVisibleInDialog);

			// restore settings
			if (RestorePrehit())
				this.InternalCommandCreator.AddPrehit(false, m_Prehit);

			if (RestoreRetract())
				InternalCommandCreator.AddRetract(false, m_Retract);

			this.Command.InternalAligns.AddFeature(id);
		}

		/// <summary>
		/// Saves and lowers Command.Retract only when it exceeds the travel less eps, and returns
		/// whether a value was saved; resetting to -1 first stops a value from an earlier call
		/// being restored.
		/// </summary>
		private bool AdoptRetract()
		{
			m_Retract = -1;

			if (Command.Retract > ProbeMoveDistance - eps)
			{
				m_Retract = Command.Retract;
				Command.Retract = ProbeMoveDistance - eps;
			}

			return m_Retract >= 0.0;
		}

		/// <summary>
		/// Same rule as AdoptRetract, applied to Command.Prehit.
		/// </summary>
		private bool AdoptPrehit()
		{
			m_Prehit = -1;

			if (Command.Prehit > ProbeMoveDistance - eps)
			{
				m_Prehit = Command.Prehit;
				Command.Prehit = ProbeMoveDistance - eps;
			}

			return m_Prehit >= 0.0;
		}

		/// <summary>
		/// Writes back a saved retract; the result tells the caller whether to emit a restoring
		/// command.
		/// </summary>
		private bool RestoreRetract()
		{
			if (m_Retract >= 0.0)
				Command.Retract = m_Retract;

			return m_Retract >= 0.0;
		}

		private bool RestorePrehit()
		{
			if (m_Prehit >= 0.0)
				Command.Prehit = m_Prehit;

			return m_Prehit >= 0.0;
		}

		/// <summary>
		/// Travel of the ball centre from the slot's centre line to the wall: half the nominal
		/// width less the probe radius, e.g. width 10 and radius 2 give 3.
		/// </summary>
		private double ProbeMoveDistance
		{
			get
			{
				return Command.Get<double>(m_roundslot.TheoWidth) / 2 - Command.ProbeRadius;
			}
		}

		public void Draw()
		{
			if (m_roundslot.IsDrawable)
			{
				DrawParams dp = new DrawParams();
				dp.Color = Color.Black;
				GraphicsMgr.SetDrawParams(dp);

				IQuataBex tkCommand = Command;

				// Drawing uses the raw nominal dictionary values, with no conversion to the global
				// target frame.
				Point3 theoCoord = Command.Get<Point3>(m_roundslot.TheoCoord);
				Point3 theoVector = Command.Get<Point3>(m_roundslot.TheoVector);
				Point3 theoAxisVector = Command.Get<Point3>(m_roundslot.TheoAxisVector);

				double theoLength = tkCommand.Get<double>(m_roundslot.TheoLength);
				double theoWidth = tkCommand.Get<double>(m_roundslot.TheoWidth);

				string id = tkCommand.Get<string>(m_roundslot.Id);

				GraphicsMgr.DrawFeatureLabel(Command, theoCoord, id, theoCoord);

				// The element id is taken after the label is drawn and before the slot;
				// InternalCommand is set only by AddCommandToInternalList.
				GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
				GraphicsMgr.DrawRoundslot(Command, theoCoord, theoVector, theoAxisVector, theoLength, theoWidth);
			}
		}

		public XmlAddToList ToSerializable()
		{
			return new XmlExecMeasureRoundslot(m_roundslot.Id);
		}

		/// <summary>
		/// Returns null when there are no hits; otherwise the last hit moved out by Retract along
		/// its vector, e.g. hit (0,0,0), vector (0,0,1) and retract 2 give (0,0,2).
		/// </summary>
		public Point3 ProbePosition()
		{
			BaseHoleHits hits = new BaseHoleHits(Command, m_roundslot.Id);
			if (hits.Hits.Count == 0)
				return null;
			else
				return hits.Hits[hits.Hits.Count - 1].Coord + Command.Retract * hits.Hits[hits.Hits.Count - 1].Vector; ;
		}

		/// <summary>
		/// The margin kept below the available travel for clamped prehit and retract, and the
		/// smallest travel accepted while executing.
		/// </summary>
		private static double eps = 1E-2;
	}
}
