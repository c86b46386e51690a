/*
 * Builds a point offset from a reference point along the reference's measured vector, by a
 * distance read from command data and scaled by a multiplier. CommonPart works on global measured
 * values and writes the result into the original point's measured coordinate and vector.
 * AddCommandToInternalList reads those stored values back in local space and emits an offset-point
 * command whose distance vector comes from the theoretical vector. It registers that command in
 * InternalAligns and keeps it in InternalCommand. Draw later tags InternalCommand with the graphic
 * element id and draws the stored measured coordinate.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using System.Drawing;

namespace CytaVik.QuataBex
{
	class ExecConstOffsetPoint : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; }
		public IToolkitCommand InternalCommand { get; private set; }

		/// <summary>
		/// Scales the distance read from data; a multiplier of -1 puts the point on the opposite
		/// side of the reference. The constructor always overwrites this default.
		/// </summary>
		private double m_DistanceMultiplier = 1; //default value
		private BasicPointInfo m_OriginalPoint;
		private BasicPointInfo m_ReferencedPoint;
		private string m_Distance;

		public ExecConstOffsetPoint(BasicPointInfo OriginalPoint, BasicPointInfo ReferencedPoint, string Distance, double DistanceMultiplier = 1) 
		{
			m_OriginalPoint = OriginalPoint;
			m_ReferencedPoint = ReferencedPoint;
			m_Distance = Distance;
			m_DistanceMultiplier = DistanceMultiplier;
		}

		public bool DoExecute()
		{
			CommonPart();
			return true;
		}
		//============================================
		private void CommonPart()
		{
			var iData = Command;
			// theo coordinates are local
			Point3 iReferencedTheoCoord = iData.Get<Point3>(m_ReferencedPoint.TheoCoord);
			Point3 iReferencedTheoVector= iData.Get<Point3>(m_ReferencedPoint.TheoVector);

			//meas coordinates are Global
			Point3 iReferencedRealCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_ReferencedPoint.MeasCoord);
			Point3 iReferencedRealVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_ReferencedPoint.MeasVector);

			double iDistance = iData.Get<double>(m_Distance);
			// Example: vector (0,0,1), distance 2 and multiplier 1 give (0,0,2), so reference
			// (10,0,5) becomes (10,0,7).
			Point3 iDistanceVector = iReferencedRealVector * iDistance * m_DistanceMultiplier;

			iReferencedRealCoord += iDistanceVector;

			// Only the original point's measured keys are written; its theoretical keys are left
			// as they are.
			iData.Set(m_OriginalPoint.MeasCoord, iReferencedRealCoord);
			iData.Set(m_OriginalPoint.MeasVector, iReferencedRealVector);
		}

		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			CommonPart();
			if (CreatePCDCommand)
			{
				var iData = Command;

				// theo coordinates are local
				Point3 iReferencedTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_OriginalPoint.TheoCoord);
				Point3 iReferencedTheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_OriginalPoint.TheoVector);

				Point3 iReferencedRealCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_OriginalPoint.MeasCoord);
				Point3 iReferencedRealVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_OriginalPoint.MeasVector);

				double iDistance = iData.Get<double>(m_Distance);
				// Unlike CommonPart, the distance vector here is built from the local theoretical
				// vector, not from the global measured vector.
				Point3 iDistanceVector = iReferencedTheoVector * iDistance * m_DistanceMultiplier;

				string iOriginalPointName = iData.Get<string>(m_OriginalPoint.Id);
				string iReferencedPointName = iData.Get<string>(m_ReferencedPoint.Id);

				InternalCommand = InternalCommandCreator.AddOffsetPoint(
					m_OriginalPoint.IsVisibleInDialog, 
					iOriginalPointName, 
					iReferencedTheoCoord, 
					iReferencedTheoVector, 
					iReferencedRealCoord, 
					iReferencedRealVector, 
					iDistanceVector, 
					iReferencedPointName);

				// The feature is registered before the command is attached to it under the same
				// name.
				Command.InternalAligns.AddFeature(iOriginalPointName);
				Command.InternalAligns.AddCommand(iOriginalPointName, InternalCommand);
			}
		}

		void IDrawableToolkitCommand.Draw()
		{
			if (m_OriginalPoint.IsDrawable)
			{
				var iDrawparams = new DrawParams();
				iDrawparams.Color = Color.Black;
				GraphicsMgr.SetDrawParams(iDrawparams);
				var iData = Command;
				Point3 iPoint = iData.Get<Point3>(m_OriginalPoint.MeasCoord);
				string iPointID = iData.Get<string>(m_OriginalPoint.Id);
				GraphicsMgr.DrawFeatureLabel(Command, iPoint, iPointID, iPoint);
				// This runs after the label is drawn and before the point, so the id stored on
				// InternalCommand is the last one present after DrawFeatureLabel.
				GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
				GraphicsMgr.DrawPoint(Command, iPoint, 1);
			}
		}
		public XmlAddToList ToSerializable()
		{
			return new XmlExecConstOffsetPoint(m_OriginalPoint.Id, m_ReferencedPoint.Id, m_Distance, m_DistanceMultiplier);
		}
	}
}
