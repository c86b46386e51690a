/*
 * Measures a sphere in three calls on a shared command context. DoExecute turns each stored hit
 * into a global contact point, then either probes it through a DCC-capable execution manager or
 * stores the nominal point, and collects the results in DataPoints. DoAfterExecute fits a sphere
 * to those points when the math tools manager supports best fits, or falls back to theoretical
 * values, and writes the centre, vector and diameter into the command's dictionary.
 * AddCommandToInternalList emits the matching measure-sphere command with its hits. A circular
 * move precedes every hit after the first, with no grouping by level, and the fit depends on
 * DoExecute having filled DataPoints.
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

namespace CytaVik.QuataBex {
	/// <summary>
	/// Measures a sphere.
	/// </summary>
	/// 
    public class ExecMeasureSphere : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
		#region IExecutableToolkitCommand

		///<summary>
		///</summary>
		///<returns></returns>
		public bool DoExecute()
		{
			Point3 GlobalTargetCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, Sphere.TheoCoord);
			Transform GlobalTargetTransform = new Transform(LocalizeCoordinates.GetGlobalTargetVector(Command, Sphere.TheoVector), GlobalTargetCoord);
			int NumberPointsPerLevel = Command.Get<int>(Sphere.NumberOfPointsPerLevel.Id);
			// A fresh list is built with the probe radius on each run, so earlier results are not
			// mixed in.
			DataPoints = new MeasuredPointList(Command.ProbeRadius, 0);
            // Hits are read under the sphere's id and converted below from local to global target
            // form.
            BaseHoleHits hits = new BaseHoleHits(Command, Sphere.Id);
            int count = 0;
            Point3 StartVec;
            foreach (BasicHit hit in hits.Hits)
            {
                // Each hit gets a new contact-type point, created through the toolkit factory by
                // its type name.
                IPoint point = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
                point.TheoCentroid = LocalizeCoordinates.GetGlobalTargetCoord(Command, hit.Coord);
                point.TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, hit.Vector);
                StartVec = point.TheoCentroid + (Command.Prehit + Command.ProbeRadius) * point.TheoVector;

                // Every hit after the first is preceded by a circular move, whatever the
                // points-per-level setting is. With 5 hits, hits 2 to 5 each get one, 4 in total.
                if (count > 0 && ExecutionManager is IDCCMeasurePoint)
                {
                    ((IDCCMeasurePoint)ExecutionManager).NextMeasurePointWithCircularMoves();
                }


                // On a DCC-capable manager the point is probed at the manager's move speed and
                // added through DataPoints.AddConv. Otherwise the nominal point is stored as
                // measured.
                if (ExecutionManager is IDCCMeasurePoint)
                    ((IDCCMeasurePoint)ExecutionManager).DCCMeasurePoint(point,
                        ExecutionManager.MoveSpeed,
                                                                     new ExecutionAddIContactPointDelegate(DataPoints.AddConv), Command);

                else
                {
                    // The ball centre lies one probe radius outside the surface along the vector.
                    // With radius 2 and vector (1,0,0), a surface point of (5,0,0) gives (7,0,0).
                    if (point is IContactPoint)
                        ((IContactPoint)point).MeasBallCenter = point.TheoCentroid + Command.ProbeRadius * point.TheoVector;

                    else
                        point.MeasCentroid = point.TheoCentroid;
                    // In the simulated case the measured vector is the theoretical one.
                    point.MeasVector = point.TheoVector;

                    DataPoints.Add(point);
                }

                // count only drives the first-hit test above.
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
            // The command is the dictionary that receives the results.
            IDataDictionaryBase ddOwner = Command;
            int NumberPointsPerLevel = ddOwner.Get<int>(Sphere.NumberOfPointsPerLevel.Id);
            int NumberLevels = ddOwner.Get<int>(Sphere.NumberOfLevels.Id);
            // The global theoretical centre and vector are passed to the fit below and are also
            // the fallback values.
            Point3 GlobalTargetCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, Sphere.TheoCoord);
            Point3 GlobalTargetVector = LocalizeCoordinates.GetGlobalTargetVector(Command, Sphere.TheoVector);

			//compute the final data
            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
			{

                // A sphere best fit is requested and cast to IBestfitSphere, which throws if
                // another type comes back.
                IBestfitSphere sphere = (IBestfitSphere)((IPCDMISMathToolsManager)Command.CommandManager.PartProgramManager.MathToolsManager).CreateBestfit(FEATTYPE.SPHERE);

                // Initialisation takes only the points and a calculation flag. The theoretical
                // centre and vector are supplied to DoMath instead.
                sphere.Initialize(DataPoints, MATHCALC.THREE_MINIMUM_POINTS);

                sphere.DoMath(GlobalTargetCoord, GlobalTargetVector);

				//update the dictionary
				ddOwner.Set<Point3>(this.Sphere.MeasCoord, sphere.MeasCenter);
				// The measured vector is the global theoretical vector, not a fitted value.
				ddOwner.Set<Point3>(this.Sphere.MeasVector, GlobalTargetVector);
                ddOwner.Set<double>(this.Sphere.MeasDiameter.Id, (sphere.MeasDiameter));
			}
			else 
			{
                // The fallback copies the theoretical coordinate and vector, both taken in
                // global form.
                ddOwner.Set<Point3>(Sphere.MeasCoord, GlobalTargetCoord);
                ddOwner.Set<Point3>(Sphere.MeasVector, GlobalTargetVector);
                // The theoretical diameter is read untyped and unboxed to double, which throws if
                // a value of another type is stored.
                ddOwner.Set<double>(Sphere.MeasDiameter.Id, ((double)ddOwner.Get(Sphere.TheoDiameter.Id)));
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

                //get the command responsible for creating the sphere
                IQuataBex cmd = Command;
                // The name read under the sphere's id labels the command and registers the feature
                // with the internal alignments.
                string name = cmd.Get<string>(Sphere.Id);
                // Theoretical values are converted to local form, and the measured values below
                // are the ones DoAfterExecute stores.
                Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, Sphere.TheoCoord);
                Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, Sphere.TheoVector);
                double theoDiameter = cmd.Get<double>(Sphere.TheoDiameter.Id);

                Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, Sphere.MeasCoord);
                Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, Sphere.MeasVector);
                double meas1Diameter = cmd.Get<double>(Sphere.MeasDiameter.Id);

                // Hits are read again, and their count is passed to the measure command before
                // each hit is emitted.
                BaseHoleHits hits = new BaseHoleHits(Command, Sphere.Id);
                // The returned command is kept as InternalCommand.
                this.InternalCommand = this.InternalCommandCreator.AddMeasureSphere(this.Sphere.IsVisibleInDialog, name, theoCoord, theoVector, theoDiameter, measCoord, measVector, meas1Diameter, hits.Hits.Count);
                int NumberOfPointsPerLevel = Command.Get<int>(this.Sphere.NumberOfPointsPerLevel.Id);
                int count = 0;
                foreach (BasicHit hit in hits.Hits)
                {
                    // This matches DoExecute: a circular move goes before every hit except the
                    // first.
                    if (count > 0)
                    {
                        InternalCommandCreator.AddMoveCircular(Sphere.IsVisibleInDialog);
                    }

                    // Hits are localised through the theoretical alignment and emitted with the
                    // same values as both theoretical and measured data.
                    Point3 tCoord = this.Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                    Point3 tVector = this.Command.TheoAlign.GetLocalizedVector(hit.Vector);
                    this.InternalCommandCreator.AddBasicHit(this.Sphere.IsVisibleInDialog, tCoord, tVector, tCoord, tVector);
                    count++;
                }
                // The feature is closed after its last hit and then registered by name.
                InternalCommandCreator.EndMeasureFeature(Sphere.IsVisibleInDialog);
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
            // No serialised form is produced for a sphere, and callers receive null.
            return null;
        }
        #endregion

        #region helpers
        /// <summary>
        /// Points collected by DoExecute and consumed by the sphere fit.
        /// </summary>
        private MeasuredPointList DataPoints;
		private SphereInfo Sphere;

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
        #region Constructors
        /// <summary>
        /// </summary>
        /// <param name="sphere"></param>
        public ExecMeasureSphere(SphereInfo sphere)
		{
			// The sphere info supplies every dictionary key used here.
			Sphere = sphere;
		}
        #endregion
        #region position of the probe, if known
        /// <summary>
        /// position of the probe, if known
        /// </summary>
        /// <returns></returns>
        public Point3 ProbePosition()
        {
            // The probe position is the last hit offset by the retract distance along its vector.
            // Hit (0,0,10), vector (0,0,1) and retract 3 give (0,0,13). With no hits the result is
            // null.
            BaseHoleHits hits = new BaseHoleHits(Command, Sphere.Id);
            if (hits.Hits.Count == 0)
                return null;
            return hits.Hits[hits.Hits.Count - 1].Coord + Command.Retract * hits.Hits[hits.Hits.Count - 1].Vector;
        }
        #endregion
    }
}
