/*
 * Measures a plane like its base class. When the execution manager can move the machine and the
 * distance read through InnerDistance is positive, each probed point is surrounded by moves to a
 * clearance position, both at run time and in the emitted command list.
 */
using System.Windows;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	public class ExecMeasurePlaneWithMovePoints : ExecMeasurePlane, ICommandMoveProbe
	{
		/// <summary>
		/// This holds a key, not a number: it is read as a double through Command.Get each time it
		/// is used.
		/// </summary>
		protected string InnerDistance;

		public ExecMeasurePlaneWithMovePoints(PlaneInfo plane,string innerDistance):base(plane)
        {
			InnerDistance = innerDistance;
		}

		protected override void ExecuteMeasurePoint(int index, IPoint measurePoint)
		{
			double distance = this.Command.Get<double>(InnerDistance);
			// The clearance position is distance plus probe radius out along the theoretical
			// vector: distance 5, radius 1, centroid (0,0,0) and vector (0,0,1) give (0,0,6).
			Point3 position = measurePoint.TheoCentroid + (distance + Command.ProbeRadius) * measurePoint.TheoVector;
			if (ExecutionManager is IMoveMachine && distance > 0)
			{
				(ExecutionManager as IMoveMachine).MoveMachine(position, ExecutionManager.MoveSpeed);
			}
			base.ExecuteMeasurePoint(index, measurePoint);
			if (ExecutionManager is IMoveMachine && distance > 0)
			{
				(ExecutionManager as IMoveMachine).MoveMachine(position, ExecutionManager.MoveSpeed);
			}
		}

		protected override void AddMeasurePoint(int index, Point3 theoCoord, Point3 theoVector, Point3 measCoord, Point3 measVector)
		{
			double distance = this.Command.Get<double>(InnerDistance);
			Point3 position = theoCoord + (distance + Command.ProbeRadius) * theoVector;

			// The emitted moves depend on the same execution-manager check that is used at run
			// time.
			if (ExecutionManager is IMoveMachine && distance > 0)
			{
                this.InternalCommandCreator.AddMove(false, position);
			}

			base.AddMeasurePoint(index, theoCoord, theoVector, measCoord, measVector);

			if (ExecutionManager is IMoveMachine && distance > 0)
			{
				this.InternalCommandCreator.AddMove(false, position);
			}
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlExecMeasurePlaneWithMovePoints(Plane.Id, InnerDistance); 
		}
		/// <summary>
		/// Declared with new, so calls through an ExecMeasurePlane reference reach the base version
		/// instead; a positive distance replaces Retract.
		/// </summary>
		public new Point3 ProbePosition()
		{
			BaseHoleHits hits = new BaseHoleHits(Command, Plane.Id);
			if (hits.Hits.Count == 0)
			{
				return null;
			}
			double retract = Command.Retract;
			double distance = this.Command.Get<double>(InnerDistance);
			if (distance > 0)
			{
				retract = distance;
			}
			return hits.Hits[hits.Hits.Count - 1].Coord + retract * hits.Hits[hits.Hits.Count - 1].Vector;
		}
	}
}
