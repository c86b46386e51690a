using System.Drawing;
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Measures a square slot from its stored hits, fits centre, axis, width and length after
	/// execution, and shortens prehit and retract while it runs so the probe stays inside the slot.
	/// </summary>
	public class ExecMeasureSquareslot : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, IDrawableToolkitCommand, ICommandMoveProbe
	{
		private MeasuredPointList m_DataPoints;
		private SquareSlotInfo m_slot;
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; }
		public IToolkitCommand InternalCommand { get; private set; }
		/// <summary>
		/// -1 means "not adopted, nothing to restore"; any value &gt;= 0 is the user's original
		/// distance held until restore.
		/// </summary>
		private double m_Prehit = -1.0;
		private double m_Retract = -1.0;

		/// <summary>
		/// Clearance kept between the probe and the slot wall, in the same units as width and probe
		/// radius.
		/// </summary>
		private static double eps = 0.01;

		public ExecMeasureSquareslot(SquareSlotInfo slot) { m_slot = slot; }

		public bool DoExecute()
		{
			// Only checked while really executing, so a program with a slot narrower than the
			// probe ball can still be built and listed.
			if (ExecutionManager.IsExecuting() && ProbeMoveDistance < eps)
			{
				throw new ExecutionException(Command.ID + ": the measured square slot is too small for the probe");
			}
			// Must run before any hit is taken; the matching restore happens in DoAfterExecute.
			AdoptPrehit();
			AdoptRetract();

			LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
			LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);

			// Hits are collected here and consumed by DoAfterExecute, so that method relies on
			// DoExecute having run first.
			m_DataPoints = new MeasuredPointList(Command.ProbeRadius, 0.0);

			BaseHoleHits data = new BaseHoleHits(Command, m_slot.Id);
			foreach (BasicHit hit in data.Hits)
			{
				IPoint Pt = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
				Pt.TheoCentroid = LocalizeCoordinates.GetGlobalTargetCoord(Command, hit.Coord);
				Pt.TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, hit.Vector);
				if (ExecutionManager is IDCCMeasurePoint)
					(ExecutionManager as IDCCMeasurePoint).DCCMeasurePoint(Pt, ExecutionManager.MoveSpeed, m_DataPoints.AddConv, Command);
				else
				{
					// Without a DCC measure, the hit is simulated at its theoretical position; a
					// contact point's ball centre sits one probe radius out along the hit
					// vector.
					if (Pt is IContactPoint)
						(Pt as IContactPoint).MeasBallCenter = Pt.TheoCentroid + Command.ProbeRadius * Pt.TheoVector;
					else
						Pt.MeasCentroid = Pt.TheoCentroid;
					Pt.MeasVector = Pt.TheoVector;
					m_DataPoints.Add(Pt);
				}
			}
			return true;
		}

		//  This is really ugly.  We are moving measured coordinates into local space and straightening things out.
		//  It would be better to somehow transform between spaces (workplane <=> local <=> global) uniformly.
		void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
		{
			IDataDictionaryBase dict = Command;
			BaseHoleHits data = new BaseHoleHits(Command, m_slot.Id);
			int nPts = data.Hits.Count;

			// Restored first, so the user's distances come back even if the fit below throws.
			RestorePrehit();
			RestoreRetract();

			//STEP 1:
			//   Get the measured transformation CS parameters for the hole (and compute the following)
			Point3 Coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
			Point3 Vector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);
			double Depth = dict.Get<double>(m_slot.Depth.Id);
			// Shifts the nominal centre by Depth along the slot vector; AddCommandToInternalList
			// applies the same shift to the theoretical coordinate.
			Coord = Coord - Depth * Vector;                             //  this appears to set us to value of the coordinate upon entry of the hit.
			Point3 AxisVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
			double Width = dict.Get<double>(m_slot.TheoWidth);
			double Length = dict.Get<double>(m_slot.TheoLength);

			//STEP 1b:
			IPCDMISMathToolsManager manager =
			   Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager;
			if (manager != null)
			{
				Transform.WorkPlanes wp = (Transform.WorkPlanes)ExecutionManager.PartProgramManager.CurrentSettings.Get("Workplane");
				// All hits and nominals are moved into one local frame built from the slot vector
				// and centre, so the fit sees a slot lying in its workplane.
				Transform trans = new Transform(Vector, Coord, wp);

				Point3 TheoC = trans.TransformPointForward(
				   Transform.TransformOptions.CORRECT_FOR_VECTOR,
				   Vector);

				Point3 TheoV = trans.TransformPointForward(
				   Transform.TransformOptions.CORRECT_FOR_VECTOR,
				   AxisVector);

				Point3 Cor = trans.TransformPointForward(
				   Transform.TransformOptions.DO_NOT_CORRECT,
				   Coord);

				foreach (IPoint aPt in m_DataPoints)
				{
					aPt.MeasVector = trans.TransformPointForward(
					   Transform.TransformOptions.CORRECT_FOR_VECTOR,
					   aPt.MeasVector);
					if (aPt is IContactPoint)
					{
						(aPt as IContactPoint).MeasBallCenter = trans.TransformPointForward(
					   Transform.TransformOptions.DO_NOT_CORRECT,
					   (aPt as IContactPoint).MeasBallCenter);

					}
					else
					{
						aPt.MeasCentroid = trans.TransformPointForward(
					   Transform.TransformOptions.DO_NOT_CORRECT,
					   aPt.MeasCentroid);
					}
				}

				//STEP 2:
				//  The measured WP coordinates are sent out to internal intermediaries using a BestfitSlot.
				IBestfitSlot _BESTFIT = manager.CreateBestfit(FEATTYPE.FEAT_SLOT) as IBestfitSlot;
				// TheoC, TheoV and Cor are passed in local coordinates; the results must go back
				// through the same transform before storing.
				_BESTFIT.Initialize(
				   m_DataPoints,
				   MATHCALC.UNCONSTRAINED_LSF,
				   SLOTTYPE.SLOT_WHOLE,
				   TheoC,
				   TheoV,
				   Cor,
				   Width,
				   Length);
				_BESTFIT.DoMath();

				// STEP 3:
				//  After the measure ment, the resulting local data is sent back to the WP CS (above, we
				//  had to preserve the pretransformed coordinates TheoC, TheoV in order to send them back.
				Point3 NewCoord = trans.TransformPointBack(
				   Transform.TransformOptions.DO_NOT_CORRECT,
				   _BESTFIT.MeasCenter);

				Point3 NewVec = trans.TransformPointBack(
				   Transform.TransformOptions.CORRECT_FOR_VECTOR,
				   _BESTFIT.MeasVector);
				Point3 NewVec2 = trans.TransformPointBack(
						   Transform.TransformOptions.CORRECT_FOR_VECTOR,
						   _BESTFIT.MeasLengthAxisVector);
				dict.Set(
				   m_slot.MeasCoord,
				   NewCoord);

				dict.Set(
				   m_slot.MeasVector,
				   NewVec);

				dict.Set(
				   m_slot.MeasWidth,
				   _BESTFIT.MeasWidth);

				dict.Set(
				   m_slot.MeasLength,
				   _BESTFIT.MeasLength);

				dict.Set(
				   m_slot.MeasAxisVector,
				   NewVec2);
			}
			else//  If we don't an appropriate manager, this is the failsafe.
			{
				dict.Set(
				   m_slot.MeasCoord,
				   dict.Get(m_slot.TheoCoord));

				dict.Set(
				   m_slot.MeasVector,
				   dict.Get(m_slot.TheoVector));

				dict.Set(
				   m_slot.MeasWidth,
				   dict.Get(m_slot.TheoWidth));

				dict.Set(
				   m_slot.MeasLength,
				   dict.Get(m_slot.TheoLength));

				dict.Set(
				   m_slot.MeasAxisVector,
				   AxisVector);
			}
		}

		//  We need to make sure the retraction and prehit distances are not zero. 
		//  Zero would cause the probe to plow into the assembly, bam!  If these values were zero or
		//  set as akward values, we must adopt, and later restore their values after the command has completed.
		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			// The adopted distances are emitted before the slot and the user's values after it, so
			// only this feature runs with the shortened moves.
			if (AdoptPrehit())
			{
				InternalCommandCreator.AddPrehit(false, ProbeMoveDistance - eps);
			}
			if (AdoptRetract())
			{
				InternalCommandCreator.AddRetract(false, ProbeMoveDistance - eps);
			}
			IQuataBex command = Command;

			string Id = command.Get<string>(m_slot.Id);
			Point3 Coord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_slot.TheoCoord);
			Point3 Vector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoVector);
			Point3 AxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoAxisVector);

			double Width = command.Get<double>(m_slot.TheoWidth);
			double Length = command.Get<double>(m_slot.TheoLength);

			Point3 MeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_slot.MeasCoord);
			Point3 MeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
			Point3 MeasAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasAxisVector);

			double MeasWidth = command.Get<double>(m_slot.MeasWidth);
			double MeasLength = command.Get<double>(m_slot.MeasLength);

			//TR42151/TR42181
			double depth = command.Get<double>(m_slot.Depth.Id);

			BaseHoleHits data = new BaseHoleHits(Command, m_slot.Id);
			int nPts = data.Hits.Count;

			// Outside execution the measured centre gets the same depth shift as the nominal
			// centre passed below.
			if (!Command.IsExecuting)
				MeasCoord = MeasCoord - depth * MeasVector;

			InternalCommand = InternalCommandCreator.AddMeasureSquareslot(
				m_slot.IsVisibleInDialog, Id, Coord - depth * Vector, Vector,
				AxisVector, Length, Width, MeasCoord, MeasVector, MeasAxisVector, MeasLength, MeasWidth, nPts);

			foreach (BasicHit Hit in data.Hits)
			{
				Point3 Coord2 = Command.TheoAlign.GetLocalizedPoint(Hit.Coord);
				Point3 Vector2 = Command.TheoAlign.GetLocalizedVector(Hit.Vector);
				InternalCommandCreator.AddBasicHit(
					m_slot.IsVisibleInDialog, Coord2, Vector2, Coord2, Vector2);
			}
			InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);
			// Restore only emits commands when an adopt actually stored an original, so a slot
			// that needed no change adds nothing.
			if (RestorePrehit())
			{
				InternalCommandCreator.AddPrehit(false, m_Prehit);
			}
			if (RestoreRetract())
			{
				InternalCommandCreator.AddRetract(false, m_Retract);
			}
			command.InternalAligns.AddFeature(Id);
		}

		/// <summary>
		/// Caps retract at ProbeMoveDistance - eps and keeps the original for later; returns true
		/// only if it was changed.
		/// </summary>
		bool AdoptRetract()
		{
			m_Retract = -1.0;
			// Example: width 10, probe radius 2 gives a move distance of 3, so a retract of 5
			// becomes 2.99 and 5 is kept.
			if (Command.Retract > ProbeMoveDistance - eps)
			{
				m_Retract = Command.Retract;
				Command.Retract = ProbeMoveDistance - eps;
			}
			return (m_Retract >= 0.0);
		}

		bool AdoptPrehit()
		{
			m_Prehit = -1.0;
			if (Command.Prehit > ProbeMoveDistance - eps)
			{
				m_Prehit = Command.Prehit;
				Command.Prehit = ProbeMoveDistance - eps;
			}
			return (m_Prehit >= 0.0);
		}

		/// <summary>
		/// Returns whether a stored value existed; m_Retract is not reset here, so calling it again
		/// restores again.
		/// </summary>
		bool RestoreRetract()
		{
			if (m_Retract >= 0.0)
			{
				Command.Retract = m_Retract;
			}
			return (m_Retract >= 0.0);
		}

		bool RestorePrehit()
		{
			if (m_Prehit >= 0.0)
			{
				Command.Prehit = m_Prehit;
			}
			return (m_Prehit >= 0.0);
		}

		/// <summary>
		/// Free travel from the slot centre to a side wall for the probe centre: half the width
		/// minus the probe radius.
		/// </summary>
		double ProbeMoveDistance
		{
			get
			{
				return Command.Get<double>(m_slot.TheoWidth) / 2.0 - Command.ProbeRadius;
			}
		}

		void IDrawableToolkitCommand.Draw()
		{
			if (m_slot.IsDrawable)
			{
				DrawParams dp = new DrawParams();
				dp.Color = Color.Black;
				GraphicsMgr.SetDrawParams(dp);
				IQuataBex command = Command;
				Point3 Coord = command.Get<Point3>(m_slot.MeasCoord);
				Point3 Vector = command.Get<Point3>(m_slot.MeasVector);
				Point3 AxisVector = command.Get<Point3>(m_slot.MeasAxisVector);
				double Length = command.Get<double>(m_slot.MeasLength);
				double Width = command.Get<double>(m_slot.MeasWidth);
				string Id = command.Get<string>(m_slot.Id);
				GraphicsMgr.DrawFeatureLabel(Command, Coord, Id, Coord);
				GraphicUtilities.SetGraphicElementId(InternalCommand,
				   GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
				GraphicsMgr.DrawSquareslot(Command, Coord, Vector, AxisVector, Length, Width);
			}
		}

		public XmlAddToList ToSerializable() { return new XmlExecMeasureSquareslot(m_slot.Id); }

		//  for the offset probe (where this command is defined) MoveProbe::DoExecute() must move the probe
		//  into alignment before commanding the underlying measure to home in on the point.
		public Point3 ProbePosition()
		{
			BaseHoleHits data = new BaseHoleHits(Command, m_slot.Id);
			// No hits means no position to move to, so null is returned.
			if (data.Hits.Count == 0) return null;
			// Starts from the last hit, backed off along its vector by the retract distance.
			return (data.Hits[data.Hits.Count - 1].Coord + Command.Retract * data.Hits[data.Hits.Count - 1].Vector);
		}
	}
}
