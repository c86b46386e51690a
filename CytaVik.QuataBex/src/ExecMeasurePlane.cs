/*
 * Measures a plane from the hits that BaseHoleHits provides. DoExecute builds a contact point for
 * each hit in global coordinates and hands it to the virtual ExecuteMeasurePoint, which has the
 * machine measure it or simulates it. DoAfterExecute fits a plane to the collected points and
 * writes the measured coordinate and vector to the dictionary. AddCommandToInternalList registers
 * the plane for internal alignments and, when asked, emits a measure-plane block whose hits pass
 * through the virtual AddMeasurePoint. The protected state and the virtual hooks, which receive a
 * running index that this class does not use, let subclasses change how each point is handled or
 * emitted.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class ExecMeasurePlane : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        protected PlaneInfo Plane;                  // Structure defining the Component Resource tags
        /// <summary>
        /// Created anew by every DoExecute and read by DoAfterExecute, so DoExecute must run first.
        /// </summary>
        protected MeasuredPointList DataPoints;     // Holds the measured points

        #region IExecutionToolkitCommand Members
        public IQuataBex Command { protected get; set; }
        public IExecutionManager ExecutionManager { protected get; set; }
        public IInternalCommandListCreator InternalCommandCreator { protected get; set; }

        public ExecMeasurePlane(PlaneInfo plane)
        {
            Plane = plane;
        }

        /// <summary>
        /// Override point for measuring one hit. On the DCC path the point first goes through
        /// DataPoints.Adjust, and the results come back through the AddConv callback.
        /// </summary>
        protected virtual void ExecuteMeasurePoint(int index, IPoint measurePoint)
        {
            if (ExecutionManager is IDCCMeasurePoint)
            {
                (ExecutionManager as IDCCMeasurePoint).DCCMeasurePoint(DataPoints.Adjust(measurePoint),
                                                                      ExecutionManager.MoveSpeed, 
                                                                      DataPoints.AddConv,
                                                                      Command);
            }
            else
            {
                // The simulated ball centre lies one probe radius out along the theoretical
                // vector.
                if (measurePoint is IContactPoint)
                {
                    (measurePoint as IContactPoint).MeasBallCenter = measurePoint.TheoCentroid + Command.ProbeRadius * measurePoint.TheoVector;
                }
                else
                {
                    measurePoint.MeasCentroid = measurePoint.TheoCentroid;
                }

                measurePoint.MeasVector = measurePoint.TheoVector;

                DataPoints.Add(measurePoint);
            }
        }


        public bool DoExecute()
        {
            // The actual thickness goes into the point list along with the probe radius.
            double fActualThickness = Command.GetActualThickness(Plane.ActualThickness.Id);
            DataPoints = new MeasuredPointList(Command.ProbeRadius, fActualThickness);
            BaseHoleHits baseHoleHits = new BaseHoleHits(Command, Plane.Id);

            int measurementIndex = 0;
            foreach (BasicHit basicHit in baseHoleHits.Hits)
            {
                IPoint measurementPoint = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
                measurementPoint.TheoCentroid = LocalizeCoordinates.GetGlobalTargetCoord(Command, basicHit.Coord);
                measurementPoint.TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, basicHit.Vector);

                ExecuteMeasurePoint(measurementIndex, measurementPoint);

                ++measurementIndex;
            }

            return true;
        }

        public void DoAfterExecute(object i_ExecutionData)
        {
            double fActualThickness = Command.GetActualThickness(Plane.ActualThickness.Id);

            // Unlike the circle, the ball centres are moved a further probe radius along the
            // measured vector here, and the fitted centroid is moved back by one radius when it is
            // stored.
            for (int i = 0; i < DataPoints.Count; ++i)
            {
                if (DataPoints[i] is IContactPoint)
                {
                    (DataPoints[i] as IContactPoint).MeasBallCenter += Command.ProbeRadius * DataPoints[i].MeasVector;
                }
            }

            Point3 oTheoTmpCoord;
            Point3 oTheoTmpVector;

            // The theoretical vector seeds the fit and also serves as the fallback measured
            // vector.
            oTheoTmpVector = LocalizeCoordinates.GetGlobalTargetVector(Command, Plane.TheoVector);

            // A plane is fitted only when the math tools manager is IPCDMISMathToolsManager;
            // otherwise the theoretical coordinate and vector are copied as measured.
            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
            {
                IBestfitPlane oPlaneCalculate = (Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager).CreateBestfit(FEATTYPE.PLANE) as IBestfitPlane;

                oPlaneCalculate.Initialize(DataPoints, MATHCALC.MINIMUM_ACTUAL, oTheoTmpVector);
                oPlaneCalculate.DoMath();

                Command.Set(Plane.MeasCoord, oPlaneCalculate.MeasCentroid - Command.ProbeRadius * oPlaneCalculate.MeasVector);
                Command.Set(Plane.MeasVector, oPlaneCalculate.MeasVector);
            }
            else
            {
                oTheoTmpCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, Plane.TheoCoord);

                Command.Set(Plane.MeasCoord, oTheoTmpCoord);
                Command.Set(Plane.MeasVector, oTheoTmpVector);
            }
        }

        /// <summary>
        /// Override point for emitting one hit; by default it emits a basic hit with the given
        /// values.
        /// </summary>
        protected virtual void AddMeasurePoint(int index, Point3 theoCoord, Point3 theoVector, Point3 measCoord, Point3 measVector)
        {
            InternalCommandCreator.AddBasicHit(Plane.IsVisibleInDialog, theoCoord, theoVector, measCoord, measVector);
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            string sPlaneId = Command.Get<string>(Plane.Id);

            // Registration happens even when CreatePCDCommand is false.
            Command.InternalAligns.AddFeature(sPlaneId);

            if (CreatePCDCommand)
            {
                Point3 oTheoCoord;
                Point3 oTheoVector;
                Point3 oMeasCoord;
                Point3 oMeasVector;

                oTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, Plane.TheoCoord);
                oTheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, Plane.TheoVector);
                oMeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, Plane.MeasCoord);
                oMeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, Plane.MeasVector);

                int iNumberOfPoints = Command.Get<int>(Plane.NumberOfPoints.Id);
                double fActualThickness = Command.GetActualThickness(Plane.ActualThickness.Id);

                BaseHoleHits baseHoleHits = new BaseHoleHits(Command, Plane.Id);

                // The theoretical point is moved along its vector by the actual thickness. For
                // example, thickness 2 with vector (0,0,1) raises z by 2.
                oTheoCoord = oTheoCoord + fActualThickness * oTheoVector;

                InternalCommandCreator.AddMeasurePlane(Plane.IsVisibleInDialog,
                                        sPlaneId,
                                        oTheoCoord, oTheoVector, oMeasCoord, oMeasVector,
                                        iNumberOfPoints);

                int measurementIndex = 0;
                foreach (BasicHit basicHit in baseHoleHits.Hits)
                {
                    // The hits are localized through the theoretical alignment, and their measured
                    // values are set equal to the theoretical ones.
                    IPoint measurementPoint = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
                    measurementPoint.TheoCentroid = LocalizeCoordinates.GetLocalTheoCoord(Command, basicHit.Coord);
                    measurementPoint.TheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, basicHit.Vector);
                    measurementPoint.MeasCentroid = measurementPoint.TheoCentroid;
                    measurementPoint.MeasVector = measurementPoint.TheoVector;

                    AddMeasurePoint(measurementIndex,
                                    measurementPoint.TheoCentroid, measurementPoint.TheoVector,
                                    measurementPoint.MeasCentroid, measurementPoint.MeasVector);
                    ++measurementIndex;
                }

                InternalCommandCreator.EndMeasureFeature(Plane.IsVisibleInDialog);
            }
        }

        /// <summary>
        /// Virtual so subclasses can serialize as their own type.
        /// </summary>
        public virtual XmlAddToList ToSerializable()
        {
            return new XmlExecMeasurePlane(Plane.Id);
        }


        #endregion

        #region ICommandMoveProbe Members

        /// <summary>
        /// Returns the last hit moved out along its vector by the current retract, or null when
        /// there are no hits.
        /// </summary>
        public Point3 ProbePosition()
        {
            BaseHoleHits baseHoleHits = new BaseHoleHits(Command, Plane.Id);

            if (baseHoleHits.Hits.Count == 0)
            {
                return null;
            }

            return baseHoleHits.Hits[baseHoleHits.Hits.Count - 1].Coord
                 + Command.Retract * baseHoleHits.Hits[baseHoleHits.Hits.Count - 1].Vector;
        }
        #endregion
    }
}
