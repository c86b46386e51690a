/*
 * Drives a cylinder measurement through three calls that share one command context. DoExecute
 * turns each stored hit into a global contact point, then either probes it through a DCC-capable
 * execution manager or stores the nominal point, and collects the results in DataPoints.
 * DoAfterExecute fits a cylinder to DataPoints when the math tools manager supports best fits, and
 * writes the measured coordinate, axis, diameter and length into the command's dictionary.
 * AddCommandToInternalList emits the matching measure-cylinder command, hits and circular moves to
 * the internal command list. DataPoints is filled only by DoExecute, so DoAfterExecute must follow
 * it, and Command, ExecutionManager and InternalCommandCreator must be set beforehand.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;

using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Features;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;

using CytaVik.Scripting;


namespace CytaVik.QuataBex
{
	/// <summary>
	/// Measures a cylinder.
	/// </summary>
	///
	public class ExecMeasureCylinder : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
		#region IExecutableToolkitCommand

		///<summary>
		///</summary>
		///<returns></returns>
		public bool DoExecute()
		{
			Point3 GlobalTargetCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, Cylinder.TheoCoord);
			Transform GlobalTargetTransform = new Transform(LocalizeCoordinates.GetGlobalTargetVector(Command, Cylinder.TheoVector), GlobalTargetCoord);
			// Hits are grouped into levels of this many points, and the first hit of each level
			// (count 0, N, 2N…) is approached without a circular move.
			int NumberPointsPerLevel = Command.Get<int>(Cylinder.NumberOfPointsPerLevel.Id);
			// A fresh list is built with the probe radius on each run, so points from an earlier
			// execution are not carried over.
			DataPoints = new MeasuredPointList(Command.ProbeRadius, 0);
            // Hits are read from the command under the cylinder's id, and each one is converted
            // from local to global target form below.
            BaseHoleHits hits = new BaseHoleHits(Command, Cylinder.Id);
            int count = 0;
            foreach (BasicHit hit in hits.Hits)
            {
                // Each hit gets a new contact-type point, created through the toolkit factory by
                // its type name.
                IPoint point = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
                point.TheoCentroid = LocalizeCoordinates.GetGlobalTargetCoord(Command, hit.Coord);
                point.TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, hit.Vector);

                Point3 StartCoord = point.TheoCentroid + (Command.Prehit + Command.ProbeRadius) * point.TheoVector;

                // With 4 points per level, counts 1, 2 and 3 ask for a circular move before the
                // hit and count 4 does not, so moves stay circular within a level. A value of zero
                // here raises a DivideByZeroException.
                if (count % NumberPointsPerLevel != 0 && ExecutionManager is IDCCMeasurePoint)
                {
                    ((IDCCMeasurePoint)ExecutionManager).NextMeasurePointWithCircularMoves();
                }


                // On a DCC-capable manager the point is probed at the manager's move speed, and
                // the result reaches DataPoints through the AddConv callback. Otherwise the
                // nominal point is stored as if it had been measured.
                if (ExecutionManager is IDCCMeasurePoint)
                    ((IDCCMeasurePoint)ExecutionManager).DCCMeasurePoint(point,
                        ExecutionManager.MoveSpeed,
                                                                     new ExecutionAddIContactPointDelegate(DataPoints.AddConv), Command);

                else
                {
                    // A contact point stores the ball centre, which lies one probe radius off
                    // the surface along the surface vector. With radius 1 and vector (0,0,1),
                    // a target of (10,0,5) gives a ball centre of (10,0,6).
                    if (point is IContactPoint)
                        ((IContactPoint)point).MeasBallCenter = point.TheoCentroid + Command.ProbeRadius * point.TheoVector;

                    else
                        point.MeasCentroid = point.TheoCentroid;
                    // In the simulated case the measured vector is the theoretical one.
                    point.MeasVector = point.TheoVector;
                    DataPoints.Add(point);
                }

                // count advances once per hit, so the level grouping above follows the order of
                // hits.Hits.
                count++;
            }

			// Every path that completes returns true.
			return true;
		}

		///<summary>
		///</summary>
		///<returns></returns>
		public IToolkitCommand InternalCommand { get; private set; }
		#endregion
		#region IAfterExecutableToolkitCommand

		///<summary>
		///</summary>
		///<param name="i_ExecutionData"></param>
		void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
		{
			// The command serves as the dictionary for reading settings and for writing the
			// measured results.
			IDataDictionaryBase ddOwner=Command;
			int NumberPointsPerLevel = ddOwner.Get<int>(Cylinder.NumberOfPointsPerLevel.Id);
		    int NumberLevels = ddOwner.Get<int>(Cylinder.NumberOfLevels.Id);
		    Point3 GlobalTargetCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, Cylinder.TheoCoord);
		    Point3 GlobalTargetVector = LocalizeCoordinates.GetGlobalTargetVector(Command, Cylinder.TheoVector);

            // The theoretical diameter seeds the fit, and the theoretical length is stored as the
            // measured length on both branches.
            double TheoDiameter = ddOwner.Get<double>(Cylinder.TheoDiameter.Id);
            double TheoLength = ddOwner.Get<double>(Cylinder.TheoLength.Id);

            
            // The cylinder is fitted only when the math tools manager implements this interface.
            // Otherwise the measured values are copied from the theoretical ones.
            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
			{
                // A cylinder best fit is requested and cast to IBestfitCylinder, which throws if
                // the object returned has another type.
                IBestfitCylinder cylinder = (IBestfitCylinder)((IPCDMISMathToolsManager)Command.CommandManager.PartProgramManager.MathToolsManager).CreateBestfit(FEATTYPE.CYLINDER);

                // The fit runs on DataPoints, using the global theoretical position, axis and
                // diameter as starting values together with the calculation flags passed here.
                cylinder.Initialize(DataPoints, MATHCALC.THREE_MINIMUM_POINTS, false, MATHTYPE.PARAMETRIC, GlobalTargetCoord, GlobalTargetVector, TheoDiameter);

				cylinder.DoMath();

				// A fitted axis may point either way along the line, so it is flipped when its dot
				// product with the theoretical axis is negative. For theoretical (0,0,1) and
				// fitted (0,0,-1) the dot product is -1, and the axis becomes (0,0,1).
				Point3 MeasAxisVector = cylinder.MeasAxisVector;
				if ((GlobalTargetVector.Dot(MeasAxisVector) < 0) )
					MeasAxisVector = MeasAxisVector*(-1);
				Point3 MeasCenterLineVector = MeasAxisVector;

				// The stored coordinate lies half a theoretical length back from the fitted
				// midpoint along the axis. A midpoint of (0,0,30), axis (0,0,1) and length 20 give
				// (0,0,20).
				Point3 MeasCoord = cylinder.MeasMidPoint - MeasCenterLineVector * (TheoLength/2);

				//update the dictionary
				ddOwner.Set<Point3>(this.Cylinder.MeasCoord, MeasCoord);
				ddOwner.Set<Point3>(this.Cylinder.MeasVector, MeasCenterLineVector);
				ddOwner.Set<double>(this.Cylinder.MeasDiameter.Id, (cylinder.MeasDiameter));
				// Length is not fitted, so the theoretical length is stored.
				ddOwner.Set<double>(this.Cylinder.MeasLength.Id, (TheoLength));
			}
			else
			{
				// The fallback copies the stored theoretical coordinate and vector as read,
				// without global conversion.
				ddOwner.Set<Point3>(Cylinder.MeasCoord, ddOwner.Get<Point3>(Cylinder.TheoCoord));
				ddOwner.Set<Point3>(Cylinder.MeasVector, ddOwner.Get<Point3>(Cylinder.TheoVector));
                ddOwner.Set<double>(Cylinder.MeasDiameter.Id, (TheoDiameter));
				ddOwner.Set<double>(Cylinder.MeasLength.Id, (TheoLength));
			}
		}
		#endregion
		#region IScriptingCommand
		///<summary>
		///</summary>
		///<param name="CreatePCDCommand"></param>
		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			// Nothing is emitted when CreatePCDCommand is false.
			if (CreatePCDCommand)
			{
				//get the command responsible for creating the cylinder
				IQuataBex cmd = Command;
				// The name read under the cylinder's id labels the emitted command and also
				// registers the feature with the internal alignments at the end.
				string name = cmd.Get<string>(Cylinder.Id);
				Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, Cylinder.TheoCoord);
				Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, Cylinder.TheoVector);
                double theoDiameter = cmd.Get<double>(Cylinder.TheoDiameter.Id);
                double theoLength = cmd.Get<double>(Cylinder.TheoLength.Id);

				// The measured values read here are the ones DoAfterExecute stores, converted to
				// local form.
				Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, Cylinder.MeasCoord);
				Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, Cylinder.MeasVector);
				double meas1Diameter = cmd.Get<double>(Cylinder.MeasDiameter.Id);
				double meas1Length = cmd.Get<double>(Cylinder.MeasLength.Id);

                // Hits are read again, and their count is passed to the measure command before
                // each hit is emitted below.
                BaseHoleHits hits = new BaseHoleHits(Command, Cylinder.Id);
                // The returned command is kept as InternalCommand.
                this.InternalCommand = this.InternalCommandCreator.AddMeasureCylinder(this.Cylinder.IsVisibleInDialog, name, theoCoord, theoVector, theoDiameter, theoLength, measCoord, measVector, meas1Diameter, meas1Length, hits.Hits.Count);
                int NumberOfPointsPerLevel = Command.Get<int>(this.Cylinder.NumberOfPointsPerLevel.Id);
                int count = 0;
                foreach (BasicHit hit in hits.Hits)
                {
                    // The same level rule as DoExecute applies, so the emitted program places
                    // circular moves where the executed path did.
                    if (count % NumberOfPointsPerLevel != 0)
                    {
                        InternalCommandCreator.AddMoveCircular(Cylinder.IsVisibleInDialog);
                    }

                    // Hits are localised through the theoretical alignment, and each one is
                    // emitted with the same coordinate and vector as both its theoretical and its
                    // measured values.
                    Point3 tCoord = this.Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                    Point3 tVector = this.Command.TheoAlign.GetLocalizedVector(hit.Vector);
                    this.InternalCommandCreator.AddBasicHit(this.Cylinder.IsVisibleInDialog, tCoord, tVector, tCoord, tVector);
                    count++;
                }
				// The feature is closed after its last hit, and only then is it registered by
				// name.
				InternalCommandCreator.EndMeasureFeature(Cylinder.IsVisibleInDialog);
				Command.InternalAligns.AddFeature(name);
			}
		}
		#endregion

		#region Serializable
        ///<summary>
        ///</summary>
        ///<returns></returns>
        public XmlAddToList ToSerializable()
        {
            // Only the cylinder's id is serialised.
            return new XmlExecMeasureCylinder(Cylinder.Id);
        }
		#endregion

        #region helpers
        /// <summary>
        /// Points collected by DoExecute and consumed by the cylinder fit in DoAfterExecute.
        /// </summary>
        private MeasuredPointList DataPoints;
		private CylinderInfo Cylinder;

		///<summary>
		///</summary>
		public IQuataBex Command { private get; set; }

		///<summary>
		///</summary>
		public IExecutionManager ExecutionManager { private get; set; }

		///<summary>
		///</summary>
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }

		///<summary>
		///</summary>
		public CytaVik.Toolkit.Graphics.IGraphicsManager GraphicsMgr { private get; set; }

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ExecMeasureCylinder"/> class.
		/// </summary>
		/// <param name="cylinder">The cylinder.</param>
		public ExecMeasureCylinder(CylinderInfo cylinder)
		{
			// The cylinder info supplies every dictionary key this class reads or writes.
			Cylinder = cylinder;
		}
        /// <summary>
        /// position of the probe, if known
        /// </summary>
        /// <returns></returns>
        public Point3 ProbePosition()
        {
            // The probe position is the last hit moved out by the retract distance along its
            // vector. Hit (10,0,5), vector (1,0,0) and retract 2 give (12,0,5). With no hits the
            // result is null.
            BaseHoleHits hits = new BaseHoleHits(Command, Cylinder.Id);
            if (hits.Hits.Count == 0)
                return null;
            return hits.Hits[hits.Hits.Count - 1].Coord + Command.Retract * hits.Hits[hits.Hits.Count - 1].Vector;
        }
    }
}
