/*
 * Measures a cone from its planned hits, fits it, and emits the matching internal command list.
 * DoExecute walks the hits level by level and collects results in m_DataPoints. It measures each
 * hit through the execution manager when that manager supports DCC measuring, or else records the
 * nominal point. DoAfterExecute reads that list, so it must run after DoExecute; it fits a cone
 * and writes the measured coordinate and vector back into the command's data.
 * AddCommandToInternalList and ProbePosition rebuild the hit list from the command data on each
 * call.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Scripting;
using CytaVik.Toolkit;
using System;

namespace CytaVik.QuataBex
{
    public class ExecMeasureCone : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Filled by DoExecute and read by the best fit in DoAfterExecute; null until DoExecute has
        /// run.
        /// </summary>
        private MeasuredPointList m_DataPoints;

        private ConeInfo coneInfo;

        public ExecMeasureCone(ConeInfo cone)
        {
            this.coneInfo = cone;
        }

        public bool DoExecute()
        {
            Point3 coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, coneInfo.TheoCoord);
            Point3 vector = LocalizeCoordinates.GetGlobalTargetVector(Command, coneInfo.TheoVector);

            Transform trFeat = new Transform(vector, coord, Transform.WorkPlanes.Align);

            // Used as a divisor below; a value of zero makes the modulo throw
            // DivideByZeroException at the first hit.
            int numPtsPerLevel = Command.Get<int>(coneInfo.NumberOfPointsPerLevel.Id);

            m_DataPoints = new MeasuredPointList(Command.ProbeRadius, 0.0);

            BaseHoleHits holeHits = new BaseHoleHits(Command, coneInfo.Id);

            int index = 0;
            // The modulo test treats the hit sequence as consecutive levels of numPtsPerLevel hits
            // each.
            foreach (BasicHit hit in holeHits.Hits)
            {
                // Create Theo Point
                IPoint theoPt = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
                theoPt.TheoCentroid = LocalizeCoordinates.GetGlobalTargetCoord(Command, hit.Coord);
                theoPt.TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, hit.Vector);

                Point3 moveSatPoint = theoPt.TheoCentroid + (Command.Prehit + Command.ProbeRadius) * theoPt.TheoVector;

                // Every hit except the first of its level gets a circular move first. With 4
                // points per level, indices 0, 4 and 8 skip it, while 1, 2, 3 and 5 get it. Only
                // DCC-capable execution managers receive the move.
                if (index % numPtsPerLevel != 0)
                {
                    if (ExecutionManager is IDCCMeasurePoint)
                    {
                        (ExecutionManager as IDCCMeasurePoint).NextMeasurePointWithCircularMoves();
                    }
                }

                // Now measure the point
                if (ExecutionManager is IDCCMeasurePoint)
                {
                    (ExecutionManager as IDCCMeasurePoint).DCCMeasurePoint(theoPt, ExecutionManager.MoveSpeed, m_DataPoints.AddConv, Command);
                }
                else
                {
                    // Without DCC measuring, the nominal point is stored as measured so offline
                    // runs still give data; contact points store the ball centre one probe radius
                    // outward.
                    if (theoPt is IContactPoint)
                    {
                        (theoPt as IContactPoint).MeasBallCenter = theoPt.TheoCentroid + Command.ProbeRadius * theoPt.TheoVector;
                    }
                    else
                    {
                        theoPt.MeasCentroid = theoPt.TheoCentroid;
                    }
                    theoPt.MeasVector = theoPt.TheoVector;
                    // Added as-is here; in the DCC branch, points reach the list through the
                    // AddConv callback instead.
                    m_DataPoints.Add(theoPt);
                }
                index++;
            }
            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
            IDataDictionaryBase cmd = Command;
            cmd.Get<int>(coneInfo.NumberOfPointsPerLevel.Id);
            cmd.Get<int>(coneInfo.NumberOfLevels.Id);

            Point3 coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, coneInfo.TheoCoord);
            Point3 unitVector = LocalizeCoordinates.GetGlobalTargetVector(Command, coneInfo.TheoVector);

            // TheoHalfAngle is in radians, as the Math.Tan use below shows; doubling it gives the
            // full cone angle.
            double coneAngle = coneInfo.TheoHalfAngle(Command) * 2;

            // Holds half the theoretical diameter, i.e. a radius r.
            double ghostDiameter = Command.Get<double>(coneInfo.TheoDiameter.Id) / 2;
            Transform trFeatTheo = new Transform(unitVector, coord, Transform.WorkPlanes.Align);
            // A cone of half angle a reaches radius r at distance r / tan(a) from its vertex, so
            // this local point lies that far along the axis from the theoretical coordinate. For
            // example, diameter 20 and full angle 60 degrees give 10 / tan(30°) ≈ 17.32.
            // TransformPointBack then maps the point to global coordinates.
            Point3 ghostTheoVertex = new Point3(0.0, 0.0, ghostDiameter / Math.Tan(coneAngle / 2));
            ghostTheoVertex = trFeatTheo.TransformPointBack(ghostTheoVertex);
            // The start axis is reversed so it points from the vertex back toward the theoretical
            // coordinate.
            Point3 ghostTheoVector = -unitVector;

            // Without this math tools manager no fit runs, and the theoretical coordinate and
            // vector are copied unchanged into the measured slots.
            if (Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
            {
                IBestfitCone biCone = (Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager)
                        .CreateBestfit(FEATTYPE.FEAT_CONE) as IBestfitCone;

                // The fit takes the angle in degrees, so the full radian angle is converted; for
                // example, 1.0472 rad gives 60.
                biCone.Initialize(m_DataPoints, MATHCALC.MATH_OUTLIER_FILTERED_LSQ, ghostTheoVertex, ghostTheoVector, coneAngle * 180 / Math.PI, ghostDiameter);

                biCone.DoMath();

                // MeasAngle comes back in degrees and is converted back into radians for Math.Tan.
                double measConeAngle = biCone.MeasAngle / 180 * Math.PI;

                Transform trFeatMeas = new Transform(biCone.MeasAxisVector, biCone.MeasVertex, Transform.WorkPlanes.Align);
                // Mirrors the theoretical step: from the fitted vertex it goes r / tan(half
                // measured angle) along the fitted axis. The stored coordinate is therefore where
                // the fitted cone has radius r, not the vertex itself.
                Point3 ghostMeasVertex = new Point3(0.0, 0.0, ghostDiameter / Math.Tan(measConeAngle / 2));
                ghostMeasVertex = trFeatMeas.TransformPointBack(ghostMeasVertex);
                // Negated so the stored measured vector has the same sense as the theoretical one,
                // which was negated for the fit.
                Point3 ghostMeasVector = -biCone.MeasAxisVector;

                ((IDataDictionary)cmd).Set(coneInfo.MeasCoord, ghostMeasVertex);
                ((IDataDictionary)cmd).Set(coneInfo.MeasVector, ghostMeasVector);
            }
            else
            {
                ((IDataDictionary)cmd).Set(coneInfo.MeasCoord, ((IDataDictionary)cmd).Get(coneInfo.TheoCoord));
                ((IDataDictionary)cmd).Set(coneInfo.MeasVector, ((IDataDictionary)cmd).Get(coneInfo.TheoVector));
            }
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            if (CreatePCDCommand)
            {
                string descriptiveID = Command.Get<string>(coneInfo.Id);

                Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, coneInfo.TheoCoord);
                Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, coneInfo.TheoVector);
                // This value is the full cone angle in degrees (half angle times two, converted
                // from radians), passed in AddMeasureCone's diameter position.
                double theoDiameter = coneInfo.TheoHalfAngle(Command) * 2 * 180 / Math.PI;

                Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, coneInfo.MeasCoord);
                Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, coneInfo.MeasVector);
                double measDiameter = coneInfo.MeasHalfAngle(Command) * 2 * 180 / Math.PI;

                BaseHoleHits holeHits = new BaseHoleHits(Command, coneInfo.Id);

                InternalCommand = InternalCommandCreator.AddMeasureCone(coneInfo.IsVisibleInDialog, descriptiveID, theoCoord, theoVector,
                        theoDiameter, measCoord, measVector, measDiameter, holeHits.Hits.Count);

                int numPtsPerLevel = Command.Get<int>(coneInfo.NumberOfPointsPerLevel.Id);
                int index = 0;
                foreach (BasicHit hit in holeHits.Hits)
                {
                    // Same level rule as DoExecute: a circular move precedes each hit that does
                    // not start a level.
                    if (index % numPtsPerLevel != 0)
                    {
                        InternalCommandCreator.AddMoveCircular(coneInfo.IsVisibleInDialog);
                    }
                    Point3 hitCoord = Command.TheoAlign.GetLocalizedPoint(hit.Coord);
                    Point3 hitVector = Command.TheoAlign.GetLocalizedVector(hit.Vector);
                    // The nominal values, localized to the theoretical alignment, serve as both
                    // the theoretical and the measured hit data.
                    InternalCommandCreator.AddBasicHit(coneInfo.IsVisibleInDialog, hitCoord, hitVector, hitCoord, hitVector);
                    index++;
                }
                InternalCommandCreator.EndMeasureFeature(coneInfo.IsVisibleInDialog);

                Command.InternalAligns.AddFeature(descriptiveID);
            }
        }

        // IScriptingCommand
        public XmlAddToList ToSerializable()
        {
            return new XmlExecMeasureCone(coneInfo.Id);
        }

        // ICommandMoveProbe
        public Point3 ProbePosition()
        {
            BaseHoleHits holeHits = new BaseHoleHits(Command, coneInfo.Id);
            // Returns null when the feature has no hits; otherwise returns the last hit pulled
            // back by Retract along its vector.
            if (holeHits.Hits.Count == 0) return null;
            return holeHits.Hits[holeHits.Hits.Count - 1].Coord + Command.Retract * holeHits.Hits[holeHits.Hits.Count - 1].Vector;
        }
    }
}
