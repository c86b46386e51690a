/*
 * Measures a line from the hits stored under the line's id. DoExecute builds one contact point per
 * hit and either hands it to a DCC-capable execution manager or fills in simulated measured
 * values. DoAfterExecute derives the line's measured origin, direction and surface vector from the
 * first two collected points, and AddCommandToInternalList emits a measure-line block with one
 * basic hit per stored hit.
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
	public class ExecMeasureLine : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }

		public MeasuredPointList DataPoints { get; set; }

		private LineInfo m_line;

		public ExecMeasureLine(LineInfo line)
		{
			m_line = line;
		}

		public bool DoExecute()
		{
			// A fresh list is created on each run, so points from an earlier execution are
			// discarded; DoAfterExecute reads this list, so it must run after this method.
			DataPoints = new MeasuredPointList(Command.ProbeRadius, 0);
			BaseHoleHits hits = new BaseHoleHits(Command, m_line.Id);

			foreach (BasicHit hit in hits.Hits)
			{
				IPoint ipoint = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
				ipoint.TheoCentroid = LocalizeCoordinates.GetGlobalTargetCoord(Command, hit.Coord);  // this should be TargetCoord to use the measured scalors
				ipoint.TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, hit.Vector);
				// With a DCC manager, the measured results arrive through the DataPoints.AddConv
				// callback; otherwise the point is simulated from its theoretical values and added
				// directly.
				if (ExecutionManager is IDCCMeasurePoint)
				{
					(ExecutionManager as IDCCMeasurePoint)
						.DCCMeasurePoint(DataPoints.Adjust(ipoint), ExecutionManager.MoveSpeed, DataPoints.AddConv, Command);
				}
				else
				{
					// A contact point's ball center sits one probe radius out along the vector:
					// centroid (0,0,0), vector (0,0,1) and radius 2 give (0,0,2).
					if (ipoint is IContactPoint)
					{
						(ipoint as IContactPoint).MeasBallCenter = ipoint.TheoCentroid + (Command.ProbeRadius * ipoint.TheoVector);
					}
					else
					{
						ipoint.MeasCentroid = ipoint.TheoCentroid;
					}

					ipoint.MeasVector = ipoint.TheoVector;

					DataPoints.Add(ipoint);
				}
			}
			return true;
		}

		public void DoAfterExecute(object i_ExecutionData)
		{
			IDataDictionary dictionary = (IDataDictionary)Command;
			
			// calculate the refined point coords and add to dictionary
			BaseHoleHits hits = new BaseHoleHits(Command, m_line.Id);

            // At least two collected points are needed. With points (0,0,0) and (10,0,0) and a
            // first vector of (0,0,1), direction is (1,0,0) and refDir is (0,1,0).
            Point3 origin = new Point3(DataPoints[0].MeasCentroid);
			Point3 direction = new Point3(DataPoints[1].MeasCentroid - DataPoints[0].MeasCentroid);
			direction.Normalize();
			Point3 refDir=Point3.CrossProduct(DataPoints[0].MeasVector, direction);

			//this is for adding the measured/final points to the dictionary:
			dictionary.Set(m_line.MeasCoord, origin);
			dictionary.Set(m_line.MeasVector, direction);
			dictionary.Set(m_line.MeasSurfaceVector, refDir);
		}

		public void AddCommandToInternalList( bool CreatePCDCommand)
		{
			string Feature = Command.Get<string>(m_line.Id);//Get the Name OutputFeature before the evaluated Value

			// The feature is registered even when no PCD commands are created.
			Command.InternalAligns.AddFeature(Feature);
			if (CreatePCDCommand)
			{
				Point3 Center = LocalizeCoordinates.GetLocalTheoCoord(Command, m_line.TheoCoord);
				Point3 Dir = LocalizeCoordinates.GetLocalTheoVector(Command, m_line.TheoVector);
				Point3 MeasCenter = LocalizeCoordinates.GetLocalTargetCoord(Command, m_line.MeasCoord);
				Point3 MeasDir = LocalizeCoordinates.GetLocalTargetVector(Command, m_line.MeasVector);
				Point3 LSurfVect = LocalizeCoordinates.GetLocalTheoVector(Command, m_line.TheoSurfaceVector);

				BaseHoleHits hits = new BaseHoleHits(Command, m_line.Id);

				int intNumPoints = hits.Hits.Count;
				InternalCommandCreator.AddMeasureLine(m_line.IsVisibleInDialog, Feature, Center, Dir, MeasCenter, MeasDir, LSurfVect, intNumPoints);

				foreach (BasicHit hit in hits.Hits)
				{
					Point3 point = LocalizeCoordinates.GetLocalTheoCoord(Command, hit.Coord);
					Point3 vec = LocalizeCoordinates.GetLocalTheoVector(Command, hit.Vector);
					// The theoretical point and vector fill both the theoretical and the measured
					// slots of each hit.
					InternalCommandCreator.AddBasicHit(m_line.IsVisibleInDialog, point, vec, point, vec);
				}
				InternalCommandCreator.EndMeasureFeature(m_line.IsVisibleInDialog);
			}
		}

		public XmlAddToList ToSerializable()
		{
			return new XmlExecMeasureLine(m_line.Id); 
		}

		public Point3 ProbePosition()
		{
			BaseHoleHits hits = new BaseHoleHits(Command, m_line.Id);
			if (hits.Hits.Count == 0)
			{
				return null;
			}
			// Returns null when the line has no hits; otherwise it returns the last hit moved out
			// by Retract along its vector.
			return hits.Hits[hits.Hits.Count - 1].Coord + Command.Retract * hits.Hits[hits.Hits.Count - 1].Vector;
		}

	}
}
